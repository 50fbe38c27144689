/*
 * Covers program start-up: how the database kind is detected, the database selection window,
 * license verification and operator login. Tests use the shared "Baza" fixture and answer message
 * boxes and modal windows from timer handlers. The recorded message texts are then checked in
 * order. A restart of the program runs in a separate AppDomain, and results come back through
 * domain data. Tests that change shared state restore it in finally blocks: the config file comes
 * back from a temp copy, and Cl_Wspolna's login fields get their saved values again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia;
using Xunit;

namespace FakturyZbiorcze.Tests
{
    /// <summary>
    /// Start programu: wybór bazy, licencja, logowanie operatora, rozpoznanie systemu InsERT.
    /// </summary>
    [Collection("Baza")]
    public class StartTesty
    {
        /// <summary>
        /// Each of the two fixture databases must map to its own system value.
        /// </summary>
        [Theory]
        [InlineData("FirmaGT", InsertSystem.SubiektGT)]
        [InlineData("FirmaNavireo", InsertSystem.Navireo)]
        public void SystemRozpoznanyZBazy(string vrpBaza, InsertSystem vrpSystem)
        {
            Assert.Equal(vrpSystem, Cl_Wspolna.CheckSelectedDatabase(SerwerSql.CiagPolaczenia(vrpBaza)));
        }

        [Fact]
        public void BazaBezWlasciwosciInsertJestNieobslugiwana()
        {
            // Any other database must be rejected with an ArgumentException that has exactly this
            // message, so the right type with different text still fails.
            ArgumentException vrlBlad = Assert.Throws<ArgumentException>(() => Cl_Wspolna.CheckSelectedDatabase(SerwerSql.CiagPolaczenia("Inna")));
            Assert.Equal("Wybrana baza danych jest nieobsługiwana.", vrlBlad.Message);
        }

        [Fact]
        public void WyborBazyZapisujeConfigIInstalujeProcedury()
        {
            // The window rewrites the real config file next to the test binaries, so a copy is
            // saved under a unique temp name and restored in finally.
            string vrlConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FakturyZbiorcze.exe.config");
            string vrlKopia = Path.Combine(Path.GetTempPath(), "fz-" + Guid.NewGuid().ToString("N") + ".config");
            File.Copy(vrlConfig, vrlKopia);
            string vrlNavireo = SerwerSql.CiagPolaczenia("FirmaNavireo");
            using (SqlConnection vrlPolaczenie = new SqlConnection(vrlNavireo))
            {
                vrlPolaczenie.Open();
                // One installed procedure is dropped first. Calling it at the end then proves the
                // window ran the procedure files again.
                new SqlCommand("IF OBJECT_ID('zzs_faz_slMagazyn') IS NOT NULL DROP PROCEDURE zzs_faz_slMagazyn", vrlPolaczenie).ExecuteNonQuery();
            }
            // Pliki podane ze ścieżką: folder testów zamiast folderu programu uruchamiającego.
            string[] vrlPliki = Cl_Wspolna.vrsPliki.Select(p => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, p)).ToArray();
            try
            {
                // While the window is open, every message box is answered OK and its text is added
                // to Dialogi.Komunikaty.
                using (Dialogi.Komunikat(DialogResult.OK))
                using (Frm_Start2 vrlOkno = new Frm_Start2(vrlPliki, vrlConfig, true, vrlNavireo, false, InsertSystem.SubiektNavireo))
                {
                    vrlOkno.Show();
                    // The server box is filled from the Data Source of the connection string
                    // passed in.
                    Assert.Equal(new SqlConnectionStringBuilder(vrlNavireo).DataSource, Dialogi.Kontrolka<TextEdit>(vrlOkno, "txtSerwer").Text);
                    // Clicking OK before connecting leaves no database chosen, so the window
                    // reports it and stays open.
                    Dialogi.Kontrolka<SimpleButton>(vrlOkno, "btnOK").PerformClick();
                    Assert.Equal("Nie wybrano bazy danych.", Dialogi.Komunikaty.Last());
                    // Connecting fills the list with the server's databases. They are sorted here
                    // because only the set is checked.
                    Dialogi.Kontrolka<SimpleButton>(vrlOkno, "btnPolacz").PerformClick();
                    LookUpEdit vrlBazy = Dialogi.Kontrolka<LookUpEdit>(vrlOkno, "lueBaza");
                    Assert.Equal(new[] { "FirmaGT", "FirmaNavireo" }, vrlBazy.Items.Cast<string>().OrderBy(b => b));
                    Assert.Equal("FirmaNavireo", vrlBazy.EditValue); // baza z ciągu połączenia
                    Dialogi.Kontrolka<SimpleButton>(vrlOkno, "btnOK").PerformClick();
                    // Only the second OK, with a database chosen, closes the window with
                    // DialogResult.OK.
                    Assert.Equal(DialogResult.OK, vrlOkno.DialogResult);
                }

                // Program uruchomiony ponownie (w nowej domenie) czyta swój plik konfiguracji: bez Start,
                // więc sprawdza licencję, a jej odmowę użytkownik zamyka.
                AppDomain vrlDomena = AppDomain.CreateDomain("Restart", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
                // Static fields such as Cl_Wspolna are separate in each AppDomain, so the callback
                // hands its results back through SetData and GetData.
                vrlDomena.DoCallBack(ProgramPoRestarcie);
                // The restarted program must have read the connection string that the window wrote
                // into the config.
                Assert.Equal(vrlNavireo, vrlDomena.GetData("vrsCiagPolaczenia"));
                Assert.Equal("Brak pliku licencji programu.", vrlDomena.GetData("Komunikat"));
                AppDomain.Unload(vrlDomena);
                using (SqlConnection vrlPolaczenie = new SqlConnection(vrlNavireo))
                using (SqlCommand vrlPolecenie = new SqlCommand("zzs_faz_slMagazyn", vrlPolaczenie) { CommandType = CommandType.StoredProcedure })
                {
                    DataTable vrlMagazyny = new DataTable();
                    new SqlDataAdapter(vrlPolecenie).Fill(vrlMagazyny);
                    // Calling the dropped procedure works only if the window reinstalled it, and
                    // its first row must have mag_Id 0.
                    Assert.Equal(0, Convert.ToInt32(vrlMagazyny.Rows[0]["mag_Id"]));
                }
            }
            finally
            {
                // Restores the config even after a failed assertion, then removes the temp copy.
                File.Copy(vrlKopia, vrlConfig, true);
                File.Delete(vrlKopia);
            }
        }

        /// <summary>
        /// Runs inside the restart domain. Message boxes are answered Yes and Frm_Podlaczenie is
        /// closed through BeginInvoke, so ExecuteAssembly returns instead of waiting on the user.
        /// </summary>
        private static void ProgramPoRestarcie()
        {
            using (Dialogi.Komunikat(DialogResult.Yes))
            using (Dialogi.Odpowiadaj(f => f is Frm_Podlaczenie && f.BeginInvoke(new Action(f.Close)) != null))
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FakturyZbiorcze.exe"));
            AppDomain.CurrentDomain.SetData("vrsCiagPolaczenia", Cl_Wspolna.vrsCiagPolaczenia);
            // The first recorded message is the one the restarted program showed first, which the
            // test expects to be the license refusal.
            AppDomain.CurrentDomain.SetData("Komunikat", Dialogi.Komunikaty.First());
        }

        // Weryfikacja licencji z pliku; odmowę użytkownik potwierdza, a okno Frm_Podlaczenie zamyka.
        private static int Licencja(string vrpTresc, out string vrpKomunikat)
        {
            // A unique temp path. With null content no file is written, which tests the
            // missing-file case.
            string vrlPlik = Path.Combine(Path.GetTempPath(), "fz-" + Guid.NewGuid().ToString("N") + ".lic");
            if (vrpTresc != null)
                File.WriteAllText(vrlPlik, vrpTresc);
            Cl_Licencja3 vrlLicencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja);
            // Points verification at the temp file instead of the license object's own file
            // location.
            vrlLicencja.PlikLicencji = vrlPlik;
            // The timer fires every 50 ms while the window closes, and this flag stops a second
            // close.
            bool vrlZamkniete = false;
            int vrlWynik;
            using (Dialogi.Komunikat(DialogResult.Yes))
            using (Dialogi.Odpowiadaj(f =>
            {
                if (!(f is Frm_Podlaczenie) || vrlZamkniete)
                    return false;
                vrlZamkniete = true;
                f.BeginInvoke(new Action(f.Close)); // zamknięcie pyta o potwierdzenie, więc poza zegarem
                return true;
            }))
                vrlWynik = vrlLicencja.Weryfikacja();
            File.Delete(vrlPlik);
            vrpKomunikat = Dialogi.Komunikaty[Dialogi.Komunikaty.Count - 2]; // przed pytaniem o zamknięcie
            // Every refusal tested here must open Frm_Podlaczenie, and after a refusal the company
            // name stays empty.
            Assert.True(vrlZamkniete);
            Assert.Equal("", vrlLicencja.NazwaFirmy);
            return vrlWynik;
        }

        [Fact]
        public void LicencjaOdmawiaBrakuPlikuZmianyIInnegoProgramu()
        {
            string vrlKomunikat;
            // The codes are 1 for no file, 2 for another program's name on the first line, and 3
            // for the right name with a bad signature.
            Assert.Equal(1, Licencja(null, out vrlKomunikat));
            Assert.Equal("Brak pliku licencji programu.", vrlKomunikat);
            // Both files have the same company, number and signature lines, so only the first line
            // decides between codes 2 and 3.
            string vrlPodpis = Convert.ToBase64String(new byte[256]);
            Assert.Equal(2, Licencja("InnyProgram\nFirma\n1234567890\n" + vrlPodpis, out vrlKomunikat));
            Assert.Equal("Plik licencji dotyczy innego programu.", vrlKomunikat);
            Assert.Equal(3, Licencja(Cl_Wspolna.vrsProgramNazwaLicencja + "\nFirma\n1234567890\n" + vrlPodpis, out vrlKomunikat));
            Assert.Equal("Plik licencji jest nieprawidłowy (błędny podpis).", vrlKomunikat);
        }

        [Fact]
        public void LogowaniePrzyjmujeDobreHasloIOdrzucaZle()
        {
            // A successful login overwrites these shared fields, so they are saved here and put
            // back in finally for the other tests in the collection.
            int vrlId = Cl_Wspolna.vrsUzytkownikId;
            string vrlNazwa = Cl_Wspolna.vrsUzytkownikNazwa, vrlHaslo = Cl_Wspolna.vrsUzytkownikHaslo, vrlHasloSub = Cl_Wspolna.vrsUzytkownikHasloSub;
            try
            {
                using (Dialogi.Komunikat(DialogResult.OK))
                using (Frm_Logowanie vrlOkno = new Frm_Logowanie(true))
                {
                    vrlOkno.Show();
                    LookUpEdit vrlOperator = Dialogi.Kontrolka<LookUpEdit>(vrlOkno, "lueOperator");
                    // Operator names are sorted here because only the set is checked, not the
                    // display order.
                    Assert.Equal(new[] { "Kasia", "Szef" }, vrlOperator.Items.Cast<string>().OrderBy(o => o));
                    // EditValue holds the operator's id, so 2 selects by id rather than by row
                    // position.
                    vrlOperator.EditValue = 2;
                    Dialogi.Kontrolka<TextEdit>(vrlOkno, "txtHaslo").Text = "zle";
                    Dialogi.Kontrolka<SimpleButton>(vrlOkno, "btnOK").PerformClick();
                    // A wrong password shows a message and leaves DialogResult at None, so the
                    // window stays open for another try.
                    Assert.Equal("Nieprawidłowe hasło.", Dialogi.Komunikaty.Last());
                    Assert.Equal(DialogResult.None, vrlOkno.DialogResult);
                    Dialogi.Kontrolka<TextEdit>(vrlOkno, "txtHaslo").Text = "kasia1";
                    Dialogi.Kontrolka<SimpleButton>(vrlOkno, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, vrlOkno.DialogResult);
                }
                // Success copies the id, the name and the typed password into Cl_Wspolna, and sets
                // vrsUzytkownikHasloSub to the password column stored for that user.
                Assert.Equal(2, Cl_Wspolna.vrsUzytkownikId);
                Assert.Equal("Kasia", Cl_Wspolna.vrsUzytkownikNazwa);
                Assert.Equal("kasia1", Cl_Wspolna.vrsUzytkownikHaslo);
                Assert.Equal(SerwerSql.Zapytanie("SELECT uz_Haslo FROM pd_Uzytkownik WHERE uz_Id = 2").Rows[0][0], Cl_Wspolna.vrsUzytkownikHasloSub);
            }
            finally
            {
                Cl_Wspolna.vrsUzytkownikId = vrlId;
                Cl_Wspolna.vrsUzytkownikNazwa = vrlNazwa;
                Cl_Wspolna.vrsUzytkownikHaslo = vrlHaslo;
                Cl_Wspolna.vrsUzytkownikHasloSub = vrlHasloSub;
            }
        }
    }
}
