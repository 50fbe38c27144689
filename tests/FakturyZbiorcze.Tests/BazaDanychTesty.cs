/*
 * Runs the program's stored procedures through its typed table adapters against the FirmaGT sample
 * data and compares the returned rows with known values. Orders are checked for filtering by date
 * range, warehouse and payer, and for the columns of a single row. Further tests check the
 * warehouse list, three scalar queries, contractor lookup by id, symbol fragment and row limit,
 * and loading of program parameters. The class belongs to the "Baza" collection, so xUnit does not
 * run it in parallel with other tests in that collection.
 */
using System;
using System.Linq;
using elmeTia.Administracja;
using FakturyZbiorcze.Kontrahent;
using FakturyZbiorcze.Kontrahent.DS_KontrahentTableAdapters;
using FakturyZbiorcze.Zamowienia;
using FakturyZbiorcze.Zamowienia.DS_ZamowieniaTableAdapters;
using Xunit;

namespace FakturyZbiorcze.Tests
{
    /// <summary>
    /// Procedury programu (FakturyZbiorczeS.sql, KontrahentS.sql, ParametrS.sql) przez adaptery programu
    /// na danych przykładowych FirmaGT: ZK 1-7 (ZK 4 wysłane), FS 8.
    /// </summary>
    [Collection("Baza")]
    public class BazaDanychTesty
    {
        /// <summary>
        /// Together these two dates cover every sample order, so a test that passes them sees only
        /// the effect of the warehouse and payer filters.
        /// </summary>
        private static readonly DateTime vrcOd = new DateTime(2026, 1, 1);
        private static readonly DateTime vrcDo = new DateTime(2027, 1, 1);

