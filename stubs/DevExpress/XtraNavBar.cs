// Stand-in for DevExpress XtraNavBar (not the real library): a panel listing each group's caption
// and its items as links; a click on an item raises the item's LinkClicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarDragDrop { Default, None, AllowDrag, AllowDrop }
    public enum NavBarImage { Default, Small, Large }
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink vrpLink) { Link = vrpLink; }
        public NavBarItemLink Link { get; private set; }
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowOverflowPanel { get; set; } = true;
        public bool ShowSplitter { get; set; } = true;
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        public NavBarControl() { AutoScroll = true; BackColor = SystemColors.Window; }

        public DXCollection<NavBarGroup> Groups { get; } = new DXCollection<NavBarGroup>();
        public DXCollection<NavBarItem> Items { get; } = new DXCollection<NavBarItem>();
        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public BaseViewInfoRegistrator View { get; set; }

        /// <summary>
        /// BeginInit does nothing, and only EndInit builds the rows, so groups or links added later
        /// stay hidden until EndInit runs again. DevExpress repaints when these collections change.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { Zbuduj(); }

        /// <summary>Shows the groups: a caption per group, then a link per item (top to bottom).</summary>
        private void Zbuduj()
        {
            Controls.Clear();
            List<Control> wiersze = new List<Control>();
            foreach (NavBarGroup grupa in Groups)
            {
                wiersze.Add(new Label { Text = grupa.Caption, Height = 26, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold), BackColor = SystemColors.ControlLight });
                foreach (NavBarItemLink link in grupa.ItemLinks)
                {
                    NavBarItemLink biezacy = link;
                    LinkLabel etykieta = new LinkLabel { Text = link.Item.Caption, Name = link.Item.Name, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
                    etykieta.LinkClicked += (s, e) => biezacy.PerformClick();
                    wiersze.Add(etykieta);
                }
            }
            int y = 0;
            foreach (Control wiersz in wiersze)
            {
                int wciecie = wiersz is LinkLabel ? 12 : 0;
                wiersz.SetBounds(wciecie, y, Width - wciecie, wiersz.Height);
                wiersz.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                Controls.Add(wiersz);
                y += wiersz.Height;
            }
        }
    }

    public class NavBarGroup
    {
        public NavBarGroup() { ItemLinks = new NavBarItemLinkCollection(this); }
        public string Caption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Expanded, the group style and the image settings are only stored, and every group is
        /// drawn with all its links. In DevExpress a collapsed group hides its links.
        /// </summary>
        public bool Expanded { get; set; }
        public NavBarImage GroupCaptionUseImage { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarItemLinkCollection ItemLinks { get; private set; }
    }

    /// <summary>A group's links; adding one also lists it in its item's Links.</summary>
    public class NavBarItemLinkCollection : DXCollection<NavBarItemLink>
    {
        private readonly NavBarGroup vrcGrupa;
        internal NavBarItemLinkCollection(NavBarGroup vrpGrupa) { vrcGrupa = vrpGrupa; }

        protected override void InsertItem(int index, NavBarItemLink item)
        {
            item.Group = vrcGrupa;
            item.Item.Links.Add(item);
            base.InsertItem(index, item);
        }

        public NavBarItemLink Add(NavBarItem vrpElement) { NavBarItemLink link = new NavBarItemLink(vrpElement); Add(link); return link; }
    }

    public class NavBarItem
    {
        public event NavBarLinkEventHandler LinkClicked;
        public string Caption { get; set; }
        public string Name { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public int SmallImageIndex { get; set; } = -1;
        public List<NavBarItemLink> Links { get; } = new List<NavBarItemLink>();
        internal void ZglosKlik(NavBarItemLink vrpLink) { LinkClicked?.Invoke(this, new NavBarLinkEventArgs(vrpLink)); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem vrpElement) { Item = vrpElement; }
        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; internal set; }
        public void PerformClick() { Item.ZglosKlik(this); }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class BaseViewInfoRegistrator { }
    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator { }
}
