/*
 * Upserts the Resumen row for one date so that its state becomes 'PS'. execute stores the date and
 * runs a single write cursor, and nothing is returned.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Marks the summary of day ResumenFecha as pending ("PS"), creating it when it does not exist.
   /// </summary>
   public class marcarresumencomopendiente : GXProcedure
   {
      public marcarresumencomopendiente( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( DateTime aP0_ResumenFecha )
      {
         this.AV8ResumenFecha = aP0_ResumenFecha;
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         /* Using cursor P00042 */
         pr_default.execute(0, new Object[] {AV8ResumenFecha});
         // Closing right after execute is enough, because this cursor only writes and yields no
         // rows.
         pr_default.close(0);
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         // The empty buffer array matches a write cursor that returns no columns.
         pr_default = new DataStoreProvider(context, new marcarresumencomopendiente__default(),
            new Object[][] {
                new Object[] {
               }
            }
         );
      }

      private DateTime AV8ResumenFecha ;
      private IDataStoreProvider pr_default ;
   }

   public class marcarresumencomopendiente__default : IDataStoreHelper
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
            Object[] prmP00042;
            prmP00042 = new Object[] {
            new ParDef("AV8ResumenFecha",GXType.Date,8,0)
            };
            // ON CONFLICT (ResumenFecha) turns an insert for a date that already exists into an
            // update of its state. Repeated calls therefore leave one row per date in state 'PS'.
            // PostgreSQL requires a unique index or constraint on ResumenFecha for this clause.
            def= new CursorDef[] {
                new CursorDef("P00042", "INSERT INTO Resumen(ResumenFecha, ResumenEstado) VALUES(:AV8ResumenFecha, 'PS') ON CONFLICT (ResumenFecha) DO UPDATE SET ResumenEstado = 'PS'", prmP00042)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

   }

}
