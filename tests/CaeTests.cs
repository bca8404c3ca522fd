/*
 * Tests the CAE procedures prcdamecae, prcdatoscae and prcanularcae against two ranges for company
 * 9001 that the constructor deletes and reinserts before each test. Every procedure in a test
 * shares that test's context, so its calls run in one open transaction. Dispose closes the
 * connection without a commit, so anything a test does not commit is dropped.
 */
using System;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class CaeTests : IDisposable
{
   readonly GxContext context = new GxContext();
   static readonly DateTime Hoy = new DateTime(2025, 6, 1);

   public CaeTests( )
   {
      Db.Scalar("DELETE FROM CAE WHERE EmpresaId = 9001");
      // The first row is type 101, series A, NA 900000001, numbers 1..2, in force 2020-01-01 to
      // 2030-12-31. The second is type 111, series B, numbers 1..99, in force only in 2000 and
      // 2001. The first test reads these same values back.
      Db.Scalar("INSERT INTO CAE VALUES (9001, 101, 900000001, 'A', 1, 2, '2020-01-01', '2030-12-31'), (9001, 111, 900000002, 'B', 1, 99, '2000-01-01', '2001-12-31')");
   }

   public void Dispose( ) => context.CloseConnections();

   [Fact]
   public void DameCaeAdvancesOneByOneUntilTheRangeRunsOut( )
   {
      // Both calls share one context and its transaction, so the second sees the number the first
      // took: 1, then 2.
      for ( int esperado = 1 ; esperado <= 2 ; esperado++ )
      {
         new prcdamecae(context).execute(9001, 101, Hoy, out DateTime fa, out DateTime fvd, out int dnro, out int hnro, out long na, out string serie, out int nro, out bool ok);
         Assert.True(ok);
         Assert.Equal((esperado, "A", 900000001L, 1, 2, new DateTime(2030, 12, 31)), (nro, serie, na, dnro, hnro, fvd));
      }
      // With range 1..2 used up, a third call gives false rather than number 3.
      new prcdamecae(context).execute(9001, 101, Hoy, out _, out _, out _, out _, out _, out _, out _, out bool agotado);
      Assert.False(agotado);
   }

   [Fact]
   public void DameCaeSkipsARangeNotInForceOnTheDate( )
   {
      // Hoy, 2025-06-01, falls after the range's 2001-12-31 end, so no range qualifies.
      new prcdamecae(context).execute(9001, 111, Hoy, out _, out _, out _, out _, out _, out _, out _, out bool ok);
      Assert.False(ok);
   }

   [Fact]
   public void DatosCaeFindsTheRangeHoldingTheNumberAndNoneOutside( )
   {
      // The 2000–2001 range is found by number although it is not in force on any recent date; 50
      // lies inside 1..99 and 100 does not.
      new prcdatoscae(context).execute(9001, 111, "B", 50, out DateTime fa, out _, out _, out int hnro, out long na, out bool ok);
      Assert.True(ok);
      Assert.Equal((new DateTime(2000, 1, 1), 99, 900000002L), (fa, hnro, na));
      new prcdatoscae(context).execute(9001, 111, "B", 100, out _, out _, out _, out _, out _, out bool fuera);
      Assert.False(fuera);
   }

   [Fact]
   public void AnularCaeRecordsTheNumber( )
   {
      Db.Scalar("DELETE FROM CAEAnulado WHERE EmpresaId = 9001");
      new prcanularcae(context).execute(9001, 101, "A", 7, Hoy);
      // Db.Scalar reads on a connection of its own, so the insert has to be committed before it
      // can be seen there.
      context.CommitDataStores("tests");
      Assert.Equal(DateOnly.FromDateTime(Hoy), Db.Scalar("SELECT CAEAnuladoFecha FROM CAEAnulado WHERE EmpresaId = 9001 AND CAETipoCFE = 101 AND CAESerie = 'A' AND CAENro = 7"));
   }
}
