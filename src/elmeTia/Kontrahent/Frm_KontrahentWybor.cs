/*
 * Lets the user pick one contractor from a grid bound to the table of one dataset. The table is
 * refilled from the three filter boxes when the form loads and on each Szukaj click, and OK copies
 * kh_Id of the focused row into KontrahentID, which keeps 0 when the form is closed with Anuluj.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using FakturyZbiorcze.Kontrahent;
using FakturyZbiorcze.Kontrahent.DS_KontrahentTableAdapters;

namespace elmeTia.Kontrahent
{
    /// <summary>
    /// Wybór kontrahenta z listy sp_knt_KontrahentPobierz zawężanej po symbolu, nazwie i NIP.
    /// </summary>
    public partial class Frm_KontrahentWybor : XtraForm
    {
        /// <summary>
        /// The grid is bound to this dataset's table once in the constructor, so each Fill in
        /// Szukaj shows up in the grid without rebinding.
        /// </summary>
        private DS_Kontrahent vrcDane = new DS_Kontrahent();

        /// <summary>
        /// kh_Id wybranego kontrahenta (po OK).
        /// </summary>
        public int KontrahentID { get; private set; }

        public Frm_KontrahentWybor()
        {
            InitializeComponent();
            grcKontrahenci.DataSource = vrcDane.sp_knt_KontrahentPobierz;
        }

        private void Frm_KontrahentWybor_Load(object sender, EventArgs e)
        {
            Szukaj();
        }

        private void Szukaj()
        {
            try
            {
                // Puste pole = bez filtru; 0 = wszyscy kontrahenci, bez grupy i limitu wierszy.
                new sp_knt_KontrahentPobierzTableAdapter().Fill(vrcDane.sp_knt_KontrahentPobierz, 0, txtSymbol.Text, txtNazwa.Text, txtNIP.Text, 0, 0);
            }
            catch (Exception ex)
            {
                // On failure only a message is shown and the grid keeps whatever the table then
                // holds.
                Cl_Wspolna.Blad(ex.Message);
            }
        }

        private void btnSzukaj_Click(object sender, EventArgs e)
        {
            Szukaj();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A negative FocusedRowHandle means no data row is focused, so there would be no kh_Id
            // to read.
            if (grvKontrahenci.RowCount == 0 || grvKontrahenci.FocusedRowHandle < 0)
            {
                Cl_Wspolna.Ostrzezenie("Wybierz kontrahenta");
                return;
            }
            KontrahentID = Convert.ToInt32(grvKontrahenci.GetFocusedRowCellValue("kh_Id"));
            // Setting DialogResult closes the modal form.
            this.DialogResult = DialogResult.OK;
        }
    }
}
