// Stand-in for the GxCbb external object (QR drawing), whose code can't be had: QRCoder 1.8.1.
namespace GeneXus.Programs
{
   using System.IO;
   using GeneXus.Application;
   using QRCoder;

   public class SdtGxCbb
   {
      byte[] bmp;
      public SdtGxCbb( IGxContext context ) { }

      /// <summary>Encodes the text as a QR code of the version and correction level, with
      /// the given pixels a module.</summary>
      public void generateimage( string mode, int scale, int version, string correction, string text )
      {
         using QRCodeGenerator generator = new QRCodeGenerator();
         using QRCodeData data = generator.CreateQrCode(text, System.Enum.Parse<QRCodeGenerator.ECCLevel>(correction), requestedVersion: version);
         bmp = new BitmapByteQRCode(data).GetGraphic(scale);
      }

      /// <summary>Writes the image as a BMP file.</summary>
      public void save( string path ) => File.WriteAllBytes(path, bmp);
   }
}
