/*
 * Reads the RUC number of one company from the Empresa table. execute presets the result to 0,
 * executePrivate runs the query of prcgetruc__default and copies the first row's value, and
 * execute returns it. A missing company and a stored RUC of 0 therefore both give 0.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Returns the RUC of company EmpresaId, or 0 when there is none.
   /// </summary>
   public class prcgetruc : GXProcedure
   {
      public prcgetruc( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           out long aP1_EmpresaRUC )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9EmpresaRUC = 0 ;
         initialize();
         executePrivate();
         aP1_EmpresaRUC=this.AV9EmpresaRUC;
      }

      void executePrivate( )
      {
         /* Using cursor P00022 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // The break leaves after the first row, so at most one matching row is used.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A61EmpresaRUC = P00022_A61EmpresaRUC[0];
            AV9EmpresaRUC = A61EmpresaRUC;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         // This one-element buffer is filled by getResults as buf[0] for each row fetched.
         P00022_A61EmpresaRUC = new long[1] ;
         pr_default = new DataStoreProvider(context, new prcgetruc__default(),
            new Object[][] {
                new Object[] {
               P00022_A61EmpresaRUC
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private long AV9EmpresaRUC ;
      private long A61EmpresaRUC ;
      private IDataStoreProvider pr_default ;
      private long[] P00022_A61EmpresaRUC ;
   }

   public class prcgetruc__default : IDataStoreHelper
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
            Object[] prmP00022;
            prmP00022 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,18,0)
            };
            // EmpresaId is bound as an Int64 parameter with 18 digits.
            def= new CursorDef[] {
                new CursorDef("P00022", "SELECT EmpresaRUC FROM Empresa WHERE EmpresaId = :AV8EmpresaId", prmP00022)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Reads column 1, EmpresaRUC, as a long into buf[0].
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  return;
         }
      }

   }

}
