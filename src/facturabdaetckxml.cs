/*
 * Reads the type, series and number of one FEFactura row, chosen by company, registration date and
 * header id, into a new CFE document. execute stores the key, builds the document and runs
 * initialize to bind the cursor buffers before executePrivate. The virtual seccion chooses which
 * section receives the IdDoc, and the section-specific builders override only that method. If no
 * row matches, seccion is never called, so no section is created and ToXml writes only the root
 * element.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Builds the e-ticket section (eTck) of the receipt's CFE document: its IdDoc from FEFactura.
   /// </summary>
   public class facturabdaetckxml : GXProcedure
   {
      public facturabdaetckxml( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out Sdtcfe_dgi_gub_uyCFEDefType aP3_cfe_dgi_gub_uyCFEDefType )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9FEFechaAlta = aP1_FEFechaAlta;
         this.AV10FECabId = aP2_FECabId;
         // Each call gets a fresh document, so sections from an earlier call never carry over. Its
         // version stays "" unless the caller sets it.
         this.AV11cfe_dgi_gub_uyCFEDefType = new Sdtcfe_dgi_gub_uyCFEDefType(context) ;
         initialize();
         executePrivate();
         aP3_cfe_dgi_gub_uyCFEDefType=this.AV11cfe_dgi_gub_uyCFEDefType;
      }

      void executePrivate( )
      {
         /* Using cursor P000A2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9FEFechaAlta, AV10FECabId});
         while ( (pr_default.getStatus(0) != 101) )
         {
            // The loop runs at most once, because the break keeps only the first row. Calling
            // seccion here, inside the loop, is what creates the section.
            AV12Iddoc = seccion( AV11cfe_dgi_gub_uyCFEDefType).gxTpr_Encabezado.gxTpr_Iddoc;
            AV12Iddoc.gxTpr_Tipocfe = P000A2_A4FEIDDocTipoCFE[0];
            AV12Iddoc.gxTpr_Serie = P000A2_A5FEIDDocSerie[0];
            AV12Iddoc.gxTpr_Nro = P000A2_A6FEIDDocNro[0];
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         this.cleanup();
      }

      /// <summary>The section that this builder fills; the other five builders name their own.</summary>
      protected virtual Sdtcfe_dgi_gub_uyCFEDefType_Comprobante seccion( Sdtcfe_dgi_gub_uyCFEDefType cfe )
      {
         return cfe.gxTpr_Etck ;
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         // These one-element arrays are the buffers the data store fills at index 0. Their order
         // must match the buf indexes in getResults and the column order of the SELECT.
         P000A2_A4FEIDDocTipoCFE = new short[1] ;
         P000A2_A5FEIDDocSerie = new string[] {""} ;
         P000A2_A6FEIDDocNro = new int[1] ;
         pr_default = new DataStoreProvider(context, new facturabdaetckxml__default(),
            new Object[][] {
                new Object[] {
               P000A2_A4FEIDDocTipoCFE, P000A2_A5FEIDDocSerie, P000A2_A6FEIDDocNro
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private DateTime AV9FEFechaAlta ;
      private long AV10FECabId ;
      private Sdtcfe_dgi_gub_uyCFEDefType AV11cfe_dgi_gub_uyCFEDefType ;
      private Sdtcfe_dgi_gub_uyCFEDefType_IdDoc AV12Iddoc ;
      private IDataStoreProvider pr_default ;
      private short[] P000A2_A4FEIDDocTipoCFE ;
      private string[] P000A2_A5FEIDDocSerie ;
      private int[] P000A2_A6FEIDDocNro ;
   }

   /// <summary>The receipt's IdDoc columns.</summary>
   public class facturabdaetckxml__default : IDataStoreHelper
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
         // def is static, so the cursor definitions are built once and shared by every instance.
         // The parameter order must match the object array passed to execute.
         if ( def == null )
         {
            Object[] prmP000A2;
            prmP000A2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,18,0) ,
            new ParDef("AV9FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("AV10FECabId",GXType.Int64,15,0)
            };
            def= new CursorDef[] {
                new CursorDef("P000A2", "SELECT FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro FROM FEFactura WHERE EmpresaId = :AV8EmpresaId and FEFechaAlta = :AV9FEFechaAlta and FECabId = :AV10FECabId", prmP000A2)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column indexes start at 1 and follow the SELECT: TipoCFE, Serie, Nro.
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((string[]) buf[1])[0] = rslt.getVarchar(2);
                  ((int[]) buf[2])[0] = rslt.getInt(3);
                  return;
         }
      }

   }

}
