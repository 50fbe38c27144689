/*
 * Tests grid layout variants, the settings window and the contractor picker against the database
 * shared by the "Baza" collection. Each variant test builds a fresh two-column grid and changes it
 * through the module classes or with simulated mouse events on the inner DataGridView. It then
 * reloads into a new grid and checks what comes back from the database. Forms are driven by
 * finding their controls by name and clicking them, and modal dialogs are answered from a timer
 * handler. Variant rows are keyed by two numbers, and the two variant tests use different first
 * numbers, so neither sees rows the other saved.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia.Administracja;
using elmeTia.Kontrahent;
using elmeTia.Warianty;
using Xunit;

namespace FakturyZbiorcze.Tests
{
    /// <summary>
    /// Warianty siatek, ustawienia programu i wybór kontrahenta.
    /// </summary>
    [Collection("Baza")]
    public class ModulTesty
    {
        // Siatka modułu z dwiema kolumnami po 100.
        private static GridControl Siatka()
        {
            GridControl vrlGrid = new GridControl();
            GridView vrlWidok = new GridView();
            vrlGrid.MainView = vrlWidok;
            vrlWidok.GridControl = vrlGrid;
            // Every column starts at width 100 in declared order, so an untouched layout reads
            // back as "a 100", "b 100".
            vrlWidok.Columns.AddRange(new[] {
                new GridColumn { FieldName = "a", Visible = true, VisibleIndex = 0, Width = 100 },
                new GridColumn { FieldName = "b", Visible = true, VisibleIndex = 1, Width = 100 } });
            return vrlGrid;
        }

        /// <summary>
        /// Picks a column by its position in the view's collection, not by its on-screen order, so
        /// it still finds "a" after columns are reordered.
        /// </summary>
        private static GridColumn Kolumna(GridControl vrpGrid, int vrpNr)
        {
            return ((GridView)vrpGrid.MainView).Columns[vrpNr];
        }

        // Kolumny siatki na ekranie po kolei: nagłówek i szerokość.
        private static string[] Uklad(GridControl vrpGrid)
        {
            // Reads the first child control as a DataGridView and sorts by DisplayIndex, so a
            // column dragged to the front is listed first.
            return ((DataGridView)vrpGrid.Controls[0]).Columns.Cast<DataGridViewColumn>().OrderBy(k => k.DisplayIndex).Select(k => k.HeaderText + " " + k.Width).ToArray();
        }

        // Przeciąga myszą w nagłówkach siatki od x do x, jak użytkownik (zdarzenia w kolejności Mono).
        private static void Przeciagnij(GridControl vrpGrid, int vrpOd, int vrpDo)
        {
            // The handlers are protected members of Control, so they are called by reflection with
            // y fixed at 5. Only the press uses vrpOd, and the move, click and release all use
            // vrpDo, so one call makes one drag.
            foreach (Tuple<string, int> vrlKrok in new[] { Tuple.Create("OnMouseDown", vrpOd), Tuple.Create("OnMouseMove", vrpDo), Tuple.Create("OnMouseClick", vrpDo), Tuple.Create("OnMouseUp", vrpDo) })
                typeof(Control).GetMethod(vrlKrok.Item1, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(vrpGrid.Controls[0], new object[] { new MouseEventArgs(MouseButtons.Left, 1, vrlKrok.Item2, 5, 0) });
        }

        [Fact]
        public void WariantZapisanyWKreatorzeIDomyslnyWracaPrzyZaladowaniu()
        {
            GridControl vrlGrid = Siatka();
            Cl_Wariant vrlWariant = new Cl_Wariant(901, 1);
            vrlWariant.Zaladuj(vrlGrid);
            Assert.Equal("", vrlWariant.Nazwa);
            // Użytkownik poszerza "a" o 50, ciągnąc krawędź nagłówka, i przeciąga nagłówek "b" na "a".
            DataGridView vrlSiatka = (DataGridView)vrlGrid.Controls[0];
            // Two pixels left of column a's right edge is on the resize border, so a 50-pixel drag
            // widens a from 100 to 150.
            int vrlKrawedz = vrlSiatka.GetColumnDisplayRectangle(0, false).Right - 2;
            Przeciagnij(vrlGrid, vrlKrawedz, vrlKrawedz + 50);
            // This drag starts 20 pixels into b's header and drops at x 20 inside a, which moves b
            // in front of a and leaves both widths unchanged.
            Przeciagnij(vrlGrid, vrlSiatka.GetColumnDisplayRectangle(1, false).X + 20, 20);
            // The wizard saves the grid's current layout under the typed name, and the default
            // button then marks that variant for the next load.
            using (Frm_Warianty vrlKreator = new Frm_Warianty(vrlWariant))
            {
                vrlKreator.Show();
                Dialogi.Kontrolka<TextEdit>(vrlKreator, "txtNazwa").Text = "Szeroki";
                Dialogi.Kontrolka<SimpleButton>(vrlKreator, "btnZapisz").PerformClick();
                Dialogi.Kontrolka<SimpleButton>(vrlKreator, "btnDomyslny").PerformClick();
            }

            // A new grid and a new variant object show that the layout is read from the database,
            // not kept in the objects used above.
            GridControl vrlNowa = Siatka();
            Cl_Wariant vrlNowy = new Cl_Wariant(901, 1);
            vrlNowy.Zaladuj(vrlNowa);
            Assert.Equal("Szeroki", vrlNowy.Nazwa);
            // The expected result combines both drags: b comes first at 100 and a second at 150.
            Assert.Equal(new[] { "b 100", "a 150" }, Uklad(vrlNowa));
            // Inny użytkownik ma własne warianty.
            GridControl vrlObca = Siatka();
            // The second number is the user, so user 2 in the same module still gets the untouched
            // order and widths.
            new Cl_Wariant(901, 2).Zaladuj(vrlObca);
            Assert.Equal(new[] { "a 100", "b 100" }, Uklad(vrlObca));
        }

        [Fact]
        public void ZaladujStosujeWariantDomyslny()
        {
            GridControl vrlGrid = Siatka();
            Cl_Wariant vrlWariant = new Cl_Wariant(902, 1);
            vrlWariant.Zaladuj(vrlGrid);
            // Each Zapisz call records the grid as it is at that moment, so A stores width 50 for
            // column a and B stores 200.
            Kolumna(vrlGrid, 0).Width = 50;
            vrlWariant.Zapisz("A");
            Kolumna(vrlGrid, 0).Width = 200;
            vrlWariant.Zapisz("B");
            DataTable vrlLista = vrlWariant.Lista();
            // Looks up a variant's id by its name in the list table. Indexing the first match
            // throws if the name is missing.
            Func<string, int> Id = n => Convert.ToInt32(vrlLista.Select("war_Nazwa = '" + n + "'")[0]["war_Id"]);

            // The cases run in order A then B. The second load returning B and 200 shows that a
            // new default replaces the one set before.
            foreach (var vrlPrzypadek in new[] { Tuple.Create("A", 50), Tuple.Create("B", 200) })
            {
                vrlWariant.UstawDomyslny(Id(vrlPrzypadek.Item1));
                GridControl vrlNowa = Siatka();
                Cl_Wariant vrlNowy = new Cl_Wariant(902, 1);
                vrlNowy.Zaladuj(vrlNowa);
                Assert.Equal(vrlPrzypadek.Item1, vrlNowy.Nazwa);
                Assert.Equal(vrlPrzypadek.Item2, Kolumna(vrlNowa, 0).Width);
            }
            // B is the current default when it is deleted, and only A remains in the list.
            vrlWariant.Usun(Id("B"));
            Assert.Equal(new[] { "A" }, vrlWariant.Lista().Rows.Cast<DataRow>().Select(r => r["war_Nazwa"].ToString()));
        }

        /// <summary>
        /// Builds a new parameter set and loads it, so the value is read back from the database and
        /// not from any object the window used.
        /// </summary>
        private static string PojFakt()
        {
            Cl_Parametr vrlParametry = new Cl_Parametr();
            vrlParametry.Zaladuj();
            return vrlParametry.Pobierz("PojFakt").Wartosc.ToString();
        }

        [Fact]
        public void UstawieniaZapisujaPojFakt()
        {
            // Order matters. Each round expects the checkbox to show the opposite of the value it
            // is about to save, which is what the previous round saved. So the first round relies
            // on the stored value starting as "True".
            foreach (bool vrlWartosc in new[] { false, true })
            {
                using (Frm_Ustawienia vrlOkno = new Frm_Ustawienia())
                {
                    vrlOkno.Show();
                    CheckEdit vrlPole = Dialogi.Kontrolka<CheckEdit>(vrlOkno, "chkPojFakt");
                    Assert.Equal(!vrlWartosc, vrlPole.Checked);
                    vrlPole.Checked = vrlWartosc;
                    Dialogi.Kontrolka<SimpleButton>(vrlOkno, "btnZapisz").PerformClick();
                }
                // The stored value is compared with bool.ToString, so it must be saved as "False"
                // or "True".
                Assert.Equal(vrlWartosc.ToString(), PojFakt());
            }
        }

        [Fact]
        public void WyborKontrahentaFiltrujeIZwracaZaznaczonego()
        {
            // Lists every contractor with its type 1 address, ordered by id. The last row is the
            // one searched for by tax number.
            DataTable vrlWszyscy = SerwerSql.Zapytanie("SELECT kh_Id, adr_Nazwa, adr_NIP FROM kh__Kontrahent " +
                "INNER JOIN adr__Ewid ON adr_IdObiektu = kh_Id AND adr_TypAdresu = 1 ORDER BY kh_Id");
            DataRow vrlOstatni = vrlWszyscy.Rows[vrlWszyscy.Rows.Count - 1];
            // -1 means the handler has not run yet. The timer keeps firing every 50 ms, and the
            // check stops the dialog from being handled twice.
            int vrlPokazanych = -1;
            using (Frm_KontrahentWybor vrlOkno = new Frm_KontrahentWybor())
            using (Dialogi.Odpowiadaj(o =>
            {
                if (o != vrlOkno || vrlPokazanych >= 0) return false;
                Dialogi.Kontrolka<TextEdit>(o, "txtNIP").Text = vrlOstatni["adr_NIP"].ToString();
                Dialogi.Kontrolka<SimpleButton>(o, "btnSzukaj").PerformClick();
                // The row count is read after the search and before OK. Exactly 1 shows that the
                // tax-number filter leaves only the one matching contractor.
                vrlPokazanych = ((GridView)Dialogi.Kontrolka<GridControl>(o, "grcKontrahenci").MainView).RowCount;
                Dialogi.Kontrolka<SimpleButton>(o, "btnOK").PerformClick();
                return true;
            }))
            {
                Assert.Equal(DialogResult.OK, vrlOkno.ShowDialog());
                Assert.Equal(1, vrlPokazanych);
                // After OK, KontrahentID holds the id of the single row left by the filter.
                Assert.Equal(Convert.ToInt32(vrlOstatni["kh_Id"]), vrlOkno.KontrahentID);
            }
            // This pass has no search, so the grid must show every contractor from the query
            // above, and Cancel closes with DialogResult.Cancel.
            using (Frm_KontrahentWybor vrlOkno = new Frm_KontrahentWybor())
            using (Dialogi.Odpowiadaj(o =>
            {
                if (o != vrlOkno) return false;
                vrlPokazanych = ((GridView)Dialogi.Kontrolka<GridControl>(o, "grcKontrahenci").MainView).RowCount;
                Dialogi.Kontrolka<SimpleButton>(o, "btnAnuluj").PerformClick();
                return true;
            }))
            {
                Assert.Equal(DialogResult.Cancel, vrlOkno.ShowDialog());
                Assert.Equal(vrlWszyscy.Rows.Count, vrlPokazanych);
            }
        }
    }
}
