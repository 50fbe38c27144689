// Stand-in for DevExpress XtraEditors (not the real library): editors built on plain
// System.Windows.Forms controls, with only the members the project uses.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    /// <summary>
    /// Message box as a real modal form (found by tests in Application.OpenForms): the text is in the
    /// label Tekst, each button's DialogResult is the answer it gives.
    /// </summary>
    public class XtraMessageBoxForm : XtraForm
    {
        public XtraMessageBoxForm(string vrpTekst, string vrpTytul, MessageBoxButtons vrpPrzyciski, MessageBoxIcon vrpIkona)
        {
            Text = vrpTytul ?? "";
            // The icon is only kept in Ikona and no image is drawn on the form, whereas DevExpress
            // shows the matching icon.
            Ikona = vrpIkona;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            // A long text wraps at 460 and the label grows to show all of it.
            Label etykieta = new Label { Name = "Tekst", Text = vrpTekst ?? "", Location = new Point(12, 12) };
            etykieta.Size = etykieta.GetPreferredSize(new Size(460, 0));
            Controls.Add(etykieta);
            DialogResult[] wyniki;
            switch (vrpPrzyciski)
            {
                case MessageBoxButtons.OKCancel: wyniki = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: wyniki = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: wyniki = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.RetryCancel: wyniki = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: wyniki = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                default: wyniki = new[] { DialogResult.OK }; break;
            }
            Size rozmiar = etykieta.Size;
            int szerokosc = Math.Max(rozmiar.Width + 24, wyniki.Length * 86 + 16), gora = rozmiar.Height + 28;
            ClientSize = new Size(szerokosc, gora + 38);
            for (int i = 0; i < wyniki.Length; i++)
            {
                Button przycisk = new Button { Name = "btn" + wyniki[i], Text = Napis(wyniki[i]), DialogResult = wyniki[i], Size = new Size(80, 25) };
                przycisk.Location = new Point(szerokosc - (wyniki.Length - i) * 86 - 4, gora);
                Controls.Add(przycisk);
                if (i == 0) AcceptButton = przycisk;
                if (wyniki[i] == DialogResult.Cancel || wyniki.Length == 1) CancelButton = przycisk;
            }
        }

        public MessageBoxIcon Ikona { get; private set; }
        public string Tekst { get { return Controls["Tekst"].Text; } }

        private static string Napis(DialogResult vrpWynik)
        {
            switch (vrpWynik)
            {
                // Button captions are fixed texts here, while DevExpress takes them from its
                // localizer.
                case DialogResult.Yes: return "Tak";
                case DialogResult.No: return "Nie";
                case DialogResult.Cancel: return "Anuluj";
                case DialogResult.Abort: return "Przerwij";
                case DialogResult.Retry: return "Ponów";
                case DialogResult.Ignore: return "Ignoruj";
                default: return "OK";
            }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string vrpTekst) { return Show(vrpTekst, "", MessageBoxButtons.OK, MessageBoxIcon.None); }
        public static DialogResult Show(string vrpTekst, string vrpTytul) { return Show(vrpTekst, vrpTytul, MessageBoxButtons.OK, MessageBoxIcon.None); }
        public static DialogResult Show(string vrpTekst, string vrpTytul, MessageBoxButtons vrpPrzyciski) { return Show(vrpTekst, vrpTytul, vrpPrzyciski, MessageBoxIcon.None); }

        public static DialogResult Show(string vrpTekst, string vrpTytul, MessageBoxButtons vrpPrzyciski, MessageBoxIcon vrpIkona)
        {
            using (XtraMessageBoxForm okno = new XtraMessageBoxForm(vrpTekst, vrpTytul, vrpPrzyciski, vrpIkona))
            {
                return okno.ShowDialog();
            }
        }
    }

    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SuperToolTip SuperTip { get; set; }
        public new object ImageList { get; set; }
        public new int ImageIndex { get; set; } = -1;
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            // Only ReadOnly and PasswordChar from Properties reach the text box; the other
            // repository settings have no effect.
            Properties.Zmieniono += (s, e) => { ReadOnly = Properties.ReadOnly; PasswordChar = Properties.PasswordChar; };
        }
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public object MenuManager { get; set; }
        /// <summary>
        /// The getter always gives the text as a string ("" after null) rather than the object
        /// assigned as DevExpress does, so EditValue = 5 reads back as "5".
        /// </summary>
        public object EditValue { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties.Zmieniono += (s, e) => Text = Properties.Caption;
        }
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public object MenuManager { get; set; }
    }

    /// <summary>
    /// Date editor: a DateTimePicker with an empty state; EditValue is a DateTime or null.
    /// </summary>
    public class DateEdit : DateTimePicker
    {
        private bool vrcPusty = true;
        private bool vrcUstawianie;

        public DateEdit() { CustomFormat = " "; Format = DateTimePickerFormat.Custom; }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return vrcPusty ? null : (object)Value; }
            set
            {
                vrcUstawianie = true;
                vrcPusty = value == null || value is DBNull;
                if (!vrcPusty) Value = Convert.ToDateTime(value);
                Format = vrcPusty ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
                vrcUstawianie = false;
                // EditValueChanged is raised on every assignment, even of the same value, while
                // DevExpress raises it only when the value changes.
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// When the editor is empty, DateTime still returns the picker's current Value rather than
        /// DateTime.MinValue as DevExpress gives.
        /// </summary>
        public DateTime DateTime { get { return Value; } set { EditValue = value; } }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (!vrcUstawianie)
            {
                vrcPusty = false;
                Format = DateTimePickerFormat.Short;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Look-up editor: a drop-down list of the data source's rows shown by DisplayMember; EditValue is
    /// the ValueMember of the chosen row, ItemIndex its position (-1 for none).
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        private IList vrcLista;
        private object vrcWartosc;
        private bool vrcWypelnianie;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Zmieniono += (s, e) => Podlacz();
        }

        /// <summary>
        /// Only DisplayMember is shown for each row; Columns and NullText are ignored, while
        /// DevExpress shows those columns in its popup and NullText when nothing is chosen.
        /// </summary>
        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();
        public object MenuManager { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return vrcWartosc; }
            set
            {
                vrcWartosc = value;
                Zaznacz();
                // As in DateEdit, this is raised on every assignment, even of an unchanged value,
                // unlike DevExpress.
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int ItemIndex
        {
            get { return SelectedIndex; }
            set
            {
                int indeks = vrcLista != null && value >= 0 && value < vrcLista.Count ? value : -1;
                EditValue = indeks < 0 ? null : Pole(vrcLista[indeks], Properties.ValueMember);
                vrcWypelnianie = true;
                SelectedIndex = indeks;
                vrcWypelnianie = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!vrcWypelnianie && vrcLista != null && SelectedIndex >= 0 && SelectedIndex < vrcLista.Count)
            {
                vrcWartosc = Pole(vrcLista[SelectedIndex], Properties.ValueMember);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Podlacz()
        {
            IBindingList zdarzenia = vrcLista as IBindingList;
            if (zdarzenia != null) zdarzenia.ListChanged -= Lista_ListChanged;
            vrcLista = Properties.DataSource == null ? null : ListBindingHelper.GetList(Properties.DataSource) as IList;
            zdarzenia = vrcLista as IBindingList;
            if (zdarzenia != null) zdarzenia.ListChanged += Lista_ListChanged;
            Wypelnij();
        }

        private void Lista_ListChanged(object sender, ListChangedEventArgs e) { Wypelnij(); }

        private void Wypelnij()
        {
            vrcWypelnianie = true;
            BeginUpdate();
            Items.Clear();
            if (vrcLista != null)
                foreach (object wiersz in vrcLista)
                    Items.Add(Convert.ToString(Pole(wiersz, Properties.DisplayMember)));
            EndUpdate();
            vrcWypelnianie = false;
            Zaznacz();
        }

        private void Zaznacz()
        {
            int indeks = -1;
            if (vrcWartosc != null && vrcLista != null)
                for (int i = 0; i < vrcLista.Count && indeks < 0; i++)
                    if (Equals(Pole(vrcLista[i], Properties.ValueMember), vrcWartosc)) indeks = i;
            vrcWypelnianie = true;
            if (indeks < Items.Count) SelectedIndex = indeks;
            vrcWypelnianie = false;
        }

        internal static object Pole(object vrpWiersz, string vrpPole)
        {
            if (string.IsNullOrEmpty(vrpPole)) return vrpWiersz;
            PropertyDescriptor wlasciwosc = TypeDescriptor.GetProperties(vrpWiersz)[vrpPole];
            return wlasciwosc == null ? null : wlasciwosc.GetValue(vrpWiersz);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, OK, Plus, Minus, Delete, Search, Clear }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines vrpRodzaj) { Kind = vrpRodzaj; }
        public ButtonPredefines Kind { get; set; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string vrpPole) : this(vrpPole, vrpPole) { }
        public LookUpColumnInfo(string vrpPole, string vrpTytul) : this(vrpPole, vrpTytul, 20) { }
        public LookUpColumnInfo(string vrpPole, string vrpTytul, int vrpSzerokosc) { FieldName = vrpPole; Caption = vrpTytul; Width = vrpSzerokosc; Visible = true; }
        public LookUpColumnInfo(string vrpPole, string vrpTytul, int vrpSzerokosc, FormatType vrpTypFormatu, string vrpFormat, bool vrpWidoczna, HorzAlignment vrpWyrownanie)
            : this(vrpPole, vrpTytul, vrpSzerokosc) { Visible = vrpWidoczna; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings; a change raises Zmieniono so the owning editor applies it.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal event EventHandler Zmieniono;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
        protected void Zmiana() { Zmieniono?.Invoke(this, EventArgs.Empty); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private bool vrcTylkoOdczyt;
        private char vrcZnakHasla;
        public bool ReadOnly { get { return vrcTylkoOdczyt; } set { vrcTylkoOdczyt = value; Zmiana(); } }
        public char PasswordChar { get { return vrcZnakHasla; } set { vrcZnakHasla = value; Zmiana(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public DXCollection<EditorButton> Buttons { get; } = new DXCollection<EditorButton>();
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object vrcZrodlo;
        private string vrcWyswietlane = "", vrcWartosc = "";
        public object DataSource { get { return vrcZrodlo; } set { vrcZrodlo = value; Zmiana(); } }
        public string DisplayMember { get { return vrcWyswietlane; } set { vrcWyswietlane = value; Zmiana(); } }
        public string ValueMember { get { return vrcWartosc; } set { vrcWartosc = value; Zmiana(); } }
        public string NullText { get; set; }
        public DXCollection<LookUpColumnInfo> Columns { get; } = new DXCollection<LookUpColumnInfo>();
    }

    /// <summary>Check box settings; in a grid column its CheckedChanged follows the user's ticks.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string vrcTytul;
        public string Caption { get { return vrcTytul; } set { vrcTytul = value; Zmiana(); } }
        public event EventHandler CheckedChanged;
        internal void ZglosZmiane(object vrpNadawca) { CheckedChanged?.Invoke(vrpNadawca, EventArgs.Empty); }
    }

    public class RepositoryItemCollection : DXCollection<RepositoryItem> { }
}
