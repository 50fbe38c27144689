// Stand-in for Microsoft SQL Server (not the real product): runs T-SQL batches, stored procedures and
// the system procedures the project uses on one SQLite file per database.
using System.Globalization;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServer;

/// <summary>
/// SQL Server runs the statements inside BEGIN TRAN and ROLLBACK undoes them; here BEGIN TRAN,
/// COMMIT and ROLLBACK do nothing, so a rollback keeps every change.
/// </summary>
sealed class BladSql(int numer, string tekst) : Exception(tekst) { public int Numer = numer; }

/// <summary>A result column with its SQL Server type: i int, l bigint, b bit, m money, d decimal(P,S), f float, t datetime, s nvarchar.</summary>
sealed class Kolumna
{
    public string Nazwa; public char Typ; public byte P = 18, S; public bool Max;

    public static Kolumna Z(string nazwa, string typ)
    {
        string b = typ.ToLowerInvariant().Replace(" ", ""); int n = b.IndexOf('(');
        var k = new Kolumna { Nazwa = nazwa };
        k.Typ = (n < 0 ? b : b[..n]) switch
        {
            "int" or "integer" or "smallint" or "tinyint" => 'i', "bigint" => 'l', "bit" => 'b', "money" or "smallmoney" => 'm',
            "decimal" or "numeric" => 'd', "float" or "real" or "double" => 'f', "datetime" or "date" or "smalldatetime" or "datetime2" => 't', _ => 's'
        };
        if (k.Typ == 'd' && n > 0)
        {
            var a = b[(n + 1)..].TrimEnd(')').Split(',');
            k.P = byte.Parse(a[0]); k.S = a.Length > 1 ? byte.Parse(a[1]) : (byte)0;
        }
        return k;
    }
}

sealed class Wykonawca : IDisposable
{
    public string Baza; public bool NoCount;
    readonly SqliteConnection C; readonly sqlite3 H; readonly Polaczenie Wyj;
    static readonly StringComparer Bez = StringComparer.OrdinalIgnoreCase;

    public Wykonawca(string baza, Polaczenie wyj)
    {
        string sc = Serwer.Sciezka(baza) ?? throw new BladSql(4060, $"Cannot open database \"{baza}\" requested by the login. The login failed.");
        Baza = Path.GetFileNameWithoutExtension(sc); Wyj = wyj;
        C = new SqliteConnection($"Data Source={sc};Pooling=False"); C.Open(); H = C.Handle;
        raw.sqlite3_busy_timeout(H, 20000);
        C.CreateCollation("DT", (a, b) => string.CompareOrdinal(Dt(a), Dt(b)));
        // getdate here returns the current local time as text in yyyy-MM-dd HH:mm:ss.fff form,
        // while SQL Server's GETDATE returns a datetime value.
        C.CreateFunction("getdate", () => Data(DateTime.Now));
        // The property argument p is ignored: any database that has a file gives ONLINE and any
        // other gives null, whereas SQL Server's DATABASEPROPERTYEX returns the value of whichever
        // property is asked for.
        C.CreateFunction("databasepropertyex", (string n, string p) => Serwer.Sciezka(n) == null ? null : "ONLINE");
        Uruchom("CREATE TABLE IF NOT EXISTS sys_procedures (name varchar(128) COLLATE NOCASE PRIMARY KEY, definition varchar)", null);
        Uruchom("CREATE TABLE IF NOT EXISTS sys_extended_properties (class int, name varchar(128), value varchar)", null);
    }

    public void Dispose() => C.Dispose();

