// Stand-in for the document window of Subiekt GT / Navireo (not the real program): shows a document
// (customer, currency and rate, items, remarks); the user may change an item's quantity (cell
// "Ilosc") or remove an item ("Usuń pozycję"), then chooses Zapisz (DialogResult.OK) or Anuluj.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InsERT
{
    public class Frm_Dokument : Form
    {
        public DataGridView dgvPozycje = new DataGridView();
        public Label lblKontrahent = new Label();
        public Label lblWaluta = new Label();
        public TextBox txtUwagi = new TextBox();
        public Button btnUsunPozycje = new Button();
        public Button btnZapisz = new Button();
        public Button btnAnuluj = new Button();

        internal Frm_Dokument(DaneDokumentu vrpDokument, string vrpKontrahent)
        {
            Text = vrpDokument.Nazwa;
            Size = new Size(820, 480);
            StartPosition = FormStartPosition.CenterScreen;

            lblKontrahent.Text = "Kontrahent: " + vrpDokument.KontrahentId + " " + vrpKontrahent;
            lblWaluta.Text = "Waluta: " + vrpDokument.WalutaSymbol + ", kurs: " + vrpDokument.WalutaKurs;
            lblKontrahent.Dock = lblWaluta.Dock = DockStyle.Top;

            dgvPozycje.Dock = DockStyle.Fill;
            dgvPozycje.AllowUserToAddRows = false;
            dgvPozycje.AllowUserToDeleteRows = false;
            dgvPozycje.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPozycje.Columns.Add("Nazwa", "Towar / usługa");
            dgvPozycje.Columns.Add("Ilosc", "Ilość");
            dgvPozycje.Columns.Add("Jm", "Jm");
            dgvPozycje.Columns.Add("CenaNetto", "Cena netto");
            dgvPozycje.Columns.Add("Rabat", "Rabat %");
            dgvPozycje.Columns.Add("Vat", "VAT %");
            dgvPozycje.Columns.Add("WartoscBrutto", "Wartość brutto");
            foreach (DataGridViewColumn vrlKolumna in dgvPozycje.Columns)
                vrlKolumna.ReadOnly = vrlKolumna.Name != "Ilosc";
            dgvPozycje.Columns["Ilosc"].ValueType = typeof(decimal);
            foreach (DanePozycji p in vrpDokument.Pozycje)
            {
                int i = dgvPozycje.Rows.Add(p.TowarId == null ? p.UslJednNazwa : p.Nazwa, p.Ilosc, p.Jm, Math.Round(p.CenaNetto, 2), p.Rabat, p.VatProc, p.WartoscBrutto);
                dgvPozycje.Rows[i].Tag = p;
            }
            // wartość brutto wiersza po zmianie ilości
            dgvPozycje.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || dgvPozycje.Columns[e.ColumnIndex].Name != "Ilosc")
                    return;
                DataGridViewRow w = dgvPozycje.Rows[e.RowIndex];
                DanePozycji p = (DanePozycji)w.Tag;
                w.Cells["WartoscBrutto"].Value = new DanePozycji { CenaNetto = p.CenaNetto, Rabat = p.Rabat, VatProc = p.VatProc, Ilosc = SuDokumentyManager.Liczba(w.Cells["Ilosc"].Value ?? 0m) }.WartoscBrutto;
            };

            txtUwagi.Text = vrpDokument.Uwagi;
            txtUwagi.ReadOnly = true;
            txtUwagi.Dock = DockStyle.Bottom;

            btnUsunPozycje.Text = "Usuń pozycję";
            btnZapisz.Text = "Zapisz";
            btnAnuluj.Text = "Anuluj";
            btnUsunPozycje.AutoSize = btnZapisz.AutoSize = btnAnuluj.AutoSize = true;
            btnUsunPozycje.Click += (s, e) =>
            {
                if (dgvPozycje.CurrentRow != null)
                    dgvPozycje.Rows.Remove(dgvPozycje.CurrentRow);
            };
            btnZapisz.Click += (s, e) =>
            {
                dgvPozycje.EndEdit();
                DialogResult = DialogResult.OK;
            };
            btnAnuluj.DialogResult = DialogResult.Cancel;
            CancelButton = btnAnuluj;

            FlowLayoutPanel vrlPrzyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            vrlPrzyciski.Controls.AddRange(new Control[] { btnAnuluj, btnZapisz, btnUsunPozycje });
            Controls.AddRange(new Control[] { dgvPozycje, txtUwagi, vrlPrzyciski, lblWaluta, lblKontrahent });
        }
    }
}
