/*
 * Reserves the next free number from a company's CAE range for one CFE type and date. The select
 * reads and locks the earliest range that is in force on that date and not used up. The number is
 * derived from that range's last used number, written back to the same range, and returned with
 * the range's data. If no range qualifies, the outputs keep their defaults and CAEOK stays false.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Takes the next number of the company's CAE range for the type in force on the date that
   /// still has numbers, stores it as the range's last used number and returns the range's data.
   /// CAEOK is false when there is no such range.
   /// </summary>
   public class prcdamecae : GXProcedure
   {
      public prcdamecae( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           short aP1_CAETipoCFE ,
                           DateTime aP2_Fecha ,
                           out DateTime aP3_CAEFA ,
                           out DateTime aP4_CAEFVD ,
                           out int aP5_CAEDNro ,
                           out int aP6_CAEHNro ,
                           out long aP7_CAENA ,
                           out string aP8_CAESerie ,
                           out int aP9_CAENro ,
                           out bool aP10_CAEOK )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9CAETipoCFE = aP1_CAETipoCFE;
         this.AV10Fecha = aP2_Fecha;
         // These defaults are returned when no range qualifies: minimum dates, zero numbers, an
         // empty series and CAEOK false. Callers should test CAEOK before using the other outputs.
         this.AV11CAEFA = DateTime.MinValue ;
         this.AV12CAEFVD = DateTime.MinValue ;
         this.AV13CAEDNro = 0 ;
         this.AV14CAEHNro = 0 ;
         this.AV15CAENA = 0 ;
         this.AV16CAESerie = "" ;
         this.AV17CAENro = 0 ;
         this.AV18CAEOK = false ;
         initialize();
         executePrivate();
         aP3_CAEFA=this.AV11CAEFA;
         aP4_CAEFVD=this.AV12CAEFVD;
         aP5_CAEDNro=this.AV13CAEDNro;
         aP6_CAEHNro=this.AV14CAEHNro;
         aP7_CAENA=this.AV15CAENA;
         aP8_CAESerie=this.AV16CAESerie;
         aP9_CAENro=this.AV17CAENro;
         aP10_CAEOK=this.AV18CAEOK;
      }

      void executePrivate( )
      {
         /* Using cursor P00062 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9CAETipoCFE, AV10Fecha});
         // Only the first row is used. By the ORDER BY, that is the range with the earliest CAEFA,
         // with ties broken by the lowest CAENA.
         while ( (pr_default.getStatus(0) != 101) )
         {
            AV15CAENA = P00062_A91CAENA[0];
            AV16CAESerie = P00062_A92CAESerie[0];
            AV13CAEDNro = P00062_A93CAEDNro[0];
            AV14CAEHNro = P00062_A94CAEHNro[0];
            AV11CAEFA = P00062_A95CAEFA[0];
            AV12CAEFVD = P00062_A96CAEFVD[0];
            // Example: with DNro 1001 and HNro 2000, a range with no numbers used has an UltNro
            // below 1001 (such as 0) and yields 1001, while UltNro 1001 yields 1002. The select
            // returns only ranges whose UltNro is below HNro, so UltNro + 1 is at most HNro.
            A97CAEUltNro = P00062_A97CAEUltNro[0];
            // The first number of the range when none is used yet, else the one after the last.
            AV17CAENro = ( A97CAEUltNro < AV13CAEDNro ) ? AV13CAEDNro : A97CAEUltNro + 1;
            /* Using cursor P00063 */
            pr_default.execute(1, new Object[] {AV17CAENro, AV8EmpresaId, AV9CAETipoCFE, AV15CAENA});
            // The update targets the range by company, type and CAENA, the same keys read above,
            // so only the row just selected advances.
            pr_default.close(1);
            // CAEOK is set only after the update has run, so true means a number was both chosen
            // and written back.
            AV18CAEOK = true;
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
         // The buffers follow the SELECT's column order. The second, empty entry belongs to the
         // update cursor, which returns no columns.
         P00062_A91CAENA = new long[1] ;
         P00062_A92CAESerie = new string[] {""} ;
         P00062_A93CAEDNro = new int[1] ;
         P00062_A94CAEHNro = new int[1] ;
         P00062_A95CAEFA = new DateTime[] {DateTime.MinValue} ;
         P00062_A96CAEFVD = new DateTime[] {DateTime.MinValue} ;
         P00062_A97CAEUltNro = new int[1] ;
         pr_default = new DataStoreProvider(context, new prcdamecae__default(),
            new Object[][] {
                new Object[] {
               P00062_A91CAENA, P00062_A92CAESerie, P00062_A93CAEDNro, P00062_A94CAEHNro, P00062_A95CAEFA, P00062_A96CAEFVD, P00062_A97CAEUltNro
               }
               , new Object[] {
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private short AV9CAETipoCFE ;
      private DateTime AV10Fecha ;
      private DateTime AV11CAEFA ;
      private DateTime AV12CAEFVD ;
      private int AV13CAEDNro ;
      private int AV14CAEHNro ;
      private long AV15CAENA ;
      private string AV16CAESerie ;
      private int AV17CAENro ;
      private bool AV18CAEOK ;
      private int A97CAEUltNro ;
      private IDataStoreProvider pr_default ;
      private long[] P00062_A91CAENA ;
      private string[] P00062_A92CAESerie ;
      private int[] P00062_A93CAEDNro ;
      private int[] P00062_A94CAEHNro ;
      private DateTime[] P00062_A95CAEFA ;
      private DateTime[] P00062_A96CAEFVD ;
      private int[] P00062_A97CAEUltNro ;
   }

   public class prcdamecae__default : IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
             new ForEachCursor(def[0])
            ,new UpdateCursor(def[1])
         };
      }

      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00062;
            prmP00062 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,18,0) ,
            new ParDef("AV9CAETipoCFE",GXType.Int16,3,0) ,
            new ParDef("AV10Fecha",GXType.Date,8,0)
            };
            Object[] prmP00063;
            // The SET value comes first, followed by the three key columns, in the same order as
            // the array passed when cursor 1 runs.
            prmP00063 = new Object[] {
            new ParDef("CAEUltNro",GXType.Int32,7,0) ,
            new ParDef("EmpresaId",GXType.Int64,18,0) ,
            new ParDef("CAETipoCFE",GXType.Int16,3,0) ,
            new ParDef("CAENA",GXType.Int64,11,0)
            };
            // The select keeps ranges where CAEFA <= date <= CAEFVD that still have numbers left.
            // FOR UPDATE locks the selected rows for the rest of the transaction, so another
            // caller reserving from the same range waits instead of reading the same last number.
            def= new CursorDef[] {
                new CursorDef("P00062", "SELECT CAENA, CAESerie, CAEDNro, CAEHNro, CAEFA, CAEFVD, CAEUltNro FROM CAE WHERE (EmpresaId = :AV8EmpresaId and CAETipoCFE = :AV9CAETipoCFE) AND (CAEFA <= :AV10Fecha) AND (CAEFVD >= :AV10Fecha) AND (CAEUltNro < CAEHNro) ORDER BY CAEFA, CAENA FOR UPDATE OF CAE", prmP00062)
               ,new CursorDef("P00063", "UPDATE CAE SET CAEUltNro=:CAEUltNro  WHERE EmpresaId = :EmpresaId AND CAETipoCFE = :CAETipoCFE AND CAENA = :CAENA", prmP00063)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Columns 1 to 7 map to buf 0 to 6 in SELECT order, and the two dates are read with
               // getGXDate.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((string[]) buf[1])[0] = rslt.getVarchar(2);
                  ((int[]) buf[2])[0] = rslt.getInt(3);
                  ((int[]) buf[3])[0] = rslt.getInt(4);
                  ((DateTime[]) buf[4])[0] = rslt.getGXDate(5);
                  ((DateTime[]) buf[5])[0] = rslt.getGXDate(6);
                  ((int[]) buf[6])[0] = rslt.getInt(7);
                  return;
         }
      }

   }

}