    static string Dt(string s) { s = s.Replace('T', ' '); return s.Length == 10 ? s + " 00:00:00.000" : s.Length == 19 ? s + ".000" : s; }
    public static string Data(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

    public void Wsad(string tekst, Dictionary<string, object> p, bool proc) => Wykonaj(Tlumacz.Tokeny(tekst), p, proc);

    void Wykonaj(List<T> t, Dictionary<string, object> p, bool proc) { for (int i = 0; i < t.Count;) Instrukcja(t, ref i, p, proc, true); }

    void Instrukcja(List<T> t, ref int i, Dictionary<string, object> p, bool proc, bool tak)
    {
        if (t[i].Jest(";")) { i++; return; }
        if (t[i].Jest("IF"))
        {
            int k = Tlumacz.Koniec(t, i);
            bool w = tak && Zapytanie(Tlumacz.Tokeny("SELECT CASE WHEN").Concat(t.GetRange(i + 1, k - i - 1)).Concat(Tlumacz.Tokeny("THEN 1 ELSE 0 END")).ToList(), p, proc, false) is 1L;
            i = k; Instrukcja(t, ref i, p, proc, w);
            if (i < t.Count && t[i].Jest("ELSE")) { i++; Instrukcja(t, ref i, p, proc, tak && !w); }
            return;
        }
        if (t[i].Jest("BEGIN") && !(i + 1 < t.Count && t[i + 1].Jest("TRAN", "TRANSACTION")))
        {
            for (i++; i < t.Count && !t[i].Jest("END");) Instrukcja(t, ref i, p, proc, tak);
            i++; return;
        }
        int e = Tlumacz.Koniec(t, i); var s = t.GetRange(i, e - i); i = e;
        if (i < t.Count && t[i].Jest(";")) i++;
        if (tak) Prosta(s, p, proc);
    }

    void Prosta(List<T> s, Dictionary<string, object> p, bool proc)
    {
        string a = s[0].S.ToUpperInvariant(), b = s.Count > 1 ? s[1].S.ToUpperInvariant() : "";
        // Only SET NOCOUNT has an effect here; every other SET option is accepted and ignored,
        // while SQL Server applies it.
        if (a == "SET") { if (b == "NOCOUNT") NoCount = s[2].Jest("ON"); return; }
        // PRINT sends no message here, unlike SQL Server, which returns the text to the client as
        // an informational message.
        if (a is "BEGIN" or "COMMIT" or "ROLLBACK" or "PRINT") return;
        if (a is "CREATE" or "ALTER" && b is "PROC" or "PROCEDURE")
        {
            int i = 2; while (i + 1 < s.Count && s[i + 1].Jest(".")) i += 2;
            string n = s[i].S;
            if (a == "CREATE" && Uruchom("SELECT 1 FROM sys_procedures WHERE name = @n", new(Bez) { ["n"] = n }).w.Count > 0)
                throw new BladSql(2714, $"There is already an object named '{n}' in the database.");
            // ALTER PROCEDURE on a name that is not stored creates the procedure here, whereas SQL
            // Server refuses to alter an object that does not exist.
            Uruchom("INSERT OR REPLACE INTO sys_procedures VALUES (@n, @d)", new(Bez) { ["n"] = n, ["d"] = Tlumacz.Sql(s) });
            Wyj?.Done(proc, -1, 0); return;
        }
        if (a == "DROP" && b is "PROC" or "PROCEDURE")
        {
            bool jesli = s.Count > 3 && s[2].Jest("IF");
            foreach (var d in Tlumacz.Podziel(s, jesli ? 4 : 2, s.Count))
                if (Uruchom("DELETE FROM sys_procedures WHERE name = @n", new(Bez) { ["n"] = d[^1].S }).zm == 0 && !jesli)
                    throw new BladSql(3701, $"Cannot drop the procedure '{d[^1].S}', because it does not exist or you do not have permission.");
            Wyj?.Done(proc, -1, 0); return;
        }
        if (a is "EXEC" or "EXECUTE") { Exec(s, p, proc); return; }
        Zapytanie(s, p, proc, true);
    }

    void Exec(List<T> s, Dictionary<string, object> p, bool proc)
    {
        int i = 1; string n = s[i++].S;
        while (i < s.Count && s[i].Jest(".")) { i++; if (i < s.Count && s[i].Id) n = s[i++].S; }
        var poz = new List<object>(); var naz = new Dictionary<string, object>(Bez);
        foreach (var a in Tlumacz.Podziel(s, i, s.Count).Where(x => x.Count > 0))
            if (a.Count > 2 && a[0].R == R.Zmienna && a[1].Jest("=")) naz[a[0].S[1..]] = Stala(a, 2, p); else poz.Add(Stala(a, 0, p));
        switch (n.ToLowerInvariant())
        {
            case "sp_msforeachdb":
                foreach (var b in Serwer.Bazy()) Wsad(((string)poz[0]).Replace("?", b), p, true);
                break;
            case "sp_addextendedproperty":
                Uruchom("INSERT INTO sys_extended_properties VALUES (0, @n, @v)", new(Bez)
                    { ["n"] = naz.GetValueOrDefault("name") ?? poz[0], ["v"] = naz.GetValueOrDefault("value") ?? poz.ElementAtOrDefault(1) });
                break;
            default: Procedura(n, naz, poz); break;
        }
        Wyj?.Status(0, true);
    }

    static object Stala(List<T> a, int j, Dictionary<string, object> p)
    {
        T x = a[j];
        if (x.Jest("-")) return -Convert.ToDecimal(Stala(a, j + 1, p));
        if (x.R == R.Liczba) return x.S.Contains('.') ? decimal.Parse(x.S, CultureInfo.InvariantCulture) : long.Parse(x.S);
        if (x.R == R.Zmienna) return p != null && p.TryGetValue(x.S[1..], out var v) ? v : throw new BladSql(137, $"Must declare the scalar variable \"{x.S}\".");
        return x.Jest("NULL") ? null : x.S;
    }

    /// <summary>Runs a stored procedure kept in sys_procedures with named (RPC) or positional (EXEC) arguments.</summary>
    public void Procedura(string nazwa, Dictionary<string, object> naz, List<object> poz)
    {
        var r = Uruchom("SELECT definition FROM sys_procedures WHERE name = @n", new(Bez) { ["n"] = nazwa });
        if (r.w.Count == 0) throw new BladSql(2812, $"Could not find stored procedure '{nazwa}'.");
        var t = Tlumacz.Tokeny((string)r.w[0][0]);
        int i = 2; while (i + 1 < t.Count && t[i + 1].Jest(".")) i += 2;
        int a = ++i;
        for (int g = 0; !(g == 0 && t[i].Jest("AS")); i++) if (t[i].Jest("(")) g++; else if (t[i].Jest(")")) g--;
        var dek = t.GetRange(a, i - a);
        if (dek.Count > 0 && dek[0].Jest("(") && Tlumacz.Zamkniecie(dek, 0) == dek.Count - 1) dek = dek[1..^1];
        var par = new Dictionary<string, object>(Bez); int nr = 0;
        foreach (var d in Tlumacz.Podziel(dek, 0, dek.Count).Where(x => x.Count > 0))
        {
            string n = d[0].S[1..]; int e = d.FindIndex(x => x.Jest("="));
            if (!naz.TryGetValue(n, out var v))
                v = nr < poz.Count ? poz[nr] : e >= 0 ? Stala(d, e + 1, null)
                    : throw new BladSql(201, $"Procedure or function '{nazwa}' expects parameter '@{n}', which was not supplied.");
            nr++;
            par[n] = v is DBNull ? null : v;
        }
        bool nc = NoCount;
        try { Wykonaj(t.GetRange(i + 1, t.Count - i - 1), par, true); } finally { NoCount = nc; }
    }

    /// <summary>Translates and runs one statement; sends its result (wyslij) or returns its first value.</summary>
    object Zapytanie(List<T> s, Dictionary<string, object> p, bool proc, bool wyslij)
    {
        var cel = new Cel(); string sql = Tlumacz.Przeloz(s, Baza, cel);
        if (cel.SysBazy)
        {
            Uruchom("CREATE TEMP TABLE IF NOT EXISTS sys_databases (name nvarchar(128) COLLATE NOCASE, database_id int, state_desc nvarchar(60))", null);
            Uruchom("DELETE FROM temp.sys_databases", null);
            int nr = 0;
            foreach (var b in Serwer.Bazy())
                Uruchom("INSERT INTO temp.sys_databases VALUES (@n, @i, 'ONLINE')", new(Bez) { ["n"] = b, ["i"] = (long)(nr++ == 0 ? 1 : nr + 3) });
        }
        var dol = cel.Dolacz.Distinct(Bez).ToList();
        foreach (var d in dol)
            Uruchom($"ATTACH '{(Serwer.Sciezka(d) ?? throw new BladSql(911, $"Database '{d}' does not exist. Make sure that the name is entered correctly.")).Replace("'", "''")}' AS \"{d}\"", null);
        try
        {
            var r = Uruchom(sql, p);
            if (!wyslij) return r.w?.FirstOrDefault()?[0];
            if (r.w == null) { Wyj?.Done(proc, s[0].Jest("INSERT", "UPDATE", "DELETE") && !NoCount ? r.zm : -1, 0xC3); return null; }
            var opis = Tlumacz.Kolumny(s, TypKolumny);
            bool pozycja = opis.Count == r.n.Length && opis.All(x => x.Nazwa != "*");
            var k = new Kolumna[r.n.Length];
            for (int i = 0; i < k.Length; i++)
            {
                var o = pozycja ? opis[i] : opis.FirstOrDefault(x => Bez.Equals(x.Nazwa, r.n[i]));
                string typ = o.Typ ?? r.t[i] ?? r.w.Select(x => x[i]).FirstOrDefault(x => x != null) switch
                {
                    long l => l is > int.MaxValue or < int.MinValue ? "bigint" : "int", double => "float", _ => "nvarchar"
                };
                k[i] = Kolumna.Z(pozycja && o.Nazwa == null && o.Wyr ? "" : r.n[i], typ);
                k[i].Max = k[i].Typ == 's' && r.w.Any(x => x[i] is string z && z.Length > 4000);
            }
            Wyj?.Wynik(k, r.w, proc, NoCount);
            return null;
        }
        finally { foreach (var d in dol) Uruchom($"DETACH \"{d}\"", null); }
    }

    string TypKolumny(string kolumna) => Uruchom("SELECT p.type FROM sqlite_master m JOIN pragma_table_info(m.name) p " +
        "WHERE m.type = 'table' AND p.name = @n COLLATE NOCASE LIMIT 1", new(Bez) { ["n"] = kolumna }).w.FirstOrDefault()?[0] as string;

    /// <summary>One SQLite statement: column names, declared types, rows (null when it has no columns), changes.</summary>
    (string[] n, string[] t, List<object[]> w, int zm) Uruchom(string sql, Dictionary<string, object> p)
    {
        // Every statement SQLite cannot prepare, including one that names an unknown table, is
        // reported here as error 102 with SQLite's own message; SQL Server uses separate error
        // numbers for these cases, such as 208 for an unknown object.
        if (raw.sqlite3_prepare_v2(H, sql, out sqlite3_stmt st, out string _) != raw.SQLITE_OK) throw new BladSql(102, raw.sqlite3_errmsg(H).utf8_to_string());
        try
        {
            for (int i = 1; i <= raw.sqlite3_bind_parameter_count(st); i++)
            {
                string n = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                if (p == null || !p.TryGetValue(n[1..], out var v)) throw new BladSql(137, $"Must declare the scalar variable \"{n}\".");
                switch (v)
                {
                    case null or DBNull: raw.sqlite3_bind_null(st, i); break;
                    case bool x: raw.sqlite3_bind_int64(st, i, x ? 1 : 0); break;
                    case long or int or short or byte: raw.sqlite3_bind_int64(st, i, Convert.ToInt64(v)); break;
                    case double or float or decimal: raw.sqlite3_bind_double(st, i, Convert.ToDouble(v)); break;
                    case DateTime d: raw.sqlite3_bind_text(st, i, Data(d)); break;
                    case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
                    default: raw.sqlite3_bind_text(st, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
                }
            }
            int ile = raw.sqlite3_column_count(st), rc;
            var nazwy = new string[ile]; var typy = new string[ile];
            for (int i = 0; i < ile; i++) { nazwy[i] = raw.sqlite3_column_name(st, i).utf8_to_string(); typy[i] = raw.sqlite3_column_decltype(st, i).utf8_to_string(); }
            var w = new List<object[]>();
            while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
            {
                var r = new object[ile];
                for (int i = 0; i < ile; i++)
                    r[i] = raw.sqlite3_column_type(st, i) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i), raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(), raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(), _ => null
                    };
                w.Add(r);
            }
            if (rc != raw.SQLITE_DONE) throw new BladSql(50000, raw.sqlite3_errmsg(H).utf8_to_string());
            return (nazwy, typy, ile == 0 ? null : w, raw.sqlite3_changes(H));
        }
        finally { raw.sqlite3_finalize(st); }
    }

    /// <summary>#temp tables now on this connection (SQLite keeps them in its temp schema).</summary>
    public HashSet<string> Tymczasowe() => Uruchom("SELECT name FROM sqlite_temp_master WHERE type = 'table' AND name LIKE '#%'", null).w.Select(x => (string)x[0]).ToHashSet();

    /// <summary>Drops #temp tables that were not there before (end of sp_executesql / procedure, or connection reset).</summary>
    public void Usun(HashSet<string> byly) { foreach (var n in Tymczasowe().Except(byly ?? new())) Uruchom($"DROP TABLE temp.\"{n}\"", null); if (byly == null) NoCount = false; }
}
