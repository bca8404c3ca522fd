/*
 * Converts an amount to pesos with the given exchange rate, unless the currency code is UYU.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   /// <summary>
   /// Converts a total to pesos: a total in UYU is kept, one in another currency is multiplied by
   /// its exchange rate.
   /// </summary>
   public class prcconvertirtotal : GXProcedure
   {
      public prcconvertirtotal( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( decimal aP0_Total ,
                           string aP1_TpoMoneda ,
                           decimal aP2_TpoCambio ,
                           out decimal aP3_TotalConvertido )
      {
         this.AV8Total = aP0_Total;
         this.AV9TpoMoneda = aP1_TpoMoneda;
         this.AV10TpoCambio = aP2_TpoCambio;
         this.AV11TotalConvertido = 0 ;
         initialize();
         executePrivate();
         aP3_TotalConvertido=this.AV11TotalConvertido;
      }

      void executePrivate( )
      {
         // The code is trimmed first, so "UYU " counts as pesos. Any other code, including an
         // empty one, is multiplied: 100 at rate 39.5 gives 3950, and a rate of 0 gives 0.
         if ( StringUtil.StrCmp(StringUtil.Trim( AV9TpoMoneda), "UYU") == 0 )
         {
            AV11TotalConvertido = AV8Total;
         }
         else
         {
            // No rounding is applied to the product here.
            AV11TotalConvertido = AV8Total * AV10TpoCambio;
         }
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private decimal AV8Total ;
      private string AV9TpoMoneda ;
      private decimal AV10TpoCambio ;
      private decimal AV11TotalConvertido ;
   }

}
