// Stand-in for DevExpress Utils, LookAndFeel, Data and XtraPrinting (not the real library): only the
// types the project's forms set; appearance, skins, images and tool tips are accepted and ignored.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Text;

namespace DevExpress.Utils
{
    /// <summary>Collection with AddRange, as the designer files fill it.</summary>
    public class DXCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> vrpElementy) { foreach (T e in vrpElementy) Add(e); }
    }

    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
    }

    public class BaseToolTipItem
    {
        public string Text { get; set; }
    }
    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }
    public class ToolTipTitleItem : BaseToolTipItem { }

    public class SuperToolTip
    {
        public DXCollection<BaseToolTipItem> Items { get; } = new DXCollection<BaseToolTipItem>();
    }

    /// <summary>Serialized images of an ImageCollection; the stand-in keeps none.</summary>
    public class ImageCollectionStreamer { }

    public class ImageCollectionImages : List<Image>
    {
        /// <summary>
        /// Key names are dropped here, so an image cannot be found by its name, while DevExpress
        /// keeps the name as that image's key.
        /// </summary>
        public void SetKeyName(int vrpIndeks, string vrpNazwa) { }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer vrpKontener) { vrpKontener?.Add(this); }
        public ImageCollectionStreamer ImageStream { get; set; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer vrpKontener) { vrpKontener?.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.XtraPrinting
{
    public class TextExportOptions
    {
        public TextExportOptions() : this("\t") { }
        public TextExportOptions(string vrpSeparator) { Separator = vrpSeparator; }
        public string Separator { get; set; }
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }
}
