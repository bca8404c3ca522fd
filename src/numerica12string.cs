/*
 * Formats a long as at least 12 digits with leading zeros: 42 gives "000000000042". Longer numbers
 * are not cut, so 13 digits stay 13. A negative number keeps its minus sign in front, as in
 * "-000000000042".
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Writes the number with 12 digits, zero-filled.
   /// </summary>
   public class numerica12string : GXProcedure
   {
      public numerica12string( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_Numero ,
                           out string aP1_Texto )
      {
         this.AV8Numero = aP0_Numero;
         this.AV9Texto = "" ;
         initialize();
         executePrivate();
         aP1_Texto=this.AV9Texto;
      }

      void executePrivate( )
      {
         AV9Texto = AV8Numero.ToString("000000000000");
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private long AV8Numero ;
      private string AV9Texto ;
   }

}
