/*
 * Runs procesarcfe end to end, one receipt per company id from 9201 to 9213. Pendiente sets up
 * each company and its pending receipt. Fila reads the results back over separate connections, so
 * only what procesarcfe committed is seen. Each nested class is a test class of its own and so
 * runs in parallel with the others. The one exception is ImagenJpg, which sits in the "Parametros"
 * collection with parallelization off because it changes a parameter row that every run reads.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

[assembly: CollectionBehavior(MaxParallelThreads = 16)]

[CollectionDefinition("Parametros", DisableParallelization = true)]
public class Parametros { }

/// <summary>Each case runs procesarcfe on one receipt. Every run waits 24 s, so each case is a class
/// of its own and the classes run in parallel, each with its own company.</summary>
public class ProcesarCfeTests
{
   /// <summary>
   /// Every company gets this RUC. A receipt created with RUC 0 ends up carrying it, as
   /// TicketBajoElTope checks.
   /// </summary>
   const long Ruc = 210000000012;

   static string Procesar( long empresa )
   {
      new procesarcfe().execute(empresa, Datos.Alta, 1, out string estado);
      return estado;
   }

   /// <summary>
   /// The column name goes into the SQL text, so only fixed names belong here. Values come back as
   /// Npgsql boxes them: bigint as long, integer as int, smallint as short and NULL as
   /// DBNull.Value. The tuples below match those types.
   /// </summary>
   static object Fila( long empresa, string columna ) => Db.Scalar($"SELECT {columna} FROM FEFactura WHERE EmpresaId = @p0", empresa);

   /// <summary>
   /// The company RUC is always Ruc, while ruc is the issuer RUC written on the receipt. ON
   /// CONFLICT keeps an existing ValorUI row, so classes running in parallel can all call this.
   /// </summary>
   static void Pendiente( long empresa, short tipo, long ruc = 0, string cert = null )
   {
      Datos.Empresa(empresa, Ruc, tipo, cert ?? Datos.Certificado);
      Datos.Factura(empresa, tipo, ruc);
      Db.Scalar("INSERT INTO ValorUI VALUES ('2025-01-01', 6) ON CONFLICT DO NOTHING");
   }

   public class TicketBajoElTope
   {
      [Fact]
      public void IsAcceptedNumberedSignedAndGetsItsHashQrAndImage( )
      {
         Pendiente(9201, 101);
         // Setting today's summary to AE lets the test see the run put it back to PS.
         Db.Scalar("INSERT INTO Resumen VALUES (CURRENT_DATE, 'AE') ON CONFLICT (ResumenFecha) DO UPDATE SET ResumenEstado = 'AE'");
         Assert.Equal("AE", Procesar(9201));
         // The receipt takes number 1, the first of range 1..1000. Its NA is the one Datos
         // derives, 9201 * 1000 + 101 = 9201101. It is marked fit for the summary and has no
         // error.
         Assert.Equal((Ruc, "A", 1, 9201101L, 1, 1000, (short)1, DBNull.Value), (Fila(9201, "FEEMIRUCEmisor"), Fila(9201, "FEIDDocSerie"), Fila(9201, "FEIDDocNro"), Fila(9201, "FECAENA"), Fila(9201, "FECAEDnro"), Fila(9201, "FECAEHnro"), Fila(9201, "FECabAptaResumen"), Fila(9201, "FEError")));
         string xml = (string)Fila(9201, "FEXMLFirmadoSinSobre");
         Assert.Contains("</Signature></CFE>", xml);
         string digest = Regex.Match(xml, "<DigestValue>(.*?)<").Groups[1].Value;
         // The stored hash is the first six characters of the signature's digest.
         Assert.Equal(digest.Substring(0, 6), Fila(9201, "FEHash"));
         // The link holds RUC, type, series, number and total 1220.00. The date is the run's date,
         // not Alta, with "/" encoded as %2F, followed by the digest with "+", "/" and "="
         // percent-encoded.
         Assert.Equal($"https://www.efactura.dgi.gub.uy/consultaQR/cfe?{Ruc},101,A,1,1220.00,{DateTime.Today:dd'%2F'MM'%2F'yyyy}," + digest.Replace("+", "%2B").Replace("/", "%2F").Replace("=", "%3D"), Fila(9201, "FEQRLink"));
         Assert.Equal("<CFE_Adenda>" + xml + "<Adenda>Gracias por su compra</Adenda></CFE_Adenda>", Fila(9201, "FEXMLFirmadoSinSobreAdenda"));
         string imagen = (string)Fila(9201, "FEQRImage");
         // The image name is RUC, number, series and type: 210000000012-1-A101, under a cbb folder
         // joined with a backslash.
         Assert.EndsWith($"cbb\\{Ruc}-1-A101.bmp", imagen);
         Assert.True(File.Exists(imagen));
         Assert.Equal(($"{Ruc}-1-A101", "bmp"), (Fila(9201, "FEQRImageName"), Fila(9201, "FEQRImageType")));
         Assert.Equal("PS", Db.Scalar("SELECT ResumenEstado FROM Resumen WHERE ResumenFecha = CURRENT_DATE"));
      }
   }

   public class TicketSobreElTope
   {
      [Fact]
      public void StaysSignedAndIsFlagged( )
      {
         Pendiente(9202, 101);
         // Raising the net amount at the basic rate to 40000 makes the ticket exceed the limit. It
         // is then signed (FS) but flagged and kept out of the summary.
         Db.Scalar("UPDATE FEFactura SET FETOTMntNetoIVATasaBasica = 40000 WHERE EmpresaId = 9202");
         Assert.Equal("FS", Procesar(9202));
         Assert.Equal(((short)1, (short)0), (Fila(9202, "FECabSuperaTope"), Fila(9202, "FECabAptaResumen")));
      }
   }

   public class FacturaAEmpresaExterna
   {
      [Fact]
      public void IsSignedAndMarkedForTheOtherCompany( )
      {
         Pendiente(9203, 111, Ruc);
         // The external company's document matches the receipt's FERECDocRecep, 211111110019, so
         // its mail address is copied onto the receipt.
         Db.Scalar("INSERT INTO EmpresaExterna VALUES (9203, '211111110019', 'compras@cliente.uy')");
         Assert.Equal("FS", Procesar(9203));
         Assert.Equal(("compras@cliente.uy", "FS"), (Fila(9203, "FECorreoReceptor"), Fila(9203, "FEEstadoEntreEmpresas")));
      }
   }

   public class Remito
   {
      [Fact]
      public void IsSignedWithNoAmountInTheQr( )
      {
         Pendiente(9204, 181);
         Assert.Equal("FS", Procesar(9204));
         // The total is 1220, yet the QR amount for type 181 is 0.00.
         Assert.Contains($"?{Ruc},181,A,1,0.00,", (string)Fila(9204, "FEQRLink"));
      }
   }

   public class OtroRuc
   {
      [Fact]
      public void IsRejected( )
      {
         // The receipt's RUC differs from the company's Ruc, which gives the rejection text below.
         Pendiente(9205, 101, 219999999999);
         Assert.Equal("ER", Procesar(9205));
         Assert.Equal("no cumple Formato de la DGI : No coincide RUC de Factura de entrada con RUC Emisor", Fila(9205, "FEError"));
      }
   }

   public class DatosInvalidos
   {
      [Fact]
      public void AreRejectedWithTheirText( )
      {
         // The RUC matches here, so the uppercase "US" currency is the only rule that fails.
         Pendiente(9206, 101, Ruc);
         Db.Scalar("UPDATE FEFactura SET FETOTTpoMoneda = 'US' WHERE EmpresaId = 9206");
         Assert.Equal("ER", Procesar(9206));
         Assert.Equal("no cumple Formato de la DGI : Moneda no valida: US.", Fila(9206, "FEError"));
      }
   }

   public class SinCae
   {
      [Fact]
      public void IsRejected( )
      {
         Pendiente(9207, 111);
         // The company's only range is for type 111, so a type 101 receipt finds none.
         Db.Scalar("UPDATE FEFactura SET FEIDDocTipoCFE = 101 WHERE EmpresaId = 9207");
         Assert.Equal("ER", Procesar(9207));
         Assert.Equal("no existe CAE disponible", Fila(9207, "FEError"));
      }
   }

   public class SinCertificado
   {
      [Fact]
      public void IsRejectedAndItsNumberAnnulled( )
      {
         // Number 1 is taken before signing fails, so the number is recorded as annulled.
         Pendiente(9208, 101, 0, "/no/existe.p12");
         Assert.Equal("ER", Procesar(9208));
         Assert.StartsWith("No se pudo firmar el CFE con el certificado /no/existe.p12", (string)Fila(9208, "FEError"));
         Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM CAEAnulado WHERE EmpresaId = 9208 AND CAETipoCFE = 101 AND CAESerie = 'A' AND CAENro = 1"));
      }
   }

   public class Contingencia
   {
      [Fact]
      public void KeepsItsNumberAndTakesTheRangeHoldingIt( )
      {
         Pendiente(9209, 201);
         // A type 201 receipt arriving with number 7 keeps it. NA is 9209 * 1000 + 201 = 9209201,
         // and the range's CAEUltNro stays 0 because no number is drawn from it.
         Db.Scalar("UPDATE FEFactura SET FEIDDocNro = 7 WHERE EmpresaId = 9209");
         Assert.Equal("AE", Procesar(9209));
         Assert.Equal(("A", 7, 9209201L), (Fila(9209, "FEIDDocSerie"), Fila(9209, "FEIDDocNro"), Fila(9209, "FECAENA")));
         Assert.Equal(0, Db.Scalar("SELECT CAEUltNro FROM CAE WHERE EmpresaId = 9209"));
      }
   }

   [Collection("Parametros")]
   public class ImagenJpg
   {
      [Fact]
      public void IsWrittenWhenGenerateJpgQrIsOne( )
      {
         Pendiente(9210, 101);
         Db.Scalar("UPDATE Parametro SET ParametroValor = '1' WHERE ParametroId = 'GENERATEJPGQR'");
         try
         {
            Assert.Equal("AE", Procesar(9210));
         }
         finally
         {
            // The finally block restores '0' even when the assertion fails, so later runs are not
            // left writing JPEGs.
            Db.Scalar("UPDATE Parametro SET ParametroValor = '0' WHERE ParametroId = 'GENERATEJPGQR'");
         }
         string imagen = (string)Fila(9210, "FEQRImage");
         Assert.EndsWith(".JPG", imagen);
         Assert.Equal(($"{Ruc}-1-A101", "JPG"), (Fila(9210, "FEQRImageName"), Fila(9210, "FEQRImageType")));
         // A JPEG file starts with the bytes FF D8.
         Assert.Equal(new byte[] {0xFF, 0xD8}, File.ReadAllBytes(imagen)[..2]);
      }
   }

   public class EnElContextoDelLlamador
   {
      [Fact]
      public void ExecuteUdpReturnsTheState( )
      {
         Pendiente(9211, 101);
         GxContext context = new GxContext();
         Assert.Equal("AE", new procesarcfe(context).executeUdp(9211, Datos.Alta, 1));
         // Closing disposes the transaction without a commit, so the AE read afterwards shows that
         // procesarcfe committed the row itself.
         context.CloseConnections();
         Assert.Equal("AE", Fila(9211, "FECabEstadoFactura"));
      }
   }

   public class EnSegundoPlano
   {
      [Fact]
      public void ExecuteSubmitProcessesTheRow( )
      {
         Pendiente(9212, 101);
         // executeSubmit returns before the row is processed, so the test polls once a second for
         // up to 90 seconds while the state is still PS.
         new procesarcfe(new GxContext()).executeSubmit(9212, Datos.Alta, 1, out string estado);
         for ( int i = 0 ; i < 90 && (string)Fila(9212, "FECabEstadoFactura") == "PS" ; i++ )
            Thread.Sleep(1000);
         Assert.Equal("AE", Fila(9212, "FECabEstadoFactura"));
      }
   }

   public class NoPendiente
   {
      [Fact]
      public void IsLeftAsItIs( )
      {
         Pendiente(9213, 101);
         Db.Scalar("UPDATE FEFactura SET FECabEstadoFactura = 'AE' WHERE EmpresaId = 9213");
         // A receipt that is no longer pending gives an empty state, and its RUC and number stay
         // 0.
         Assert.Equal("", Procesar(9213));
         Assert.Equal((0L, 0), (Fila(9213, "FEEMIRUCEmisor"), Fila(9213, "FEIDDocNro")));
      }
   }
}
