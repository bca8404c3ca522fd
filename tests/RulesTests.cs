/*
 * Tests three procedures against a database through one GxContext: a UI limit check for a date, a
 * currency conversion, and marking a day's summary as pending.
 */
using System;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class RulesTests : IDisposable
{
   /// <summary>
   /// xUnit creates a new instance for each test, so each test gets its own context, which Dispose
   /// closes.
   /// </summary>
   readonly GxContext context = new GxContext();

   public void Dispose( ) => context.CloseConnections();

   [Fact]
   public void VerificaUIComparesWithTopeTimesTheUIValueInForceOnTheDate( )
   {
      // ON CONFLICT DO NOTHING lets reruns keep the same two rates.
      Db.Scalar("INSERT INTO ValorUI VALUES ('1990-01-01', 2), ('1990-02-01', 3) ON CONFLICT DO NOTHING");
      bool Supera( DateTime fecha, decimal total )
      {
         new prcverificaui(context).execute(fecha, total, out bool supera);
         return supera;
      }
      // With the January rate of 2, the asserts put the limit at exactly 10000, so only 10000.01
      // exceeds it; at 3 the limit is 15000.
      Assert.False(Supera(new DateTime(1990, 1, 20), 9999.99m));
      Assert.False(Supera(new DateTime(1990, 1, 20), 10000m));
      Assert.True(Supera(new DateTime(1990, 1, 20), 10000.01m));
      Assert.False(Supera(new DateTime(1990, 2, 1), 10000.01m));
   }

   [Fact]
   public void ConvertirTotalKeepsPesosAndMultipliesOtherCurrenciesByTheRate( )
   {
      new prcconvertirtotal(context).execute(100m, "UYU", 40m, out decimal pesos);
      new prcconvertirtotal(context).execute(100m, "USD", 40m, out decimal dolares);
      Assert.Equal(100m, pesos);
      Assert.Equal(4000m, dolares);
   }

   [Fact]
   public void MarcarResumenCreatesTheDayAndMarksItPendingAgain( )
   {
      DateTime dia = new DateTime(1991, 5, 5);
      // Deleting first makes the first call create the row.
      Db.Scalar("DELETE FROM Resumen WHERE ResumenFecha = @p0", dia);
      new marcarresumencomopendiente(context).execute(dia);
      // Committed before Db reads the row back.
      context.CommitDataStores("tests");
      Assert.Equal("PS", Db.Scalar("SELECT ResumenEstado FROM Resumen WHERE ResumenFecha = @p0", dia));
      Db.Scalar("UPDATE Resumen SET ResumenEstado = 'AE' WHERE ResumenFecha = @p0", dia);
      new marcarresumencomopendiente(context).execute(dia);
      context.CommitDataStores("tests");
      Assert.Equal("PS", Db.Scalar("SELECT ResumenEstado FROM Resumen WHERE ResumenFecha = @p0", dia));
   }
}
