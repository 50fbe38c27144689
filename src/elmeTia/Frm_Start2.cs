using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;

namespace elmeTia
{
    /// <summary>
    /// Formularz wyboru podmiotu: serwer, logowanie SQL i baza danych systemu InsERT.
    /// </summary>
    public partial class Frm_Start2 : XtraForm
    {
        private IEnumerable<string> vrcPliki; // pliki SQL instalowane w wybranej bazie
        private string vrcPlikConfig; // plik konfiguracji programu
        private bool vrcRestartProgramu; // true, gdy po zapisaniu wyboru program jest uruchamiany ponownie
        private InsertSystem vrcSystem; // system, którego bazy są pokazywane
        private string vrcBaza; // baza z ciągu połączenia, zaznaczana po połączeniu z serwerem

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="vrpPliki">Pliki SQL (z folderu programu) wykonywane w wybranej bazie.</param>
        /// <param name="vrpPlikConfig">Plik konfiguracji, do którego zapisywany jest wybór.</param>
        /// <param name="vrpStart">Określa dostępność przycisku 'Anuluj'.</param>
        /// <param name="vrpCiagPolaczenia">Ciąg połączenia, którym wypełniane są pola.</param>
        /// <param name="vrpRestartProgramu">true: restart programu po zapisaniu wyboru, false: zamknięcie okna z wynikiem OK.</param>
        /// <param name="vrpSystem">System, którego bazy można wybrać (SubiektNavireo: oba).</param>
        public Frm_Start2(IEnumerable<string> vrpPliki, string vrpPlikConfig, bool vrpStart, string vrpCiagPolaczenia, bool vrpRestartProgramu, InsertSystem vrpSystem)
        {
            InitializeComponent();
            this.Text = Cl_Wspolna.vrsProgramNazwa; // nazwa programu
            vrcPliki = vrpPliki;
            vrcPlikConfig = vrpPlikConfig;
            vrcRestartProgramu = vrpRestartProgramu;
            vrcSystem = vrpSystem;
            btnAnuluj.Visible = vrpStart;

            SqlConnectionStringBuilder vrlCsb = new SqlConnectionStringBuilder(vrpCiagPolaczenia);
            txtSerwer.Text = vrlCsb.DataSource;
            txtLogin.Text = vrlCsb.UserID;
            txtHaslo.Text = vrlCsb.Password;
            chkWindows.Checked = vrlCsb.IntegratedSecurity;
            vrcBaza = vrlCsb.InitialCatalog;
        }

