/*
 * Decides whether an amount exceeds a limit expressed in UI units. executePrivate first reads the
 * TOPEUI parameter through prcgetparm and parses it as a number. It then takes the UI value from
 * the ValorUI table for the given date and compares the total against the product of the two.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   /// <summary>
   /// Tells whether a total is over the limit: TOPEUI units of the UI value in force on the date
   /// (the latest ValorUI on or before it).
   /// </summary>
   public class prcverificaui : GXProcedure
   {
      public prcverificaui( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( DateTime aP0_Fecha ,
                           decimal aP1_Total ,
                           out bool aP2_Supera )
      {
         this.AV8Fecha = aP0_Fecha;
         this.AV9Total = aP1_Total;
         this.AV10Supera = false ;
         initialize();
         executePrivate();
         aP2_Supera=this.AV10Supera;
      }

      void executePrivate( )
      {
         GXt_char1 = "" ;
         new prcgetparm(context ).execute(  "TOPEUI", out  GXt_char1) ;
         AV11TopeUI = NumberUtil.Val( GXt_char1, ".");
         // This is reset to 0 so that, when no UI value exists on or before the date, the limit
         // becomes 0 and any positive total counts as over it.
         AV12ValorUI = 0;
         /* Using cursor P00052 */
         pr_default.execute(0, new Object[] {AV8Fecha});
         // The query sorts by date in descending order, so the first row is the latest value on or
         // before AV8Fecha, and the break keeps only that one.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A82ValorUIValor = P00052_A82ValorUIValor[0];
            AV12ValorUI = A82ValorUIValor;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         // The comparison is strict. With TOPEUI at 10000 and a UI value of 5.5, the limit is
         // 55000, so a total of 55000 gives false and 55000.01 gives true.
         AV10Supera = ( AV9Total > AV11TopeUI * AV12ValorUI );
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         GXt_char1 = "" ;
         // This one-element buffer is filled by getResults as buf[0] for each row fetched.
         P00052_A82ValorUIValor = new decimal[1] ;
         pr_default = new DataStoreProvider(context, new prcverificaui__default(),
            new Object[][] {
                new Object[] {
               P00052_A82ValorUIValor
               }
            }
         );
      }

      private DateTime AV8Fecha ;
      private decimal AV9Total ;
      private bool AV10Supera ;
      private decimal AV11TopeUI ;
      private decimal AV12ValorUI ;
      private decimal A82ValorUIValor ;
      private string GXt_char1 ;
      private IDataStoreProvider pr_default ;
      private decimal[] P00052_A82ValorUIValor ;
   }

   public class prcverificaui__default : IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
             new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Shared by every instance and built once, on first use.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00052;
            prmP00052 = new Object[] {
            new ParDef("AV8Fecha",GXType.Date,8,0)
            };
            def= new CursorDef[] {
                new CursorDef("P00052", "SELECT ValorUIValor FROM ValorUI WHERE ValorUIFecha <= :AV8Fecha ORDER BY ValorUIFecha DESC", prmP00052)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((decimal[]) buf[0])[0] = rslt.getDecimal(1);
                  return;
         }
      }

   }

}
