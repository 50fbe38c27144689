// Stand-in for Microsoft SQL Server (not the real product): a TDS server on 127.0.0.1 that keeps each
// database in one SQLite file of the data folder and fills an empty folder with the sample databases of Dane/.
// Start: dotnet SqlServer.dll --port 14330 --data <folder> --login sa --password Sfera.2024
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer;

static class Serwer
{
    public static string Folder = "dane", Login = "sa", Haslo = "";
    public static Encoding Kodowanie;

    static void Main(string[] a)
    {
        int port = 14330;
        for (int i = 0; i + 1 < a.Length; i += 2)
            switch (a[i])
            {
                case "--port": port = int.Parse(a[i + 1]); break;
                case "--data": Folder = Path.GetFullPath(a[i + 1]); break;
                case "--login": Login = a[i + 1]; break;
                case "--password": Haslo = a[i + 1]; break;
            }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Kodowanie = Encoding.GetEncoding(1250);
        SQLitePCL.Batteries_V2.Init();
        Directory.CreateDirectory(Folder);
        if (Bazy().Length == 0) Zaladuj();
        if (Sciezka("master") == null) Nowa("master");
        foreach (var b in Bazy()) new Wykonawca(b, null).Dispose();   // the stand-in's own sys tables in every database
        var l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        for (;;)
        {
            var k = l.AcceptTcpClient(); k.NoDelay = true;
            new Thread(new Polaczenie(k).Obsluz) { IsBackground = true }.Start();
        }
    }

    /// <summary>Databases: the *.db files of the data folder, master first.</summary>
    public static string[] Bazy() => Directory.GetFiles(Folder).Where(f => Path.GetExtension(f) == ".db").Select(Path.GetFileNameWithoutExtension)
        .OrderBy(n => n != "master").ThenBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();

    public static string Sciezka(string baza) => Bazy().Where(b => b.Equals(baza, StringComparison.OrdinalIgnoreCase))
        .Select(b => Path.Combine(Folder, b + ".db")).FirstOrDefault();

    static void Nowa(string baza)
    {
        using var c = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={Path.Combine(Folder, baza + ".db")};Pooling=False");
        c.Open();
        using var k = c.CreateCommand(); k.CommandText = "PRAGMA journal_mode=WAL"; k.ExecuteNonQuery();
    }

    /// <summary>Each Dane/X.sql (not starting with '_') becomes database X; a line ":r file" includes a shared file; GO splits batches.</summary>
    static void Zaladuj()
    {
        string dane = Path.Combine(AppContext.BaseDirectory, "Dane");
        Nowa("master");
        foreach (var f in Directory.GetFiles(dane, "*.sql").Where(f => !Path.GetFileName(f).StartsWith('_')).Order())
        {
            string baza = Path.GetFileNameWithoutExtension(f);
            Nowa(baza);
            string tekst = string.Join("\n", File.ReadAllLines(f).Select(x => x.StartsWith(":r ") ? File.ReadAllText(Path.Combine(dane, x[3..].Trim())) : x));
            using var w = new Wykonawca(baza, null);
            foreach (var b in Regex.Split(tekst, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(b => b.Trim() != ""))
                w.Wsad(b, null, false);
        }
    }
}
