/*
 * Pulls the text of the first DigestValue element out of a signed XML string with a regular
 * expression.
 */
namespace GeneXus.Programs {
   using System;
   using System.Text.RegularExpressions;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Returns the DigestValue text of the signed XML, or "" when it holds none.
   /// </summary>
   public class prcobtenerdigitoshash : GXProcedure
   {
      public prcobtenerdigitoshash( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_XmlFirmado ,
                           out string aP1_Hash )
      {
         this.AV8XmlFirmado = aP0_XmlFirmado;
         this.AV9Hash = "" ;
         initialize();
         executePrivate();
         aP1_Hash=this.AV9Hash;
      }

      void executePrivate( )
      {
         // The optional \w+: prefix matches both an unprefixed DigestValue and prefixed forms such
         // as ds:DigestValue. The capture stops at the next '<', and Trim removes surrounding
         // whitespace, so "<ds:DigestValue> abc= </ds:DigestValue>" gives "abc=". A null input is
         // read as empty, and when nothing matches, Groups[1].Value is "".
         AV9Hash = Regex.Match(AV8XmlFirmado ?? "", "<(?:\\w+:)?DigestValue>([^<]*)</").Groups[1].Value.Trim();
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private string AV8XmlFirmado ;
      private string AV9Hash ;
   }

}
