/*
 * Looks up, for one company, CFE type and series, the CAE range whose from and to numbers enclose
 * a given receipt number, and returns that range's authorization number, bounds and dates. execute
 * copies the inputs into fields and presets every output, executePrivate runs the single query of
 * prcdatoscae__default through pr_default and copies the first row into the fields, and execute
 * then hands the fields back.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Returns the data of the company's CAE range for the type whose series holds the number.
   /// CAEOK is false when there is none.
   /// </summary>
   public class prcdatoscae : GXProcedure
   {
      public prcdatoscae( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Every output is written on return; when no range matches, the outputs keep their presets,
      /// so callers must test aP9_CAEOK before trusting the dates and bounds, which otherwise read
      /// DateTime.MinValue and 0.
      /// </summary>
      public void execute( long aP0_EmpresaId ,
                           short aP1_CAETipoCFE ,
                           string aP2_CAESerie ,
                           int aP3_CAENro ,
                           out DateTime aP4_CAEFA ,
                           out DateTime aP5_CAEFVD ,
                           out int aP6_CAEDNro ,
                           out int aP7_CAEHNro ,
                           out long aP8_CAENA ,
                           out bool aP9_CAEOK )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9CAETipoCFE = aP1_CAETipoCFE;
         this.AV10CAESerie = aP2_CAESerie;
         this.AV11CAENro = aP3_CAENro;
         this.AV12CAEFA = DateTime.MinValue ;
         this.AV13CAEFVD = DateTime.MinValue ;
         this.AV14CAEDNro = 0 ;
         this.AV15CAEHNro = 0 ;
         this.AV16CAENA = 0 ;
         this.AV17CAEOK = false ;
         initialize();
         executePrivate();
         aP4_CAEFA=this.AV12CAEFA;
         aP5_CAEFVD=this.AV13CAEFVD;
         aP6_CAEDNro=this.AV14CAEDNro;
         aP7_CAEHNro=this.AV15CAEHNro;
         aP8_CAENA=this.AV16CAENA;
         aP9_CAEOK=this.AV17CAEOK;
      }

      /// <summary>
      /// The unconditional break means the loop body runs at most once, so only the first row read
      /// is used; the query has no ORDER BY, so when several ranges hold the number the database
      /// decides which one comes first.
      /// </summary>
      void executePrivate( )
      {
         /* Using cursor P00072 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9CAETipoCFE, AV10CAESerie, AV11CAENro});
         while ( (pr_default.getStatus(0) != 101) )
         {
            AV16CAENA = P00072_A91CAENA[0];
            AV14CAEDNro = P00072_A93CAEDNro[0];
            AV15CAEHNro = P00072_A94CAEHNro[0];
            AV12CAEFA = P00072_A95CAEFA[0];
            AV13CAEFVD = P00072_A96CAEFVD[0];
            // This flag is set only inside the loop, so it becomes true exactly when a row was
            // read.
            AV17CAEOK = true;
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
         // Each result buffer is a one-element array that getResults overwrites for every row
         // fetched; their order in the array passed below must match buf[0] to buf[4] in
         // getResults, or values land in the wrong fields or the casts fail.
         P00072_A91CAENA = new long[1] ;
         P00072_A93CAEDNro = new int[1] ;
         P00072_A94CAEHNro = new int[1] ;
         P00072_A95CAEFA = new DateTime[] {DateTime.MinValue} ;
         P00072_A96CAEFVD = new DateTime[] {DateTime.MinValue} ;
         pr_default = new DataStoreProvider(context, new prcdatoscae__default(),
            new Object[][] {
                new Object[] {
               P00072_A91CAENA, P00072_A93CAEDNro, P00072_A94CAEHNro, P00072_A95CAEFA, P00072_A96CAEFVD
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private short AV9CAETipoCFE ;
      private string AV10CAESerie ;
      private int AV11CAENro ;
      private DateTime AV12CAEFA ;
      private DateTime AV13CAEFVD ;
      private int AV14CAEDNro ;
      private int AV15CAEHNro ;
      private long AV16CAENA ;
      private bool AV17CAEOK ;
      private IDataStoreProvider pr_default ;
      private long[] P00072_A91CAENA ;
      private int[] P00072_A93CAEDNro ;
      private int[] P00072_A94CAEHNro ;
      private DateTime[] P00072_A95CAEFA ;
      private DateTime[] P00072_A96CAEFVD ;
   }

   public class prcdatoscae__default : IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
             new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Shared by every instance and built once, on first use, by cursorDefinitions.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00072;
            prmP00072 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,18,0) ,
            new ParDef("AV9CAETipoCFE",GXType.Int16,3,0) ,
            new ParDef("AV10CAESerie",GXType.VarChar,2,0) ,
            new ParDef("AV11CAENro",GXType.Int32,7,0)
            };
            // The range test is inclusive at both ends: a range from 1 to 5000 matches 1, 1200 and
            // 5000, while 5001 matches nothing. AV11CAENro is bound to both placeholders.
            def= new CursorDef[] {
                new CursorDef("P00072", "SELECT CAENA, CAEDNro, CAEHNro, CAEFA, CAEFVD FROM CAE WHERE (EmpresaId = :AV8EmpresaId and CAETipoCFE = :AV9CAETipoCFE and CAESerie = :AV10CAESerie) AND (CAEDNro <= :AV11CAENro) AND (CAEHNro >= :AV11CAENro)", prmP00072)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column positions are one-based and follow the SELECT list, so CAENA through
               // CAEFVD go to buf[0] through buf[4].
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((int[]) buf[1])[0] = rslt.getInt(2);
                  ((int[]) buf[2])[0] = rslt.getInt(3);
                  ((DateTime[]) buf[3])[0] = rslt.getGXDate(4);
                  ((DateTime[]) buf[4])[0] = rslt.getGXDate(5);
                  return;
         }
      }

   }

}
