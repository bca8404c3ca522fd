/*
 * Inserts one row into CAEAnulado with the company, CFE type, series, number and annulment date it
 * receives. It returns nothing and reads nothing back.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Records the number of the series as annulled on the date.
   /// </summary>
   public class prcanularcae : GXProcedure
   {
      public prcanularcae( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           short aP1_CAETipoCFE ,
                           string aP2_CAESerie ,
                           int aP3_CAENro ,
                           DateTime aP4_CAEAnuladoFecha )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9CAETipoCFE = aP1_CAETipoCFE;
         this.AV10CAESerie = aP2_CAESerie;
         this.AV11CAENro = aP3_CAENro;
         this.AV12CAEAnuladoFecha = aP4_CAEAnuladoFecha;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// The values are passed in the order of the INSERT placeholders. The number is not checked
      /// against any CAE range or against earlier rows, so a repeat either adds a second row or
      /// fails at the database, depending on its constraints.
      /// </summary>
      void executePrivate( )
      {
         /* Using cursor P00082 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9CAETipoCFE, AV10CAESerie, AV11CAENro, AV12CAEAnuladoFecha});
         // No rows come back from an insert, so the cursor is closed immediately.
         pr_default.close(0);
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         // The empty buffer array matches an insert that returns no columns.
         pr_default = new DataStoreProvider(context, new prcanularcae__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private short AV9CAETipoCFE ;
      private string AV10CAESerie ;
      private int AV11CAENro ;
      private DateTime AV12CAEAnuladoFecha ;
      private IDataStoreProvider pr_default ;
   }

   public class prcanularcae__default : IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
             new UpdateCursor(def[0])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00082;
            // Declared widths: series up to 2 characters, number up to 7 digits and type up to 3
            // digits. These names are the placeholder names used in the INSERT.
            prmP00082 = new Object[] {
            new ParDef("EmpresaId",GXType.Int64,18,0) ,
            new ParDef("CAETipoCFE",GXType.Int16,3,0) ,
            new ParDef("CAESerie",GXType.VarChar,2,0) ,
            new ParDef("CAENro",GXType.Int32,7,0) ,
            new ParDef("CAEAnuladoFecha",GXType.Date,8,0)
            };
            def= new CursorDef[] {
                new CursorDef("P00082", "INSERT INTO CAEAnulado(EmpresaId, CAETipoCFE, CAESerie, CAENro, CAEAnuladoFecha) VALUES(:EmpresaId, :CAETipoCFE, :CAESerie, :CAENro, :CAEAnuladoFecha)", prmP00082)
            };
         }
      }

      /// <summary>
      /// No cursor here reads results, so there is nothing to map.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

   }

}
