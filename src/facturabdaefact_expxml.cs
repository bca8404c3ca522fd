namespace GeneXus.Programs {
   using GeneXus.Application;
   /// <summary>
   /// Builds the export e-factura section (eFact_Exp) of the receipt's CFE document: its IdDoc from FEFactura,
   /// read as facturabdaetckxml reads it.
   /// </summary>
   public class facturabdaefact_expxml : facturabdaetckxml
   {
      public facturabdaefact_expxml( IGxContext context ) : base(context)
      {
      }

      protected override Sdtcfe_dgi_gub_uyCFEDefType_Comprobante seccion( Sdtcfe_dgi_gub_uyCFEDefType cfe )
      {
         return cfe.gxTpr_Efact_exp ;
      }

   }

}
