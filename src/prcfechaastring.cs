/*
 * Turns a date into year-month-day text with hyphens, dropping any time part.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Writes the date as yyyy-MM-dd.
   /// </summary>
   public class prcfechaastring : GXProcedure
   {
      public prcfechaastring( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( DateTime aP0_Fecha ,
                           out string aP1_Texto )
      {
         this.AV8Fecha = aP0_Fecha;
         this.AV9Texto = "" ;
         initialize();
         executePrivate();
         aP1_Texto=this.AV9Texto;
      }

      void executePrivate( )
      {
         // The invariant culture keeps the Gregorian calendar and a four-digit year whatever the
         // thread's culture is; the time of day is ignored, so two values on the same day give the
         // same text.
         AV9Texto = AV8Fecha.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private DateTime AV8Fecha ;
      private string AV9Texto ;
   }

}
