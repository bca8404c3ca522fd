/*
 * Formats a short as at least two digits with a leading zero: 7 gives "07", 123 stays "123" and -5
 * gives "-05".
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Procedure;
   /// <summary>
   /// Writes the number with 2 digits, zero-filled.
   /// </summary>
   public class prcconvnumeroastring2d : GXProcedure
   {
      public prcconvnumeroastring2d( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( short aP0_Numero ,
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
         AV9Texto = AV8Numero.ToString("00");
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      private short AV8Numero ;
      private string AV9Texto ;
   }

}
