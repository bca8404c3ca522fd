namespace GeneXus.Programs {
   using GeneXus.Application;
   /// <summary>
   /// Builds the e-remito section (eRem) of the receipt's CFE document: its IdDoc from FEFactura,
   /// read as facturabdaetckxml reads it.
   /// </summary>
   public class facturabdaeremxml : facturabdaetckxml
   {
      public facturabdaeremxml( IGxContext context ) : base(context)
      {
      }

      protected override Sdtcfe_dgi_gub_uyCFEDefType_Comprobante seccion( Sdtcfe_dgi_gub_uyCFEDefType cfe )
      {
         return cfe.gxTpr_Erem ;
      }

   }

}
