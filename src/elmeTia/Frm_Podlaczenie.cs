using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia.Sfera;

namespace elmeTia
{
    /// <summary>
    /// Formularz występujący przy rozłączeniu z sferą
    /// </summary>
    public partial class Frm_Podlaczenie : XtraForm
    {
        /// <summary>
        /// Set by each operation before it runs; while true, closing skips the confirmation
        /// question.
        /// </summary>
        private bool vrcRestart; // true, gdy obsługiwana wybrana operacja powoduje konieczność ponownego nawiązania połączenia ze sferą

        /// <summary>
        /// konstruktor
        /// </summary>
        public Frm_Podlaczenie()
        {
            vrcRestart = false; // domyślnie
            InitializeComponent();
            this.Text = Cl_Wspolna.vrsProgramNazwa; // nazwa programu
        }

        private void Frm_Podlaczenie_Load(object sender, EventArgs e)
        {
        }
        
        private void ZmienBaze()
        {
            // Set before the call, so even a failed or cancelled database choice lets the dialog
            // close without asking.
            vrcRestart = true; // operacja ta wymaga restartu połączenia z sferą
            Cl_Wspolna.WybierzPodmiot(true,true, InsertSystem.SubiektNavireo);
        }

        private void WczytajLicencje()
        {
            vrcRestart = true; // operacja ta wymaga restartu połączenia z sferą
            Cl_Licencja3 vrlLicencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja); // domyślny klucz licencji programu
            vrlLicencja.ZmienPlikLicencji(true, true); // zmień plik licencji dla programu
        }
        
        #region Zdarzenia kontrolek

        private void btnZmienBaze_Click(object sender, EventArgs e)
        {
            // Every button starts from false; the called operation then flips it to true.
            vrcRestart = false; // domyślnie
            ZmienBaze();
        }

        private void btnWczytajLicencje_Click(object sender, EventArgs e)
        {
            vrcRestart = false; // domyślnie
            WczytajLicencje();
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so this button still asks for confirmation unless an
            // operation ran.
            Close();
        }
        
        #endregion Zdarzenia kontrolek

        private void Frm_Podlaczenie_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!vrcRestart)
            {
                // Answering no cancels the closing and leaves the dialog open.
                if (!Cl_Wspolna.Pytanie("Na pewno zamknąć?")) // czy potwierdzono zamknięcie programu?
                    e.Cancel = true;
            }
        }
    }
}
