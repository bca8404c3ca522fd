using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>Test rows: companies with a self-signed certificate made here, and pending receipts.</summary>
static class Datos
{
   public static readonly DateTime Alta = new DateTime(2025, 6, 1);
   static readonly Lazy<string> certificado = new Lazy<string>(( ) =>
   {
      using RSA rsa = RSA.Create(2048);
      CertificateRequest pedido = new CertificateRequest("CN=Empresa de prueba", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
      using X509Certificate2 cert = pedido.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
      string path = Path.Combine(Path.GetTempPath(), "cfe-test-" + Environment.ProcessId + ".p12");
      File.WriteAllBytes(path, cert.Export(X509ContentType.Pkcs12, "clave"));
      return path;
   });
   public static string Certificado => certificado.Value;

   /// <summary>A company with its CAE range 1..1000 of series "A" for the type, in force from 2020 to 2099.</summary>
   public static void Empresa( long id, long ruc, short tipo, string cert )
   {
      foreach ( string tabla in new[] {"FEFactura", "Empresa", "EmpresaExterna", "CAE", "CAEAnulado"} )
         Db.Scalar($"DELETE FROM {tabla} WHERE EmpresaId = @p0", id);
      Db.Scalar("INSERT INTO Empresa VALUES (@p0, @p1, @p2, 'clave')", id, ruc, cert);
      Db.Scalar("INSERT INTO CAE VALUES (@p0, @p1, @p0 * 1000 + @p1, 'A', 1, 1000, '2020-01-01', '2099-12-31')", id, tipo);
   }

   /// <summary>A pending receipt 1 of the company, issued on Alta: 1220 to pay in pesos, with an adenda.</summary>
   public static void Factura( long empresaId, short tipo, long ruc = 0 ) =>
      Db.Scalar("INSERT INTO FEFactura (EmpresaId, FEFechaAlta, FECabId, FEFacturaEsExterna, FECabEstadoFactura, FEIDDocTipoCFE, FEEMIRUCEmisor, FEIDDocSerie, FEIDDocNro, FETOTTpoMoneda, FETOTTpoCambio, FEIDDocFchEmis, FETOTMntNetoIVATasaBasica, FETOTMntTotal, FETOTMntPagar, FERECDocRecep, FEAdenda)" +
         " VALUES (@p0, @p1, 1, 0, 'PS', @p2, @p3, 'A', 0, 'UYU', 1, @p1, 1000, 1220, 1220, '211111110019', 'Gracias por su compra')", empresaId, Alta, tipo, ruc);
}