        /// <summary>
        /// Wykonuje w bazie kolejne pliki SQL z folderu, każdy podzielony na paczki wierszami 'GO'.
        /// </summary>
        public static void WykonajPliki(string vrpCiagPolaczenia, string vrpFolder, IEnumerable<string> vrpPliki)
        {
            using (SqlConnection cnn = new SqlConnection(vrpCiagPolaczenia))
            {
                cnn.Open();
                foreach (string vrlPlik in vrpPliki)
                {
                    string vrlTekst = File.ReadAllText(Path.Combine(vrpFolder, vrlPlik));
                    foreach (string vrlPaczka in Regex.Split(vrlTekst, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        if (vrlPaczka.Trim().Length > 0)
                            new SqlCommand(vrlPaczka, cnn).ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Ciąg połączenia z pól formularza; bez bazy, gdy vrpBaza jest null.
        /// </summary>
        private string CiagPolaczenia(string vrpBaza)
        {
            SqlConnectionStringBuilder vrlCsb = new SqlConnectionStringBuilder();
            vrlCsb.DataSource = txtSerwer.Text.Trim();
            if (vrpBaza != null)
                vrlCsb.InitialCatalog = vrpBaza;
            if (chkWindows.Checked)
                vrlCsb.IntegratedSecurity = true;
            else
            {
                vrlCsb.PersistSecurityInfo = true;
                vrlCsb.UserID = txtLogin.Text;
                vrlCsb.Password = txtHaslo.Text;
            }
            return vrlCsb.ConnectionString;
        }

        private bool Obslugiwana(InsertSystem vrpSystem)
        {
            return vrcSystem == InsertSystem.SubiektNavireo || vrpSystem == vrcSystem;
        }

        /// <summary>
        /// Zapisuje ciąg połączenia i Start = False w pliku konfiguracji programu.
        /// </summary>
        private void ZapiszConfig(string vrpCiagPolaczenia)
        {
            string vrlPlik = Path.Combine(Cl_Wspolna.SciezkaPobierz(), vrcPlikConfig); // ścieżka bezwzględna zostaje bez zmian
            XmlDocument vrlConfig = new XmlDocument();
            vrlConfig.Load(vrlPlik);
            vrlConfig.SelectSingleNode("/configuration/applicationSettings/*/setting[@name='elmeTiaConnectionString']/value").InnerText = vrpCiagPolaczenia;
            vrlConfig.SelectSingleNode("/configuration/applicationSettings/*/setting[@name='Start']/value").InnerText = "False";
            vrlConfig.Save(vrlPlik);
        }

        #region Zdarzenia kontrolek

        private void chkWindows_CheckedChanged(object sender, EventArgs e)
        {
            txtLogin.Enabled = !chkWindows.Checked;
            txtHaslo.Enabled = !chkWindows.Checked;
        }

        /// <summary>
        /// Wypełnia listę baz serwera należących do wybranego systemu InsERT.
        /// </summary>
        private void btnPolacz_Click(object sender, EventArgs e)
        {
            List<string> vrlNazwy = new List<string>();
            DataTable vrlBazy = new DataTable();
            vrlBazy.PrimaryKey = new DataColumn[] { vrlBazy.Columns.Add("name", typeof(string)) };
            try
            {
                using (SqlConnection cnn = new SqlConnection(CiagPolaczenia(null)))
                {
                    SqlCommand cmd = new SqlCommand("SELECT name FROM sys.databases", cnn);
                    cnn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            vrlNazwy.Add(reader.GetString(0));
                }
                foreach (string vrlNazwa in vrlNazwy)
                {
                    try
                    {
                        if (Obslugiwana(Cl_Wspolna.CheckSelectedDatabase(CiagPolaczenia(vrlNazwa))))
                            vrlBazy.Rows.Add(vrlNazwa);
                    }
                    catch (ArgumentException) // baza nieobsługiwana
                    {
                    }
                }
            }
            catch (SqlException ex)
            {
                Cl_Wspolna.Blad("Nie udało się połączyć z serwerem.\n" + ex.Message);
                return;
            }
            lueBaza.Properties.DataSource = vrlBazy;
            lueBaza.EditValue = vrlBazy.Rows.Contains(vrcBaza) ? vrcBaza : null; // baza z ciągu połączenia, jeśli jest na liście
            if (vrlBazy.Rows.Count == 0)
                Cl_Wspolna.Ostrzezenie("Na serwerze nie ma obsługiwanej bazy danych.");
        }

        /// <summary>
        /// Instaluje pliki SQL w wybranej bazie i zapisuje wybór w pliku konfiguracji.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lueBaza.EditValue == null || lueBaza.EditValue.ToString() == "")
            {
                Cl_Wspolna.Ostrzezenie("Nie wybrano bazy danych.");
                return;
            }
            string vrlCiagPolaczenia = CiagPolaczenia(lueBaza.EditValue.ToString());
            try
            {
                if (!Obslugiwana(Cl_Wspolna.CheckSelectedDatabase(vrlCiagPolaczenia)))
                    throw new ArgumentException("Wybrana baza danych jest nieobsługiwana.");
                WykonajPliki(vrlCiagPolaczenia, Cl_Wspolna.SciezkaPobierz(), vrcPliki);
                ZapiszConfig(vrlCiagPolaczenia);
            }
            catch (ArgumentException ex)
            {
                Cl_Wspolna.Ostrzezenie(ex.Message);
                return;
            }
            catch (Exception ex)
            {
                Cl_Wspolna.Blad(ex.Message);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void Frm_Start2_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (vrcRestartProgramu && DialogResult == DialogResult.OK)
                Cl_Wspolna.RestartProgramu();
        }

        #endregion Zdarzenia kontrolek
    }
}
