/*
 * Reads one receipt row from FEFactura by company, registration date and header id, and builds a
 * text with one message for each field that fails a check. executePrivate first assumes the
 * receipt is missing and replaces that message when the query returns a row. It then appends one
 * sentence per failed check, and finally derives the flag from whether any text remains. The
 * query, and the mapping of its columns into the P000B2 buffers, live in prcvalidadatos__default.
 */
namespace GeneXus.Programs {
   using System;
   using System.Text.RegularExpressions;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   using GeneXus.Utils;
   /// <summary>
   /// Checks the receipt's columns against the DGI rules that they allow checking: a CFE type that
   /// procesarcfe handles, an issue date, a three-letter currency with an exchange rate above 0
   /// when it is not UYU, and a receiver document on e-factura types. Every failure goes into the
   /// error text; the flag is true when there is any.
   /// </summary>
   public class prcvalidadatos : GXProcedure
   {
      public prcvalidadatos( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out string aP3_FEError ,
                           out bool aP4_error )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9FEFechaAlta = aP1_FEFechaAlta;
         this.AV10FECabId = aP2_FECabId;
         this.AV11FEError = "" ;
         this.AV12error = false ;
         initialize();
         executePrivate();
         aP3_FEError=this.AV11FEError;
         aP4_error=this.AV12error;
      }

      void executePrivate( )
      {
         // This text survives only when the query returns no row; a found row clears it, so a
         // missing receipt also sets the error flag.
         AV11FEError = "No existe el comprobante";
         /* Using cursor P000B2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9FEFechaAlta, AV10FECabId});
         while ( (pr_default.getStatus(0) != 101) )
         {
            A4FEIDDocTipoCFE = P000B2_A4FEIDDocTipoCFE[0];
            // The trim drops any surrounding spaces before the pattern test; a value read as "UY "
            // becomes "UY" and fails the three-letter check.
            A34FETOTTpoMoneda = StringUtil.Trim( P000B2_A34FETOTTpoMoneda[0]);
            AV11FEError = "";
            // Accepted types are 101 to 103, 111 to 113, 121 to 124, 181 and 182, plus the same
            // groups raised by 100: 201 to 203, 211 to 213, 221 to 224, 281 and 282. For example,
            // 112 passes, while 104 and 180 each add a message.
            if ( ! ( ( ( 101 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 103 ) ) || ( ( 111 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 113 ) ) || ( ( 121 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 124 ) ) || ( A4FEIDDocTipoCFE == 181 ) || ( A4FEIDDocTipoCFE == 182 ) || ( ( 201 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 203 ) ) || ( ( 211 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 213 ) ) || ( ( 221 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 224 ) ) || ( A4FEIDDocTipoCFE == 281 ) || ( A4FEIDDocTipoCFE == 282 ) ) )
            {
               AV11FEError += "Tipo de CFE no valido: " + A4FEIDDocTipoCFE + ". ";
            }
            // A date equal to DateTime.MinValue is taken to mean there is no issue date.
            if ( P000B2_A7FEIDDocFchEmis[0] == DateTime.MinValue )
            {
               AV11FEError += "Falta la fecha de emision. ";
            }
            // Only three upper-case ASCII letters pass, so "usd" or "US" is rejected. The exchange
            // rate is checked only when the code passes this test: USD with a rate of 0 adds a
            // message, while UYU with a rate of 0 does not.
            if ( ! Regex.IsMatch(A34FETOTTpoMoneda, "^[A-Z]{3}$") )
            {
               AV11FEError += "Moneda no valida: " + A34FETOTTpoMoneda + ". ";
            }
            else if ( ( StringUtil.StrCmp(A34FETOTTpoMoneda, "UYU") != 0 ) && ( P000B2_A35FETOTTpoCambio[0] <= 0 ) )
            {
               AV11FEError += "El tipo de cambio debe ser mayor que 0. ";
            }
            // The receiver document is required only for types 111 to 113 and 211 to 213; because
            // of RTrim, a value made only of spaces counts as missing.
            if ( ( ( ( 111 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 113 ) ) || ( ( 211 <= A4FEIDDocTipoCFE ) && ( A4FEIDDocTipoCFE <= 213 ) ) ) && String.IsNullOrEmpty(StringUtil.RTrim( P000B2_A27FERECDocRecep[0])) )
            {
               AV11FEError += "Falta el documento del receptor. ";
            }
            // Every message ends with ". ", so trimming removes the final space; when no check
            // fails, the text is empty.
            AV11FEError = StringUtil.Trim( AV11FEError);
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         // The flag follows the text, so it is true both for failed checks and for the
         // missing-receipt message.
         AV12error = ! String.IsNullOrEmpty(AV11FEError);
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         A34FETOTTpoMoneda = "" ;
         P000B2_A4FEIDDocTipoCFE = new short[1] ;
         P000B2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         // The order of these buffers in the array below must match buf[0] to buf[4] in
         // getResults.
         P000B2_A34FETOTTpoMoneda = new string[] {""} ;
         P000B2_A35FETOTTpoCambio = new decimal[1] ;
         P000B2_A27FERECDocRecep = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new prcvalidadatos__default(),
            new Object[][] {
                new Object[] {
               P000B2_A4FEIDDocTipoCFE, P000B2_A7FEIDDocFchEmis, P000B2_A34FETOTTpoMoneda, P000B2_A35FETOTTpoCambio, P000B2_A27FERECDocRecep
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private DateTime AV9FEFechaAlta ;
      private long AV10FECabId ;
      private string AV11FEError ;
      private bool AV12error ;
      private short A4FEIDDocTipoCFE ;
      private string A34FETOTTpoMoneda ;
      private IDataStoreProvider pr_default ;
      private short[] P000B2_A4FEIDDocTipoCFE ;
      private DateTime[] P000B2_A7FEIDDocFchEmis ;
      private string[] P000B2_A34FETOTTpoMoneda ;
      private decimal[] P000B2_A35FETOTTpoCambio ;
      private string[] P000B2_A27FERECDocRecep ;
   }

   public class prcvalidadatos__default : IDataStoreHelper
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
         if ( def == null )
         {
            Object[] prmP000B2;
            prmP000B2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,18,0) ,
            new ParDef("AV9FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("AV10FECabId",GXType.Int64,15,0)
            };
            // The three parameters together select the receipt, and the loop uses only the first
            // row returned.
            def= new CursorDef[] {
                new CursorDef("P000B2", "SELECT FEIDDocTipoCFE, FEIDDocFchEmis, FETOTTpoMoneda, FETOTTpoCambio, FERECDocRecep FROM FEFactura WHERE EmpresaId = :AV8EmpresaId and FEFechaAlta = :AV9FEFechaAlta and FECabId = :AV10FECabId", prmP000B2)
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
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
                  ((string[]) buf[2])[0] = rslt.getString(3, 3);
                  ((decimal[]) buf[3])[0] = rslt.getDecimal(4);
                  ((string[]) buf[4])[0] = rslt.getVarchar(5);
                  return;
         }
      }

   }

}
