/*
 * Tests signing, schema checking, digest extraction and data validation against the tables that
 * Datos fills. Each test uses one context, which is closed on dispose. The schema path comes from
 * two parameters that are joined with no separator, so the directory value must end with one.
 */
using System;
using System.Security.Cryptography.Xml;
using System.Xml;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.XML;
using Xunit;

public class DocumentoTests : IDisposable
{
   const string Ns = "http://cfe.dgi.gub.uy";
   readonly GxContext context = new GxContext();

   public void Dispose( ) => context.CloseConnections();

   string Esquema( )
   {
      new prcgetparm(context).execute("DIRECTORIOESQUEMAS", out string directorio);
      new prcgetparm(context).execute("XSDCFE", out string archivo);
      return directorio + archivo;
   }

   [Fact]
   public void ASignedBuilderDocumentPassesTheSchemaAfterTheUnwrapAndGivesItsDigest( )
   {
      Datos.Empresa(9101, 0, 101, Datos.Certificado);
      Datos.Factura(9101, 101);
      // The receipt that Datos inserts has number 0, which is why IdDoc below reads "101A0": type
      // 101, series A, number 0.
      new facturabdaetckxml(context).execute(9101, Datos.Alta, 1, out Sdtcfe_dgi_gub_uyCFEDefType cfe);
      cfe.gxTpr_Version = "1.0";
      cfe.gxTpr_Etck.gxTpr_Tmstfirma = "2025-06-01T10:00:00-03:00";
      cfe.gxTpr_Etck.gxTpr_Caedata.gxTpr_Fecvenc = "2099-12-31";
      new firmarxml(context).execute(9101, cfe.ToXml(false, true, "CFE", Ns), "CFE", true, out string firmado, out string mensaje, out bool error);
      Assert.False(error, mensaje);

      XmlDocument documento = new XmlDocument { PreserveWhitespace = true };
      documento.LoadXml(firmado);
      SignedXml firma = new SignedXml(documento);
      // The signature is the root's last child. CheckSignature with no arguments verifies with the
      // key carried in the signature's own KeyInfo.
      firma.LoadXml((XmlElement)documento.DocumentElement.LastChild);
      Assert.True(firma.CheckSignature());
      Assert.Equal("101A0", documento.GetElementsByTagName("IdDoc")[0].InnerText);

      GXXMLReader lector = new GXXMLReader("");
      lector.OpenFromString(firmado);
      // The reader skips the XML declaration, so the first Read stops on the CFE root and the
      // second on its first child.
      lector.Read();
      lector.Read();
      // ReadOuterXml returns the whole eTck element and moves to its next sibling, so the second
      // call returns the Signature element.
      string sinCfe = lector.ReadRawXML();
      string signature = lector.ReadRawXML();
      Assert.StartsWith("<eTck", sinCfe);
      Assert.StartsWith("<Signature", signature);
      // The schema check runs on a CFE rebuilt from the two unwrapped parts with an explicit
      // version attribute, not on the signed text itself.
      new verificarelesquema(context).execute(Esquema(), Ns, "<CFE xmlns=\"" + Ns + "\" version=\"1.0\">" + sinCfe + signature + "</CFE>", out mensaje, out error);
      Assert.False(error, mensaje);

      new prcobtenerdigitoshash(context).execute(firmado, out string hash);
      Assert.Equal(documento.GetElementsByTagName("DigestValue", SignedXml.XmlDsigNamespaceUrl)[0].InnerText, hash);
      // Empty input gives an empty result.
      new prcobtenerdigitoshash(context).execute("", out hash);
      Assert.Equal("", hash);
   }

   [Fact]
   public void ADocumentThatBreaksTheSchemaIsReportedWithItsMessage( )
   {
      new verificarelesquema(context).execute(Esquema(), Ns, "<CFE xmlns=\"" + Ns + "\" version=\"1.0\"><eBoleta/></CFE>", out string mensaje, out bool error);
      Assert.True(error);
      Assert.Contains("eBoleta", mensaje);
   }

   [Fact]
   public void AMissingCertificateGivesTheErrorNotAnException( )
   {
      Datos.Empresa(9102, 0, 101, "/no/existe.p12");
      // The missing file has to come back as the error flag and a message naming the path, with
      // empty output, rather than as an exception.
      new firmarxml(context).execute(9102, "<CFE/>", "CFE", true, out string firmado, out string mensaje, out bool error);
      Assert.True(error);
      Assert.Contains("existe.p12", mensaje);
      Assert.Equal("", firmado);
   }

   [Fact]
   public void ValidaDatosReportsEachFailingRule( )
   {
      Datos.Empresa(9103, 0, 101, null);
      Datos.Factura(9103, 131);
      // Three rules fail: type 131, the missing issue date and the lowercase currency "us". The
      // messages follow that order, each ending in ". " and joined by a space.
      Db.Scalar("UPDATE FEFactura SET FEIDDocFchEmis = NULL, FETOTTpoMoneda = 'us' WHERE EmpresaId = 9103");
      new prcvalidadatos(context).execute(9103, Datos.Alta, 1, out string mensaje, out bool error);
      Assert.True(error);
      Assert.Equal("Tipo de CFE no valido: 131. Falta la fecha de emision. Moneda no valida: us.", mensaje);

      // With type 111 and USD, a zero exchange rate and the missing receiver document fail, while
      // "USD" itself passes.
      Db.Scalar("UPDATE FEFactura SET FEIDDocTipoCFE = 111, FEIDDocFchEmis = '2025-06-01', FETOTTpoMoneda = 'USD', FETOTTpoCambio = 0, FERECDocRecep = NULL WHERE EmpresaId = 9103");
      new prcvalidadatos(context).execute(9103, Datos.Alta, 1, out mensaje, out error);
      Assert.True(error);
      Assert.Equal("El tipo de cambio debe ser mayor que 0. Falta el documento del receptor.", mensaje);

      Db.Scalar("UPDATE FEFactura SET FETOTTpoCambio = 40, FERECDocRecep = '211111110019' WHERE EmpresaId = 9103");
      new prcvalidadatos(context).execute(9103, Datos.Alta, 1, out mensaje, out error);
      Assert.False(error, mensaje);
   }
}
