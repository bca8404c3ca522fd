/*
 * Holds a CFE document in memory and writes it out as XML. Callers fill sections through the six
 * lazy properties, and each property creates its section the first time it is read. ToXml then
 * writes the root element with its version attribute and, in a fixed order, one child per section
 * that exists, handing each one to Comprobante.writexml. Every section is created with one
 * Encabezado holding one IdDoc and one CAEData, so writexml reads them without null checks.
 */
namespace GeneXus.Programs {
   using System;
   using System.IO;
   using System.Xml;
   using GeneXus.Application;
   /// <summary>
   /// CFE document of the DGI schema (namespace http://cfe.dgi.gub.uy, xsd/CFEType.xsd): its
   /// version and one section per CFE kind. A section is created on first use, and only the
   /// sections in use are written.
   /// </summary>
   public class Sdtcfe_dgi_gub_uyCFEDefType
   {
      public Sdtcfe_dgi_gub_uyCFEDefType( IGxContext context )
      {
         this.context = context;
      }

      public string ToXml( bool includeHeader ,
                           bool includeState ,
                           string sName ,
                           string sNameSpace )
      {
         StringWriter sw = new StringWriter();
         // Disposing the writer at the end of the using block flushes it, which is why sw is read
         // only after the block. With includeHeader, the declaration comes from a StringWriter,
         // whose encoding is UTF-16, so it reads encoding="utf-16".
         using ( XmlWriter oWriter = XmlWriter.Create(sw, new XmlWriterSettings { OmitXmlDeclaration = ! includeHeader }) )
         {
            oWriter.WriteStartElement(sName, sNameSpace);
            // The version is written as it stands, so an unset version gives version="".
            oWriter.WriteAttributeString("version", gxTpr_Version);
            // The order is fixed here, whatever order the sections were created in. The backing
            // fields are read rather than the properties, so a section that was never touched
            // stays null and ?. skips it instead of writing it empty.
            foreach ( Sdtcfe_dgi_gub_uyCFEDefType_Comprobante section in new[] {gxTv_Etck, gxTv_Efact, gxTv_Efact_exp, gxTv_Erem, gxTv_Erem_exp, gxTv_Eresg} )
            {
               section?.writexml(oWriter, sNameSpace);
            }
            oWriter.WriteEndElement();
         }
         return sw.ToString();
      }

      public string gxTpr_Version { get; set; } = "";
      /// <summary>
      /// Reading any of these properties creates the section if it is missing, so even a read that
      /// sets nothing makes that section appear in ToXml's output. The string passed in is the
      /// element name written for that section.
      /// </summary>
      public Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTpr_Etck => gxTv_Etck ??= new Sdtcfe_dgi_gub_uyCFEDefType_Comprobante("eTck");
      public Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTpr_Efact => gxTv_Efact ??= new Sdtcfe_dgi_gub_uyCFEDefType_Comprobante("eFact");
      public Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTpr_Efact_exp => gxTv_Efact_exp ??= new Sdtcfe_dgi_gub_uyCFEDefType_Comprobante("eFact_Exp");
      public Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTpr_Erem => gxTv_Erem ??= new Sdtcfe_dgi_gub_uyCFEDefType_Comprobante("eRem");
      public Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTpr_Erem_exp => gxTv_Erem_exp ??= new Sdtcfe_dgi_gub_uyCFEDefType_Comprobante("eRem_Exp");
      public Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTpr_Eresg => gxTv_Eresg ??= new Sdtcfe_dgi_gub_uyCFEDefType_Comprobante("eResg");

      private IGxContext context ;
      private Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTv_Etck ;
      private Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTv_Efact ;
      private Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTv_Efact_exp ;
      private Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTv_Erem ;
      private Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTv_Erem_exp ;
      private Sdtcfe_dgi_gub_uyCFEDefType_Comprobante gxTv_Eresg ;
   }

   /// <summary>A section (eTck, eFact, ...): TmstFirma, Encabezado and CAEData, in that order.</summary>
   public class Sdtcfe_dgi_gub_uyCFEDefType_Comprobante
   {
      public Sdtcfe_dgi_gub_uyCFEDefType_Comprobante( string sName )
      {
         this.sName = sName;
      }

      public void writexml( XmlWriter oWriter ,
                            string sNameSpace )
      {
         // The element order is fixed: TmstFirma, then Encabezado/IdDoc with TipoCFE, Serie and
         // Nro, then CAEData with CAE_ID, DNro, HNro and FecVenc, all in sNameSpace. An unset
         // number is written as 0 and an unset string as an empty element.
         oWriter.WriteStartElement(sName, sNameSpace);
         oWriter.WriteElementString("TmstFirma", sNameSpace, gxTpr_Tmstfirma);
         oWriter.WriteStartElement("Encabezado", sNameSpace);
         oWriter.WriteStartElement("IdDoc", sNameSpace);
         oWriter.WriteElementString("TipoCFE", sNameSpace, gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe.ToString());
         oWriter.WriteElementString("Serie", sNameSpace, gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Serie);
         oWriter.WriteElementString("Nro", sNameSpace, gxTpr_Encabezado.gxTpr_Iddoc.gxTpr_Nro.ToString());
         oWriter.WriteEndElement();
         oWriter.WriteEndElement();
         oWriter.WriteStartElement("CAEData", sNameSpace);
         oWriter.WriteElementString("CAE_ID", sNameSpace, gxTpr_Caedata.gxTpr_Cae_id.ToString());
         oWriter.WriteElementString("DNro", sNameSpace, gxTpr_Caedata.gxTpr_Dnro.ToString());
         oWriter.WriteElementString("HNro", sNameSpace, gxTpr_Caedata.gxTpr_Hnro.ToString());
         oWriter.WriteElementString("FecVenc", sNameSpace, gxTpr_Caedata.gxTpr_Fecvenc);
         oWriter.WriteEndElement();
         oWriter.WriteEndElement();
      }

      public string gxTpr_Tmstfirma { get; set; } = "";
      /// <summary>
      /// These are created with the section and are get-only, so callers fill their properties
      /// instead of replacing them.
      /// </summary>
      public Sdtcfe_dgi_gub_uyCFEDefType_Encabezado gxTpr_Encabezado { get; } = new Sdtcfe_dgi_gub_uyCFEDefType_Encabezado();
      public Sdtcfe_dgi_gub_uyCFEDefType_CAEData gxTpr_Caedata { get; } = new Sdtcfe_dgi_gub_uyCFEDefType_CAEData();
      private string sName ;
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_Encabezado
   {
      public Sdtcfe_dgi_gub_uyCFEDefType_IdDoc gxTpr_Iddoc { get; } = new Sdtcfe_dgi_gub_uyCFEDefType_IdDoc();
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_IdDoc
   {
      public short gxTpr_Tipocfe { get; set; }
      public string gxTpr_Serie { get; set; } = "";
      public int gxTpr_Nro { get; set; }
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_CAEData
   {
      public long gxTpr_Cae_id { get; set; }
      public int gxTpr_Dnro { get; set; }
      public int gxTpr_Hnro { get; set; }
      public string gxTpr_Fecvenc { get; set; } = "";
   }

}
