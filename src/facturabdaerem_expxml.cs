namespace GeneXus.Programs {
   using GeneXus.Application;
   /// <summary>
   /// Builds the export e-remito section (eRem_Exp) of the receipt's CFE document: its IdDoc from FEFactura,
   /// read as facturabdaetckxml reads it.
   /// </summary>
   public class facturabdaerem_expxml : facturabdaetckxml
   {
      public facturabdaerem_expxml( IGxContext context ) : base(context)
      {
      }

      protected override Sdtcfe_dgi_gub_uyCFEDefType_Comprobante seccion( Sdtcfe_dgi_gub_uyCFEDefType cfe )
      {
         return cfe.gxTpr_Erem_exp ;
      }

   }

}
