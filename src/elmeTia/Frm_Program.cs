using DevExpress.XtraEditors;

namespace elmeTia
{
    /// <summary>
    /// Okno "O programie": nazwa i wersja programu.
    /// </summary>
    public partial class Frm_Program : XtraForm
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        public Frm_Program()
        {
            InitializeComponent();
            this.Text = "O programie";
            lblNazwa.Text = Cl_Wspolna.vrsProgramNazwa; // nazwa programu
            lblWersja.Text = "Wersja " + Cl_Wspolna.vrsWersja; // wersja programu
        }
    }
}
