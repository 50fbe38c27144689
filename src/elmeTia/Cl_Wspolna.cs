/*
 * Holds shared static settings and helpers used across the program's forms. The settings are the
 * program name, the user, the connection string and the SQL script list. The helpers show
 * DevExpress message boxes titled with vrsProgramNazwa, export a grid to CSV or print preview,
 * open the entity-selection and connection dialogs, restart the application, and detect which
 * InsertSystem a database belongs to. WybierzPodmiot passes vrsPliki, vrsPlikConfig and
 * vrsCiagPolaczenia to Frm_Start2, so these must hold their final values before it is called.
 * CurrentSystem is only stored here; this class never assigns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Data;
using DevExpress.XtraGrid.Columns;
using InsERT;

namespace elmeTia
{
	internal static class Cl_Wspolna
	{
		#region ZMIENNE GLOBALNE

		public static string vrsProgramNazwa = "valvaNo - Faktury zbiorcze";
        public static string vrsProgramNazwaLicencja = "FakturyZbiorcze2.0";

        public static int vrsProgramId = 21;
        public static int vrsUzytkownikId = 1;
        public static string vrsUzytkownikNazwa = "";
        public static string vrsUzytkownikHaslo = "";
        public static string vrsUzytkownikNazwaSub = "";
        public static string vrsUzytkownikHasloSub = "";
        public static byte? vrsUzytkownikTyp = 1;
        public static string vrsWersja = "2.0.6";
        /// <summary>
        /// Script file names passed unchanged to Frm_Start2 by WybierzPodmiot, together with
        /// vrsPlikConfig.
        /// </summary>
        public static List<string> vrsPliki = new List<string>() { "FakturyZbiorczeS.sql", "WariantyS.sql", "KontrahentS.sql", "ParametrS.sql" };
        public static string vrsPlikConfig = "FakturyZbiorcze.exe.config";

        /// <summary>
        /// Starts empty, and WybierzPodmiot hands its current value to Frm_Start2, so whatever
        /// fills it must do so before that call.
        /// </summary>
        public static string vrsCiagPolaczenia = "";

        public static bool vrsSfera = false;
        #endregion

        public static InsertSystem CurrentSystem
        {
            get;
            set;
        }

        public static string SciezkaPobierz()
		{
			return Application.StartupPath;
		}

		public static void Komunikat(string vrpKomunikat)
		{
			XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		public static void Blad(string vrpKomunikat)
		{
			XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void Ostrzezenie(string vrpKomunikat)
		{
			XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static bool Pytanie(string vrpKomunikat)
		{
			return Pytanie(vrpKomunikat, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Returns true only for Yes; choosing No or closing the box gives false.
		/// </summary>
		public static bool Pytanie(string vrpKomunikat, MessageBoxIcon vrpIkona)
		{
			DialogResult vrtWynik = XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.YesNo, vrpIkona);
			if (vrtWynik == DialogResult.Yes) return true;
			return false;
		}

		/// <summary>
		/// With vrpWydruk true, only the grid's print preview opens. Otherwise the user picks a
		/// file and the grid is written as text with semicolons between fields.
		/// </summary>
		public static void Eksport(GridControl vrpGrid, bool vrpWydruk)
		{
			if (vrpWydruk)
			{
				vrpGrid.ShowPrintPreview();
				return;
			}
			SaveFileDialog sfdlg = new SaveFileDialog();
			sfdlg.Filter = "Pliki CSV(*.csv)|*.csv|Wszystkie pliki(*.*)|*.*";
			sfdlg.ShowDialog();
			sfdlg.OverwritePrompt = false;
			String sfn = sfdlg.FileName;
			// An empty file name, for example after cancelling the dialog, ends the method
			// silently. Any exception thrown during the export is shown as a message instead of
			// being passed on.
			if (sfn.Length > 0)
			{
				//opcje eksportu
				try
				{
					TextExportOptions txo = new TextExportOptions(";");
					vrpGrid.ExportToText(sfn, txo);
					Komunikat("Eksport do pliku " + sfn + " zakończył się powodzeniem.");
				}
				catch
				{
					Komunikat("Eksport nie powiódł się.");
				}
			}
		}

        /// <summary>
        /// Metoda pobiera wybrany podmiot.
        /// </summary>
        /// <param name="vrpStart">Określa dostępność przycisku 'Anuluj'.</param>
        /// <param name="vrpRestartProgramu">Określa zachowanie po wyborze podmiotu i kliknięciu przycisku 'OK'.</param>
        public static void WybierzPodmiot(bool vrpStart, bool vrpRestartProgramu)
        {
            // The two-argument form always opens the selection dialog for
            // InsertSystem.SubiektNavireo.
            WybierzPodmiot(vrpStart, vrpRestartProgramu, InsertSystem.SubiektNavireo);
        }

        /// <summary>
        /// Metoda pobiera wybrany podmiot.
        /// </summary>
        /// <param name="vrpStart">Określa dostępność przycisku 'Anuluj'.</param>
        /// <param name="vrpRestartProgramu">Określa zachowanie po wyborze podmiotu i kliknięciu przycisku 'OK'.</param>
        /// <param name="vrpSystem">Określa, która aplikacja ma być startowana ekranem do wyboru podmiotu.</param>
        public static void WybierzPodmiot(bool vrpStart, bool vrpRestartProgramu, InsertSystem vrpSystem)
        {
            // The using block disposes the dialog once ShowDialog returns; what happens with the
            // chosen entity is decided inside Frm_Start2.
            using (Frm_Start2 frmPodmiot = new Frm_Start2(vrsPliki, vrsPlikConfig, vrpStart, vrsCiagPolaczenia, vrpRestartProgramu, vrpSystem))
            {
                frmPodmiot.ShowDialog();
            }
        }

        /// <summary>
        /// Zamyka otwarte okna modalne i uruchamia program ponownie, gdy się zakończy (po Application.Exit).
        /// Application.Restart wywołany w pętli modalnej kończyłby pod Mono tylko tę pętlę, a pierwsza kopia
        /// programu nie kończyłaby się.
        /// </summary>
        public static void RestartProgramu()
        {
            EventHandler vrlRestart = null;
            // The handler removes itself before calling Restart, so a later ApplicationExit does
            // not start the program a second time.
            vrlRestart = delegate { Application.ApplicationExit -= vrlRestart; Application.Restart(); };
            Application.ApplicationExit += vrlRestart;
            foreach (Form vrlOkno in Application.OpenForms.Cast<Form>().ToList()) // zamknięcie zmienia listę
                if (vrlOkno.Modal && vrlOkno.Visible)
                    vrlOkno.DialogResult = DialogResult.Cancel;
        }

		public static void WczytajPodmiotLicencje()
		{
			using (Frm_Podlaczenie frmPodlaczenie = new Frm_Podlaczenie())
			{
				frmPodlaczenie.ShowDialog();
			}
		}

        /// <summary>
        /// Finds which system owns the database named by the connection string's InitialCatalog.
        /// The query copies database-level extended properties of every database into a temp table.
        /// It then keeps ONLINE databases carrying inspdm or inspdmQuattro whose name ends with the
        /// catalog, so catalog "ABC" matches both "ABC" and "XABC". Each row read overwrites the
        /// result, so the last matching row decides: inspdm gives SubiektGT and any other property
        /// gives Navireo.
        /// </summary>
        public static InsertSystem CheckSelectedDatabase(string vrpConnectionString)
        {
			String sqlText;
            InsertSystem system = InsertSystem.SubiektNavireo;
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(vrpConnectionString);

            sqlText = "CREATE TABLE #EP " +
                "(DatabaseName varchar(255), PropertyName varchar(max), PropertyValue varchar(max)) " +
                "EXEC sp_msforeachdb 'INSERT INTO #EP SELECT ''?'' AS DatabaseName, CAST(name AS varchar), CAST(Value AS varchar) " +
                "FROM [?].sys.extended_properties WHERE class=0' " +
                "SELECT db.Name, #EP.PropertyName, #EP.PropertyValue " +
                "FROM sys.databases db " +
                "LEFT OUTER JOIN #EP ON db.name = #EP.DatabaseName " +
                "WHERE databasepropertyex(db.Name, 'status' ) = 'ONLINE' AND #EP.PropertyName IN ('inspdm', 'inspdmQuattro')" +
                    "AND db.Name LIKE '%' + @nazwaBazy";

            using (SqlConnection cnn = new SqlConnection(vrpConnectionString))
            {
                SqlCommand cmd = cnn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sqlText;
                // The catalog name is bound as a parameter rather than concatenated into the SQL
                // text.
                cmd.Parameters.AddWithValue("@nazwaBazy", csb.InitialCatalog);

                cnn.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // Index 1 is PropertyName, the second column of the final SELECT.
                    string wlasciwosc = reader[1].ToString();
                    if (wlasciwosc == "inspdm")
                        system = InsertSystem.SubiektGT;
                    else
                    	system = InsertSystem.Navireo;
				}
			}

            // SubiektNavireo is left over only when no row was read, so an unmatched database ends
            // in an ArgumentException rather than a return value.
            if(system == InsertSystem.SubiektNavireo)
                throw new ArgumentException("Wybrana baza danych jest nieobsługiwana.");

            return system;
		}
	}
}
