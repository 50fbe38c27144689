// Stand-in for Microsoft SQL Server (not the real product): the one place that reads T-SQL and rewrites
// the forms this project sends (see the T-SQL dialect in the project's contracts) into SQLite SQL.
using System.Text;

namespace SqlServer;

enum R { Slowo, Nazwa, Tekst, Liczba, Zmienna, Znak }

readonly record struct T(R R, string S)
{
    public bool Jest(params string[] s) => R is R.Slowo or R.Znak && s.Contains(S, StringComparer.OrdinalIgnoreCase);
    public bool Id => R is R.Slowo or R.Nazwa;
}

/// <summary>What a translated statement needs besides its text: other databases attached, sys.databases filled.</summary>
sealed class Cel { public List<string> Dolacz = new(); public bool SysBazy; }

static class Tlumacz
{
    static readonly string[] Poczatki = { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "EXEC", "EXECUTE", "IF", "ELSE",
        "BEGIN", "END", "SET", "DECLARE", "PRINT", "RETURN", "USE", "TRUNCATE", "COMMIT", "ROLLBACK", "WHILE" };

    public static List<T> Tokeny(string s)
    {
        var w = new List<T>(); int i = 0;
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && At(s, i + 1) == '*') { int k = s.IndexOf("*/", i + 2); i = k < 0 ? s.Length : k + 2; continue; }
            if (c is 'N' or 'n' && At(s, i + 1) == '\'') c = s[++i];
            if (c is '\'' or '[' or '"')
            {
                char z = c == '[' ? ']' : c; var b = new StringBuilder(); i++;
                while (i < s.Length)
                {
                    if (s[i] == z) { if (At(s, i + 1) == z) { b.Append(z); i += 2; continue; } i++; break; }
                    b.Append(s[i++]);
                }
                w.Add(new T(c == '\'' ? R.Tekst : R.Nazwa, b.ToString())); continue;
            }
            int j = i + 1;
            // Only digits and dots make up a number. An exponent such as 1E5, which SQL Server
            // reads as a float literal, splits into the number 1 and the word E5.
            if (char.IsDigit(c) || c == '.' && char.IsDigit(At(s, j)))
            {
                while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                w.Add(new T(R.Liczba, s[i..j])); i = j; continue;
            }
            if (char.IsLetter(c) || c is '_' or '#' or '@')
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '#' or '@' or '$')) j++;
                w.Add(new T(c == '@' ? R.Zmienna : R.Slowo, s[i..j])); i = j; continue;
            }
            string d = j < s.Length ? s.Substring(i, 2) : "";
            if (d is "<=" or ">=" or "<>" or "!=" or "||") { w.Add(new T(R.Znak, d)); i += 2; continue; }
            w.Add(new T(R.Znak, c.ToString())); i++;
        }
        return w;
    }

    static char At(string s, int i) => i < s.Length ? s[i] : '\0';

    /// <summary>Tokens back to text (SQLite reads it, and so does Tokeny for stored procedure texts).</summary>
    public static string Sql(IEnumerable<T> t) => string.Join(" ", t.Select(x => x.R switch
    {
        R.Tekst => "'" + x.S.Replace("'", "''") + "'",
        R.Nazwa => "\"" + x.S.Replace("\"", "\"\"") + "\"",
        R.Slowo when x.S.StartsWith('#') => "\"" + x.S + "\"",
        _ => x.S
    }));

    static T W(string s) => new(R.Slowo, s);

    public static int Zamkniecie(List<T> t, int i)
    {
        for (int g = 0; i < t.Count; i++)
            if (t[i].Jest("(")) g++; else if (t[i].Jest(")") && --g == 0) return i;
        throw new BladSql(102, "Incorrect syntax: missing ')'.");
    }

    /// <summary>Splits t[a..b) at commas outside parentheses.</summary>
    public static List<List<T>> Podziel(List<T> t, int a, int b)
    {
        var w = new List<List<T>> { new() }; int g = 0;
        for (int i = a; i < b; i++)
        {
            if (t[i].Jest("(")) g++; else if (t[i].Jest(")")) g--;
            if (g == 0 && t[i].Jest(",")) w.Add(new()); else w[^1].Add(t[i]);
        }
        return w;
    }

    /// <summary>End (exclusive) of the statement starting at i: T-SQL needs no ';', so the next statement keyword ends it.</summary>
    public static int Koniec(List<T> t, int i)
    {
        if (t[i].Jest("CREATE", "ALTER") && i + 1 < t.Count && t[i + 1].Jest("PROC", "PROCEDURE")) return t.Count;
        bool insert = t[i].Jest("INSERT"), update = t[i].Jest("UPDATE"), create = t[i].Jest("CREATE"), zrodlo = false, set = false;
        int g = 0, przypadki = 0, j = i + 1;
        for (; j < t.Count; j++)
        {
            T u = t[j];
            if (u.Jest("(")) g++; else if (u.Jest(")")) g--;
            if (g != 0 || u.R != R.Slowo && !u.Jest(";")) continue;
            if (u.Jest(";")) break;
            if (u.Jest("CASE")) przypadki++;
            else if (u.Jest("END", "ELSE") && przypadki > 0) { if (u.Jest("END")) przypadki--; }
            else if (u.Jest("VALUES")) zrodlo = true;
            else if (u.Jest("SELECT") && (t[j - 1].Jest("UNION", "ALL", "EXCEPT", "INTERSECT") || create && t[j - 1].Jest("AS") || insert && !zrodlo)) zrodlo = true;
            else if (u.Jest("SET") && update && !set) set = true;
            else if (u.Jest("IF") && t[j - 1].Jest("PROC", "PROCEDURE", "TABLE")) continue;
            else if (u.Jest(Poczatki)) break;
        }
        return j;
    }

    /// <summary>One T-SQL statement (SELECT/INSERT/UPDATE/DELETE/CREATE TABLE/DROP TABLE/...) as SQLite SQL.</summary>
    public static string Przeloz(List<T> we, string baza, Cel cel)
    {
        var t = we.Count > 3 && we[0].Jest("CREATE") && we[1].Jest("TABLE") ? Tabela(we) : we;
        var o = new List<T>(); var limity = new Stack<(int, List<T>)>(); var rzuty = new Dictionary<int, int>(); int g = 0;
        for (int i = 0; i < t.Count; i++)
        {
            T x = t[i], nast = i + 1 < t.Count ? t[i + 1] : default;
            if (x.Jest("(") && i + 2 < t.Count && nast.Jest("max") && t[i + 2].Jest(")")) { i += 2; continue; }
            if (x.Jest("(")) g++;
            if (x.Jest(")"))
            {
                if (limity.Count > 0 && limity.Peek().Item1 == g) { o.Add(W("LIMIT")); o.AddRange(limity.Pop().Item2); }
                g--;
            }
            if (rzuty.TryGetValue(i, out int k))
            {   // CAST(x AS type): SQLite has no date type, and no (max)
                string typ = Sql(t.GetRange(i + 1, k - i - 1)).ToLowerInvariant();
                o.Add(x); o.AddRange(typ.Contains("date") || typ.Contains("max") ? new[] { W("TEXT") } : t.GetRange(i + 1, k - i - 1));
                i = k - 1; continue;
            }
            if (x.Jest("TOP") && o.Count > 0 && o[^1].Jest("SELECT", "DISTINCT"))
            {
                int e = nast.Jest("(") ? Zamkniecie(t, i + 1) : i + 1;
                limity.Push((g, new() { new T(R.Znak, Przeloz(t.GetRange(i + 1, e - i), baza, cel)) })); i = e; continue;
            }
            if (x.Id && nast.Jest("."))
            {
                var cz = new List<T> { x };
                while (i + 1 < t.Count && t[i + 1].Jest("."))
                {
                    i++;
                    if (i + 1 < t.Count && (t[i + 1].Id || t[i + 1].Jest("*"))) cz.Add(t[++i]); else cz.Add(new T(R.Nazwa, ""));
                }
                o.AddRange(Nazwa(cz, baza, cel)); continue;
            }
            if (x.R == R.Slowo && nast.Jest("("))
            {
                switch (x.S.ToUpperInvariant())
                {
                    case "ISNULL": o.Add(W("IFNULL")); continue;
                    // SQLite length counts trailing spaces, whereas SQL Server's LEN leaves them
                    // out, so LEN('ab ') is 2 there and 3 here.
                    case "LEN": o.Add(W("length")); continue;
                    case "SCOPE_IDENTITY": o.Add(W("last_insert_rowid")); continue;
                    case "CAST":
                        int z = Zamkniecie(t, i + 1), a = -1;
                        for (int j = i + 2, h = 0; j < z; j++) { if (t[j].Jest("(")) h++; else if (t[j].Jest(")")) h--; else if (h == 0 && t[j].Jest("AS")) a = j; }
                        if (a > 0) rzuty[a] = z;
                        break;
                    case "OBJECT_ID":
                        string n = t[i + 2].S, m = n.Replace("[", "").Replace("]", "");
                        m = m[(m.LastIndexOf('.') + 1)..].Replace("'", "''");
                        // OBJECT_ID gives 1 when a table, temp table or procedure of that name
                        // exists and NULL otherwise, ignoring the schema and any type argument.
                        // SQL Server returns the object's id.
                        o.AddRange(Tokeny("(SELECT 1 FROM (SELECT name FROM sqlite_master UNION ALL SELECT name FROM sqlite_temp_master" +
                            $" UNION ALL SELECT name FROM sys_procedures) WHERE name = '{m}' COLLATE NOCASE LIMIT 1)"));
                        i = Zamkniecie(t, i + 1); continue;
                }
            }
            if (x.R == R.Zmienna && x.S.StartsWith("@@"))
            {
                // @@ROWCOUNT becomes changes(), which counts only rows changed by INSERT, UPDATE
                // or DELETE, not the rows a SELECT returned as SQL Server does. Any other @@
                // variable, such as @@VERSION, gives one fixed string.
                o.AddRange(Tokeny(x.S.ToUpperInvariant() switch { "@@IDENTITY" => "last_insert_rowid()", "@@ROWCOUNT" => "changes()", _ => "'SqlServer stand-in'" }));
                continue;
            }
            // + becomes || only when a token beside it is a string literal. Two text columns added
            // together stay an arithmetic sum in SQLite, unlike the concatenation SQL Server
            // performs.
            if (x.Jest("+") && (i > 0 && t[i - 1].R == R.Tekst || nast.R == R.Tekst)) { o.Add(new T(R.Znak, "||")); continue; }
            o.Add(x);
        }
        while (limity.Count > 0) { o.Add(W("LIMIT")); o.AddRange(limity.Pop().Item2); }
        return Sql(o);
    }

    /// <summary>Dotted names: [db].sys.x / db.dbo.t / dbo.t / sys.databases / alias.column.</summary>
    static IEnumerable<T> Nazwa(List<T> cz, string baza, Cel cel)
    {
        string db = null;
        if (cz.Count >= 3) { db = cz[0].S; cz.RemoveAt(0); }
        if (cz.Count >= 2 && (cz[0].S == "" || cz[0].S.Equals("dbo", StringComparison.OrdinalIgnoreCase))) cz.RemoveAt(0);
        if (cz.Count >= 2 && cz[0].S.Equals("sys", StringComparison.OrdinalIgnoreCase))
        {
            if (cz[1].S.Equals("databases", StringComparison.OrdinalIgnoreCase)) { cel.SysBazy = true; db = null; }
            cz.RemoveAt(0); cz[0] = W("sys_" + cz[0].S.ToLowerInvariant());
        }
        var w = new List<T>();
        if (db != null && !db.Equals(baza, StringComparison.OrdinalIgnoreCase) && !db.Equals("tempdb", StringComparison.OrdinalIgnoreCase))
        {
            cel.Dolacz.Add(db); w.Add(new T(R.Nazwa, db)); w.Add(new T(R.Znak, "."));
        }
        for (int i = 0; i < cz.Count; i++) { if (i > 0) w.Add(new T(R.Znak, ".")); w.Add(cz[i]); }
        return w;
    }

    /// <summary>CREATE TABLE: IDENTITY -> INTEGER PRIMARY KEY, case-insensitive text, datetime compared as dates, DEFAULT f().</summary>
    static List<T> Tabela(List<T> t)
    {
        int p = t.FindIndex(x => x.Jest("(")), k = Zamkniecie(t, p);
        var o = new List<T> { t[0] };
        if (t[2].S.StartsWith('#')) o.Add(W("TEMP"));
        o.AddRange(t.GetRange(1, p));
        bool pk = t.Any(x => x.Jest("PRIMARY"));
        foreach (var d in Podziel(t, p + 1, k))
        {
            if (d.Count == 0) continue;
            if (!o[^1].Jest("(")) o.Add(new T(R.Znak, ","));
            if (d[0].Jest("CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK")) { o.AddRange(d.Where(x => !x.Jest("CLUSTERED", "NONCLUSTERED"))); continue; }
            bool id = d.Any(x => x.Jest("IDENTITY"));
            string typ = d[1].S.ToLowerInvariant(); int j = 2;
            o.Add(d[0]); o.Add(id ? W("INTEGER") : d[1]);
            if (j < d.Count && d[j].Jest("(")) { int e = Zamkniecie(d, j); if (!id) o.AddRange(d.GetRange(j, e - j + 1)); j = e + 1; }
            // SQLite NOCASE folds only ASCII letters, so letters such as Ą and ą still compare by
            // case, unlike a case-insensitive SQL Server collation.
            if (typ.Contains("char") || typ.Contains("text")) o.AddRange(Tokeny("COLLATE NOCASE"));
            else if (typ.Contains("date")) o.AddRange(Tokeny("COLLATE DT"));
            for (; j < d.Count; j++)
            {
                if (d[j].Jest("IDENTITY"))
                {
                    // The seed and increment of IDENTITY(seed, increment) are skipped and SQLite
                    // numbers the rows itself, so a column declared IDENTITY(100, 5) does not
                    // start at 100 or step by 5 as SQL Server would make it.
                    if (j + 1 < d.Count && d[j + 1].Jest("(")) j = Zamkniecie(d, j + 1);
                    if (!pk) o.AddRange(Tokeny("PRIMARY KEY"));
                }
                else if (d[j].Jest("DEFAULT") && j + 2 < d.Count && d[j + 1].R == R.Slowo && d[j + 2].Jest("("))
                {
                    int e = Zamkniecie(d, j + 2);
                    o.AddRange(Tokeny("DEFAULT (")); o.AddRange(d.GetRange(j + 1, e - j)); o.Add(new T(R.Znak, ")")); j = e;
                }
                else if (!d[j].Jest("CLUSTERED", "NONCLUSTERED")) o.Add(d[j]);
            }
        }
        o.Add(t[k]);
        return o;
    }

    /// <summary>Items of a SELECT list: alias (or "*"), SQL Server type where the text tells it
    /// (CAST target, SCOPE_IDENTITY, GETDATE, ISNULL/MIN/MAX/SUM of a column), and whether it is an expression.</summary>
    public static List<(string Nazwa, string Typ, bool Wyr)> Kolumny(List<T> t, Func<string, string> typKolumny)
    {
        var w = new List<(string, string, bool)>();
        if (!t[0].Jest("SELECT")) return w;
        int i = 1, k;
        if (i < t.Count && t[i].Jest("DISTINCT")) i++;
        if (i < t.Count && t[i].Jest("TOP")) i = t[i + 1].Jest("(") ? Zamkniecie(t, i + 1) + 1 : i + 2;
        for (k = i; k < t.Count; k++)
        {
            if (t[k].Jest("(")) k = Zamkniecie(t, k);
            else if (t[k].Jest("FROM", "INTO", "WHERE", "UNION", "ORDER", "GROUP", "HAVING", ";")) break;
        }
        foreach (var d in Podziel(t, i, k))
        {
            if (d.Count == 0) continue;
            string alias = null; var e = d;
            if (d.Count > 2 && d[0].Id && d[1].Jest("=")) { alias = d[0].S; e = d.GetRange(2, d.Count - 2); }
            else if (d.Count >= 2 && d[^1].Id && (d[^2].Jest("AS", ")") || d[^2].R is R.Slowo or R.Nazwa or R.Tekst or R.Liczba))
            {
                alias = d[^1].S; e = d.GetRange(0, d.Count - (d[^2].Jest("AS") ? 2 : 1));
            }
            string typ = null;
            if (e.Count > 3 && e[0].Jest("CAST") && Zamkniecie(e, 1) == e.Count - 1)
            {
                int a = e.FindLastIndex(x => x.Jest("AS"));
                typ = string.Concat(e.GetRange(a + 1, e.Count - a - 2).Select(x => x.S));
            }
            else if (e[0].Jest("SCOPE_IDENTITY") || e[0].S.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) typ = "numeric(38,0)";
            else if (e[0].Jest("GETDATE")) typ = "datetime";
            else if (e.Count > 3 && e[0].Jest("ISNULL", "COALESCE", "MIN", "MAX", "SUM") && e[1].Jest("("))
            {
                int z = 2; while (z < e.Count && (e[z].Id || e[z].Jest("."))) z++;
                if (z > 2 && e[z].Jest(",", ")")) typ = typKolumny(e[z - 1].S);
            }
            bool gw = e[^1].Jest("*") && (e.Count == 1 || e[^2].Jest("."));
            w.Add((alias ?? (gw ? "*" : null), typ, !e.All(x => x.Id || x.Jest("."))));
        }
        return w;
    }
}
