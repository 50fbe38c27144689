/*
 * Lets the user view and change the PojFakt program parameter as a checkbox. Load reads all
 * parameters, keeps PojFakt in vrcPojFakt, and shows its description and value. Zapisz writes the
 * checkbox state back through that same object and closes with OK. When the parameter is missing,
 * the checkbox is disabled and Zapisz only closes.
 */
using System;
using DevExpress.XtraEditors;
using elmeTia;
using elmeTia.Administracja;

namespace FakturyZbiorcze
{
    /// <summary>
    /// Parametry programu (zzs_Parametr).
    /// </summary>
    public partial class Frm_Ustawienia : XtraForm
    {
        private Cl_Parametr vrcPojFakt = null; // null, gdy parametru nie ma w bazie

        public Frm_Ustawienia()
        {
            InitializeComponent();
        }

        private void Frm_Ustawienia_Load(object sender, EventArgs e)
        {
            try
            {
                Cl_Parametr vrlParametry = new Cl_Parametr();
                vrlParametry.Zaladuj();
                vrcPojFakt = vrlParametry.Pobierz("PojFakt");
                if (vrcPojFakt != null)
                {
                    chkPojFakt.Properties.Caption = vrcPojFakt.Opis;
                    // Wartosc must read as "True" or "False" in any case; other text makes
                    // Convert.ToBoolean throw, and the catch reports it.
                    chkPojFakt.Checked = Convert.ToBoolean(vrcPojFakt.Wartosc.ToString());
                }
                else
                    chkPojFakt.Enabled = false;
            }
            catch (Exception ex)
            {
                Cl_Wspolna.Blad(ex.Message);
            }
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                if (vrcPojFakt != null)
                {
                    vrcPojFakt.Wartosc = chkPojFakt.Checked.ToString();
                    vrcPojFakt.Zapisz();
                }
                // Reached only if saving succeeded; after an error the dialog stays open.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                Cl_Wspolna.Blad(ex.Message);
            }
        }
    }
}
