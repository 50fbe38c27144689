// Stand-in for DevExpress XtraBars (not the real library): each Bar is shown as a ToolStrip
// (the main menu as a MenuStrip) placed by its BarManager on the manager's Form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarStaticItemSize { None, Content, Spring }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem vrpElement) { Item = vrpElement; }
        public BarItem Item { get; private set; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private bool vrcZbudowany;

        public BarManager() { Bars = new Bars(this); Items = new BarManagerItems(this); }
        public BarManager(IContainer vrpKontener) : this() { vrpKontener?.Add(this); }

        public Bars Bars { get; private set; }
        public BarManagerItems Items { get; private set; }
        public DXCollection<BarDockControl> DockControls { get; } = new DXCollection<BarDockControl>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public object Images { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }
        /// <summary>
        /// EndInit builds the bars once through ForceInitialize. Bars added to Bars, or links added
        /// to a Bar, after that stay off screen until Merge or UnMerge, whereas DevExpress keeps
        /// its bars in step with such changes.
        /// </summary>
        public void EndInit() { ForceInitialize(); }

        /// <summary>Puts the bars on the Form (once): each dock side in its BarDockControl, rows from the edge.</summary>
        public void ForceInitialize()
        {
            if (vrcZbudowany || Form == null) return;
            vrcZbudowany = true;
            foreach (Bar pasek in Bars) pasek.Odswiez();
            foreach (BarDockStyle strona in new[] { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right })
            {
                List<Bar> paski = Bars.Where(b => b.DockStyle == strona).OrderBy(b => b.DockRow).ThenBy(b => b.DockCol).ToList();
                if (paski.Count == 0) continue;
                DockStyle dok = (DockStyle)Enum.Parse(typeof(DockStyle), strona.ToString());
                BarDockControl miejsce = DockControls.FirstOrDefault(d => d.Dock == dok);
                if (miejsce == null)
                {
                    miejsce = new BarDockControl { Dock = dok };
                    DockControls.Add(miejsce);
                    Form.Controls.Add(miejsce);
                }
                // The last added child is docked first, so the bar of row 0 ends up at the edge.
                for (int i = paski.Count - 1; i >= 0; i--)
                {
                    paski[i].Pasek.Dock = dok;
                    miejsce.Controls.Add(paski[i].Pasek);
                }
            }
            if (MainMenu != null && Form is Form) ((Form)Form).MainMenuStrip = (MenuStrip)MainMenu.Pasek;
            Rozmiary();
        }

        internal void Rozmiary()
        {
            if (!vrcZbudowany) return;
            foreach (BarDockControl miejsce in DockControls)
            {
                int suma = miejsce.Controls.OfType<ToolStrip>().Where(t => ((Bar)t.Tag).Visible)
                    .Sum(t => miejsce.Dock == DockStyle.Left || miejsce.Dock == DockStyle.Right ? t.Width : t.Height);
                if (miejsce.Dock == DockStyle.Left || miejsce.Dock == DockStyle.Right) miejsce.Width = suma; else miejsce.Height = suma;
            }
        }
    }

    public class Bars : DXCollection<Bar>
    {
        private readonly BarManager vrcMenedzer;
        internal Bars(BarManager vrpMenedzer) { vrcMenedzer = vrpMenedzer; }

        /// <summary>The bar with this BarName, or null.</summary>
        public Bar this[string vrpNazwa] { get { return this.FirstOrDefault(b => b.BarName == vrpNazwa); } }

        protected override void InsertItem(int index, Bar item) { item.Manager = vrcMenedzer; base.InsertItem(index, item); }
    }

    public class BarManagerItems : DXCollection<BarItem>
    {
        private readonly BarManager vrcMenedzer;
        internal BarManagerItems(BarManager vrpMenedzer) { vrcMenedzer = vrpMenedzer; }
        protected override void InsertItem(int index, BarItem item) { item.Manager = vrcMenedzer; base.InsertItem(index, item); }
    }

    public class BarDockControl : Control { }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool AllowRename { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem vrpElement) : this(vrpElement, false) { }
        public LinkPersistInfo(BarItem vrpElement, bool vrpNowaGrupa) { Item = vrpElement; BeginGroup = vrpNowaGrupa; }
        /// <summary>
        /// The user-defined settings passed to these overloads are ignored; only the item and, in
        /// the longer overload, the group start are kept. A link caption, width, glyph or paint
        /// style set in the designer therefore does not show, unlike DevExpress.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines vrpUstawienia, BarItem vrpElement, BarItemPaintStyle vrpStyl) : this(vrpElement) { }
        public LinkPersistInfo(BarLinkUserDefines vrpUstawienia, BarItem vrpElement, string vrpTytul, bool vrpNowaGrupa, bool vrpWidoczny,
            bool vrpOstatnio, int vrpSzerokosc, Image vrpObraz, BarItemPaintStyle vrpStyl, string vrpKlawisz, string vrpKlawiszListy)
            : this(vrpElement, vrpNowaGrupa) { }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
    }

    /// <summary>A bar; Merge shows another bar's items at its end until UnMerge.</summary>
    public class Bar
    {
        private bool vrcWidoczny = true;
        private Bar vrcDolaczony;
        private ToolStrip vrcPasek;

        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        /// <summary>
        /// OptionsBar and CanDockStyle are only stored: the strips cannot be dragged, floated or
        /// customized by the user as DevExpress bars can.
        /// </summary>
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public DXCollection<LinkPersistInfo> LinksPersistInfo { get; } = new DXCollection<LinkPersistInfo>();
        public BarManager Manager { get; internal set; }

        public bool Visible
        {
            get { return vrcWidoczny; }
            set { vrcWidoczny = value; if (vrcPasek != null) vrcPasek.Visible = value; Manager?.Rozmiary(); }
        }

        public void Merge(Bar vrpPasek) { vrcDolaczony = vrpPasek; Odswiez(); }
        public void UnMerge() { vrcDolaczony = null; Odswiez(); }

        /// <summary>The strip that shows this bar (created on first use).</summary>
        internal ToolStrip Pasek
        {
            get
            {
                if (vrcPasek == null)
                {
                    bool menu = Manager != null && Manager.MainMenu == this;
                    vrcPasek = menu ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    vrcPasek.Name = BarName;
                    vrcPasek.Text = Text;
                    vrcPasek.Tag = this;
                    vrcPasek.Visible = vrcWidoczny;
                }
                return vrcPasek;
            }
        }

        internal void Odswiez()
        {
            ToolStrip pasek = Pasek;
            BarItem.Odlacz(pasek.Items);
            List<LinkPersistInfo> linki = LinksPersistInfo.ToList();
            if (vrcDolaczony != null) linki.AddRange(vrcDolaczony.LinksPersistInfo);
            foreach (LinkPersistInfo link in linki)
            {
                if (link.BeginGroup && pasek.Items.Count > 0) pasek.Items.Add(new ToolStripSeparator());
                pasek.Items.Add(link.Item.Widok(pasek is MenuStrip));
            }
        }
    }

    public class BarItem
    {
        private string vrcTytul = "";
        private bool vrcAktywny = true;
        internal readonly List<ToolStripItem> vrcWidoki = new List<ToolStripItem>();

        public event ItemClickEventHandler ItemClick;
        public BarManager Manager { get; internal set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        /// <summary>
        /// ImageIndex, PaintStyle and SuperTip are stored but not drawn: a view shows only the
        /// caption, with Hint as its tool tip text and no glyph, unlike DevExpress.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public SuperToolTip SuperTip { get; set; }

        /// <summary>The caption; a change shows at once on every bar and menu showing the item.</summary>
        public string Caption
        {
            get { return vrcTytul; }
            set { vrcTytul = value ?? ""; foreach (ToolStripItem w in vrcWidoki) w.Text = vrcTytul; }
        }

        public bool Enabled
        {
            get { return vrcAktywny; }
            set { vrcAktywny = value; foreach (ToolStripItem w in vrcWidoki) w.Enabled = value; }
        }

        public void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }

        /// <summary>Creates a view of the item for a bar or a menu (vrpMenu).</summary>
        internal ToolStripItem Widok(bool vrpMenu)
        {
            ToolStripItem widok = UtworzWidok(vrpMenu);
            widok.Text = Caption;
            widok.Name = Name;
            widok.Tag = this;
            widok.Enabled = vrcAktywny;
            widok.ToolTipText = Hint;
            if (Alignment == BarItemLinkAlignment.Right) widok.Alignment = ToolStripItemAlignment.Right;
            vrcWidoki.Add(widok);
            return widok;
        }

        internal virtual ToolStripItem UtworzWidok(bool vrpMenu)
        {
            ToolStripItem widok = vrpMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            widok.Click += (s, e) => PerformClick();
            return widok;
        }

        /// <summary>Removes the views in vrpElementy (and their drop-downs) from their items.</summary>
        internal static void Odlacz(ToolStripItemCollection vrpElementy)
        {
            foreach (ToolStripItem widok in vrpElementy)
            {
                (widok.Tag as BarItem)?.vrcWidoki.Remove(widok);
                if (widok is ToolStripDropDownItem) Odlacz(((ToolStripDropDownItem)widok).DropDownItems);
            }
            vrpElementy.Clear();
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager vrpMenedzer, string vrpTytul)
        {
            Caption = vrpTytul;
            vrpMenedzer?.Items.Add(this);
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public StringAlignment TextAlignment { get; set; }
        public int Width { get; set; }

        internal override ToolStripItem UtworzWidok(bool vrpMenu)
        {
            ToolStripLabel widok = new ToolStripLabel();
            // Spring is not handled: a Spring item keeps its content width instead of filling the
            // free space of the bar as in DevExpress.
            if (AutoSize == BarStaticItemSize.None && Width > 0) { widok.AutoSize = false; widok.Width = Width; }
            return widok;
        }
    }

    public class BarEditItem : BarItem
    {
        public RepositoryItem Edit { get; set; }
        public object EditValue { get; set; }
        /// <summary>
        /// No editor is hosted: the item shows only its caption as a label, and neither Edit nor
        /// EditValue is displayed or editable, while DevExpress places that editor in the bar.
        /// </summary>
        internal override ToolStripItem UtworzWidok(bool vrpMenu) { return new ToolStripLabel(); }
    }

    /// <summary>A sub-menu: its links open as a drop-down.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinkiPodmenu(this); }
        public DXCollection<LinkPersistInfo> LinksPersistInfo { get; private set; }

        public void AddItem(BarItem vrpElement) { LinksPersistInfo.Add(new LinkPersistInfo(vrpElement)); }
        public void ClearLinks() { LinksPersistInfo.Clear(); }

        internal override ToolStripItem UtworzWidok(bool vrpMenu)
        {
            ToolStripDropDownItem widok = vrpMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Wypelnij(widok);
            return widok;
        }

        private void Wypelnij(ToolStripDropDownItem vrpWidok)
        {
            Odlacz(vrpWidok.DropDownItems);
            foreach (LinkPersistInfo link in LinksPersistInfo)
            {
                if (link.BeginGroup && vrpWidok.DropDownItems.Count > 0) vrpWidok.DropDownItems.Add(new ToolStripSeparator());
                vrpWidok.DropDownItems.Add(link.Item.Widok(true));
            }
        }

        internal void Zmiana() { foreach (ToolStripDropDownItem widok in vrcWidoki.ToList()) Wypelnij(widok); }

        private class LinkiPodmenu : DXCollection<LinkPersistInfo>
        {
            private readonly BarSubItem vrcWlasciciel;
            public LinkiPodmenu(BarSubItem vrpWlasciciel) { vrcWlasciciel = vrpWlasciciel; }
            protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); vrcWlasciciel.Zmiana(); }
            protected override void ClearItems() { base.ClearItems(); vrcWlasciciel.Zmiana(); }
            protected override void RemoveItem(int index) { base.RemoveItem(index); vrcWlasciciel.Zmiana(); }
        }
    }
}
