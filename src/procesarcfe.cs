/*
 * Processes one pending FEFactura row chosen by company id, registration date and header id, and
 * writes the outcome back to that same row. The select takes a row lock, which is held until
 * cleanup commits. Every entry point runs initialize and then executePrivate. executePrivate
 * copies the row into the A-prefixed fields and their n-prefixed null flags, then builds a CFE
 * object through the builder procedure for the document type. It attaches CAE range data, sends
 * the XML to firmarxml and verificarelesquema, derives the hash, QR link and QR image, and stores
 * every field through the update cursor. procesarcfe__default holds both SQL statements and copies
 * the selected columns into the one-element buffers that initialize registers with the data store
 * provider. The resulting state code is handed back, and it stays empty when no row matches the
 * selection.
 */
namespace GeneXus.Programs {
   using System;
   using GeneXus.Application;
   using GeneXus.Utils;
   using GeneXus.Resources;
   using GeneXus.Procedure;
   using GeneXus.XML;
   using GeneXus.Metadata;
   using GeneXus.Cryptography;
   using GeneXus.Encryption;
   using GeneXus.Http.Server;
   using GeneXus.Http.Client;
   using GeneXus.Http;
   using GeneXus.Database;
   using GeneXus.WebControls;
   using GeneXus.Search;
   using System.Threading;
   using GeneXus.Mail;
   using GeneXus.Mail.MailBuilder;
   using GeneXus.Programs;
   using System.Security;
   using GeneXus.IO;
   using System.Xml;
   using Runtime = System.Runtime;
   using Xml = System.Xml;
   using GeneXus.Data.ADO;
   using GeneXus.Data.NTier;
   using GeneXus.Data.NTier.ADO;
   using GxClassR = GeneXus.Utils.GxClassRecord;
   /// <summary>
   /// Procedure object that handles one row per run; all working state lives in instance fields, so
   /// an instance must be initialized before executePrivate uses it.
   /// </summary>
   public class procesarcfe : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: creates its own context and data stores, so cleanup will also
      /// close the connections this instance opened.
      /// </summary>
      public procesarcfe( )
      {
         context = new GxContext( );
         // Data stores must be loaded before GetDataStore can return the "Default" store used by
         // the cursors.
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         // IsMain set here is what makes cleanup close connections; the context-sharing
         // constructor leaves them open for the caller.
         IsMain = true ;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Constructor used when another procedure calls this one; it shares the caller's context, so
      /// the commit in cleanup runs on the caller's connection and the connections stay open.
      /// </summary>
      public procesarcfe( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry: stores the three key values, runs the whole process on this thread, and
      /// returns the final FECabEstadoFactura through the out parameter, or an empty string when no
      /// matching row was found.
      /// </summary>
      public void execute( long aP0_empresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out string aP3_FECabEstadoFactura )
      {
         this.AV8empresaId = aP0_empresaId;
         this.AV9FEFechaAlta = aP1_FEFechaAlta;
         this.AV10FECabId = aP2_FECabId;
         // The state is reset before the run because it is only assigned inside the row loop;
         // without this a reused instance could return a previous run's state.
         this.AV32FECabEstadoFactura = "" ;
         // initialize must come first: it allocates the cursor buffers and the data store provider
         // that executePrivate reads from immediately.
         initialize();
         executePrivate();
         aP3_FECabEstadoFactura=this.AV32FECabEstadoFactura;
      }

      /// <summary>
      /// Same flow as execute, but the final state is returned as the method's value instead of
      /// through an out parameter; it is "" when the select found no row.
      /// </summary>
      public string executeUdp( long aP0_empresaId ,
                                DateTime aP1_FEFechaAlta ,
                                long aP2_FECabId )
      {
         this.AV8empresaId = aP0_empresaId;
         this.AV9FEFechaAlta = aP1_FEFechaAlta;
         this.AV10FECabId = aP2_FECabId;
         this.AV32FECabEstadoFactura = "" ;
         initialize();
         executePrivate();
         aP3_FECabEstadoFactura=this.AV32FECabEstadoFactura;
         return AV32FECabEstadoFactura ;
      }

      /// <summary>
      /// Asynchronous entry: a fresh instance receives the key values and runs on a thread-pool
      /// thread, so the caller returns without waiting for the row to be processed.
      /// </summary>
      public void executeSubmit( long aP0_empresaId ,
                                 DateTime aP1_FEFechaAlta ,
                                 long aP2_FECabId ,
                                 out string aP3_FECabEstadoFactura )
      {
         procesarcfe objprocesarcfe;
         // A separate instance is used so that the background run has its own fields and buffers
         // and does not share them with the calling object.
         objprocesarcfe = new procesarcfe();
         objprocesarcfe.AV8empresaId = aP0_empresaId;
         objprocesarcfe.AV9FEFechaAlta = aP1_FEFechaAlta;
         objprocesarcfe.AV10FECabId = aP2_FECabId;
         objprocesarcfe.AV32FECabEstadoFactura = "" ;
         // Copies the submitting context's configuration into the new instance's own context
         // before initialize builds cursors on it.
         objprocesarcfe.context.SetSubmitInitialConfig(context);
         objprocesarcfe.initialize();
         // executePrivateCatch receives the prepared instance as its state object and calls
         // executePrivate on it, not on this instance.
         ThreadPool.QueueUserWorkItem( new WaitCallback( executePrivateCatch ),objprocesarcfe);
         aP3_FECabEstadoFactura=this.AV32FECabEstadoFactura;
      }

      /// <summary>
      /// Thread-pool wrapper that casts the state object back to procesarcfe and runs its
      /// executePrivate.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((procesarcfe)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // The exception is written to the event log under "Design" and then rethrown
            // unchanged, so the failure is both recorded and still raised on the worker thread.
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Core routine: selects and locks at most one pending row, works out the new state and CAE,
      /// XML, hash and QR values, writes them with one UPDATE, and then cleanup commits.
      /// </summary>
      void executePrivate( )
      {
         // Each prcdebugfile call appends a line under the program name "procesarCFE"; these first
         // lines record the three key values as received.
         new prcdebugfile(context ).execute(  AV72Pgmname,  "EMpresaID = "+StringUtil.Str( (decimal)(AV8empresaId), 18, 0)) ;
         new prcdebugfile(context ).execute(  AV72Pgmname,  "FEFechaAlta = "+context.localUtil.DToC( AV9FEFechaAlta, 2, "/")) ;
         new prcdebugfile(context ).execute(  AV72Pgmname,  "FECabId = "+StringUtil.Str( (decimal)(AV10FECabId), 15, 0)) ;
         new prcdebugfile(context ).execute(  AV72Pgmname,  "EstadoFactura = PS AS '' ") ;
         new prcdebugfile(context ).execute(  AV72Pgmname,  "FEFacturaEsExterna = 0") ;
         new prcdebugfile(context ).execute(  AV72Pgmname,  "Campos actualizados") ;
         /* Using cursor P00072 */
         pr_default.execute(0, new Object[] {AV8empresaId, AV9FEFechaAlta, AV10FECabId});
         // Status 101 from the data store means the cursor has no current row. When no pending row
         // matches, the body never runs, nothing is updated, and the state stays "".
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Copies every selected column, and each column's null flag, from the one-element
            // buffers into the working fields. Later steps change these fields, and the update
            // writes them back.
            A310FEFacturaEsExterna = P00072_A310FEFacturaEsExterna[0];
            n310FEFacturaEsExterna = P00072_n310FEFacturaEsExterna[0];
            A103FECabEstadoFactura = P00072_A103FECabEstadoFactura[0];
            n103FECabEstadoFactura = P00072_n103FECabEstadoFactura[0];
            A3FECabId = P00072_A3FECabId[0];
            A2FEFechaAlta = P00072_A2FEFechaAlta[0];
            A1EmpresaId = P00072_A1EmpresaId[0];
            A316FEQRImageType = P00072_A316FEQRImageType[0];
            n316FEQRImageType = P00072_n316FEQRImageType[0];
            A315FEQRImageName = P00072_A315FEQRImageName[0];
            n315FEQRImageName = P00072_n315FEQRImageName[0];
            A224FECabAptaResumen = P00072_A224FECabAptaResumen[0];
            n224FECabAptaResumen = P00072_n224FECabAptaResumen[0];
            A225FECabSuperaTope = P00072_A225FECabSuperaTope[0];
            n225FECabSuperaTope = P00072_n225FECabSuperaTope[0];
            A4FEIDDocTipoCFE = P00072_A4FEIDDocTipoCFE[0];
            n4FEIDDocTipoCFE = P00072_n4FEIDDocTipoCFE[0];
            A14FEEMIRUCEmisor = P00072_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P00072_n14FEEMIRUCEmisor[0];
            A154FEError = P00072_A154FEError[0];
            n154FEError = P00072_n154FEError[0];
            A104FECabFechaResumen = P00072_A104FECabFechaResumen[0];
            n104FECabFechaResumen = P00072_n104FECabFechaResumen[0];
            A5FEIDDocSerie = P00072_A5FEIDDocSerie[0];
            n5FEIDDocSerie = P00072_n5FEIDDocSerie[0];
            A6FEIDDocNro = P00072_A6FEIDDocNro[0];
            n6FEIDDocNro = P00072_n6FEIDDocNro[0];
            A107FECAENA = P00072_A107FECAENA[0];
            n107FECAENA = P00072_n107FECAENA[0];
            A105FECAEDnro = P00072_A105FECAEDnro[0];
            n105FECAEDnro = P00072_n105FECAEDnro[0];
            A106FECAEHnro = P00072_A106FECAEHnro[0];
            n106FECAEHnro = P00072_n106FECAEHnro[0];
            A108FECAEFA = P00072_A108FECAEFA[0];
            n108FECAEFA = P00072_n108FECAEFA[0];
            A109FECAEFVD = P00072_A109FECAEFVD[0];
            n109FECAEFVD = P00072_n109FECAEFVD[0];
            A102FECabTmstFirma = P00072_A102FECabTmstFirma[0];
            n102FECabTmstFirma = P00072_n102FECabTmstFirma[0];
            A232FEEstadoEntreEmpresas = P00072_A232FEEstadoEntreEmpresas[0];
            n232FEEstadoEntreEmpresas = P00072_n232FEEstadoEntreEmpresas[0];
            A27FERECDocRecep = P00072_A27FERECDocRecep[0];
            n27FERECDocRecep = P00072_n27FERECDocRecep[0];
            A180FECorreoReceptor = P00072_A180FECorreoReceptor[0];
            n180FECorreoReceptor = P00072_n180FECorreoReceptor[0];
            A42FETOTMntNetoIVAOtra = P00072_A42FETOTMntNetoIVAOtra[0];
            n42FETOTMntNetoIVAOtra = P00072_n42FETOTMntNetoIVAOtra[0];
            A41FETOTMntNetoIVATasaBasica = P00072_A41FETOTMntNetoIVATasaBasica[0];
            n41FETOTMntNetoIVATasaBasica = P00072_n41FETOTMntNetoIVATasaBasica[0];
            A40FETOTMntNetoIvaTasaMin = P00072_A40FETOTMntNetoIvaTasaMin[0];
            n40FETOTMntNetoIvaTasaMin = P00072_n40FETOTMntNetoIvaTasaMin[0];
            A39FETOTMntIVaenSusp = P00072_A39FETOTMntIVaenSusp[0];
            n39FETOTMntIVaenSusp = P00072_n39FETOTMntIVaenSusp[0];
            A38FETOTMntImpuestoPerc = P00072_A38FETOTMntImpuestoPerc[0];
            n38FETOTMntImpuestoPerc = P00072_n38FETOTMntImpuestoPerc[0];
            A37FETOTMntExpoyAsim = P00072_A37FETOTMntExpoyAsim[0];
            n37FETOTMntExpoyAsim = P00072_n37FETOTMntExpoyAsim[0];
            A36FETOTMntNoGrv = P00072_A36FETOTMntNoGrv[0];
            n36FETOTMntNoGrv = P00072_n36FETOTMntNoGrv[0];
            A35FETOTTpoCambio = P00072_A35FETOTTpoCambio[0];
            n35FETOTTpoCambio = P00072_n35FETOTTpoCambio[0];
            A34FETOTTpoMoneda = P00072_A34FETOTTpoMoneda[0];
            n34FETOTTpoMoneda = P00072_n34FETOTTpoMoneda[0];
            A7FEIDDocFchEmis = P00072_A7FEIDDocFchEmis[0];
            n7FEIDDocFchEmis = P00072_n7FEIDDocFchEmis[0];
            A156FEXMLFirmadoSinSobre = P00072_A156FEXMLFirmadoSinSobre[0];
            n156FEXMLFirmadoSinSobre = P00072_n156FEXMLFirmadoSinSobre[0];
            A231FEHash = P00072_A231FEHash[0];
            n231FEHash = P00072_n231FEHash[0];
            A49FETOTMntTotRetenido = P00072_A49FETOTMntTotRetenido[0];
            n49FETOTMntTotRetenido = P00072_n49FETOTMntTotRetenido[0];
            A48FETOTMntTotal = P00072_A48FETOTMntTotal[0];
            n48FETOTMntTotal = P00072_n48FETOTMntTotal[0];
            A55FETOTMntPagar = P00072_A55FETOTMntPagar[0];
            n55FETOTMntPagar = P00072_n55FETOTMntPagar[0];
            A259FEQRLink = P00072_A259FEQRLink[0];
            n259FEQRLink = P00072_n259FEQRLink[0];
            A179FEAdenda = P00072_A179FEAdenda[0];
            n179FEAdenda = P00072_n179FEAdenda[0];
            A209FEXMLFirmadoSinSobreAdenda = P00072_A209FEXMLFirmadoSinSobreAdenda[0];
            n209FEXMLFirmadoSinSobreAdenda = P00072_n209FEXMLFirmadoSinSobreAdenda[0];
            A314FEQRImage = P00072_A314FEQRImage[0];
            n314FEQRImage = P00072_n314FEQRImage[0];
            // The row has been found and is still locked by the select's FOR UPDATE. The lock
            // lasts through this pause and every later call until cleanup commits.
            new prcdebugfile(context ).execute(  AV72Pgmname,  "Encontro Comprobante a Procesar") ;
            AV69s = GXUtil.Sleep( 24);
            new prcdebugfile(context ).execute(  AV72Pgmname,  "Sigue logica") ;
            // Both flags are reset to 0 and marked non-null on every run. Only the later "AE"
            // state sets FECabAptaResumen to 1, and only an e-ticket over the limit sets
            // FECabSuperaTope to 1.
            A224FECabAptaResumen = 0;
            n224FECabAptaResumen = false;
            A225FECabSuperaTope = 0;
            n225FECabSuperaTope = false;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "Todavia no se invoca a ningun otro proceso, la tabla deberia de seguir bloqueada") ;
            // The row's document type is copied once and drives every later type switch. Types
            // outside all listed ranges fall through every branch, so no builder runs and no
            // header fields are filled.
            AV30FEIDDocTipoCFE = A4FEIDDocTipoCFE;
            // One server clock read feeds both the signature timestamp string in the XML and
            // FECabTmstFirma, so the two always agree; fechaActual is the same moment with the
            // time dropped.
            AV24FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
            AV23fechaActual = context.localUtil.YMDToD( DateTimeUtil.Year( AV24FechaHoraActual), DateTimeUtil.Month( AV24FechaHoraActual), DateTimeUtil.Day( AV24FechaHoraActual));
            // Called with today's date before any validation, so it runs even when the row later
            // ends in "ER".
            new marcarresumencomopendiente(context ).execute(  AV23fechaActual) ;
            // The GXt_int1 temporary carries the out value of prcgetruc, which returns the emitter
            // RUC configured for the company.
            GXt_int1 = AV20FEEMIRUCEmisor;
            new prcgetruc(context ).execute(  AV8empresaId, out  GXt_int1) ;
            AV20FEEMIRUCEmisor = GXt_int1;
            // A stored RUC of 0 is treated as missing: the company's RUC is filled in and the data
            // counts as valid without calling prcvalidadatos.
            if ( (0==A14FEEMIRUCEmisor) )
            {
               A14FEEMIRUCEmisor = AV20FEEMIRUCEmisor;
               n14FEEMIRUCEmisor = false;
               AV36datosOk = true;
            }
            else
            {
               // A non-zero RUC that differs from the company's RUC fails at once. Example: row
               // RUC 123, company RUC 456 gives state "ER" with the mismatch message.
               if ( ( A14FEEMIRUCEmisor != AV20FEEMIRUCEmisor ) )
               {
                  AV35FEError = "No coincide RUC de Factura de entrada con RUC Emisor";
                  AV36datosOk = false;
                  A103FECabEstadoFactura = "ER";
                  n103FECabEstadoFactura = false;
                  A154FEError = AV35FEError;
                  n154FEError = false;
                  // The date is first set to its minimum value and then flagged null, so the
                  // update writes NULL into FECabFechaResumen.
                  A104FECabFechaResumen = DateTime.MinValue;
                  n104FECabFechaResumen = false;
                  n104FECabFechaResumen = true;
               }
               else
               {
                  AV36datosOk = true;
                  GXt_boolean2 = AV40error;
                  // Only a row whose RUC matches the company's gets the full data check. The
                  // procedure returns the error text in AV35FEError and an error flag, and the
                  // flag is inverted into datosOk.
                  new prcvalidadatos(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV35FEError, out  GXt_boolean2) ;
                  AV40error = GXt_boolean2;
                  AV69s = GXUtil.Sleep( 3);
                  AV36datosOk = !AV40error;
               }
            }
            // Execution continues here on every path, with datosOk deciding between the document
            // build and the format error branch.
            new prcdebugfile(context ).execute(  AV72Pgmname,  "procesando CFE") ;
            // Failed data leaves AV35FEError set, and the else branch at the end turns that text
            // into the "no cumple Formato" error. Example: a RUC mismatch is stored as "no cumple
            // Formato de la DGI : No coincide RUC de Factura de entrada con RUC Emisor".
            if ( AV36datosOk )
            {
               new prcdebugfile(context ).execute(  AV72Pgmname,  StringUtil.Format( "obtiene el nombre de certificado : %1", AV37CertName, "", "", "", "", "", "", "", "")) ;
               // Picks the builder by type code, treating each 1xx code and its 2xx counterpart
               // alike. Example: type 112 or 212 calls facturabdaefactxml and sets AV45efactura.
               // The builder fills AV22cfe_dgi_gub_uyCFEDefType from the database rows for the
               // same three keys.
               if ( ( ( 101 <= AV30FEIDDocTipoCFE ) && ( AV30FEIDDocTipoCFE <= 103 ) ) || ( ( 201 <= AV30FEIDDocTipoCFE ) && ( AV30FEIDDocTipoCFE <= 203 ) ) )
               {
                  AV44eticket = true;
                  new facturabdaetckxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( ( 111 <= AV30FEIDDocTipoCFE ) && ( AV30FEIDDocTipoCFE <= 113 ) ) || ( ( 211 <= AV30FEIDDocTipoCFE ) && ( AV30FEIDDocTipoCFE <= 213 ) ) )
               {
                  AV45efactura = true;
                  new facturabdaefactxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( ( 121 <= AV30FEIDDocTipoCFE ) && ( AV30FEIDDocTipoCFE <= 123 ) ) || ( ( 221 <= AV30FEIDDocTipoCFE ) && ( AV30FEIDDocTipoCFE <= 223 ) ) )
               {
                  AV65efacturaExp = true;
                  new facturabdaefact_expxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( AV30FEIDDocTipoCFE == 181 ) || ( AV30FEIDDocTipoCFE == 281 ) )
               {
                  AV46eremito = true;
                  new facturabdaeremxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( AV30FEIDDocTipoCFE == 124 ) || ( AV30FEIDDocTipoCFE == 224 ) )
               {
                  AV66eremitoExp = true;
                  new facturabdaerem_expxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               else if ( ( AV30FEIDDocTipoCFE == 182 ) || ( AV30FEIDDocTipoCFE == 282 ) )
               {
                  AV47eresguardo = true;
                  new facturabdaeresgxml(context ).execute(  AV8empresaId,  AV9FEFechaAlta,  AV10FECabId, out  AV22cfe_dgi_gub_uyCFEDefType) ;
               }
               // The CFEVer parameter becomes the object's Version, which is written into the XML
               // and also into the version attribute of the wrapper built for schema checking.
               GXt_char3 = "" ;
               new prcgetparm(context ).execute(  "CFEVer", out  GXt_char3) ;
               AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Version = GXt_char3;
               // Types below 200 get a new series and number from prcdamecae for today's date, and
               // these overwrite the row's values. Types 200 and above keep the series and number
               // already on the row.
               if ( AV30FEIDDocTipoCFE < 200 )
               {
                  GXt_dtime4 = DateTimeUtil.ResetTime( AV23fechaActual ) ;
                  // prcdamecae returns the CAE authorization fields (issue date, expiry date, from
                  // and to numbers, CAE id), the assigned series and number, and an OK flag. A
                  // false flag ends in the "no hay cae" error branch.
                  new prcdamecae(context ).execute(  A1EmpresaId,  A4FEIDDocTipoCFE,  GXt_dtime4, out  AV14CAEFA, out  AV15CAEFVD, out  AV16CAEDNro, out  AV17CAEHNro, out  AV18CAENA, out  AV19FEIDDocSerie, out  AV21FEIDDocNro, out  AV13CAEOK) ;
                  A5FEIDDocSerie = AV19FEIDDocSerie;
                  n5FEIDDocSerie = false;
                  A6FEIDDocNro = AV21FEIDDocNro;
                  n6FEIDDocNro = false;
               }
               else
               {
                  // For types 200 and above, prcdatoscae looks up CAE data that covers the row's
                  // existing series and number. The row values are copied into the AV fields so
                  // that later code can use AV values on both paths.
                  new prcdatoscae(context ).execute(  A1EmpresaId,  A4FEIDDocTipoCFE,  A5FEIDDocSerie,  A6FEIDDocNro, out  AV14CAEFA, out  AV15CAEFVD, out  AV16CAEDNro, out  AV17CAEHNro, out  AV18CAENA, out  AV13CAEOK) ;
                  AV21FEIDDocNro = A6FEIDDocNro;
                  AV19FEIDDocSerie = A5FEIDDocSerie;
                  // When no CAE is found, the CAE values already stored on the row are reused
                  // instead of failing.
                  if ( ! AV13CAEOK )
                  {
                     new prcdebugfile(context ).execute(  AV72Pgmname,  "No se encuentra CAE de contingencia, se tomaran los datos de tabla de Facturas") ;
                     AV18CAENA = A107FECAENA;
                     AV16CAEDNro = A105FECAEDnro;
                     AV17CAEHNro = A106FECAEHnro;
                     AV14CAEFA = A108FECAEFA;
                     AV15CAEFVD = A109FECAEFVD;
                  }
                  // The flag is forced true, so types 200 and above never reach the "no hay cae"
                  // branch, even when the row's stored CAE fields are empty.
                  AV13CAEOK = true;
               }
               // Reached with a usable CAE: the number, series, type, timestamp and CAE block are
               // written into whichever section of the object matches the type, and then the
               // object is serialized.
               if ( AV13CAEOK )
               {
                  new prcdebugfile(context ).execute(  AV72Pgmname,  "CAE OK") ;
                  // Each branch fills the same seven values into a different section (Etck, Efact,
                  // Erem, Eresg, Efact_exp, Erem_exp). The type lists here mirror the builder
                  // dispatch above, so the section filled is the one the builder populated.
                  if ( ( AV30FEIDDocTipoCFE == 101 ) || ( AV30FEIDDocTipoCFE == 102 ) || ( AV30FEIDDocTipoCFE == 103 ) || ( AV30FEIDDocTipoCFE == 201 ) || ( AV30FEIDDocTipoCFE == 202 ) || ( AV30FEIDDocTipoCFE == 203 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "" ;
                     // The timestamp string comes from the same clock read that is later stored as
                     // FECabTmstFirma.
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "" ;
                     // The CAE expiry date has its time part reset before being converted to the
                     // date string placed in the Fecvenc field.
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Etck.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 111 ) || ( AV30FEIDDocTipoCFE == 112 ) || ( AV30FEIDDocTipoCFE == 113 ) || ( AV30FEIDDocTipoCFE == 211 ) || ( AV30FEIDDocTipoCFE == 212 ) || ( AV30FEIDDocTipoCFE == 213 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "" ;
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "" ;
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 181 ) || ( AV30FEIDDocTipoCFE == 281 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "" ;
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "" ;
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 182 ) || ( AV30FEIDDocTipoCFE == 282 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "" ;
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "" ;
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Eresg.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 121 ) || ( AV30FEIDDocTipoCFE == 122 ) || ( AV30FEIDDocTipoCFE == 123 ) || ( AV30FEIDDocTipoCFE == 221 ) || ( AV30FEIDDocTipoCFE == 222 ) || ( AV30FEIDDocTipoCFE == 223 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "" ;
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "" ;
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Efact_exp.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  else if ( ( AV30FEIDDocTipoCFE == 124 ) || ( AV30FEIDDocTipoCFE == 224 ) )
                  {
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro = AV21FEIDDocNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie = AV19FEIDDocSerie;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = AV30FEIDDocTipoCFE;
                     GXt_char3 = "" ;
                     new prcfechahoraastring(context ).execute(  AV24FechaHoraActual, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Tmstfirma = StringUtil.Trim( GXt_char3);
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Caedata.gxTpr_Cae_id = AV18CAENA;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Caedata.gxTpr_Dnro = AV16CAEDNro;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Caedata.gxTpr_Hnro = AV17CAEHNro;
                     GXt_char3 = "" ;
                     GXt_dtime4 = DateTimeUtil.ResetTime( AV15CAEFVD ) ;
                     new prcfechaastring(context ).execute(  GXt_dtime4, out  GXt_char3) ;
                     AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Erem_exp.gxTpr_Caedata.gxTpr_Fecvenc = StringUtil.Trim( GXt_char3);
                  }
                  // Serializes the object under the root element "CFE" in the fixed CFE namespace.
                  // The boolean arguments are passed as given to ToXml.
                  AV38Xml = AV22cfe_dgi_gub_uyCFEDefType.ToXml(false, true, "CFE", "http://cfe.dgi.gub.uy");
                  // firmarxml receives the company, the XML and the element name "CFE", and
                  // returns the processed XML, an error text and an error flag. The flag is reused
                  // by the schema check and decides the success or error branch.
                  new firmarxml(context ).execute(  AV8empresaId,  AV38Xml,  "CFE",  true, out  AV28XMLFirmado, out  AV35FEError, out  AV40error) ;
                  // The schema step runs only when firmarxml reported no error. When it did report
                  // one, AV40error stays true and the error branch below is taken.
                  if ( ! AV40error )
                  {
                     new prcdebugfile(context ).execute(  AV72Pgmname,  "continua sin error...") ;
                     // The CAE values are copied onto the row before the schema check. The success
                     // branch repeats the same copies, so both paths store identical values.
                     A105FECAEDnro = AV16CAEDNro;
                     n105FECAEDnro = false;
                     A106FECAEHnro = AV17CAEHNro;
                     n106FECAEHnro = false;
                     A107FECAENA = AV18CAENA;
                     n107FECAENA = false;
                     A108FECAEFA = AV14CAEFA;
                     n108FECAEFA = false;
                     A109FECAEFVD = AV15CAEFVD;
                     n109FECAEFVD = false;
                     // The schema file path is the trimmed directory parameter followed by the
                     // trimmed XSD file name parameter. Example: "C:\xsd\" and "CFE.xsd" give
                     // "C:\xsd\CFE.xsd".
                     GXt_char3 = AV31archivoDelEsquema;
                     new prcgetparm(context ).execute(  "DIRECTORIOESQUEMAS", out  GXt_char3) ;
                     AV31archivoDelEsquema = GXt_char3;
                     GXt_char3 = AV33nameSpace;
                     new prcgetparm(context ).execute(  "NAMESPACECFE", out  GXt_char3) ;
                     AV33nameSpace = GXt_char3;
                     GXt_char3 = AV31archivoDelEsquema;
                     new prcgetparm(context ).execute(  "XSDCFE", out  GXt_char3) ;
                     AV31archivoDelEsquema = StringUtil.Trim( AV31archivoDelEsquema) + StringUtil.Trim( GXt_char3);
                     // The reader parses the signed XML string. The two Read calls move past the
                     // declaration/root level so that the next ReadRawXML calls return the markup
                     // after the root as raw text.
                     AV26xmlreader.OpenFromString(AV28XMLFirmado);
                     AV26xmlreader.Read();
                     AV26xmlreader.Read();
                     // The first raw read returns the document body and the second the element
                     // that follows it. Both are kept as text so the wrapper below can be rebuilt
                     // from them.
                     AV48XmlFirmadoSinCFE = AV26xmlreader.ReadRawXML();
                     AV52signature = AV26xmlreader.ReadRawXML();
                     // Rebuilds a CFE root with the namespace and version attribute around the two
                     // raw pieces. The validated text is therefore this reconstruction, not the
                     // exact string that firmarxml returned.
                     AV50XMLAValidar = "<CFE xmlns=\"http://cfe.dgi.gub.uy\" version=\"" + StringUtil.Trim( AV22cfe_dgi_gub_uyCFEDefType.gxTpr_Version) + "\">" + AV48XmlFirmadoSinCFE + AV52signature + "</CFE>";
                     new prcdebugfile(context ).execute(  AV72Pgmname,  "Verficando esquema") ;
                     new prcdebugfile(context ).execute(  AV72Pgmname,  StringUtil.Format( "xml a validar %1", AV50XMLAValidar, "", "", "", "", "", "", "", "")) ;
                     // Validates the rebuilt XML against the schema file and namespace. On success
                     // AV40error is cleared, and on failure the message is logged and stored
                     // below.
                     new verificarelesquema(context ).execute(  AV31archivoDelEsquema,  AV33nameSpace,  AV50XMLAValidar, out  AV35FEError, out  AV40error) ;
                     new prcdebugfile(context ).execute(  AV72Pgmname,  " El error al verificar el esquema es : "+AV35FEError) ;
                  }
                  // One flag covers both the firmarxml and the schema check. A failure in either
                  // one leads to prcanularcae and state "ER".
                  if ( ! AV40error )
                  {
                     new prcdebugfile(context ).execute(  AV72Pgmname,  "no hay error.. continua...") ;
                     // Success stores the signature timestamp and today's date as
                     // FECabFechaResumen and sets the state to "FS". The between-companies state
                     // starts empty and changes only when a receiver email is known.
                     A102FECabTmstFirma = AV24FechaHoraActual;
                     n102FECabTmstFirma = false;
                     A104FECabFechaResumen = AV23fechaActual;
                     n104FECabFechaResumen = false;
                     A103FECabEstadoFactura = "FS";
                     n103FECabEstadoFactura = false;
                     A232FEEstadoEntreEmpresas = "";
                     n232FEEstadoEntreEmpresas = false;
                     // Looks up an email for the receiver document of this company. A non-blank
                     // result replaces the stored FECorreoReceptor and marks the between-companies
                     // state "FS".
                     new getempresaexternaemail(context ).execute(  AV8empresaId,  A27FERECDocRecep, out  AV62FECorreoReceptor) ;
                     if ( StringUtil.StrCmp(StringUtil.Trim( AV62FECorreoReceptor), "") != 0 )
                     {
                        A232FEEstadoEntreEmpresas = "FS";
                        n232FEEstadoEntreEmpresas = false;
                        A180FECorreoReceptor = AV62FECorreoReceptor;
                        n180FECorreoReceptor = false;
                     }
                     else if ( ! ( ( P00072_n180FECorreoReceptor[0] ) || String.IsNullOrEmpty(StringUtil.RTrim( A180FECorreoReceptor)) ) )
                     {
                        A232FEEstadoEntreEmpresas = "FS";
                        n232FEEstadoEntreEmpresas = false;
                     }
                     // Only e-tickets compare their total with a limit. Other document types keep
                     // state "FS" after success.
                     if ( AV44eticket )
                     {
                        // Adds the seven net, exempt, perceived and suspended amount columns.
                        // Example: NoGrv 100 + NetoIvaTasaMin 50 + NetoIVATasaBasica 200, with the
                        // rest 0, gives 350 before conversion.
                        AV42totalSinTransformar = A36FETOTMntNoGrv + A37FETOTMntExpoyAsim + A38FETOTMntImpuestoPerc + A39FETOTMntIVaenSusp + A40FETOTMntNetoIvaTasaMin + A41FETOTMntNetoIVATasaBasica + A42FETOTMntNetoIVAOtra;
                        GXt_decimal5 = AV43total;
                        // Converts the summed amount using the row's currency code and exchange
                        // rate. The result is the value that prcverificaui compares.
                        new prcconvertirtotal(context ).execute(  AV42totalSinTransformar,  A34FETOTTpoMoneda,  A35FETOTTpoCambio, out  GXt_decimal5) ;
                        AV43total = GXt_decimal5;
                        // prcverificaui receives the document's emission date and the converted
                        // total. When it reports not exceeding, the state becomes "AE", which
                        // later sets FECabAptaResumen to 1. When it reports exceeding, the state
                        // stays "FS" and FECabSuperaTope becomes 1.
                        new prcverificaui(context ).execute(  A7FEIDDocFchEmis,  AV43total, out  AV41supera) ;
                        if ( ! AV41supera )
                        {
                           A103FECabEstadoFactura = "AE";
                           n103FECabEstadoFactura = false;
                        }
                        else
                        {
                           A225FECabSuperaTope = 1;
                           n225FECabSuperaTope = false;
                        }
                     }
                     // Assigning "" and then setting the null flag makes the update write NULL
                     // into FEError on success.
                     A154FEError = "";
                     n154FEError = false;
                     n154FEError = true;
                     A105FECAEDnro = AV16CAEDNro;
                     n105FECAEDnro = false;
                     A106FECAEHnro = AV17CAEHNro;
                     n106FECAEHnro = false;
                     A107FECAENA = AV18CAENA;
                     n107FECAENA = false;
                     A108FECAEFA = AV14CAEFA;
                     n108FECAEFA = false;
                     A109FECAEFVD = AV15CAEFVD;
                     n109FECAEFVD = false;
                     new prcdebugfile(context ).execute(  AV72Pgmname,  "ok") ;
                  }
                  else
                  {
                     // Error path for a firmarxml or schema failure: prcanularcae gets the
                     // company, type, series, row number and today's date, and the row is marked
                     // "ER" with the error text.
                     new prcdebugfile(context ).execute(  AV72Pgmname,  "error") ;
                     new prcanularcae(context ).execute(  A1EmpresaId,  AV30FEIDDocTipoCFE,  AV19FEIDDocSerie,  A6FEIDDocNro,  AV23fechaActual) ;
                     new prcdebugfile(context ).execute(  AV72Pgmname,  "error") ;
                     // StringUtil.Substring is 1-based here and keeps at most the first 1999
                     // characters. Shorter messages are stored whole.
                     A154FEError = StringUtil.Substring( AV35FEError, 1, 1999);
                     n154FEError = false;
                     // The signature timestamp and summary date are flagged null, so a failed run
                     // clears any earlier values in those columns.
                     A102FECabTmstFirma = DateTime.MinValue;
                     n102FECabTmstFirma = false;
                     n102FECabTmstFirma = true;
                     A103FECabEstadoFactura = "ER";
                     n103FECabEstadoFactura = false;
                     A104FECabFechaResumen = DateTime.MinValue;
                     n104FECabFechaResumen = false;
                     n104FECabFechaResumen = true;
                  }
               }
               else
               {
                  // Reached only when prcdamecae reported no CAE for a type below 200. The row
                  // gets "ER" with a fixed message and null timestamp and summary date.
                  new prcdebugfile(context ).execute(  AV72Pgmname,  "no hay cae") ;
                  A102FECabTmstFirma = DateTime.MinValue;
                  n102FECabTmstFirma = false;
                  n102FECabTmstFirma = true;
                  A103FECabEstadoFactura = "ER";
                  n103FECabEstadoFactura = false;
                  A154FEError = "no existe CAE disponible";
                  n154FEError = false;
                  A104FECabFechaResumen = DateTime.MinValue;
                  n104FECabFechaResumen = false;
                  n104FECabFechaResumen = true;
               }
               // From here the hash, QR link, adenda XML and QR image are built after any CAE
               // outcome, using whatever AV28XMLFirmado holds at this point.
               new prcdebugfile(context ).execute(  AV72Pgmname,  "en busca del hash") ;
               // The processed XML is stored as FEXMLFirmadoSinSobre and is also the input for the
               // hash digits.
               A156FEXMLFirmadoSinSobre = AV28XMLFirmado;
               n156FEXMLFirmadoSinSobre = false;
               new prcdebugfile(context ).execute(  AV72Pgmname,  A156FEXMLFirmadoSinSobre) ;
               GXt_char3 = AV55FEHash;
               // prcobtenerdigitoshash returns a hash string for the stored XML, and the parts of
               // it used below come from that value.
               new prcobtenerdigitoshash(context ).execute(  A156FEXMLFirmadoSinSobre, out  GXt_char3) ;
               AV55FEHash = GXt_char3;
               // Only the first six characters are stored in FEHash, taken before the URL encoding
               // below. Example: "ab+c/d==" stores "ab+c/d".
               A231FEHash = StringUtil.Substring( AV55FEHash, 1, 6);
               n231FEHash = false;
               // Percent-encodes the characters "+", "/" and "=" for the QR query string. Example:
               // "ab+c/d==" becomes "ab%2Bc%2Fd%3D%3D". The replacement text adds none of the
               // characters replaced later, so the order of the three replacements does not
               // matter.
               AV55FEHash = StringUtil.StringReplace( AV55FEHash, "+", "%2B");
               AV55FEHash = StringUtil.StringReplace( AV55FEHash, "/", "%2F");
               AV55FEHash = StringUtil.StringReplace( AV55FEHash, "=", "%3D");
               // The QR amount depends on the flags set by the builder dispatch: remittance 0,
               // retention the retained total, export remittance the total amount, and every other
               // type the amount to pay.
               if ( AV46eremito )
               {
                  AV64montoQR = 0;
               }
               else if ( AV47eresguardo )
               {
                  AV64montoQR = A49FETOTMntTotRetenido;
               }
               else if ( AV66eremitoExp )
               {
                  AV64montoQR = A48FETOTMntTotal;
               }
               else
               {
                  AV64montoQR = A55FETOTMntPagar;
               }
               // The RUC is turned into a string by numerica12string, and day and month into
               // strings by prcconvnumeroastring2d. The three temporaries are used only in the
               // link below.
               GXt_char3 = AV54FEQRLink;
               new numerica12string(context ).execute(  A14FEEMIRUCEmisor, out  GXt_char3) ;
               GXt_char6 = AV54FEQRLink;
               new prcconvnumeroastring2d(context ).execute(  (short)(DateTimeUtil.Day( AV23fechaActual)), out  GXt_char6) ;
               GXt_char7 = AV54FEQRLink;
               new prcconvnumeroastring2d(context ).execute(  (short)(DateTimeUtil.Month( AV23fechaActual)), out  GXt_char7) ;
               // Joins RUC, type, series, number, amount, date and hash with commas after the
               // fixed query address. Example: type 111 gives "111", number 15 (Str width 7) trims
               // to "15", amount 1234.5 gives "1234.50", and the date parts are separated by %2F,
               // an encoded slash.
               AV54FEQRLink = "https://www.efactura.dgi.gub.uy/consultaQR/cfe?" + StringUtil.Trim( GXt_char3) + "," + StringUtil.Trim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0)) + "," + StringUtil.Trim( A5FEIDDocSerie) + "," + StringUtil.Trim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)) + "," + StringUtil.Trim( StringUtil.Str( AV64montoQR, 17, 2)) + "," + GXt_char6 + "%2F" + GXt_char7 + "%2F" + StringUtil.Trim( StringUtil.Str( (decimal)(DateTimeUtil.Year( AV23fechaActual)), 10, 0)) + "," + AV55FEHash;
               A259FEQRLink = AV54FEQRLink;
               n259FEQRLink = false;
               A259FEQRLink = AV54FEQRLink;
               n259FEQRLink = false;
               // When the adenda is blank or was null when read, only the XML is wrapped in
               // CFE_Adenda. Otherwise the adenda is appended inside an Adenda element, as in
               // "<CFE_Adenda>xml<Adenda>text</Adenda></CFE_Adenda>".
               if ( String.IsNullOrEmpty(StringUtil.RTrim( A179FEAdenda)) || P00072_n179FEAdenda[0] )
               {
                  A209FEXMLFirmadoSinSobreAdenda = "<CFE_Adenda>" + A156FEXMLFirmadoSinSobre + "</CFE_Adenda>";
                  n209FEXMLFirmadoSinSobreAdenda = false;
               }
               else
               {
                  A209FEXMLFirmadoSinSobreAdenda = "<CFE_Adenda>" + A156FEXMLFirmadoSinSobre + "<Adenda>" + A179FEAdenda + "</Adenda></CFE_Adenda>";
                  n209FEXMLFirmadoSinSobreAdenda = false;
               }
               // getserverpath fills AV58AbsolutePath with the server base path, and the program
               // name is passed by reference alongside it.
               new getserverpath(context ).execute( ref  AV72Pgmname, ref  AV58AbsolutePath) ;
               // The image name is built as the cbb folder, then RUC, "-", number, "-", series,
               // type and ".bmp". Example: RUC 123, number 15, series "A" and type 101 give
               // "cbb\123-15-A101.bmp" under the base path.
               AV58AbsolutePath = StringUtil.Trim( AV58AbsolutePath) + "cbb\\" + StringUtil.Trim( StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0)) + "-" + StringUtil.Trim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)) + "-" + StringUtil.Trim( A5FEIDDocSerie) + StringUtil.Trim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0)) + ".bmp";
               // The QR image is produced from the trimmed link and saved at the path built above.
               // A failure here is recorded and does not stop the row update.
               try
               {
                  GxCbb.generateimage("Byte", 2, 7, "L", StringUtil.Trim( A259FEQRLink));
                  GxCbb.save(AV58AbsolutePath);
               }
               catch ( Exception e )
               {
                  // The error code and full exception text are kept, and the text is then written
                  // to the debug log. FEQRImage is still set to the path even if the file was not
                  // saved.
                  AV60ErrCode = 2;
                  AV61ErrDes = e.ToString( );
               }
               if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV61ErrDes)) )
               {
                  new prcdebugfile(context ).execute(  AV72Pgmname,  AV61ErrDes) ;
               }
               GXt_char7 = "" ;
               // Reads the GENERATEJPGQR parameter as a number with "." as the decimal separator.
               // Only the value 1 switches to a JPEG copy, and any other value keeps the BMP path.
               new prcgetparm(context ).execute(  "GENERATEJPGQR", out  GXt_char7) ;
               AV68GenerarJPG = (short)(NumberUtil.Val( GXt_char7, "."));
               if ( AV68GenerarJPG == 1 )
               {
                  // The JPEG path replaces ".bmp" with ".JPG". Example: "cbb\123-15-A101.bmp"
                  // becomes "cbb\123-15-A101.JPG". changeformat writes that file from the BMP, and
                  // its path is stored instead.
                  AV67AbsolutePathJPG = StringUtil.StringReplace( AV58AbsolutePath, ".bmp", ".JPG");
                  new SdtImageTools(context).changeformat(AV58AbsolutePath, AV67AbsolutePathJPG,  100, "image/jpeg");
                  A314FEQRImage = AV67AbsolutePathJPG;
                  n314FEQRImage = false;
               }
               else
               {
                  A314FEQRImage = AV58AbsolutePath;
                  n314FEQRImage = false;
               }
            }
            else
            {
               // Path for data that failed the RUC check or prcvalidadatos: the error text is
               // truncated, prefixed with the format message, and stored with state "ER" and null
               // timestamp and summary date.
               A154FEError = StringUtil.Substring( AV35FEError, 1, 1999);
               n154FEError = false;
               A102FECabTmstFirma = DateTime.MinValue;
               n102FECabTmstFirma = false;
               n102FECabTmstFirma = true;
               A103FECabEstadoFactura = "ER";
               n103FECabEstadoFactura = false;
               // The prefix is applied after truncation, so the stored text can be up to 1999
               // characters plus the prefix. Example: "X" becomes "no cumple Formato de la DGI :
               // X".
               A154FEError = "no cumple Formato de la DGI : " + StringUtil.Trim( A154FEError);
               n154FEError = false;
               A104FECabFechaResumen = DateTime.MinValue;
               n104FECabFechaResumen = false;
               n104FECabFechaResumen = true;
            }
            // This is the value returned to the caller: "FS", "AE" or "ER" after processing.
            AV32FECabEstadoFactura = A103FECabEstadoFactura;
            // Only the "AE" state marks the row as fit for summary. The flag was reset to 0 at the
            // start, so every other outcome stores 0.
            if ( StringUtil.StrCmp(A103FECabEstadoFactura, "AE") == 0 )
            {
               A224FECabAptaResumen = 1;
               n224FECabAptaResumen = false;
            }
            // Logs every column that the update is about to write, together with the three keys,
            // so each run leaves a trace of the final values.
            new prcdebugfile(context ).execute(  AV72Pgmname,  "Campos actualizados") ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECabEstadoFactura"+A103FECabEstadoFactura) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECabAptaResumen"+StringUtil.Str( (decimal)(A224FECabAptaResumen), 1, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECabSuperaTope"+StringUtil.Str( (decimal)(A225FECabSuperaTope), 1, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEEMIRUCEmisor"+StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEError"+A154FEError) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECabFechaResumen"+context.localUtil.DToC( A104FECabFechaResumen, 2, "/")) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEIDDocSerie"+A5FEIDDocSerie) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEIDDocNro"+StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECAENA"+StringUtil.Str( (decimal)(A107FECAENA), 11, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECAEDnro"+StringUtil.Str( (decimal)(A105FECAEDnro), 7, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECAEHnro"+StringUtil.Str( (decimal)(A106FECAEHnro), 7, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECAEFA"+context.localUtil.DToC( A108FECAEFA, 2, "/")) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECAEFVD"+context.localUtil.DToC( A109FECAEFVD, 2, "/")) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECabTmstFirma"+context.localUtil.TToC( A102FECabTmstFirma, 8, 5, 0, 3, "/", ":", " ")) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEEstadoEntreEmpresas"+A232FEEstadoEntreEmpresas) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECorreoReceptor"+A180FECorreoReceptor) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEXMLFirmadoSinSobre"+A156FEXMLFirmadoSinSobre) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEHash"+A231FEHash) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEQRLink"+A259FEQRLink) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEXMLFirmadoSinSobreAdenda"+A209FEXMLFirmadoSinSobreAdenda) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEQRImageName"+A315FEQRImageName) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEQRImageType"+A316FEQRImageType) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "EmpresaId"+StringUtil.Str( (decimal)(A1EmpresaId), 18, 0)) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FEFechaAlta"+context.localUtil.DToC( A2FEFechaAlta, 2, "/")) ;
            new prcdebugfile(context ).execute(  AV72Pgmname,  "FECabId"+StringUtil.Str( (decimal)(A3FECabId), 15, 0)) ;
            // The image name and type are derived from whichever path ended in FEQRImage, BMP or
            // JPEG. When no image step ran, they come from the value read with the row.
            A315FEQRImageName = FileUtil.GetFileName( A314FEQRImage);
            n315FEQRImageName = false;
            A316FEQRImageType = FileUtil.GetFileType( A314FEQRImage);
            n316FEQRImageType = false;
            /* Using cursor P00073 */
            pr_default.execute(1, new Object[] {n103FECabEstadoFactura, A103FECabEstadoFactura, n224FECabAptaResumen, A224FECabAptaResumen, n225FECabSuperaTope, A225FECabSuperaTope, n14FEEMIRUCEmisor, A14FEEMIRUCEmisor, n154FEError, A154FEError, n104FECabFechaResumen, A104FECabFechaResumen, n5FEIDDocSerie, A5FEIDDocSerie, n6FEIDDocNro, A6FEIDDocNro, n107FECAENA, A107FECAENA, n105FECAEDnro, A105FECAEDnro, n106FECAEHnro, A106FECAEHnro, n108FECAEFA, A108FECAEFA, n109FECAEFVD, A109FECAEFVD, n102FECabTmstFirma, A102FECabTmstFirma, n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, n180FECorreoReceptor, A180FECorreoReceptor, n156FEXMLFirmadoSinSobre, A156FEXMLFirmadoSinSobre, n231FEHash, A231FEHash, n259FEQRLink, A259FEQRLink, n209FEXMLFirmadoSinSobreAdenda, A209FEXMLFirmadoSinSobreAdenda, n314FEQRImage, A314FEQRImage, n315FEQRImageName, A315FEQRImageName, n316FEQRImageType, A316FEQRImageType, A1EmpresaId, A2FEFechaAlta, A3FECabId});
            // The update just executed passes every written column as a null-flag/value pair in
            // the order of its parameter list, with the three keys last. Closing the cursor does
            // not commit, so the lock is still held until cleanup.
            pr_default.close(1);
            // Marks the FEFactura table as changed in the smart cache so that cached reads of the
            // table are refreshed.
            dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
            // The loop exits after its first pass, so at most one row is processed per call.
            if (true) break;
         }
         // The selecting cursor is closed before cleanup. The commit in cleanup is what makes the
         // update permanent.
         pr_default.close(0);
         this.cleanup();
      }

      /// <summary>
      /// Finishes a run: commits under the name "procesarCFE", closes connections only for the
      /// standalone instance, then exits the application context.
      /// </summary>
      public void cleanup( )
      {
         // Commits the update and releases the row lock taken by the FOR UPDATE select.
         context.CommitDataStores("procesarCFE");
         CloseOpenCursors();
         // A context-sharing instance leaves connections open because the caller still owns them.
         if ( IsMain )
         {
            context.CloseConnections() ;
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Prepares all working state before a run: allocates the result buffers, sets defaults for
      /// the string and date fields, creates the helper objects, and builds the data store provider
      /// with the cursor definitions.
      /// </summary>
      public override void initialize( )
      {
         AV72Pgmname = "" ;
         scmdbuf = "" ;
         // Each buffer holds exactly one value, because getResults writes index 0 for the current
         // row. Their order in the provider array below must match the buf indices used in
         // getResults.
         P00072_A310FEFacturaEsExterna = new short[1] ;
         P00072_n310FEFacturaEsExterna = new bool[] {false} ;
         P00072_A103FECabEstadoFactura = new string[] {""} ;
         P00072_n103FECabEstadoFactura = new bool[] {false} ;
         P00072_A3FECabId = new long[1] ;
         P00072_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P00072_A1EmpresaId = new long[1] ;
         P00072_A316FEQRImageType = new string[] {""} ;
         P00072_n316FEQRImageType = new bool[] {false} ;
         P00072_A315FEQRImageName = new string[] {""} ;
         P00072_n315FEQRImageName = new bool[] {false} ;
         P00072_A224FECabAptaResumen = new short[1] ;
         P00072_n224FECabAptaResumen = new bool[] {false} ;
         P00072_A225FECabSuperaTope = new short[1] ;
         P00072_n225FECabSuperaTope = new bool[] {false} ;
         P00072_A4FEIDDocTipoCFE = new short[1] ;
         P00072_n4FEIDDocTipoCFE = new bool[] {false} ;
         P00072_A14FEEMIRUCEmisor = new long[1] ;
         P00072_n14FEEMIRUCEmisor = new bool[] {false} ;
         P00072_A154FEError = new string[] {""} ;
         P00072_n154FEError = new bool[] {false} ;
         P00072_A104FECabFechaResumen = new DateTime[] {DateTime.MinValue} ;
         P00072_n104FECabFechaResumen = new bool[] {false} ;
         P00072_A5FEIDDocSerie = new string[] {""} ;
         P00072_n5FEIDDocSerie = new bool[] {false} ;
         P00072_A6FEIDDocNro = new int[1] ;
         P00072_n6FEIDDocNro = new bool[] {false} ;
         P00072_A107FECAENA = new long[1] ;
         P00072_n107FECAENA = new bool[] {false} ;
         P00072_A105FECAEDnro = new int[1] ;
         P00072_n105FECAEDnro = new bool[] {false} ;
         P00072_A106FECAEHnro = new int[1] ;
         P00072_n106FECAEHnro = new bool[] {false} ;
         P00072_A108FECAEFA = new DateTime[] {DateTime.MinValue} ;
         P00072_n108FECAEFA = new bool[] {false} ;
         P00072_A109FECAEFVD = new DateTime[] {DateTime.MinValue} ;
         P00072_n109FECAEFVD = new bool[] {false} ;
         P00072_A102FECabTmstFirma = new DateTime[] {DateTime.MinValue} ;
         P00072_n102FECabTmstFirma = new bool[] {false} ;
         P00072_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P00072_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P00072_A27FERECDocRecep = new string[] {""} ;
         P00072_n27FERECDocRecep = new bool[] {false} ;
         P00072_A180FECorreoReceptor = new string[] {""} ;
         P00072_n180FECorreoReceptor = new bool[] {false} ;
         P00072_A42FETOTMntNetoIVAOtra = new decimal[1] ;
         P00072_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
         P00072_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P00072_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
         P00072_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
         P00072_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
         P00072_A39FETOTMntIVaenSusp = new decimal[1] ;
         P00072_n39FETOTMntIVaenSusp = new bool[] {false} ;
         P00072_A38FETOTMntImpuestoPerc = new decimal[1] ;
         P00072_n38FETOTMntImpuestoPerc = new bool[] {false} ;
         P00072_A37FETOTMntExpoyAsim = new decimal[1] ;
         P00072_n37FETOTMntExpoyAsim = new bool[] {false} ;
         P00072_A36FETOTMntNoGrv = new decimal[1] ;
         P00072_n36FETOTMntNoGrv = new bool[] {false} ;
         P00072_A35FETOTTpoCambio = new decimal[1] ;
         P00072_n35FETOTTpoCambio = new bool[] {false} ;
         P00072_A34FETOTTpoMoneda = new string[] {""} ;
         P00072_n34FETOTTpoMoneda = new bool[] {false} ;
         P00072_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P00072_n7FEIDDocFchEmis = new bool[] {false} ;
         P00072_A156FEXMLFirmadoSinSobre = new string[] {""} ;
         P00072_n156FEXMLFirmadoSinSobre = new bool[] {false} ;
         P00072_A231FEHash = new string[] {""} ;
         P00072_n231FEHash = new bool[] {false} ;
         P00072_A49FETOTMntTotRetenido = new decimal[1] ;
         P00072_n49FETOTMntTotRetenido = new bool[] {false} ;
         P00072_A48FETOTMntTotal = new decimal[1] ;
         P00072_n48FETOTMntTotal = new bool[] {false} ;
         P00072_A55FETOTMntPagar = new decimal[1] ;
         P00072_n55FETOTMntPagar = new bool[] {false} ;
         P00072_A259FEQRLink = new string[] {""} ;
         P00072_n259FEQRLink = new bool[] {false} ;
         P00072_A179FEAdenda = new string[] {""} ;
         P00072_n179FEAdenda = new bool[] {false} ;
         P00072_A209FEXMLFirmadoSinSobreAdenda = new string[] {""} ;
         P00072_n209FEXMLFirmadoSinSobreAdenda = new bool[] {false} ;
         P00072_A314FEQRImage = new string[] {""} ;
         P00072_n314FEQRImage = new bool[] {false} ;
         // The string and date fields start empty or at minimum, so the debug log and update never
         // see unset values when a branch does not assign them.
         A103FECabEstadoFactura = "";
         A2FEFechaAlta = DateTime.MinValue;
         A316FEQRImageType = "";
         A315FEQRImageName = "";
         A154FEError = "";
         A104FECabFechaResumen = DateTime.MinValue;
         A5FEIDDocSerie = "";
         A108FECAEFA = DateTime.MinValue;
         A109FECAEFVD = DateTime.MinValue;
         A102FECabTmstFirma = (DateTime)(DateTime.MinValue);
         A232FEEstadoEntreEmpresas = "";
         A27FERECDocRecep = "";
         A180FECorreoReceptor = "";
         A34FETOTTpoMoneda = "";
         A7FEIDDocFchEmis = DateTime.MinValue;
         A156FEXMLFirmadoSinSobre = "";
         A231FEHash = "";
         A259FEQRLink = "";
         A179FEAdenda = "";
         A209FEXMLFirmadoSinSobreAdenda = "";
         A314FEQRImage = "";
         AV24FechaHoraActual = (DateTime)(DateTime.MinValue);
         AV23fechaActual = DateTime.MinValue;
         AV35FEError = "";
         AV37CertName = "";
         // A fresh CFE object per run. The builder procedures fill it, and it is later serialized.
         AV22cfe_dgi_gub_uyCFEDefType = new Sdtcfe_dgi_gub_uyCFEDefType(context);
         AV14CAEFA = DateTime.MinValue;
         AV15CAEFVD = DateTime.MinValue;
         AV19FEIDDocSerie = "";
         GXt_dtime4 = (DateTime)(DateTime.MinValue);
         AV38Xml = "";
         AV28XMLFirmado = "";
         AV31archivoDelEsquema = "";
         AV33nameSpace = "";
         // The XML reader is rooted at the application's physical path.
         AV26xmlreader = new GXXMLReader(context.GetPhysicalPath());
         AV48XmlFirmadoSinCFE = "";
         AV52signature = "";
         AV50XMLAValidar = "";
         AV62FECorreoReceptor = "";
         AV55FEHash = "";
         AV54FEQRLink = "";
         GXt_char3 = "";
         GXt_char6 = "";
         AV58AbsolutePath = "";
         // QR image generator used with generateimage and save in the image step.
         GxCbb = new SdtGxCbb(context);
         AV61ErrDes = "";
         GXt_char7 = "";
         AV67AbsolutePathJPG = "";
         // The first inner array lists the select's 83 output buffers and the second is empty
         // because the update returns nothing. The provider index (0 or 1) matches the cursor
         // order returned by getCursors.
         pr_default = new DataStoreProvider(context, new procesarcfe__default(),
            new Object[][] {
                new Object[] {
               P00072_A310FEFacturaEsExterna, P00072_n310FEFacturaEsExterna, P00072_A103FECabEstadoFactura, P00072_n103FECabEstadoFactura, P00072_A3FECabId, P00072_A2FEFechaAlta, P00072_A1EmpresaId, P00072_A316FEQRImageType, P00072_n316FEQRImageType, P00072_A315FEQRImageName,
               P00072_n315FEQRImageName, P00072_A224FECabAptaResumen, P00072_n224FECabAptaResumen, P00072_A225FECabSuperaTope, P00072_n225FECabSuperaTope, P00072_A4FEIDDocTipoCFE, P00072_n4FEIDDocTipoCFE, P00072_A14FEEMIRUCEmisor, P00072_n14FEEMIRUCEmisor, P00072_A154FEError,
               P00072_n154FEError, P00072_A104FECabFechaResumen, P00072_n104FECabFechaResumen, P00072_A5FEIDDocSerie, P00072_n5FEIDDocSerie, P00072_A6FEIDDocNro, P00072_n6FEIDDocNro, P00072_A107FECAENA, P00072_n107FECAENA, P00072_A105FECAEDnro,
               P00072_n105FECAEDnro, P00072_A106FECAEHnro, P00072_n106FECAEHnro, P00072_A108FECAEFA, P00072_n108FECAEFA, P00072_A109FECAEFVD, P00072_n109FECAEFVD, P00072_A102FECabTmstFirma, P00072_n102FECabTmstFirma, P00072_A232FEEstadoEntreEmpresas,
               P00072_n232FEEstadoEntreEmpresas, P00072_A27FERECDocRecep, P00072_n27FERECDocRecep, P00072_A180FECorreoReceptor, P00072_n180FECorreoReceptor, P00072_A42FETOTMntNetoIVAOtra, P00072_n42FETOTMntNetoIVAOtra, P00072_A41FETOTMntNetoIVATasaBasica, P00072_n41FETOTMntNetoIVATasaBasica, P00072_A40FETOTMntNetoIvaTasaMin,
               P00072_n40FETOTMntNetoIvaTasaMin, P00072_A39FETOTMntIVaenSusp, P00072_n39FETOTMntIVaenSusp, P00072_A38FETOTMntImpuestoPerc, P00072_n38FETOTMntImpuestoPerc, P00072_A37FETOTMntExpoyAsim, P00072_n37FETOTMntExpoyAsim, P00072_A36FETOTMntNoGrv, P00072_n36FETOTMntNoGrv, P00072_A35FETOTTpoCambio,
               P00072_n35FETOTTpoCambio, P00072_A34FETOTTpoMoneda, P00072_n34FETOTTpoMoneda, P00072_A7FEIDDocFchEmis, P00072_n7FEIDDocFchEmis, P00072_A156FEXMLFirmadoSinSobre, P00072_n156FEXMLFirmadoSinSobre, P00072_A231FEHash, P00072_n231FEHash, P00072_A49FETOTMntTotRetenido,
               P00072_n49FETOTMntTotRetenido, P00072_A48FETOTMntTotal, P00072_n48FETOTMntTotal, P00072_A55FETOTMntPagar, P00072_n55FETOTMntPagar, P00072_A259FEQRLink, P00072_n259FEQRLink, P00072_A179FEAdenda, P00072_n179FEAdenda, P00072_A209FEXMLFirmadoSinSobreAdenda,
               P00072_n209FEXMLFirmadoSinSobreAdenda, P00072_A314FEQRImage, P00072_n314FEQRImage
               }
               , new Object[] {
               }
            }
         );
         // The program name is the source label for every debug line and is passed by reference to
         // getserverpath.
         AV72Pgmname = "procesarCFE";
         /* GeneXus formulas. */
         AV72Pgmname = "procesarCFE";
         // Clears the context error code before a run.
         context.Gx_err = 0;
      }

      /// <summary>
      /// A-prefixed fields hold the locked row's column values. They are copied from the buffers,
      /// changed during processing, and written back by the update.
      /// </summary>
      private short A310FEFacturaEsExterna ;
      private short A224FECabAptaResumen ;
      private short A225FECabSuperaTope ;
      private short A4FEIDDocTipoCFE ;
      private short AV69s ;
      private short AV30FEIDDocTipoCFE ;
      private short AV60ErrCode ;
      private short AV68GenerarJPG ;
      /// <summary>
      /// Document number and CAE from/to numbers use int, matching the Int32 parameters of the
      /// update.
      /// </summary>
      private int A6FEIDDocNro ;
      private int A105FECAEDnro ;
      private int A106FECAEHnro ;
      private int AV16CAEDNro ;
      private int AV17CAEHNro ;
      private int AV21FEIDDocNro ;
      /// <summary>
      /// Company id and header id received from the caller. With the registration date they select
      /// the row, and the row's own key copies are used in the update's WHERE.
      /// </summary>
      private long AV8empresaId ;
      private long AV10FECabId ;
      private long A3FECabId ;
      private long A1EmpresaId ;
      private long A14FEEMIRUCEmisor ;
      private long A107FECAENA ;
      private long AV20FEEMIRUCEmisor ;
      /// <summary>
      /// GXt-prefixed fields are temporaries that receive out values of called procedures before
      /// being copied into their targets.
      /// </summary>
      private long GXt_int1 ;
      private long AV18CAENA ;
      private decimal A42FETOTMntNetoIVAOtra ;
      private decimal A41FETOTMntNetoIVATasaBasica ;
      private decimal A40FETOTMntNetoIvaTasaMin ;
      private decimal A39FETOTMntIVaenSusp ;
      private decimal A38FETOTMntImpuestoPerc ;
      private decimal A37FETOTMntExpoyAsim ;
      private decimal A36FETOTMntNoGrv ;
      private decimal A35FETOTTpoCambio ;
      private decimal A49FETOTMntTotRetenido ;
      private decimal A48FETOTMntTotal ;
      private decimal A55FETOTMntPagar ;
      private decimal AV42totalSinTransformar ;
      private decimal AV43total ;
      private decimal GXt_decimal5 ;
      /// <summary>
      /// Amount placed in the QR link; its source column depends on the document kind.
      /// </summary>
      private decimal AV64montoQR ;
      /// <summary>
      /// State returned to the caller. It stays "" when no row matched.
      /// </summary>
      private string AV32FECabEstadoFactura ;
      private string AV72Pgmname ;
      private string scmdbuf ;
      private string A103FECabEstadoFactura ;
      private string A232FEEstadoEntreEmpresas ;
      private string GXt_char3 ;
      private string GXt_char6 ;
      private string GXt_char7 ;
      private DateTime A102FECabTmstFirma ;
      private DateTime AV24FechaHoraActual ;
      private DateTime GXt_dtime4 ;
      private DateTime AV9FEFechaAlta ;
      private DateTime A2FEFechaAlta ;
      private DateTime A104FECabFechaResumen ;
      private DateTime A108FECAEFA ;
      private DateTime A109FECAEFVD ;
      private DateTime A7FEIDDocFchEmis ;
      private DateTime AV23fechaActual ;
      private DateTime AV14CAEFA ;
      private DateTime AV15CAEFVD ;
      /// <summary>
      /// n-prefixed flags come from wasNull when the row is read. When a flag is true at update
      /// time, the column is written as NULL.
      /// </summary>
      private bool n310FEFacturaEsExterna ;
      private bool n103FECabEstadoFactura ;
      private bool n316FEQRImageType ;
      private bool n315FEQRImageName ;
      private bool n224FECabAptaResumen ;
      private bool n225FECabSuperaTope ;
      private bool n4FEIDDocTipoCFE ;
      private bool n14FEEMIRUCEmisor ;
      private bool n154FEError ;
      private bool n104FECabFechaResumen ;
      private bool n5FEIDDocSerie ;
      private bool n6FEIDDocNro ;
      private bool n107FECAENA ;
      private bool n105FECAEDnro ;
      private bool n106FECAEHnro ;
      private bool n108FECAEFA ;
      private bool n109FECAEFVD ;
      private bool n102FECabTmstFirma ;
      private bool n232FEEstadoEntreEmpresas ;
      private bool n27FERECDocRecep ;
      private bool n180FECorreoReceptor ;
      private bool n42FETOTMntNetoIVAOtra ;
      private bool n41FETOTMntNetoIVATasaBasica ;
      private bool n40FETOTMntNetoIvaTasaMin ;
      private bool n39FETOTMntIVaenSusp ;
      private bool n38FETOTMntImpuestoPerc ;
      private bool n37FETOTMntExpoyAsim ;
      private bool n36FETOTMntNoGrv ;
      private bool n35FETOTTpoCambio ;
      private bool n34FETOTTpoMoneda ;
      private bool n7FEIDDocFchEmis ;
      private bool n156FEXMLFirmadoSinSobre ;
      private bool n231FEHash ;
      private bool n49FETOTMntTotRetenido ;
      private bool n48FETOTMntTotal ;
      private bool n55FETOTMntPagar ;
      private bool n259FEQRLink ;
      private bool n179FEAdenda ;
      private bool n209FEXMLFirmadoSinSobreAdenda ;
      private bool n314FEQRImage ;
      /// <summary>
      /// datosOk gates the whole build. AV40error carries the error flag from prcvalidadatos,
      /// firmarxml and the schema check in turn, and the kind flags are set only by the builder
      /// dispatch.
      /// </summary>
      private bool AV36datosOk ;
      private bool AV40error ;
      private bool AV44eticket ;
      private bool AV45efactura ;
      private bool AV65efacturaExp ;
      private bool AV46eremito ;
      private bool AV66eremitoExp ;
      private bool AV47eresguardo ;
      /// <summary>
      /// Reports whether CAE data was found. Types 200 and above always end with it true.
      /// </summary>
      private bool AV13CAEOK ;
      private bool AV41supera ;
      private bool GXt_boolean2 ;
      private string A156FEXMLFirmadoSinSobre ;
      private string A209FEXMLFirmadoSinSobreAdenda ;
      private string AV38Xml ;
      private string AV28XMLFirmado ;
      private string AV48XmlFirmadoSinCFE ;
      private string AV52signature ;
      private string AV50XMLAValidar ;
      private string A316FEQRImageType ;
      private string A315FEQRImageName ;
      private string A154FEError ;
      private string A5FEIDDocSerie ;
      private string A27FERECDocRecep ;
      private string A180FECorreoReceptor ;
      private string A34FETOTTpoMoneda ;
      private string A231FEHash ;
      private string A259FEQRLink ;
      private string A179FEAdenda ;
      private string AV35FEError ;
      private string AV37CertName ;
      private string AV19FEIDDocSerie ;
      private string AV31archivoDelEsquema ;
      private string AV33nameSpace ;
      private string AV62FECorreoReceptor ;
      private string AV55FEHash ;
      private string AV54FEQRLink ;
      private string AV58AbsolutePath ;
      private string AV61ErrDes ;
      private string AV67AbsolutePathJPG ;
      private string A314FEQRImage ;
      /// <summary>
      /// Default data store, used here only to mark FEFactura as updated in the smart cache.
      /// </summary>
      private IGxDataStore dsDefault ;
      private GXXMLReader AV26xmlreader ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element result buffers filled by getResults for cursor 0, indexed in the same order as
      /// the select's columns.
      /// </summary>
      private short[] P00072_A310FEFacturaEsExterna ;
      private bool[] P00072_n310FEFacturaEsExterna ;
      private string[] P00072_A103FECabEstadoFactura ;
      private bool[] P00072_n103FECabEstadoFactura ;
      private long[] P00072_A3FECabId ;
      private DateTime[] P00072_A2FEFechaAlta ;
      private long[] P00072_A1EmpresaId ;
      private string[] P00072_A316FEQRImageType ;
      private bool[] P00072_n316FEQRImageType ;
      private string[] P00072_A315FEQRImageName ;
      private bool[] P00072_n315FEQRImageName ;
      private short[] P00072_A224FECabAptaResumen ;
      private bool[] P00072_n224FECabAptaResumen ;
      private short[] P00072_A225FECabSuperaTope ;
      private bool[] P00072_n225FECabSuperaTope ;
      private short[] P00072_A4FEIDDocTipoCFE ;
      private bool[] P00072_n4FEIDDocTipoCFE ;
      private long[] P00072_A14FEEMIRUCEmisor ;
      private bool[] P00072_n14FEEMIRUCEmisor ;
      private string[] P00072_A154FEError ;
      private bool[] P00072_n154FEError ;
      private DateTime[] P00072_A104FECabFechaResumen ;
      private bool[] P00072_n104FECabFechaResumen ;
      private string[] P00072_A5FEIDDocSerie ;
      private bool[] P00072_n5FEIDDocSerie ;
      private int[] P00072_A6FEIDDocNro ;
      private bool[] P00072_n6FEIDDocNro ;
      private long[] P00072_A107FECAENA ;
      private bool[] P00072_n107FECAENA ;
      private int[] P00072_A105FECAEDnro ;
      private bool[] P00072_n105FECAEDnro ;
      private int[] P00072_A106FECAEHnro ;
      private bool[] P00072_n106FECAEHnro ;
      private DateTime[] P00072_A108FECAEFA ;
      private bool[] P00072_n108FECAEFA ;
      private DateTime[] P00072_A109FECAEFVD ;
      private bool[] P00072_n109FECAEFVD ;
      private DateTime[] P00072_A102FECabTmstFirma ;
      private bool[] P00072_n102FECabTmstFirma ;
      private string[] P00072_A232FEEstadoEntreEmpresas ;
      private bool[] P00072_n232FEEstadoEntreEmpresas ;
      private string[] P00072_A27FERECDocRecep ;
      private bool[] P00072_n27FERECDocRecep ;
      private string[] P00072_A180FECorreoReceptor ;
      private bool[] P00072_n180FECorreoReceptor ;
      private decimal[] P00072_A42FETOTMntNetoIVAOtra ;
      private bool[] P00072_n42FETOTMntNetoIVAOtra ;
      private decimal[] P00072_A41FETOTMntNetoIVATasaBasica ;
      private bool[] P00072_n41FETOTMntNetoIVATasaBasica ;
      private decimal[] P00072_A40FETOTMntNetoIvaTasaMin ;
      private bool[] P00072_n40FETOTMntNetoIvaTasaMin ;
      private decimal[] P00072_A39FETOTMntIVaenSusp ;
      private bool[] P00072_n39FETOTMntIVaenSusp ;
      private decimal[] P00072_A38FETOTMntImpuestoPerc ;
      private bool[] P00072_n38FETOTMntImpuestoPerc ;
      private decimal[] P00072_A37FETOTMntExpoyAsim ;
      private bool[] P00072_n37FETOTMntExpoyAsim ;
      private decimal[] P00072_A36FETOTMntNoGrv ;
      private bool[] P00072_n36FETOTMntNoGrv ;
      private decimal[] P00072_A35FETOTTpoCambio ;
      private bool[] P00072_n35FETOTTpoCambio ;
      private string[] P00072_A34FETOTTpoMoneda ;
      private bool[] P00072_n34FETOTTpoMoneda ;
      private DateTime[] P00072_A7FEIDDocFchEmis ;
      private bool[] P00072_n7FEIDDocFchEmis ;
      private string[] P00072_A156FEXMLFirmadoSinSobre ;
      private bool[] P00072_n156FEXMLFirmadoSinSobre ;
      private string[] P00072_A231FEHash ;
      private bool[] P00072_n231FEHash ;
      private decimal[] P00072_A49FETOTMntTotRetenido ;
      private bool[] P00072_n49FETOTMntTotRetenido ;
      private decimal[] P00072_A48FETOTMntTotal ;
      private bool[] P00072_n48FETOTMntTotal ;
      private decimal[] P00072_A55FETOTMntPagar ;
      private bool[] P00072_n55FETOTMntPagar ;
      private string[] P00072_A259FEQRLink ;
      private bool[] P00072_n259FEQRLink ;
      private string[] P00072_A179FEAdenda ;
      private bool[] P00072_n179FEAdenda ;
      private string[] P00072_A209FEXMLFirmadoSinSobreAdenda ;
      private bool[] P00072_n209FEXMLFirmadoSinSobreAdenda ;
      private string[] P00072_A314FEQRImage ;
      private bool[] P00072_n314FEQRImage ;
      private string aP3_FECabEstadoFactura ;
      /// <summary>
      /// CFE object built by the type-specific builder and completed with CAE and timestamp data
      /// before serialization.
      /// </summary>
      private Sdtcfe_dgi_gub_uyCFEDefType AV22cfe_dgi_gub_uyCFEDefType ;
      /// <summary>
      /// QR image generator used in the image step.
      /// </summary>
      private SdtGxCbb GxCbb ;
   }

   /// <summary>
   /// Holds the SQL for this procedure: cursor 0 selects and locks the pending row, cursor 1
   /// updates it, and getResults maps the selected columns into the buffers.
   /// </summary>
   public class procesarcfe__default : IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
             new ForEachCursor(def[0])
            ,new UpdateCursor(def[1])
         };
      }

      /// <summary>
      /// Shared by all instances and built on first use, so the definitions are created once per
      /// process.
      /// </summary>
      private static CursorDef[] def;
      /// <summary>
      /// Builds both cursor definitions and their parameter lists on the first call only.
      /// </summary>
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00072;
            // Select parameters in the order of the placeholders: company id, registration date
            // and header id.
            prmP00072 = new Object[] {
            new ParDef("AV8empresaId",GXType.Int64,18,0) ,
            new ParDef("AV9FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("AV10FECabId",GXType.Int64,15,0)
            };
            Object[] prmP00073;
            // Update parameters in SET-clause order followed by the three keys. Every column
            // parameter is nullable, so the flag passed before each value can write NULL.
            prmP00073 = new Object[] {
            new ParDef("FECabEstadoFactura",GXType.Char,2,0){Nullable=true} ,
            new ParDef("FECabAptaResumen",GXType.Int16,4,0){Nullable=true} ,
            new ParDef("FECabSuperaTope",GXType.Int16,4,0){Nullable=true} ,
            new ParDef("FEEMIRUCEmisor",GXType.Int64,18,0){Nullable=true} ,
            new ParDef("FEError",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("FECabFechaResumen",GXType.Date,8,0){Nullable=true} ,
            new ParDef("FEIDDocSerie",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("FEIDDocNro",GXType.Int32,8,0){Nullable=true} ,
            new ParDef("FECAENA",GXType.Int64,18,0){Nullable=true} ,
            new ParDef("FECAEDnro",GXType.Int32,8,0){Nullable=true} ,
            new ParDef("FECAEHnro",GXType.Int32,8,0){Nullable=true} ,
            new ParDef("FECAEFA",GXType.Date,8,0){Nullable=true} ,
            new ParDef("FECAEFVD",GXType.Date,8,0){Nullable=true} ,
            new ParDef("FECabTmstFirma",GXType.DateTime,8,5){Nullable=true} ,
            new ParDef("FEEstadoEntreEmpresas",GXType.Char,2,0){Nullable=true} ,
            new ParDef("FECorreoReceptor",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("FEXMLFirmadoSinSobre",GXType.LongVarChar,2097152,0){Nullable=true} ,
            new ParDef("FEHash",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("FEQRLink",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("FEXMLFirmadoSinSobreAdenda",GXType.LongVarChar,2097152,0){Nullable=true} ,
            new ParDef("FEQRImage",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("FEQRImageName",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("FEQRImageType",GXType.VarChar,2048,0){Nullable=true} ,
            new ParDef("EmpresaId",GXType.Int64,18,0) ,
            new ParDef("FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("FECabId",GXType.Int64,18,0)
            };
            // The select matches only rows in state 'PS' or empty with FEFacturaEsExterna = 0, and
            // locks them for update. A processed row leaves those states, so a second call for the
            // same keys finds nothing.
            def= new CursorDef[] {
                new CursorDef("P00072", "SELECT FEFacturaEsExterna, FECabEstadoFactura, FECabId, FEFechaAlta, EmpresaId, FEQRImageType, FEQRImageName, FECabAptaResumen, FECabSuperaTope, FEIDDocTipoCFE, FEEMIRUCEmisor, FEError, FECabFechaResumen, FEIDDocSerie, FEIDDocNro, FECAENA, FECAEDnro, FECAEHnro, FECAEFA, FECAEFVD, FECabTmstFirma, FEEstadoEntreEmpresas, FERECDocRecep, FECorreoReceptor, FETOTMntNetoIVAOtra, FETOTMntNetoIVATasaBasica, FETOTMntNetoIvaTasaMin, FETOTMntIVaenSusp, FETOTMntImpuestoPerc, FETOTMntExpoyAsim, FETOTMntNoGrv, FETOTTpoCambio, FETOTTpoMoneda, FEIDDocFchEmis, FEXMLFirmadoSinSobre, FEHash, FETOTMntTotRetenido, FETOTMntTotal, FETOTMntPagar, FEQRLink, FEAdenda, FEXMLFirmadoSinSobreAdenda, FEQRImage FROM FEFactura WHERE (EmpresaId = :AV8empresaId and FEFechaAlta = :AV9FEFechaAlta and FECabId = :AV10FECabId) AND (FECabEstadoFactura = 'PS' or FECabEstadoFactura = '') AND (FEFacturaEsExterna = 0) FOR UPDATE OF FEFactura", prmP00072)
               ,new CursorDef("P00073", "UPDATE FEFactura SET FECabEstadoFactura=:FECabEstadoFactura, FECabAptaResumen=:FECabAptaResumen, FECabSuperaTope=:FECabSuperaTope, FEEMIRUCEmisor=:FEEMIRUCEmisor, FEError=:FEError, FECabFechaResumen=:FECabFechaResumen, FEIDDocSerie=:FEIDDocSerie, FEIDDocNro=:FEIDDocNro, FECAENA=:FECAENA, FECAEDnro=:FECAEDnro, FECAEHnro=:FECAEHnro, FECAEFA=:FECAEFA, FECAEFVD=:FECAEFVD, FECabTmstFirma=:FECabTmstFirma, FEEstadoEntreEmpresas=:FEEstadoEntreEmpresas, FECorreoReceptor=:FECorreoReceptor, FEXMLFirmadoSinSobre=:FEXMLFirmadoSinSobre, FEHash=:FEHash, FEQRLink=:FEQRLink, FEXMLFirmadoSinSobreAdenda=:FEXMLFirmadoSinSobreAdenda, FEQRImage=:FEQRImage, FEQRImageName=:FEQRImageName, FEQRImageType=:FEQRImageType  WHERE EmpresaId = :EmpresaId AND FEFechaAlta = :FEFechaAlta AND FECabId = :FECabId", prmP00073)
            };
         }
      }

      /// <summary>
      /// Copies the current row of the given cursor into the buffers. Column indexes are 1-based
      /// and each nullable column is followed by its wasNull flag.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Only the select produces results. Fixed-width reads take 2 characters for the
               // state codes and 3 for the currency code. The key columns have no null flag.
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((string[]) buf[2])[0] = rslt.getString(2, 2);
                  ((bool[]) buf[3])[0] = rslt.wasNull(2);
                  ((long[]) buf[4])[0] = rslt.getLong(3);
                  ((DateTime[]) buf[5])[0] = rslt.getGXDate(4);
                  ((long[]) buf[6])[0] = rslt.getLong(5);
                  ((string[]) buf[7])[0] = rslt.getVarchar(6);
                  ((bool[]) buf[8])[0] = rslt.wasNull(6);
                  ((string[]) buf[9])[0] = rslt.getVarchar(7);
                  ((bool[]) buf[10])[0] = rslt.wasNull(7);
                  ((short[]) buf[11])[0] = rslt.getShort(8);
                  ((bool[]) buf[12])[0] = rslt.wasNull(8);
                  ((short[]) buf[13])[0] = rslt.getShort(9);
                  ((bool[]) buf[14])[0] = rslt.wasNull(9);
                  ((short[]) buf[15])[0] = rslt.getShort(10);
                  ((bool[]) buf[16])[0] = rslt.wasNull(10);
                  ((long[]) buf[17])[0] = rslt.getLong(11);
                  ((bool[]) buf[18])[0] = rslt.wasNull(11);
                  ((string[]) buf[19])[0] = rslt.getVarchar(12);
                  ((bool[]) buf[20])[0] = rslt.wasNull(12);
                  ((DateTime[]) buf[21])[0] = rslt.getGXDate(13);
                  ((bool[]) buf[22])[0] = rslt.wasNull(13);
                  ((string[]) buf[23])[0] = rslt.getVarchar(14);
                  ((bool[]) buf[24])[0] = rslt.wasNull(14);
                  ((int[]) buf[25])[0] = rslt.getInt(15);
                  ((bool[]) buf[26])[0] = rslt.wasNull(15);
                  ((long[]) buf[27])[0] = rslt.getLong(16);
                  ((bool[]) buf[28])[0] = rslt.wasNull(16);
                  ((int[]) buf[29])[0] = rslt.getInt(17);
                  ((bool[]) buf[30])[0] = rslt.wasNull(17);
                  ((int[]) buf[31])[0] = rslt.getInt(18);
                  ((bool[]) buf[32])[0] = rslt.wasNull(18);
                  ((DateTime[]) buf[33])[0] = rslt.getGXDate(19);
                  ((bool[]) buf[34])[0] = rslt.wasNull(19);
                  ((DateTime[]) buf[35])[0] = rslt.getGXDate(20);
                  ((bool[]) buf[36])[0] = rslt.wasNull(20);
                  ((DateTime[]) buf[37])[0] = rslt.getGXDateTime(21);
                  ((bool[]) buf[38])[0] = rslt.wasNull(21);
                  ((string[]) buf[39])[0] = rslt.getString(22, 2);
                  ((bool[]) buf[40])[0] = rslt.wasNull(22);
                  ((string[]) buf[41])[0] = rslt.getVarchar(23);
                  ((bool[]) buf[42])[0] = rslt.wasNull(23);
                  ((string[]) buf[43])[0] = rslt.getVarchar(24);
                  ((bool[]) buf[44])[0] = rslt.wasNull(24);
                  ((decimal[]) buf[45])[0] = rslt.getDecimal(25);
                  ((bool[]) buf[46])[0] = rslt.wasNull(25);
                  ((decimal[]) buf[47])[0] = rslt.getDecimal(26);
                  ((bool[]) buf[48])[0] = rslt.wasNull(26);
                  ((decimal[]) buf[49])[0] = rslt.getDecimal(27);
                  ((bool[]) buf[50])[0] = rslt.wasNull(27);
                  ((decimal[]) buf[51])[0] = rslt.getDecimal(28);
                  ((bool[]) buf[52])[0] = rslt.wasNull(28);
                  ((decimal[]) buf[53])[0] = rslt.getDecimal(29);
                  ((bool[]) buf[54])[0] = rslt.wasNull(29);
                  ((decimal[]) buf[55])[0] = rslt.getDecimal(30);
                  ((bool[]) buf[56])[0] = rslt.wasNull(30);
                  ((decimal[]) buf[57])[0] = rslt.getDecimal(31);
                  ((bool[]) buf[58])[0] = rslt.wasNull(31);
                  ((decimal[]) buf[59])[0] = rslt.getDecimal(32);
                  ((bool[]) buf[60])[0] = rslt.wasNull(32);
                  ((string[]) buf[61])[0] = rslt.getString(33, 3);
                  ((bool[]) buf[62])[0] = rslt.wasNull(33);
                  ((DateTime[]) buf[63])[0] = rslt.getGXDate(34);
                  ((bool[]) buf[64])[0] = rslt.wasNull(34);
                  ((string[]) buf[65])[0] = rslt.getLongVarchar(35);
                  ((bool[]) buf[66])[0] = rslt.wasNull(35);
                  ((string[]) buf[67])[0] = rslt.getVarchar(36);
                  ((bool[]) buf[68])[0] = rslt.wasNull(36);
                  ((decimal[]) buf[69])[0] = rslt.getDecimal(37);
                  ((bool[]) buf[70])[0] = rslt.wasNull(37);
                  ((decimal[]) buf[71])[0] = rslt.getDecimal(38);
                  ((bool[]) buf[72])[0] = rslt.wasNull(38);
                  ((decimal[]) buf[73])[0] = rslt.getDecimal(39);
                  ((bool[]) buf[74])[0] = rslt.wasNull(39);
                  ((string[]) buf[75])[0] = rslt.getVarchar(40);
                  ((bool[]) buf[76])[0] = rslt.wasNull(40);
                  ((string[]) buf[77])[0] = rslt.getLongVarchar(41);
                  ((bool[]) buf[78])[0] = rslt.wasNull(41);
                  ((string[]) buf[79])[0] = rslt.getLongVarchar(42);
                  ((bool[]) buf[80])[0] = rslt.wasNull(42);
                  ((string[]) buf[81])[0] = rslt.getVarchar(43);
                  ((bool[]) buf[82])[0] = rslt.wasNull(43);
                  // The update cursor has no results, so no case handles it.
                  return;
         }
      }

   }

}
