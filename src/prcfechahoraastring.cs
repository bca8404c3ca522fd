/*
 * Turns a date and time into text with a T separator, whole seconds and a UTC offset.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Writes the date and time as an xs:dateTime with the local offset.
   /// </summary>
   public class prcfechahoraastring : GXProcedure
   {
      public prcfechahoraastring( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( DateTime aP0_FechaHora ,
                           out string aP1_Texto )
      {
         this.AV8FechaHora = aP0_FechaHora;
         this.AV9Texto = "" ;
         initialize();
         executePrivate();
         aP1_Texto=this.AV9Texto;
      }

      void executePrivate( )
      {
         // Fractional seconds are dropped. zzz writes the offset of the machine's local time zone
         // rather than one taken from the value, so a server three hours behind UTC always ends
         // the text with -03:00.
         AV9Texto = AV8FechaHora.ToString("yyyy-MM-ddTHH:mm:sszzz", System.Globalization.CultureInfo.InvariantCulture);
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private DateTime AV8FechaHora ;
      private string AV9Texto ;
   }

}
