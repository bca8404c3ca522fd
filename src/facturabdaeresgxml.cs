namespace GeneXus.Programs {
   using GeneXus.Application;
   /// <summary>
   /// Builds the e-resguardo section (eResg) of the receipt's CFE document: its IdDoc from FEFactura,
   /// read as facturabdaetckxml reads it.
   /// </summary>
   public class facturabdaeresgxml : facturabdaetckxml
   {
      public facturabdaeresgxml( IGxContext context ) : base(context)
      {
      }

      protected override Sdtcfe_dgi_gub_uyCFEDefType_Comprobante seccion( Sdtcfe_dgi_gub_uyCFEDefType cfe )
      {
         return cfe.gxTpr_Eresg ;
      }

   }

}
