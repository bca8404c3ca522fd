/*
 * Each call opens a fresh GxContext with its own connection and transaction, then commits and
 * closes. Other contexts see the change at once, and test setup never joins a test's open
 * transaction. A null argument is sent as SQL NULL.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using Npgsql;

/// <summary>Runs one SQL statement with parameters @p0, @p1, ... on its own context and commits.</summary>
static class Db
{
   public static object Scalar( string sql, params object[] args )
   {
      GxContext context = new GxContext();
      try
      {
         GxDataStore ds = (GxDataStore)context.GetDataStore("Default");
         using NpgsqlCommand cmd = new NpgsqlCommand(sql, ds.Connection, ds.Transaction);
         for ( int i = 0 ; i < args.Length ; i++ )
            cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
         object result = cmd.ExecuteScalar();
         context.CommitDataStores("tests");
         return result;
      }
      finally
      {
         context.CloseConnections();
      }
   }
}
