/*
 * Runs a local SQL server as a child dotnet process for the "Baza" collection, or for one test
 * class instance. It waits for the process to report that it is listening, installs the program's
 * procedure files into both sample databases and points the program at the first one. The port is
 * a static field, so creating an instance sends every later CiagPolaczenia call to the newest
 * server. Dispose stops the process and deletes its data folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using elmeTia;
using Xunit;

namespace FakturyZbiorcze.Tests
{
    /// <summary>
    /// Ties the collection name used by [Collection("Baza")] to one shared SerwerSql. It is created
    /// before the first test in the collection and disposed after the last.
    /// </summary>
    [CollectionDefinition("Baza")]
    public class BazaKolekcja : ICollectionFixture<SerwerSql> { }

    /// <summary>
    /// Uruchamia zastępczy SQL Server (stubs/SqlServer) na wolnym porcie ze świeżymi danymi
    /// przykładowymi, instaluje procedury programu tak jak wybór bazy (Frm_Start2.WykonajPliki)
    /// i kieruje program na bazę FirmaGT.
    /// </summary>
    public class SerwerSql : IDisposable
    {
        public const string Login = "sa";
        public const string Haslo = "Sfera.2024";
        /// <summary>
        /// Static so the static helpers can build connection strings. Each constructor overwrites
        /// it.
        /// </summary>
        private static int vrcPort;
        private readonly Process vrcProces;
        private readonly string vrcFolder;

        public SerwerSql()
        {
            // WolnyPort stops its listener before returning, so the port is free only until the
            // server binds it.
            vrcPort = WolnyPort();
            vrcFolder = Path.Combine(Path.GetTempPath(), "fz-sql-" + Guid.NewGuid().ToString("N"));
            string vrlRepo = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it finds the folder that contains
            // "stubs".
            while (!Directory.Exists(Path.Combine(vrlRepo, "stubs")))
                vrlRepo = Path.GetDirectoryName(vrlRepo);
            string vrlSerwer = Path.Combine(vrlRepo, "stubs", "SqlServer", "bin", "Release", "net10.0", "SqlServer.dll");
            ProcessStartInfo vrlStart = new ProcessStartInfo("dotnet",
                string.Format("\"{0}\" --port {1} --data \"{2}\" --login {3} --password {4}", vrlSerwer, vrcPort, vrcFolder, Login, Haslo));
            vrlStart.UseShellExecute = false;
            vrlStart.RedirectStandardOutput = true;
            vrcProces = Process.Start(vrlStart);
            string vrlLinia;
            // Reads output lines until one contains "listening". A null line means the process
            // ended first.
            while ((vrlLinia = vrcProces.StandardOutput.ReadLine()) != null && !vrlLinia.Contains("listening")) { }
            if (vrlLinia == null)
                throw new InvalidOperationException("Zastępczy SQL Server nie wystartował.");
            // Keeps reading the rest of the output in the background, so a full pipe cannot block
            // the server.
            vrcProces.StandardOutput.ReadToEndAsync();

            // Runs the same procedure files that the database selection window runs, in both
            // databases.
            foreach (string vrlBaza in new[] { "FirmaGT", "FirmaNavireo" })
                Frm_Start2.WykonajPliki(CiagPolaczenia(vrlBaza), AppDomain.CurrentDomain.BaseDirectory, Cl_Wspolna.vrsPliki);
            UstawBaze("FirmaGT");
        }

        public static string CiagPolaczenia(string vrpBaza)
        {
            // Always uses the loopback address, the current port and SQL login. The name is
            // inserted as given, so an empty name leaves Initial Catalog empty.
            return string.Format("Data Source=127.0.0.1,{0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}",
                vrcPort, vrpBaza, Login, Haslo);
        }

        /// <summary>
        /// Kieruje program (ustawienie, Cl_Wspolna, adaptery) na wskazaną bazę.
        /// </summary>
        public static void UstawBaze(string vrpBaza)
        {
            Properties.Settings.Default["elmeTiaConnectionString"] = CiagPolaczenia(vrpBaza);
            Cl_Wspolna.vrsCiagPolaczenia = CiagPolaczenia(vrpBaza);
        }

        public static DataTable Zapytanie(string vrpSql, params SqlParameter[] vrpParametry)
        {
            // Queries go to whatever database Cl_Wspolna points at now, not always FirmaGT.
            using (SqlConnection vrlPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand vrlPolecenie = new SqlCommand(vrpSql, vrlPolaczenie))
            {
                vrlPolecenie.Parameters.AddRange(vrpParametry);
                DataTable vrlTabela = new DataTable();
                new SqlDataAdapter(vrlPolecenie).Fill(vrlTabela);
                return vrlTabela;
            }
        }

        private static int WolnyPort()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            TcpListener vrlNasluch = new TcpListener(IPAddress.Loopback, 0);
            vrlNasluch.Start();
            int vrlPort = ((IPEndPoint)vrlNasluch.LocalEndpoint).Port;
            vrlNasluch.Stop();
            return vrlPort;
        }

        public void Dispose()
        {
            // Kills the process only if it is still running and waits up to five seconds. An
            // IOException from a folder still in use is ignored.
            if (!vrcProces.HasExited)
                vrcProces.Kill();
            vrcProces.WaitForExit(5000);
            try { Directory.Delete(vrcFolder, true); } catch (IOException) { }
        }
    }
}
