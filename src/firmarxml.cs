/*
 * Signs an XML string with a company certificate, loaded from the path stored in the company's
 * Empresa row. The first matching Empresa row supplies the certificate file and its password. The
 * document is then parsed and signed over its whole content, the Signature element is inserted,
 * and the result is written back to text. Any failure from loading to writing is caught and
 * reported through FEError and error rather than as an exception, and XmlFirmado is left empty.
 */
namespace GeneXus.Programs {
   using System;
   using System.Security.Cryptography.X509Certificates;
   using System.Security.Cryptography.Xml;
   using System.Xml;
   using GeneXus.Application;
   using GeneXus.Data.NTier;
   using GeneXus.Procedure;
   /// <summary>
   /// Signs the whole document with the company's PKCS#12 certificate (EmpresaCertificado, with
   /// EmpresaCertificadoClave): an XMLDSig enveloped signature, RSA-SHA1 with a SHA-1 digest,
   /// appended as the last child of the element named Nodo; the certificate goes into KeyInfo
   /// when IncluirCertificado is true. A missing or unreadable certificate sets the error flag
   /// and its message.
   /// </summary>
   public class firmarxml : GXProcedure
   {
      public firmarxml( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( long aP0_EmpresaId ,
                           string aP1_Xml ,
                           string aP2_Nodo ,
                           bool aP3_IncluirCertificado ,
                           out string aP4_XmlFirmado ,
                           out string aP5_FEError ,
                           out bool aP6_error )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9Xml = aP1_Xml;
         this.AV10Nodo = aP2_Nodo;
         this.AV11IncluirCertificado = aP3_IncluirCertificado;
         // The outputs start empty and false, so a failure returns an empty signed string and a
         // success returns an empty FEError.
         this.AV12XmlFirmado = "" ;
         this.AV13FEError = "" ;
         this.AV14error = false ;
         initialize();
         executePrivate();
         aP4_XmlFirmado=this.AV12XmlFirmado;
         aP5_FEError=this.AV13FEError;
         aP6_error=this.AV14error;
      }

      void executePrivate( )
      {
         /* Using cursor P000C2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // At most one row is read. With no row, the certificate fields keep the empty strings set
         // in initialize, and loading the certificate then fails inside the try.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A63EmpresaCertificado = P000C2_A63EmpresaCertificado[0];
            A64EmpresaCertificadoClave = P000C2_A64EmpresaCertificadoClave[0];
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(0);
         try
         {
            using X509Certificate2 certificado = X509CertificateLoader.LoadPkcs12FromFile(A63EmpresaCertificado, A64EmpresaCertificadoClave);
            // Whitespace is kept as loaded, so the signed content and the text written out keep
            // the input's formatting.
            XmlDocument documento = new XmlDocument { PreserveWhitespace = true };
            documento.LoadXml(AV9Xml);
            // If the certificate has no RSA private key, no signing key is set, ComputeSignature
            // fails and control reaches the catch.
            SignedXml firma = new SignedXml(documento) { SigningKey = certificado.GetRSAPrivateKey() };
            firma.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            // An empty URI references the whole document. The enveloped-signature transform
            // removes the Signature element itself from what is digested, so inserting it into the
            // document afterwards does not change the digest.
            Reference referencia = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA1Url };
            referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            firma.AddReference(referencia);
            if ( AV11IncluirCertificado )
            {
               // The certificate is carried in the signature only when IncluirCertificado is set,
               // which lets a verifier check it without getting the certificate elsewhere.
               firma.KeyInfo.AddClause(new KeyInfoX509Data(certificado));
            }
            firma.ComputeSignature();
            // Only the first element named Nodo receives the signature. When there is none, the
            // indexer gives null and the root element is used instead. The signature XML is
            // imported into the document before it is appended.
            XmlNode nodo = documento.GetElementsByTagName(AV10Nodo)[0] ?? documento.DocumentElement;
            nodo.AppendChild(documento.ImportNode(firma.GetXml(), true));
            AV12XmlFirmado = documento.OuterXml;
         }
         catch ( Exception e )
         {
            // The message names the certificate path and the exception's message. XmlFirmado keeps
            // the empty string set in execute.
            AV13FEError = "No se pudo firmar el CFE con el certificado " + A63EmpresaCertificado + ": " + e.Message;
            AV14error = true;
         }
         this.cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         A63EmpresaCertificado = "" ;
         A64EmpresaCertificadoClave = "" ;
         P000C2_A63EmpresaCertificado = new string[] {""} ;
         P000C2_A64EmpresaCertificadoClave = new string[] {""} ;
         pr_default = new DataStoreProvider(context, new firmarxml__default(),
            new Object[][] {
                new Object[] {
               P000C2_A63EmpresaCertificado, P000C2_A64EmpresaCertificadoClave
               }
            }
         );
      }

      private long AV8EmpresaId ;
      private string AV9Xml ;
      private string AV10Nodo ;
      private bool AV11IncluirCertificado ;
      private string AV12XmlFirmado ;
      private string AV13FEError ;
      private bool AV14error ;
      private string A63EmpresaCertificado ;
      private string A64EmpresaCertificadoClave ;
      private IDataStoreProvider pr_default ;
      private string[] P000C2_A63EmpresaCertificado ;
      private string[] P000C2_A64EmpresaCertificadoClave ;
   }

   public class firmarxml__default : IDataStoreHelper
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
         if ( def == null )
         {
            Object[] prmP000C2;
            prmP000C2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,18,0)
            };
            def= new CursorDef[] {
                new CursorDef("P000C2", "SELECT EmpresaCertificado, EmpresaCertificadoClave FROM Empresa WHERE EmpresaId = :AV8EmpresaId", prmP000C2)
            };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  ((string[]) buf[1])[0] = rslt.getVarchar(2);
                  return;
         }
      }

   }

}