        // Numery dok_Id zamówień zwróconych przez zzs_faz_Zamowienie.
        private static int[] Zamowienia(int vrpMagId, DateTime vrpOd, DateTime vrpDo, int vrpKhId)
        {
            DS_Zamowienia vrlDane = new DS_Zamowienia();
            new zzs_faz_ZamowienieTableAdapter().Fill(vrlDane.zzs_faz_Zamowienie, vrpMagId, vrpOd, vrpDo, vrpKhId);
            return vrlDane.zzs_faz_Zamowienie.Cast<DS_Zamowienia.zzs_faz_ZamowienieRow>().Select(r => r.dok_Id).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// The symbols are returned in the procedure's own order, so the assertions that use this
        /// helper also check that ordering.
        /// </summary>
        private static string[] Kontrahenci(int vrpKhId, string vrpSymbol, int vrpMaxWierszy)
        {
            DS_Kontrahent vrlDane = new DS_Kontrahent();
            new sp_knt_KontrahentPobierzTableAdapter().Fill(vrlDane.sp_knt_KontrahentPobierz, vrpKhId, vrpSymbol, "", "", 0, vrpMaxWierszy);
            return vrlDane.sp_knt_KontrahentPobierz.Cast<DS_Kontrahent.sp_knt_KontrahentPobierzRow>().Select(r => r.kh_Symbol).ToArray();
        }

        [Fact]
        public void ZamowieniaOtwarteWgDatMagazynuIPlatnika()
        {
            // Bez wysłanego ZK 4 i faktury 8.
            Assert.Equal(new[] { 1, 2, 3, 5, 6, 7 }, Zamowienia(0, vrcOd, vrcDo, 0));
            // Obie granice zakresu włącznie: ZK 2 z 2026-11-03, ZK 5 z 2026-12-02.
            Assert.Equal(new[] { 2, 3, 5 }, Zamowienia(0, new DateTime(2026, 11, 3), new DateTime(2026, 12, 2), 0));
            // Warehouse 3 alone and payer 4 alone each narrow the list, and warehouse 2 with payer
            // 1 gives nothing while warehouse 1 with payer 1 gives ZK 1 and 5, so the two filters
            // combine.
            Assert.Equal(new[] { 6 }, Zamowienia(3, vrcOd, vrcDo, 0));
            Assert.Equal(new[] { 3, 7 }, Zamowienia(0, vrcOd, vrcDo, 4));
            Assert.Equal(new[] { 1, 5 }, Zamowienia(1, vrcOd, vrcDo, 1));
            Assert.Empty(Zamowienia(2, vrcOd, vrcDo, 1));
        }

        [Fact]
        public void WierszZamowieniaMaKolumnyListy()
        {
            DS_Zamowienia vrlDane = new DS_Zamowienia();
            new zzs_faz_ZamowienieTableAdapter().Fill(vrlDane.zzs_faz_Zamowienie, 0, vrcOd, vrcDo, 4);
            // Payer 4 has ZK 3 and ZK 7, and this assumes the procedure returns ZK 3 first.
            DS_Zamowienia.zzs_faz_ZamowienieRow vrlZk = vrlDane.zzs_faz_Zamowienie[0];
            Assert.False(vrlZk.zam_realizuj);
            Assert.Equal("ZK 3/2026", vrlZk.dok_NrPelny);
            Assert.Equal("EUR", vrlZk.dok_Waluta);
            Assert.Equal("EuroTrade GmbH", vrlZk["adr_Nazwa"]);
            Assert.Equal("MAG", vrlZk["mag_Symbol"]);
            // The expected values are boxed to object here, so the check passes only if the column
            // holds a decimal or a DateTime, not a double or a string.
            Assert.Equal(418.20m, vrlZk["dok_WartBrutto"]);
            Assert.Equal(new DateTime(2026, 12, 4), vrlZk["dok_TerminRealizacji"]);
        }

        [Fact]
        public void MagazynyZaczynajaSieOdWszystkich()
        {
            DS_Zamowienia vrlDane = new DS_Zamowienia();
            new zzs_faz_slMagazynTableAdapter().Fill(vrlDane.zzs_faz_slMagazyn);
            // Pozycja wiersza jest zarazem id magazynu.
            Assert.Equal(new object[] { 0, 1, 2, 3 }, vrlDane.zzs_faz_slMagazyn.Rows.Cast<System.Data.DataRow>().Select(r => r["mag_Id"]).ToArray());
            Assert.Equal(new object[] { "(wszystkie)", "Magazyn główny", "Sklep", "Hurtownia" },
                vrlDane.zzs_faz_slMagazyn.Rows.Cast<System.Data.DataRow>().Select(r => r["mag_Nazwa"]).ToArray());
        }

        [Fact]
        public void ZapytaniaSkalarne()
        {
            QueriesTableAdapter vrlZapytania = new QueriesTableAdapter();
            Assert.Equal(new DateTime(2026, 10, 15), vrlZapytania.zzs_faz_DataNajstarszegoZamowienia());
            Assert.Equal(1, vrlZapytania.zzs_faz_IdMagazynuGlownego());
            // Kursy EUR z 2026-10-01, 2026-11-02 i 2026-12-01.
            Assert.Equal(4.2280m, vrlZapytania.zzs_faz_NajnowszyKursWaluty("EUR"));
            Assert.Null(vrlZapytania.zzs_faz_NajnowszyKursWaluty("USD"));
        }

        [Fact]
        public void KontrahenciWgIdSymboluILimitu()
        {
            Assert.Equal(new[] { "KOWALSKI" }, Kontrahenci(2, "", 0));
            Assert.Equal(new[] { "KOWALSKI", "NOWEX" }, Kontrahenci(0, "ow", 0));
            // A limit of 0 returns every contractor, while a limit of 2 keeps only the first two
            // in the same order.
            Assert.Equal(new[] { "ABC", "EUROTRADE", "KOWALSKI", "NOWEX" }, Kontrahenci(0, "", 0));
            Assert.Equal(new[] { "ABC", "EUROTRADE" }, Kontrahenci(0, "", 2));
        }

        [Fact]
        public void ParametryProgramu()
        {
            Cl_Parametr vrlParametry = new Cl_Parametr();
            vrlParametry.Zaladuj();
            Cl_Parametr vrlPojFakt = vrlParametry.Pobierz("PojFakt");
            Assert.Equal("Pojedyncza faktura", vrlPojFakt.Opis);
            Assert.Equal("True", vrlPojFakt.Wartosc);
            // Pobierz returns null for a parameter name that was not loaded instead of throwing.
            Assert.Null(vrlParametry.Pobierz("Brak"));
        }
    }
}
