using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace elmeTia
{
    /// <summary>
    /// Logowanie operatora podmiotu InsERT.
    /// </summary>
    public partial class Frm_Logowanie : XtraForm
    {
        /// <summary>
        /// konstruktor; lista operatorów jest czytana od razu, więc błąd połączenia trafia do wywołującego
        /// </summary>
        /// <param name="vrpStart">true przy starcie programu: okno główne nie jest jeszcze widoczne, więc logowanie ma własny przycisk na pasku zadań.</param>
        public Frm_Logowanie(bool vrpStart)
        {
            InitializeComponent();
            this.Text = Cl_Wspolna.vrsProgramNazwa; // nazwa programu
            this.ShowInTaskbar = vrpStart;

            DataTable vrlOperatorzy = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter("SELECT uz_Id, uz_Identyfikator FROM pd_Uzytkownik ORDER BY uz_Identyfikator", Cl_Wspolna.vrsCiagPolaczenia))
                da.Fill(vrlOperatorzy);
            lueOperator.Properties.DataSource = vrlOperatorzy;
            if (vrlOperatorzy.Rows.Count > 0)
                lueOperator.ItemIndex = 0;
        }

        /// <summary>
        /// Sprawdza hasło wybranego operatora (zaszyfrowane jak w bazie InsERT) i zapamiętuje zalogowanego.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lueOperator.EditValue == null || lueOperator.EditValue.ToString() == "")
            {
                Cl_Wspolna.Ostrzezenie("Nie wybrano operatora.");
                return;
            }
            int vrlId = Convert.ToInt32(lueOperator.EditValue);
            string vrlNazwa = "";
            string vrlHasloBaza = "";
            try
            {
                using (SqlConnection cnn = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
                {
                    SqlCommand cmd = new SqlCommand("SELECT uz_Identyfikator, uz_Haslo FROM pd_Uzytkownik WHERE uz_Id = @uz_Id", cnn);
                    cmd.Parameters.AddWithValue("@uz_Id", vrlId);
                    cnn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            vrlNazwa = reader["uz_Identyfikator"].ToString();
                            vrlHasloBaza = reader["uz_Haslo"].ToString();
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                Cl_Wspolna.Blad(ex.Message);
                return;
            }

            string vrlHasloSub; // hasło zaszyfrowane tak jak w bazie i w sferze
            InsERT.Dodatki vrlDodatki = null; // pomocnicza obsługa hasła
            try
            {
                vrlDodatki = new InsERT.Dodatki();
                vrlHasloSub = vrlDodatki.Szyfruj(txtHaslo.Text);
            }
            finally
            {
                if (vrlDodatki != null)
                {
                    Marshal.ReleaseComObject(vrlDodatki);
                    vrlDodatki = null;
                }
            }

            if (vrlHasloSub != vrlHasloBaza)
            {
                Cl_Wspolna.Ostrzezenie("Nieprawidłowe hasło.");
                txtHaslo.Text = "";
                return;
            }
            Cl_Wspolna.vrsUzytkownikId = vrlId;
            Cl_Wspolna.vrsUzytkownikNazwa = vrlNazwa;
            Cl_Wspolna.vrsUzytkownikHaslo = txtHaslo.Text;
            Cl_Wspolna.vrsUzytkownikHasloSub = vrlHasloSub;
            Cl_Wspolna.vrsUzytkownikTyp = 1; // operator podmiotu InsERT
            this.DialogResult = DialogResult.OK;
        }
    }
}
