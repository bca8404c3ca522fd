// Stand-in for the ImageTools external object (image conversion), whose code can't be had: SkiaSharp 2.88.9.
namespace GeneXus.Programs
{
   using System.IO;
   using GeneXus.Application;
   using SkiaSharp;

   public class SdtImageTools
   {
      public SdtImageTools( IGxContext context ) { }

      /// <summary>Reads the image and writes it as a JPEG of the given quality.</summary>
      public void changeformat( string from, string to, int quality, string mimeType )
      {
         using SKBitmap bitmap = SKBitmap.Decode(from);
         using SKData data = bitmap.Encode(SKEncodedImageFormat.Jpeg, quality);
         File.WriteAllBytes(to, data.ToArray());
      }
   }
}
