// Stand-in for DevExpress XtraGrid (not the real library): GridControl hosts a DataGridView (its first
// child control) with a column per visible GridColumn of its GridView, bound to the DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        private object vrcZrodlo;
        private BaseView vrcWidok;
        private bool vrcInicjalizacja;
        private CheckEdit vrcZaznaczenie;

        public GridControl()
        {
            Siatka = new Siatka
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, BackgroundColor = SystemColors.Window
            };
            Siatka.Zaznaczono += Siatka_Zaznaczono;
            // Conversion errors stay in the grid instead of opening the DataGridView's own message box.
            Siatka.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(Siatka);
        }

        internal Siatka Siatka { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public DXCollection<BaseView> ViewCollection { get; } = new DXCollection<BaseView>();

        public object DataSource
        {
            get { return vrcZrodlo; }
            set { vrcZrodlo = value; Przebuduj(); }
        }

        public BaseView MainView
        {
            get { return vrcWidok; }
            set
            {
                vrcWidok = value;
                if (value != null) value.GridControl = this;
                Przebuduj();
            }
        }

        public void BeginInit() { vrcInicjalizacja = true; }
        public void EndInit() { vrcInicjalizacja = false; Przebuduj(); }

        /// <summary>Rows of the data source in grid order (null without a source).</summary>
        internal IList Wiersze { get { return vrcZrodlo == null ? null : ListBindingHelper.GetList(vrcZrodlo) as IList; } }

        internal CurrencyManager Menedzer
        {
            get { return vrcZrodlo == null || Siatka.BindingContext == null ? null : Siatka.BindingContext[vrcZrodlo] as CurrencyManager; }
        }

        /// <summary>Recreates the DataGridView's columns from the view's visible columns and binds the source.</summary>
        internal void Przebuduj()
        {
            if (vrcInicjalizacja) return;
            Siatka.DataSource = null;
            Siatka.Columns.Clear();
            GridView widok = vrcWidok as GridView;
            // Like the real grid, a view without columns gets one per field of the source.
            if (widok != null && widok.Columns.Count == 0 && vrcZrodlo != null) widok.Wypelnij(ListBindingHelper.GetListItemProperties(vrcZrodlo));
            if (widok != null)
                foreach (GridColumn kolumna in widok.KolumnyWidoczne())
                {
                    DataGridViewColumn kol = kolumna.ColumnEdit is RepositoryItemCheckEdit ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    kol.Name = string.IsNullOrEmpty(kolumna.Name) ? kolumna.FieldName : kolumna.Name;
                    kol.DataPropertyName = kolumna.FieldName;
                    kol.HeaderText = kolumna.Napis;
                    kol.Width = kolumna.Width;
                    kol.ReadOnly = !kolumna.OptionsColumn.AllowEdit;
                    kol.Tag = kolumna;
                    string format = kolumna.DisplayFormat.FormatString ?? "";
                    if (format.StartsWith("{0:") && format.EndsWith("}")) format = format.Substring(3, format.Length - 4);
                    kol.DefaultCellStyle.Format = format;
                    Siatka.Columns.Add(kol);
                }
            Siatka.DataSource = vrcZrodlo;
        }

        /// <summary>A tick in a check column raises the column's RepositoryItemCheckEdit.CheckedChanged.</summary>
        private void Siatka_Zaznaczono(object sender, EventArgs e)
        {
            if (Siatka.CurrentCell == null) return;
            GridColumn kolumna = Siatka.CurrentCell.OwningColumn.Tag as GridColumn;
            RepositoryItemCheckEdit edytor = kolumna == null ? null : kolumna.ColumnEdit as RepositoryItemCheckEdit;
            if (edytor == null) return;
            if (vrcZaznaczenie == null) vrcZaznaczenie = new CheckEdit();
            vrcZaznaczenie.Checked = Convert.ToBoolean(Siatka.CurrentCell.EditedFormattedValue);
            edytor.ZglosZmiane(vrcZaznaczenie);
        }

        /// <summary>Text of a cell as shown (the column's DisplayFormat applied).</summary>
        internal static string Tekst(GridColumn vrpKolumna, object vrpWiersz)
        {
            object wartosc = LookUpEdit.Pole(vrpWiersz, vrpKolumna.FieldName);
            if (wartosc == null || wartosc is DBNull) return "";
            string format = vrpKolumna.DisplayFormat.FormatString;
            return string.IsNullOrEmpty(format) ? wartosc.ToString() : string.Format(format, wartosc);
        }

        /// <summary>Writes a line of visible column captions, then a line per row.</summary>
        public void ExportToText(string vrpPlik, TextExportOptions vrpOpcje)
        {
            List<GridColumn> kolumny = ((GridView)vrcWidok).KolumnyWidoczne();
            List<string> linie = new List<string> { string.Join(vrpOpcje.Separator, kolumny.Select(k => k.Napis)) };
            if (Wiersze != null)
                foreach (object wiersz in Wiersze)
                    linie.Add(string.Join(vrpOpcje.Separator, kolumny.Select(k => Tekst(k, wiersz))));
            File.WriteAllLines(vrpPlik, linie, vrpOpcje.Encoding);
        }

        /// <summary>Print preview (modal) of the visible columns and rows.</summary>
        public void ShowPrintPreview()
        {
            List<GridColumn> kolumny = ((GridView)vrcWidok).KolumnyWidoczne();
            List<object> wiersze = Wiersze == null ? new List<object>() : Wiersze.Cast<object>().ToList();
            int nastepny = 0;
            using (PrintDocument dokument = new PrintDocument())
            using (PrintPreviewDialog podglad = new PrintPreviewDialog { Document = dokument })
            {
                dokument.BeginPrint += (s, e) => nastepny = 0;
                dokument.PrintPage += (s, e) =>
                {
                    Rectangle obszar = e.MarginBounds;
                    float suma = Math.Max(1, kolumny.Sum(k => k.Width)), wysokosc = Font.GetHeight(e.Graphics) + 4, y = obszar.Top;
                    // Mono's printer output takes text places and sizes in points, lines in hundredths of an inch: text is scaled by 72/100 there.
                    float skala = dokument.PrintController.IsPreview ? 1 : 72f / 100;
                    using (Font pogrubiona = new Font(Font, FontStyle.Bold))
                    {
                        Rysuj(e.Graphics, kolumny, k => k.Napis, pogrubiona, obszar, suma, y, skala);
                    }
                    y += wysokosc;
                    e.Graphics.DrawLine(Pens.Black, obszar.Left, y - 2, obszar.Right, y - 2);
                    while (nastepny < wiersze.Count && y + wysokosc <= obszar.Bottom)
                    {
                        object wiersz = wiersze[nastepny++];
                        Rysuj(e.Graphics, kolumny, k => Tekst(k, wiersz), Font, obszar, suma, y, skala);
                        y += wysokosc;
                    }
                    e.HasMorePages = nastepny < wiersze.Count;
                };
                // Mono's preview only writes "do print here" for its print button (the first of its ToolBar): print to the default printer.
                foreach (ToolBar pasek in podglad.Controls.OfType<ToolBar>())
                    pasek.ButtonClick += (s, e) =>
                    {
                        if (e.Button != pasek.Buttons[0]) return;
                        dokument.PrintController = new StandardPrintController();
                        dokument.Print();
                    };
                podglad.ShowDialog();
            }
        }

        private static void Rysuj(Graphics vrpGrafika, List<GridColumn> vrpKolumny, Func<GridColumn, string> vrpTekst, Font vrpCzcionka, Rectangle vrpObszar, float vrpSuma, float vrpY, float vrpSkala)
        {
            float x = vrpObszar.Left;
            vrpGrafika.ScaleTransform(vrpSkala, vrpSkala);
            // Mono's printer output loses clipped text: one whole line per cell, the wrapped rest left out, instead of a clip.
            using (StringFormat format = new StringFormat(StringFormatFlags.NoClip | StringFormatFlags.LineLimit))
                foreach (GridColumn kolumna in vrpKolumny)
                {
                    float szerokosc = vrpObszar.Width * kolumna.Width / vrpSuma;
                    vrpGrafika.DrawString(vrpTekst(kolumna), vrpCzcionka, Brushes.Black, new RectangleF(x, vrpY, szerokosc - 2, vrpCzcionka.GetHeight(vrpGrafika) + 4), format);
                    x += szerokosc;
                }
            vrpGrafika.ResetTransform();
        }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The hosted DataGridView; a tick reports Zaznaczono: NotifyCurrentCellDirty(true), or a click on
    /// a check box cell that did not call it (Mono's check box cell toggles without it). A width the
    /// user drags goes back to the GridColumn; a header dropped on another header takes its place
    /// (Mono's DataGridView does not move columns itself).
    /// </summary>
    internal class Siatka : DataGridView
    {
        private bool vrcZgloszono;
        private GridColumn vrcPrzenoszona;
        internal event EventHandler Zaznaczono;

        public override void NotifyCurrentCellDirty(bool dirty)
        {
            base.NotifyCurrentCellDirty(dirty);
            if (dirty) { vrcZgloszono = true; Zaznaczono?.Invoke(this, EventArgs.Empty); }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e) { vrcZgloszono = false; base.OnCellMouseDown(e); }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (!vrcZgloszono && CurrentCell is DataGridViewCheckBoxCell && !CurrentCell.ReadOnly) Zaznaczono?.Invoke(this, EventArgs.Empty);
            vrcZgloszono = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTestInfo traf = HitTest(e.X, e.Y);
            vrcPrzenoszona = traf.Type == DataGridViewHitTestType.ColumnHeader ? Columns[traf.ColumnIndex].Tag as GridColumn : null;
        }

        /// <summary>A header released on another header was dragged, not clicked: no sorting.</summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (vrcPrzenoszona == null || vrcPrzenoszona == Columns[e.ColumnIndex].Tag) base.OnColumnHeaderMouseClick(e);
        }

        /// <summary>Also ends a resize begun on a header border, so it moves no column.</summary>
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            GridColumn kolumna = e.Column.Tag as GridColumn;
            if (kolumna != null) kolumna.vrcSzerokosc = e.Column.Width;
            vrcPrzenoszona = null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            HitTestInfo traf = HitTest(e.X, e.Y);
            GridColumn kolumna = vrcPrzenoszona;
            vrcPrzenoszona = null;
            if (kolumna != null && traf.Type == DataGridViewHitTestType.ColumnHeader && Columns[traf.ColumnIndex].Tag != kolumna)
                kolumna.View.Przesun(kolumna, traf.ColumnIndex);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// BeginInit and EndInit do nothing on a view in this stub. In DevExpress a view holds back
        /// its updates until EndInit. Here a GridView holds back rebuilding only inside Wypelnij
        /// and RestoreLayoutFromStream, and otherwise only while its GridControl is initializing.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsPrint
    {
        /// <summary>
        /// Both print options are only stored. ShowPrintPreview never reads them, so no detail
        /// views are printed. In DevExpress these options decide whether master-detail rows are
        /// printed and expanded.
        /// </summary>
        public bool ExpandAllDetails { get; set; }
        public bool PrintDetails { get; set; }
    }

    public class GridOptionsSelection
    {
        /// <summary>
        /// Both selection options are only stored, and the hosted DataGridView keeps its own
        /// selection and highlighting. In DevExpress, MultiSelect set to true lets the user select
        /// several rows, and EnableAppearanceFocusedRow set to false stops the focused row from
        /// being painted highlighted.
        /// </summary>
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    public class GridView : BaseView
    {
        private bool vrcWstrzymaj;

        public GridView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; private set; }
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        internal List<GridColumn> KolumnyWidoczne()
        {
            return Columns.Where(k => k.Visible).OrderBy(k => k.VisibleIndex).ToList();
        }

        internal void Zmiana() { if (!vrcWstrzymaj) GridControl?.Przebuduj(); }

        /// <summary>Puts a visible column at this place among the visible ones.</summary>
        internal void Przesun(GridColumn vrpKolumna, int vrpMiejsce)
        {
            List<GridColumn> kolumny = KolumnyWidoczne();
            kolumny.Remove(vrpKolumna);
            kolumny.Insert(vrpMiejsce, vrpKolumna);
            for (int i = 0; i < kolumny.Count; i++) kolumny[i].vrcIndeks = i;
            Zmiana();
        }

        internal void Wypelnij(PropertyDescriptorCollection vrpPola)
        {
            vrcWstrzymaj = true;
            foreach (PropertyDescriptor pole in vrpPola) Columns.Add(new GridColumn { FieldName = pole.Name, Name = "col" + pole.Name, Visible = true });
            vrcWstrzymaj = false;
        }

        /// <summary>Commits the cell being edited into the bound row.</summary>
        public void PostEditor()
        {
            if (GridControl == null) return;
            DataGridView siatka = GridControl.Siatka;
            siatka.CommitEdit(DataGridViewDataErrorContexts.Commit);
            siatka.EndEdit();
            BindingSource zrodlo = GridControl.DataSource as BindingSource;
            if (zrodlo != null) zrodlo.EndEdit();
            else GridControl.Menedzer?.EndCurrentEdit();
        }

        public int RowCount { get { IList w = GridControl?.Wiersze; return w == null ? 0 : w.Count; } }

        /// <summary>
        /// The handle here is the CurrencyManager position, an index into the source list. In
        /// DevExpress a row handle follows the view's own order after sorting and grouping, so the
        /// two differ once the view reorders rows. GetRowCellValue below uses the same source
        /// index.
        /// </summary>
        public int FocusedRowHandle
        {
            get { CurrencyManager m = GridControl?.Menedzer; return m == null || m.Position < 0 ? GridControl.InvalidRowHandle : m.Position; }
            set { CurrencyManager m = GridControl?.Menedzer; if (m != null && value >= 0 && value < m.Count) m.Position = value; }
        }

        public object GetRowCellValue(int vrpWiersz, string vrpPole)
        {
            IList w = GridControl?.Wiersze;
            return w == null || vrpWiersz < 0 || vrpWiersz >= w.Count ? null : LookUpEdit.Pole(w[vrpWiersz], vrpPole);
        }

        public object GetFocusedRowCellValue(string vrpPole) { return GetRowCellValue(FocusedRowHandle, vrpPole); }

        /// <summary>Writes a line per column: Name, FieldName, VisibleIndex, Width (tab separated).</summary>
        public void SaveLayoutToStream(Stream vrpStrumien)
        {
            // Only each column's name, field, visible index and width are written, as
            // tab-separated text lines. DevExpress writes an XML layout that also keeps sorting,
            // filtering and grouping.
            using (StreamWriter zapis = new StreamWriter(vrpStrumien, new System.Text.UTF8Encoding(false), 1024, true))
            {
                foreach (GridColumn k in Columns)
                    zapis.WriteLine(string.Join("\t", k.Name, k.FieldName, k.VisibleIndex, k.Width));
            }
        }

        public void RestoreLayoutFromStream(Stream vrpStrumien)
        {
            vrcWstrzymaj = true;
            using (StreamReader odczyt = new StreamReader(vrpStrumien, System.Text.Encoding.UTF8, false, 1024, true))
            {
                string linia;
                while ((linia = odczyt.ReadLine()) != null)
                {
                    string[] pola = linia.Split('\t');
                    if (pola.Length < 4) continue;
                    GridColumn k = Columns.FirstOrDefault(c => !string.IsNullOrEmpty(pola[0]) && c.Name == pola[0]) ?? Columns[pola[1]];
                    if (k == null) continue;
                    k.VisibleIndex = int.Parse(pola[2]);
                    k.Width = int.Parse(pola[3]);
                }
            }
            vrcWstrzymaj = false;
            Zmiana();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : DXCollection<GridColumn>
    {
        private readonly GridView vrcWidok;
        internal GridColumnCollection(GridView vrpWidok) { vrcWidok = vrpWidok; }

        /// <summary>The column bound to this field, or null.</summary>
        public GridColumn this[string vrpPole] { get { return this.FirstOrDefault(k => k.FieldName == vrpPole); } }

        protected override void InsertItem(int index, GridColumn item) { item.View = vrcWidok; base.InsertItem(index, item); vrcWidok.Zmiana(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); vrcWidok.Zmiana(); }
        protected override void ClearItems() { base.ClearItems(); vrcWidok.Zmiana(); }
    }

    public class OptionsColumn
    {
        private bool vrcEdycja = true;
        internal GridColumn vrcKolumna;
        public bool AllowEdit { get { return vrcEdycja; } set { vrcEdycja = value; vrcKolumna.Zmiana(); } }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class GridColumnSummaryItem
    {
        /// <summary>
        /// SummaryType is only stored, and this stub draws no footer. In DevExpress a type other
        /// than None shows a summary in the view footer when the footer is visible.
        /// </summary>
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
    }

    /// <summary>A grid column; Visible follows VisibleIndex (-1 = hidden).</summary>
    public class GridColumn : Component
    {
        private string vrcTytul, vrcPole = "";
        internal int vrcIndeks = -1, vrcSzerokosc = 75;
        private RepositoryItem vrcEdytor;

        public GridColumn() { OptionsColumn = new OptionsColumn { vrcKolumna = this }; }

        public GridView View { get; internal set; }
        public string Name { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public string Caption { get { return vrcTytul; } set { vrcTytul = value; Zmiana(); } }
        public string FieldName { get { return vrcPole; } set { vrcPole = value ?? ""; Zmiana(); } }
        public int Width { get { return vrcSzerokosc; } set { vrcSzerokosc = value; Zmiana(); } }
        public RepositoryItem ColumnEdit { get { return vrcEdytor; } set { vrcEdytor = value; Zmiana(); } }
        public int VisibleIndex { get { return vrcIndeks; } set { vrcIndeks = value < 0 ? -1 : value; Zmiana(); } }

        public bool Visible
        {
            get { return vrcIndeks >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (View == null ? 0 : View.Columns.Count(k => k.Visible)) : -1;
            }
        }

        internal string Napis { get { return string.IsNullOrEmpty(vrcTytul) ? vrcPole : vrcTytul; } }
        internal void Zmiana() { View?.Zmiana(); }
    }
}
