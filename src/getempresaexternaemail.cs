/*
 * Looks up the e-mail of one external company by its owning company and document number, and
 * returns an empty string when no row matches.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Returns the e-mail of the external company of EmpresaId whose document is EmpresaExternaDoc, or "" when there is none.
   /// </summary>
   public class getempresaexternaemail : GXProcedure
   {
      public getempresaexternaemail( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           string aP1_EmpresaExternaDoc ,
                           out string aP2_EmpresaExternaEmail )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9EmpresaExternaDoc = aP1_EmpresaExternaDoc;
         // Starting empty means the no-match case returns "" without any further check.
         this.AV10EmpresaExternaEmail = "" ;
         initialize();
         executePrivate();
         aP2_EmpresaExternaEmail=this.AV10EmpresaExternaEmail;
      }

      void executePrivate( )
      {
         /* Using cursor P00032 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9EmpresaExternaDoc});
         // Only the first matching row is used. Because the query has no ORDER BY, if several rows
         // share company and document, the database decides which one comes first.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A72EmpresaExternaEmail = P00032_A72EmpresaExternaEmail[0];
            AV10EmpresaExternaEmail = A72EmpresaExternaEmail;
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
         A72EmpresaExternaEmail = "" ;
         // This one-element buffer is filled from column 1 and must line up with buf[0] in
         // getResults.
         P00032_A72EmpresaExternaEmail = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new getempresaexternaemail__default(),
            new Object[][] {
                new Object[] {
               P00032_A72EmpresaExternaEmail
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private string AV9EmpresaExternaDoc ;
      private string AV10EmpresaExternaEmail ;
      private string A72EmpresaExternaEmail ;
      private IDataStoreProvider pr_default ;
      private string[] P00032_A72EmpresaExternaEmail ;
   }

   public class getempresaexternaemail__default : IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
             new ForEachCursor(def[0])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         // Because def is static, this runs once per process. The document parameter is declared
         // as VarChar of length 20, and the parameter order must match the array passed in
         // executePrivate.
         if ( def == null )
         {
            Object[] prmP00032;
            prmP00032 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,18,0) ,
            new ParDef("AV9EmpresaExternaDoc",GXType.VarChar,20,0)
            };
            def= new CursorDef[] {
                new CursorDef("P00032", "SELECT EmpresaExternaEmail FROM EmpresaExterna WHERE EmpresaId = :AV8EmpresaId and EmpresaExternaDoc = :AV9EmpresaExternaDoc", prmP00032)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Copies the single selected column into the first buffer.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  return;
         }
      }

   }

}
