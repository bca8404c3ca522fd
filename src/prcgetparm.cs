/*
 * Reads one configuration value from the Parametro table by its identifier. execute presets the
 * result to an empty string, executePrivate runs the query of prcgetparm__default and copies the
 * first row's value, and execute returns it. A missing parameter and one stored as empty text
 * therefore look the same to the caller.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Returns the value of parameter ParametroId, or "" when there is none.
   /// </summary>
   public class prcgetparm : GXProcedure
   {
      public prcgetparm( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_ParametroId ,
                           out string aP1_ParametroValor )
      {
         this.AV8ParametroId = aP0_ParametroId;
         this.AV9ParametroValor = "" ;
         initialize();
         executePrivate();
         aP1_ParametroValor=this.AV9ParametroValor;
      }

      void executePrivate( )
      {
         /* Using cursor P00012 */
         pr_default.execute(0, new Object[] {AV8ParametroId});
         // The break leaves after the first row, so only one value is returned even if several
         // rows share the identifier.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A51ParametroValor = P00012_A51ParametroValor[0];
            AV9ParametroValor = A51ParametroValor;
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
         A51ParametroValor = "" ;
         // This one-element buffer is filled by getResults as buf[0] for each row fetched.
         P00012_A51ParametroValor = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new prcgetparm__default(),
            new Object[][] {
                new Object[] {
               P00012_A51ParametroValor
               }
            }
         );
      }

      private string AV8ParametroId ;
      private string AV9ParametroValor ;
      private string A51ParametroValor ;
      private IDataStoreProvider pr_default ;
      private string[] P00012_A51ParametroValor ;
   }

   public class prcgetparm__default : IDataStoreHelper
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
            Object[] prmP00012;
            prmP00012 = new Object[] {
            new ParDef("AV8ParametroId",GXType.VarChar,40,0)
            };
            // The identifier is bound as a VarChar parameter of length 40.
            def= new CursorDef[] {
                new CursorDef("P00012", "SELECT ParametroValor FROM Parametro WHERE ParametroId = :AV8ParametroId", prmP00012)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Reads column 1, ParametroValor, as varchar into buf[0], which is the array
               // registered in initialize.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  return;
         }
      }

   }

}
