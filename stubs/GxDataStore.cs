// Stand-in for the GeneXus .NET runtime's data layer (not served by any registry), on PostgreSQL
// through Npgsql: only the members that the project's generated code calls.
namespace GeneXus.Data.NTier
{
   using System;
   using System.Collections.Generic;
   using GeneXus.Application;
   using Npgsql;
   using NpgsqlTypes;

   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context ) => context.GetDataStore("Default");
   }

   public interface IGxDataStore
   {
      SmartCacheProvider SmartCacheProvider { get; }
   }

   /// <summary>This stand-in caches no query results, so an updated table has nothing to refresh.</summary>
   public class SmartCacheProvider
   {
      public void SetUpdated( string table ) { }
   }

   /// <summary>The "Default" store: one connection and one open transaction, from the setting
   /// CFE_DB (an Npgsql connection string; by default the database cfe on this machine).</summary>
   public class GxDataStore : IGxDataStore
   {
      public readonly NpgsqlConnection Connection;
      public NpgsqlTransaction Transaction;
      public SmartCacheProvider SmartCacheProvider { get; } = new SmartCacheProvider();

      public GxDataStore( )
      {
         Connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("CFE_DB") ?? "Host=localhost;Database=cfe;Username=cfe;Password=cfe");
         Connection.Open();
         Transaction = Connection.BeginTransaction();
      }

      public DateTime ServerNow( )
      {
         using NpgsqlCommand cmd = new NpgsqlCommand("SELECT LOCALTIMESTAMP(3)", Connection, Transaction);
         return (DateTime)cmd.ExecuteScalar();
      }

      public void Commit( )
      {
         Transaction.Commit();
         Transaction = Connection.BeginTransaction();
      }

      public void Close( )
      {
         Transaction.Dispose();
         Connection.Dispose();
      }
   }

   public enum GXType { Int16, Int32, Int64, Number, Date, DateTime, Char, VarChar, LongVarChar }

   public class ParDef
   {
      public readonly string Name;
      public readonly GXType Type;
      public bool Nullable { get; set; }
      public ParDef( string name, GXType type, int length, int decimals )
      {
         Name = name;
         Type = type;
      }
   }

   public class CursorDef
   {
      public readonly string Name, Stmt;
      public readonly Object[] Parms;
      public CursorDef( string name, string stmt, Object[] parms )
      {
         Name = name;
         Stmt = stmt;
         Parms = parms;
      }
   }

   public interface ICursor { }

   public abstract class Cursor : ICursor
   {
      public readonly CursorDef Def;
      public readonly bool IsSelect;
      protected Cursor( CursorDef def, bool isSelect )
      {
         Def = def;
         IsSelect = isSelect;
      }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def, true) { }
   }

   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base(def, false) { }
   }

   public interface IFieldGetter
   {
      short getShort( int i );
      int getInt( int i );
      long getLong( int i );
      decimal getDecimal( int i );
      string getString( int i, int length );
      string getVarchar( int i );
      string getLongVarchar( int i );
      DateTime getGXDate( int i );
      DateTime getGXDateTime( int i );
      bool wasNull( int i );
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
   }

   public interface IDataStoreProvider
   {
      void execute( int cursor, Object[] parms );
      int getStatus( int cursor );
      void close( int cursor );
   }

   /// <summary>A row read into memory; columns are numbered from 1 and a null gives the type's
   /// empty value.</summary>
   class FieldGetter : IFieldGetter
   {
      readonly Object[] row;
      public FieldGetter( Object[] row ) => this.row = row;
      T Get<T>( int i ) => row[i - 1] is DBNull ? default : (T)Convert.ChangeType(row[i - 1], typeof(T));
      public short getShort( int i ) => Get<short>(i);
      public int getInt( int i ) => Get<int>(i);
      public long getLong( int i ) => Get<long>(i);
      public decimal getDecimal( int i ) => Get<decimal>(i);
      public string getString( int i, int length ) => Get<string>(i) ?? "";
      public string getVarchar( int i ) => Get<string>(i) ?? "";
      public string getLongVarchar( int i ) => Get<string>(i) ?? "";
      public DateTime getGXDate( int i ) => row[i - 1] is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : Get<DateTime>(i);
      public DateTime getGXDateTime( int i ) => Get<DateTime>(i);
      public bool wasNull( int i ) => row[i - 1] is DBNull;
   }

   /// <summary>Runs a helper's cursors on the context's "Default" store. A select reads all its
   /// rows at execute and hands the first to the caller's buffers, so the connection is free for
   /// other commands while the caller holds the cursor; its row locks last until the commit.</summary>
   public class DataStoreProvider : IDataStoreProvider
   {
      readonly IGxContext context;
      readonly IDataStoreHelper helper;
      readonly Object[][] buffers;
      readonly ICursor[] cursors;
      readonly List<Object[]>[] rows;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         rows = new List<Object[]>[cursors.Length];
      }

      public void execute( int cursor, Object[] parms )
      {
         Cursor c = (Cursor)cursors[cursor];
         GxDataStore ds = (GxDataStore)context.GetDataStore("Default");
         using NpgsqlCommand cmd = new NpgsqlCommand(c.Def.Stmt, ds.Connection, ds.Transaction);
         int k = 0;
         foreach ( ParDef p in c.Def.Parms )
         {
            // A nullable parameter takes two values: its null flag, then its value.
            bool isNull = p.Nullable && (bool)parms[k++];
            Object v = parms[k++];
            cmd.Parameters.Add(new NpgsqlParameter(p.Name, DbType(p.Type)) { Value = isNull ? DBNull.Value : v });
         }
         if ( ! c.IsSelect )
         {
            cmd.ExecuteNonQuery();
            return;
         }
         rows[cursor] = new List<Object[]>();
         using ( NpgsqlDataReader r = cmd.ExecuteReader() )
            while ( r.Read() )
            {
               Object[] row = new Object[r.FieldCount];
               r.GetValues(row);
               rows[cursor].Add(row);
            }
         if ( rows[cursor].Count > 0 )
            helper.getResults(cursor, new FieldGetter(rows[cursor][0]), buffers[cursor]);
      }

      public int getStatus( int cursor ) => rows[cursor] == null || rows[cursor].Count == 0 ? 101 : 0;

      public void close( int cursor ) => rows[cursor] = null;

      static NpgsqlDbType DbType( GXType t ) => t switch
      {
         GXType.Int16 => NpgsqlDbType.Smallint,
         GXType.Int32 => NpgsqlDbType.Integer,
         GXType.Int64 => NpgsqlDbType.Bigint,
         GXType.Number => NpgsqlDbType.Numeric,
         GXType.Date => NpgsqlDbType.Date,
         GXType.DateTime => NpgsqlDbType.Timestamp,
         GXType.Char => NpgsqlDbType.Char,
         GXType.VarChar => NpgsqlDbType.Varchar,
         _ => NpgsqlDbType.Text,
      };
   }
}
