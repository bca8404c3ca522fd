// Stand-in for the GeneXus .NET runtime (not served by any registry): only the members that the
// project's generated code calls, written from those callers. A namespace exists for another
// assembly only when it holds a public type, so each namespace that the generated using lines
// name and nothing else fills holds one empty marker class.
namespace GeneXus.Resources { public static class NamespaceMarker { } }
namespace GeneXus.Metadata { public static class NamespaceMarker { } }
namespace GeneXus.Cryptography { public static class NamespaceMarker { } }
namespace GeneXus.Encryption { public static class NamespaceMarker { } }
namespace GeneXus.Http.Server { public static class NamespaceMarker { } }
namespace GeneXus.Http.Client { public static class NamespaceMarker { } }
namespace GeneXus.Http { public static class NamespaceMarker { } }
namespace GeneXus.Database { public static class NamespaceMarker { } }
namespace GeneXus.WebControls { public static class NamespaceMarker { } }
namespace GeneXus.Search { public static class NamespaceMarker { } }
namespace GeneXus.Mail { public static class NamespaceMarker { } }
namespace GeneXus.Mail.MailBuilder { public static class NamespaceMarker { } }
namespace GeneXus.IO { public static class NamespaceMarker { } }
namespace GeneXus.Data.ADO { public static class NamespaceMarker { } }
namespace GeneXus.Data.NTier.ADO { public static class NamespaceMarker { } }

namespace GeneXus.Application
{
   using System;
   using GeneXus.Data.NTier;
   using GeneXus.Utils;

   public interface IGxContext
   {
      LocalUtil localUtil { get; }
      int Gx_err { get; set; }
      IGxDataStore GetDataStore( string name );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext context );
      void CommitDataStores( string name );
      void CloseConnections( );
      string GetPhysicalPath( );
   }

   /// <summary>One context: its base folder and its one "Default" data store (connection and
   /// open transaction), opened on first use.</summary>
   public class GxContext : IGxContext
   {
      GxDataStore dataStore;
      string physicalPath = AppContext.BaseDirectory;
      public LocalUtil localUtil { get; } = new LocalUtil();
      public int Gx_err { get; set; }

      /// <summary>
      /// The name is ignored, so every name gives the same single store. The GeneXus runtime
      /// returns the store configured under that name.
      /// </summary>
      public IGxDataStore GetDataStore( string name ) => dataStore ??= new GxDataStore();
      public void SetDefaultTheme( string theme ) { } // no web pages here, so no theme to apply
      public void SetSubmitInitialConfig( IGxContext context ) => physicalPath = context.GetPhysicalPath();
      public void CommitDataStores( string name ) => dataStore?.Commit();
      public string GetPhysicalPath( ) => physicalPath;

      public void CloseConnections( )
      {
         dataStore?.Close();
         dataStore = null;
      }
   }
}

namespace GeneXus.Utils
{
   using System;
   using System.Globalization;
   using System.IO;
   using System.Threading;
   using GeneXus.Application;

   public class GxClassRecord { }

   public class LocalUtil
   {
      /// <summary>
      /// The format code is ignored and the output is always day, month, year. GeneXus orders the
      /// parts by that code.
      /// </summary>
      public string DToC( DateTime d, int fmt, string sep ) => d.ToString($"dd'{sep}'MM'{sep}'yyyy", CultureInfo.InvariantCulture);
      /// <summary>
      /// The digit counts and the am/pm flag are ignored, so the time is always 24-hour hours and
      /// minutes. GeneXus honours these arguments.
      /// </summary>
      public string TToC( DateTime d, int dateDigits, int timeDigits, int ampm, int fmt, string dsep, string tsep, string sep ) =>
         DToC(d, fmt, dsep) + sep + d.ToString($"HH'{tsep}'mm", CultureInfo.InvariantCulture);
      public DateTime YMDToD( int y, int m, int d ) => new DateTime(y, m, d);
   }

   public static class StringUtil
   {
      public static string Str( decimal v, int len, int dec ) =>
         Math.Round(v, dec, MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture).PadLeft(len);
      public static string Trim( string s ) => (s ?? "").Trim();
      public static string RTrim( string s ) => (s ?? "").TrimEnd();
      public static int StrCmp( string a, string b ) => string.CompareOrdinal(RTrim(a), RTrim(b));
      public static string StringReplace( string s, string from, string to ) => (s ?? "").Replace(from, to);

      public static string Substring( string s, int from, int len )
      {
         s ??= "";
         int start = Math.Max(from - 1, 0);
         return start >= s.Length ? "" : s.Substring(start, Math.Min(len, s.Length - start));
      }

      public static string Format( string fmt, params string[] args )
      {
         for ( int i = args.Length ; i >= 1 ; i-- )
            fmt = fmt.Replace("%" + i, args[i - 1]);
         return fmt;
      }
   }

   public static class DateTimeUtil
   {
      public static DateTime ServerNow( IGxContext context, string dataStore ) =>
         ((GeneXus.Data.NTier.GxDataStore)context.GetDataStore(dataStore)).ServerNow();
      public static int Year( DateTime d ) => d.Year;
      public static int Month( DateTime d ) => d.Month;
      public static int Day( DateTime d ) => d.Day;
      public static DateTime ResetTime( DateTime d ) => d.Date;
   }

   public static class NumberUtil
   {
      public static decimal Val( string s, string point ) =>
         decimal.TryParse((s ?? "").Trim().Replace(point, "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v) ? v : 0;
   }

   public static class GXUtil
   {
      public static short Sleep( int seconds )
      {
         Thread.Sleep(seconds * 1000);
         return 0;
      }
      /// <summary>
      /// Writes to standard error instead of to the runtime's log.
      /// </summary>
      public static void SaveToEventLog( string source, Exception e ) => Console.Error.WriteLine(source + ": " + e);
   }

   public static class FileUtil
   {
      public static string GetFileType( string path ) => Path.GetExtension((path ?? "").Replace('\\', '/')).TrimStart('.');
      public static string GetFileName( string path ) => Path.GetFileNameWithoutExtension((path ?? "").Replace('\\', '/'));
   }
}

namespace GeneXus.Procedure
{
   using GeneXus.Application;

   public abstract class GXProcedure
   {
      public IGxContext context;
      protected bool IsMain;
      public virtual void initialize( ) { }
      public void exitApplication( )
      {
         if ( IsMain )
            context.CloseConnections();
      }
   }

}

namespace GeneXus.XML
{
   using System.IO;
   using System.Xml;

   /// <summary>Forward-only reader over an XML text; Read stops on elements, end tags and text.</summary>
   public class GXXMLReader
   {
      readonly string basePath;
      XmlReader reader;
      public GXXMLReader( string basePath ) => this.basePath = basePath;

      public void OpenFromString( string xml ) =>
         reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, IgnoreProcessingInstructions = true });

      public short Read( )
      {
         while ( reader.Read() )
            if ( reader.NodeType != XmlNodeType.XmlDeclaration )
               return 1;
         return 0;
      }

      public string ReadRawXML( ) => reader.ReadOuterXml();
   }
}
