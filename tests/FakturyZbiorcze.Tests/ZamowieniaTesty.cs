/*
 * Drives the order list module inside the main window the way a user would, then checks the screen
 * and the database. Each test gets its own server, because realization changes data. It opens a
 * main window that skips Load, sets the login state by hand and clicks the navigation item that
 * puts the module into the main panel. Helpers reach private fields by name, wait for the
 * background loader and tick rows through the grid's edit cell. They run realization with a
 * handler that saves or cancels each document window. Outcomes are read back with direct SQL on
 * the new invoices, ZK documents and positions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia;
using elmeTia.Administracja;
using elmeTia.Kontrahent;
using elmeTia.Sfera;
using FakturyZbiorcze.Zamowienia;
using Xunit;

namespace FakturyZbiorcze.Tests
{
    /// <summary>
    /// Frm_Glowna bez zdarzenia Load: testy zaczynają się za sprawdzeniem licencji i logowaniem.
    /// </summary>
    public class Frm_GlownaZaLogowaniem : Frm_Glowna
    {
        /// <summary>
        /// Load does nothing here, so the constructor has to set up the system and the operator
        /// itself.
        /// </summary>
        protected override void OnLoad(EventArgs e) { }
    }

    /// <summary>
    /// Lista zamówień otwarta w głównym oknie tak, jak otwiera ją nviListaZamowien, na świeżej bazie
    /// FirmaGT (każdy test ma własny serwer, bo realizacja zmienia dane).
    /// </summary>
    public class ZamowieniaTesty : IDisposable
    {
        /// <summary>
        /// A new server for each test instance. Its constructor also points the shared connection
        /// string at its own FirmaGT, which the lines below rely on.
        /// </summary>
        private readonly SerwerSql vrcSerwer = new SerwerSql();
        private readonly Frm_Glowna vrcGlowna;
        private readonly UC_Zamowienia vrcModul;
        /// <summary>
        /// Every document window already handed to a handler. It is kept across Realizuj calls, so
        /// no window is handled twice and tests can count them.
        /// </summary>
        private readonly List<Form> vrcDokumenty = new List<Form>();

        public ZamowieniaTesty()
        {
            // A WinForms synchronization context lets the module's background work report back on
            // this thread while Czekaj pumps messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Stan po Frm_Glowna_Load: wybrany system i zalogowany operator Szef (puste hasło).
            Cl_Wspolna.CurrentSystem = Cl_Wspolna.CheckSelectedDatabase(Cl_Wspolna.vrsCiagPolaczenia);
            Cl_Wspolna.vrsUzytkownikId = 1;
            Cl_Wspolna.vrsUzytkownikNazwa = "Szef";
            Cl_Wspolna.vrsUzytkownikHaslo = "";
            Cl_Wspolna.vrsUzytkownikHasloSub = "";
            // Komunikaty is static and shared by all tests, so it is cleared for each new
            // instance.
            Dialogi.Komunikaty.Clear();
            vrcGlowna = new Frm_GlownaZaLogowaniem();
            vrcGlowna.Show();
            // Clicking the item's first link makes the module the first control of frmPanel, and
            // the next line reads it from there.
            Dialogi.Pole<DevExpress.XtraNavBar.NavBarItem>(vrcGlowna, "nviListaZamowien").Links[0].PerformClick();
            vrcModul = (UC_Zamowienia)Dialogi.Pole<PanelControl>(vrcGlowna, "frmPanel").Controls[0];
            // The module loads in the background, so the constructor waits for the first load to
            // finish.
            Zaladowane();
        }

        public void Dispose()
        {
            vrcGlowna.Dispose();
            vrcSerwer.Dispose();
        }

        /// <summary>
        /// Reads a module field by name, searching base classes as well.
        /// </summary>
        private T Kontrolka<T>(string vrpNazwa) { return Dialogi.Pole<T>(vrcModul, vrpNazwa); }

        private void Zaladowane()
        {
            // The module counts as loaded once the grid is visible and backgroundWorker1 is no
            // longer busy. Czekaj throws if that takes over 30 seconds.
            Dialogi.Czekaj(() => Kontrolka<GridControl>("grcZamowienia").Visible
                && !Kontrolka<System.ComponentModel.BackgroundWorker>("backgroundWorker1").IsBusy);
        }

        private IEnumerable<DS_Zamowienia.zzs_faz_ZamowienieRow> Wiersze()
        {
            return Kontrolka<DS_Zamowienia>("dS_Zamowienia").zzs_faz_Zamowienie.Cast<DS_Zamowienia.zzs_faz_ZamowienieRow>();
        }

        private int[] Lista()
        {
            // Sorted ids, so comparisons do not depend on grid order.
            return Wiersze().Select(r => r.dok_Id).OrderBy(i => i).ToArray();
        }

        /// <summary>Teksty wszystkich pozycji pasków głównego okna (także podpiętych z modułu).</summary>
        private List<string> Paski()
        {
            List<string> vrlTeksty = new List<string>();
            // Walks every control under the main window with a stack. It collects only the items
            // of ToolStrips that are visible, so hidden buttons do not count.
            Stack<Control> vrlDoSprawdzenia = new Stack<Control>(new Control[] { vrcGlowna });
            while (vrlDoSprawdzenia.Count > 0)
            {
                Control vrlKontrolka = vrlDoSprawdzenia.Pop();
                if (vrlKontrolka is ToolStrip)
                    vrlTeksty.AddRange(((ToolStrip)vrlKontrolka).Items.Cast<ToolStripItem>().Where(p => p.Visible).Select(p => p.Text));
                foreach (Control vrlDziecko in vrlKontrolka.Controls)
                    vrlDoSprawdzenia.Push(vrlDziecko);
            }
            return vrlTeksty;
        }

        private void Filtruj(DateTime vrpOd, DateTime vrpDo, int vrpMagazyn)
        {
            Kontrolka<DateEdit>("frdatDataOd").EditValue = vrpOd;
            Kontrolka<DateEdit>("frdatDataDo").EditValue = vrpDo;
            // The warehouse is chosen by its position in the list, not by its id.
            Kontrolka<LookUpEdit>("frintMagazyn").ItemIndex = vrpMagazyn;
            Kontrolka<SimpleButton>("btnFiltruj").PerformClick();
            Zaladowane();
        }

        /// <summary>Zaznacza wiersz tak, jak kliknięcie użytkownika w kolumnie "Realizuj".</summary>
        private void Zaznacz(int vrpDokId, bool vrpWartosc)
        {
            // Works on the inner DataGridView and finds the row by the dok_Id of its bound
            // DataRowView.
            DataGridView vrlSiatka = (DataGridView)Kontrolka<GridControl>("grcZamowienia").Controls[0];
            DataGridViewRow vrlWiersz = vrlSiatka.Rows.Cast<DataGridViewRow>()
                .First(w => (int)((DataRowView)w.DataBoundItem)["dok_Id"] == vrpDokId);
            // Takes cell 0 as the checkbox column. It starts an edit, sets the value and marks the
            // cell dirty as a click would, which raises CurrentCellDirtyStateChanged.
            vrlSiatka.CurrentCell = vrlWiersz.Cells[0];
            vrlSiatka.BeginEdit(true);
            ((IDataGridViewEditingCell)vrlSiatka.CurrentCell).EditingCellFormattedValue = vrpWartosc;
            vrlSiatka.NotifyCurrentCellDirty(true);
        }

        /// <summary>
        /// Realizuje zaznaczone zamówienia; każdy pokazany dokument (faktura, wyrównujące ZK) trafia
        /// do obsługi, która go zmienia i zapisuje lub anuluje.
        /// </summary>
        private void Realizuj(Action<InsERT.Frm_Dokument> vrpObsluga)
        {
            // Message boxes are answered OK and recorded, so tests can check both completion and
            // refusal messages.
            using (Dialogi.Komunikat(DialogResult.OK))
            using (Dialogi.Odpowiadaj(o =>
            {
                InsERT.Frm_Dokument vrlDokument = o as InsERT.Frm_Dokument;
                // The cast skips every other modal window. The list check skips a window still
                // open on a later tick.
                if (vrlDokument == null || vrcDokumenty.Contains(vrlDokument))
                    return false;
                vrcDokumenty.Add(vrlDokument);
                vrpObsluga(vrlDokument);
                return true;
            }))
            {
                // Waits for the reload that follows realization. If nothing was started, it
                // returns as soon as the worker is idle.
                Kontrolka<BarButtonItem>("ttbRealizujZam").PerformClick();
                Zaladowane();
            }
        }

        private static void Zapisz(InsERT.Frm_Dokument vrpDokument) { vrpDokument.btnZapisz.PerformClick(); }

        private static DataTable Faktury()
        {
            // Invoices are dok_Typ 2. The id filter leaves out the documents in the sample data,
            // so only those the test created are returned.
            return SerwerSql.Zapytanie("SELECT dok_Id, dok_PlatnikId, dok_Waluta, dok_WalutaKurs, dok_Uwagi FROM dok__Dokument WHERE dok_Typ = 2 AND dok_Id > 8 ORDER BY dok_Id");
        }

        private static int Pozycje(object vrpDokId)
        {
            // Counts the positions linked to a document through ob_DokHanId. The id is passed as
            // it comes from a DataRow.
            return SerwerSql.Zapytanie("SELECT ob_Id FROM dok_Pozycja WHERE ob_DokHanId = @id", new SqlParameter("@id", vrpDokId)).Rows.Count;
        }

        private static void PojedynczaFaktura(bool vrpWartosc)
        {
            // Writes PojFakt directly through Cl_Parametr as the string "True" or "False", the
            // same form the settings window saves.
            Cl_Parametr vrlParametry = new Cl_Parametr();
            vrlParametry.Zaladuj();
            Cl_Parametr vrlPojFakt = vrlParametry.Pobierz("PojFakt");
            vrlPojFakt.Wartosc = vrpWartosc.ToString();
            vrlPojFakt.Zapisz();
        }

        /// <summary>Liczba wierszy tekstu na stronie wydruku pod kreską, która kończy nagłówek.</summary>
        private static int WierszeTekstu(Bitmap vrpStrona)
        {
            // Counts the dark pixels in one pixel row, meaning those whose red channel is under
            // 128.
            Func<int, int> vrlTusz = y => Enumerable.Range(0, vrpStrona.Width).Count(x => vrpStrona.GetPixel(x, y).R < 128);
            int vrlWiersze = 0;
            bool vrlPoprzedni = true;
            // Starts just below the first row that is more than half inked, which is the header
            // line. Each change from a blank row to an inked row counts as one text line, for
            // example blank, ink, ink, blank, ink gives 2. vrlPoprzedni starts true, so ink right
            // under the header line is not counted.
            for (int y = Enumerable.Range(0, vrpStrona.Height).First(w => vrlTusz(w) > vrpStrona.Width / 2) + 1; y < vrpStrona.Height; y++)
            {
                bool vrlTekst = vrlTusz(y) > 0;
                if (vrlTekst && !vrlPoprzedni)
                    vrlWiersze++;
                vrlPoprzedni = vrlTekst;
            }
            return vrlWiersze;
        }

        [Fact]
        public void ListaLadujeSieOdNajstarszegoZamowieniaZeWszystkichMagazynow()
        {
            // On first load the list has six orders and warehouse index 0 is selected. The main
            // window's toolbars show the record count and the module's realize button.
            Assert.Equal(new[] { 1, 2, 3, 5, 6, 7 }, Lista());
            Assert.Equal(new DateTime(2026, 10, 15), Kontrolka<DateEdit>("frdatDataOd").EditValue);
            Assert.Equal(0, Kontrolka<LookUpEdit>("frintMagazyn").ItemIndex);
            Assert.Contains("Rekordów: 6", Paski());
            Assert.Contains("Realizuj zamówienie", Paski());

            // Błąd zapytania (serwer niedostępny) jest pokazany, a nie zamieniony w pustą listę.
            vrcSerwer.Dispose();
            using (Dialogi.Komunikat(DialogResult.OK))
            {
                Kontrolka<SimpleButton>("btnFiltruj").PerformClick();
                Dialogi.Czekaj(() => Dialogi.Komunikaty.Count > 0);
            }
        }

        [Fact]
        public void FiltrujStosujeDatyMagazynIKontrahentaAOdwroconyZakresOdrzuca()
        {
            // The date range together with warehouse index 1 leaves two orders.
            Filtruj(new DateTime(2026, 11, 1), new DateTime(2026, 12, 5), 1);
            Assert.Equal(new[] { 3, 5 }, Lista());
            Assert.Contains("Rekordów: 2", Paski());

            // Turns on the contractor filter. The picker dialog then chooses contractor 4, which
            // fills the name box.
            Kontrolka<CheckEdit>("frtbitKontrahent").Checked = true;
            using (Dialogi.Odpowiadaj(o =>
            {
                if (!(o is Frm_KontrahentWybor)) return false;
                GridView vrlWidok = Dialogi.Pole<GridView>(o, "grvKontrahenci");
                // The choice is made by focus, so the row whose kh_Id is 4 is focused before OK.
                vrlWidok.FocusedRowHandle = Enumerable.Range(0, vrlWidok.RowCount).First(i => (int)vrlWidok.GetRowCellValue(i, "kh_Id") == 4);
                Dialogi.Pole<SimpleButton>(o, "btnOK").PerformClick();
                return true;
            }))
                Kontrolka<SimpleButton>("btnKontrahent").PerformClick();
            Assert.Equal("EUROTRADE", Kontrolka<TextEdit>("txtKontrahent").Text);
            Kontrolka<SimpleButton>("btnFiltruj").PerformClick();
            Zaladowane();
            Assert.Equal(new[] { 3 }, Lista());

            // A reversed range is rejected with a message, and the list from the contractor filter
            // stays as it was.
            using (Dialogi.Komunikat(DialogResult.OK))
                Filtruj(new DateTime(2026, 12, 5), new DateTime(2026, 11, 1), 0);
            Assert.Contains(Dialogi.Komunikaty, k => k.Contains("Zły zakres dat"));
            Assert.Equal(new[] { 3 }, Lista());
        }

        [Fact]
        public void ZaznaczanieWszystkichIPojedynczychWierszyZmieniaTekstPrzycisku()
        {
            // The button ticks or clears every row and flips its caption.
            SimpleButton vrlPrzycisk = Kontrolka<SimpleButton>("btnOdznaczWszystkie");
            vrlPrzycisk.PerformClick();
            Assert.True(Wiersze().All(r => r.zam_realizuj));
            Assert.Equal("Odznacz wszystkie", vrlPrzycisk.Text);
            vrlPrzycisk.PerformClick();
            Assert.True(Wiersze().All(r => !r.zam_realizuj));
            Assert.Equal("Zaznacz wszystkie", vrlPrzycisk.Text);

            // Ticking every row one by one must also switch the caption, and clearing any single
            // row switches it back.
            foreach (int vrlId in Lista())
                Zaznacz(vrlId, true);
            Assert.Equal("Odznacz wszystkie", vrlPrzycisk.Text);
            Zaznacz(3, false);
            Assert.Equal("Zaznacz wszystkie", vrlPrzycisk.Text);
            Assert.False(Wiersze().Single(r => r.dok_Id == 3).zam_realizuj);
        }

        [Fact]
        public void OdswiezIEksportZGlownegoPaskaDzialajaNaModule()
        {
            // Changes order 6 directly in the database. The refresh from the main toolbar must
            // then drop it, which shows the toolbar reloads the module.
            SerwerSql.Zapytanie("UPDATE dok__Dokument SET dok_Status = 7 WHERE dok_Id = 6");
            Dialogi.Pole<BarButtonItem>(vrcGlowna, "tbbOdswiez").PerformClick();
            Zaladowane();
            Assert.Equal(new[] { 1, 2, 3, 5, 7 }, Lista());
            Assert.Contains("Rekordów: 5", Paski());

            // Podgląd Mono rysuje strony (pole page_infos) przy pierwszym malowaniu; drukarką jest zastępca z tests/drukarka.
            // Inne okno, np. komunikat Mono o braku drukarki, też jest zamykane, żeby test bez strony kończył się błędem.
            DateTime vrlStart = DateTime.Now;
            // Stays null until the preview has drawn its pages. Until then the handler returns
            // false and tries again on later ticks.
            PreviewPageInfo[] vrlStrony = null;
            int vrlWierszeStrony = 0;
            using (Dialogi.Odpowiadaj(o =>
            {
                PrintPreviewDialog vrlPodglad = o as PrintPreviewDialog;
                if (vrlPodglad != null && (vrlStrony = Dialogi.Pole<PreviewPageInfo[]>(vrlPodglad.PrintPreviewControl, "page_infos")) == null)
                    return false;
                // Counts the text lines on the first page image, to compare them with the number
                // of listed orders.
                if (vrlPodglad != null && vrlStrony.Length > 0)
                    vrlWierszeStrony = WierszeTekstu((Bitmap)vrlStrony[0].Image);
                // Przycisk drukowania (pierwszy na pasku podglądu) drukuje stronę do PDF w ~/PDF.
                ToolBar vrlPasek = o.Controls.OfType<ToolBar>().FirstOrDefault();
                // OnButtonClick is protected, so the first toolbar button is clicked by
                // reflection.
                if (vrlPasek != null)
                    typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vrlPasek, new object[] { new ToolBarButtonClickEventArgs(vrlPasek.Buttons[0]) });
                // Any modal window that gets this far is closed, preview or not, so a missing page
                // fails the test instead of hanging it.
                o.Close();
                return true;
            }))
                Dialogi.Pole<BarButtonItem>(vrcGlowna, "tbbEksport").PerformClick();
            // Expects exactly one page, with one text line for each listed order.
            Assert.Equal(1, vrlStrony.Length);
            Assert.Equal(Lista().Length, vrlWierszeStrony);

            // Na wydrukowanej stronie są wszystkie kolumny: nagłówek każdej i waluta (ostatnia kolumna) w każdym wierszu.
            // Napis szerszy niż kolumna jest ucięty jak w podglądzie, a pdftotext gubi "ść": sprawdzany jest początek napisu.
            string[] vrlLinie = Wydruk(vrlStart).Split('\n');
            GridView vrlWidok = (GridView)Kontrolka<GridControl>("grcZamowienia").MainView;
            foreach (GridColumn vrlKolumna in vrlWidok.Columns.Cast<GridColumn>().Where(k => k.Visible))
                Assert.Contains(vrlKolumna.Caption.Substring(0, Math.Min(5, vrlKolumna.Caption.Length)), vrlLinie[0]);
            foreach (DS_Zamowienia.zzs_faz_ZamowienieRow vrlWiersz in Wiersze())
                Assert.Contains(vrlLinie, l => l.Contains(vrlWiersz.dok_NrPelny + " ") && l.TrimEnd().EndsWith(vrlWiersz.dok_Waluta));
        }

        /// <summary>Tekst (pdftotext -layout) pliku PDF, który drukarka zastępcza zapisała w ~/PDF po danej chwili.</summary>
        private static string Wydruk(DateTime vrpPo)
        {
            string vrlTekst = null;
            Dialogi.Czekaj(() =>
            {
                // Polls the PDF folder in the user's home and converts the newest file written
                // after vrpPo to text on stdout.
                DirectoryInfo vrlKatalog = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"));
                FileInfo vrlPlik = vrlKatalog.Exists ? vrlKatalog.GetFiles("*.pdf").Where(f => f.LastWriteTime > vrpPo).OrderBy(f => f.LastWriteTime).LastOrDefault() : null;
                if (vrlPlik == null) return false;
                ProcessStartInfo vrlStart = new ProcessStartInfo("pdftotext", "-layout \"" + vrlPlik.FullName + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (Process vrlProces = Process.Start(vrlStart))
                {
                    vrlTekst = vrlProces.StandardOutput.ReadToEnd();
                    vrlProces.WaitForExit();
                    // A file still being written may fail to convert or give empty text. Returning
                    // false makes Czekaj try again.
                    return vrlProces.ExitCode == 0 && vrlTekst.Trim().Length > 0;
                }
            });
            return vrlTekst;
        }

        [Fact]
        public void JednaFakturaDlaRoznychPlatnikowZWyrownujacymZK()
        {
            List<string> vrlUwagi = new List<string>();
            // With the setting left as the fresh database has it, orders 1 and 2 end up on one
            // invoice with no payer set.
            Zaznacz(1, true);
            Zaznacz(2, true);
            // Mysz optyczna z ZK 1: 3 szt. po 50 netto z rabatem 10%; na fakturę idzie 1 szt.
            Realizuj(d =>
            {
                vrlUwagi.Add(d.txtUwagi.Text);
                // The first window handed over is the invoice. It starts with three positions, and
                // the quantity of the second one is cut to 1. Later windows are saved unchanged.
                if (vrlUwagi.Count == 1)
                {
                    Assert.Equal(3, d.dgvPozycje.Rows.Count);
                    d.dgvPozycje.Rows[1].Cells["Ilosc"].Value = 1m;
                }
                Zapisz(d);
            });

            // The invoice keeps its three positions and lists both source orders in its notes.
            DataTable vrlFaktury = Faktury();
            Assert.Equal(1, vrlFaktury.Rows.Count);
            Assert.Equal(DBNull.Value, vrlFaktury.Rows[0]["dok_PlatnikId"]);
            Assert.Equal("ZK 1/2026; ZK 2/2026", vrlFaktury.Rows[0]["dok_Uwagi"]);
            Assert.Equal(3, Pozycje(vrlFaktury.Rows[0]["dok_Id"]));
            Assert.Contains(Dialogi.Komunikaty, k => k.Contains("Realizacja zamówień została zakończona"));

            // ZK documents are dok_Typ 16. Exactly one new position must exist, holding the part
            // that was not invoiced.
            DataTable vrlZk = SerwerSql.Zapytanie("SELECT ob_TowId, ob_Ilosc, ob_CenaBrutto, ob_DokHanId FROM dok_Pozycja p JOIN dok__Dokument d ON d.dok_Id = p.ob_DokHanId WHERE d.dok_Typ = 16 AND d.dok_Id > 8");
            Assert.Equal(1, vrlZk.Rows.Count);
            // Wyrównujące ZK (z dzisiejszą datą) widać na liście odświeżonej po realizacji.
            Assert.Equal(new[] { 3, 5, 6, 7, Convert.ToInt32(vrlZk.Rows[0]["ob_DokHanId"]) }, Lista());
            // The quantity is 3 ordered minus 1 invoiced, so 2. The gross price 55.35 equals the
            // discounted net, 50 minus 10% = 45, multiplied by 1.23.
            Assert.Equal(2, Convert.ToInt32(vrlZk.Rows[0]["ob_TowId"]));
            Assert.Equal(2m, Convert.ToDecimal(vrlZk.Rows[0]["ob_Ilosc"]));
            Assert.Equal(55.35m, Convert.ToDecimal(vrlZk.Rows[0]["ob_CenaBrutto"]));
        }

        [Fact]
        public void OsobneFakturyDlaPlatnikowWWalucieZNajnowszymKursem()
        {
            // Turns off the single-invoice setting, so each payer gets its own invoice: orders 1
            // and 5 for payer 1, and the other two for payer 4 in EUR.
            PojedynczaFaktura(false);
            foreach (int vrlId in new[] { 1, 3, 5, 7 })
                Zaznacz(vrlId, true);
            Realizuj(Zapisz);

            DataTable vrlFaktury = Faktury();
            Assert.Equal(2, vrlFaktury.Rows.Count);
            Assert.Equal(1, Convert.ToInt32(vrlFaktury.Rows[0]["dok_PlatnikId"]));
            Assert.Equal("ZK 1/2026; ZK 5/2026", vrlFaktury.Rows[0]["dok_Uwagi"]);
            Assert.Equal(5, Pozycje(vrlFaktury.Rows[0]["dok_Id"]));
            Assert.Equal(4, Convert.ToInt32(vrlFaktury.Rows[1]["dok_PlatnikId"]));
            Assert.Equal("EUR", vrlFaktury.Rows[1]["dok_Waluta"]);
            // The foreign-currency invoice stores the exchange rate 4.2280.
            Assert.Equal(4.2280m, Convert.ToDecimal(vrlFaktury.Rows[1]["dok_WalutaKurs"]));
            // Only two document windows open, one for each invoice, and orders 2 and 6 stay on the
            // list.
            Assert.Equal(2, vrcDokumenty.Count);
            Assert.Equal(new[] { 2, 6 }, Lista());
        }

        [Fact]
        public void RozneWalutyAnulowanieIBrakZaznaczeniaNicNieZmieniaja()
        {
            // Orders 1 and 3 are in different currencies, so realization refuses with a message
            // before opening any document.
            Zaznacz(1, true);
            Zaznacz(3, true);
            Realizuj(Zapisz);
            Assert.Empty(vrcDokumenty);
            Assert.Contains(Dialogi.Komunikaty, k => k.Contains("różnej walucie"));

            // Cancelling the only document window must leave the data unchanged.
            Zaznacz(1, true);
            Realizuj(d => d.btnAnuluj.PerformClick());
            Assert.Equal(1, vrcDokumenty.Count);

            // The third run expects the no-selection message, so by this point no row is ticked.
            Realizuj(Zapisz);
            Assert.Contains(Dialogi.Komunikaty, k => k.Contains("Brak wybranych zamówień"));

            // After all three runs there is no invoice, the list is unchanged and no completion
            // message was shown.
            Assert.Equal(0, Faktury().Rows.Count);
            Assert.Equal(new[] { 1, 2, 3, 5, 6, 7 }, Lista());
            Assert.DoesNotContain(Dialogi.Komunikaty, k => k.Contains("zakończona"));
        }

        [Fact]
        public void SferaLaczySieZSubiektemINavireoIZwalniaObiekty()
        {
            // Polacz returns 0 on success and 2 while already connected. Rozlacz clears Subiekt,
            // after which SuDokumentyManager throws ArgumentException.
            Cl_SferaGT1 vrlSfera = new Cl_SferaGT1();
            Assert.Equal(0, vrlSfera.Polacz(SerwerSql.CiagPolaczenia("FirmaGT"), "Szef", ""));
            Assert.NotNull(vrlSfera.Subiekt);
            Assert.Equal(2, vrlSfera.Polacz(SerwerSql.CiagPolaczenia("FirmaGT"), "Szef", ""));
            vrlSfera.Rozlacz();
            Assert.Null(vrlSfera.Subiekt);
            Assert.Throws<ArgumentException>(() => vrlSfera.SuDokumentyManager);
            // Logowanie SQL bez "Persist Security Info" i nazwa bazy na końcu ciągu, bez średnika.
            string vrlCiag = SerwerSql.CiagPolaczenia("").Replace("Initial Catalog=;Persist Security Info=True;", "") + ";Initial Catalog=";
            Assert.Equal(0, vrlSfera.Polacz(vrlCiag + "FirmaGT", "Szef", ""));
            vrlSfera.Rozlacz();

            // The system choice is shared state, so changing it makes Polacz connect to the other
            // kind. It is set back at the end for the code that runs after.
            Cl_Wspolna.CurrentSystem = InsertSystem.Navireo;
            Assert.Equal(0, vrlSfera.Polacz(SerwerSql.CiagPolaczenia("FirmaNavireo"), "Szef", ""));
            Assert.NotNull(vrlSfera.Navireo);
            Assert.NotNull(vrlSfera.SuDokumentyManager);
            vrlSfera.Rozlacz();
            Assert.Equal(0, vrlSfera.Polacz(vrlCiag + "FirmaNavireo", "Szef", ""));
            vrlSfera.Dispose();
            // After Dispose, Polacz returns 1 instead of connecting.
            Assert.Equal(1, vrlSfera.Polacz(SerwerSql.CiagPolaczenia("FirmaNavireo"), "Szef", ""));

            Cl_Wspolna.CurrentSystem = InsertSystem.SubiektGT;
            using (Cl_SferaGT1 vrlZleHaslo = new Cl_SferaGT1())
                Assert.ThrowsAny<Exception>(() => vrlZleHaslo.Polacz(SerwerSql.CiagPolaczenia("FirmaGT"), "Kasia", "zle"));
        }
    }
}
