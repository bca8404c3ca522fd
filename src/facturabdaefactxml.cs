namespace GeneXus.Programs {
   using GeneXus.Application;
   /// <summary>
   /// Builds the e-factura section (eFact) of the receipt's CFE document: its IdDoc from FEFactura,
   /// read as facturabdaetckxml reads it.
   /// </summary>
   public class facturabdaefactxml : facturabdaetckxml
   {
      public facturabdaefactxml( IGxContext context ) : base(context)
      {
      }

      protected override Sdtcfe_dgi_gub_uyCFEDefType_Comprobante seccion( Sdtcfe_dgi_gub_uyCFEDefType cfe )
      {
         return cfe.gxTpr_Efact ;
      }

   }

}
