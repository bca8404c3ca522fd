/*
 * Validates an XML string against one schema file by reading it to the end through a validating
 * reader. Schema load failures, malformed XML and validation errors all end up in one text, and
 * the flag is derived from that text.
 */
namespace GeneXus.Programs {
   using System;
   using System.IO;
   using System.Xml;
   using System.Xml.Schema;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Validates the XML text against the XSD file of the namespace. Every message goes into the
   /// error text; the flag is true when there is any.
   /// </summary>
   public class verificarelesquema : GXProcedure
   {
      public verificarelesquema( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_ArchivoEsquema ,
                           string aP1_NameSpace ,
                           string aP2_Xml ,
                           out string aP3_FEError ,
                           out bool aP4_error )
      {
         this.AV8ArchivoEsquema = aP0_ArchivoEsquema;
         this.AV9NameSpace = aP1_NameSpace;
         this.AV10Xml = aP2_Xml;
         this.AV11FEError = "" ;
         this.AV12error = false ;
         initialize();
         executePrivate();
         aP3_FEError=this.AV11FEError;
         aP4_error=this.AV12error;
      }

      void executePrivate( )
      {
         try
         {
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // The schema is loaded from AV8ArchivoEsquema here; if it cannot be read or parsed,
            // the exception jumps to the catch and no reading takes place.
            settings.Schemas.Add(AV9NameSpace, AV8ArchivoEsquema);
            // With a handler attached, validation errors are reported here instead of thrown, so
            // reading continues and every error is collected.
            settings.ValidationEventHandler += ( sender, e ) => AV11FEError += e.Message + " ";
            using ( XmlReader reader = XmlReader.Create(new StringReader(AV10Xml), settings) )
            {
               // The empty loop only drives the reader; validation happens as each node is read.
               while ( reader.Read() )
               {
               }
            }
         }
         catch ( Exception e )
         {
            // Messages gathered before the exception, such as validation errors ahead of a
            // malformed tag, stay in front of its message.
            AV11FEError += e.Message;
         }
         // Trimming drops the trailing space left after the last handler message.
         AV11FEError = AV11FEError.Trim();
         AV12error = ! String.IsNullOrEmpty(AV11FEError);
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private string AV8ArchivoEsquema ;
      private string AV9NameSpace ;
      private string AV10Xml ;
      private string AV11FEError ;
      private bool AV12error ;
   }

}
