// Stand-in for Microsoft SQL Server (not the real product): one client connection speaking the part of
// MS-TDS 7.4 that System.Data.SqlClient uses (PRELOGIN without encryption, LOGIN7, SQL batch, RPC).
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace SqlServer;

sealed class Polaczenie(TcpClient klient)
{
    readonly Stream S = klient.GetStream();
    readonly MemoryStream M = new();
    BinaryWriter B;
    Wykonawca W;
    int Rozmiar = 4096; long OstatniDone = -1; byte Nr;
    // Polish_CI_AS: LCID 0x415 (code page 1250), ignore case/kana/width
    static readonly byte[] Collation = { 0x15, 0x04, 0xD0, 0x00, 0x00 };

    public void Obsluz()
    {
        B = new BinaryWriter(M);
        try
        {
            for (;;)
            {
                var (typ, stat, d) = Czytaj();
                if (d == null) return;
                M.SetLength(0); OstatniDone = -1; bool dalej = true;
                try
                {
                    if (typ == 0x12) Prelogin();
                    else if (typ == 0x10) dalej = Login(d);
                    else if (typ == 0x06) Done(0xFD, 0x20, -1, 0);
                    else if (W == null) throw new BladSql(18456, "Login required.");
                    else
                    {
                        if ((stat & 0x18) != 0) W.Usun(null);
                        int o = BitConverter.ToInt32(d, 0);   // ALL_HEADERS
                        if (typ == 0x01) { W.Wsad(Encoding.Unicode.GetString(d, o, d.Length - o), null, false); Koniec(); }
                        else if (typ == 0x03) Rpc(d, o);
                        else throw new BladSql(0, $"Unsupported TDS message type 0x{typ:X2}.");
                    }
                }
                catch (Exception e)
                {
                    Blad(e is BladSql b ? b.Numer : 50000, 16, e.Message);
                    Done(typ == 0x03 ? (byte)0xFE : (byte)0xFD, 2, -1, 0);
                }
                Wyslij();
                if (!dalej) return;
            }
        }
        catch (Exception) { }   // the client went away
        finally { W?.Dispose(); klient.Close(); }
    }

    (byte, byte, byte[]) Czytaj()
    {
        var d = new MemoryStream(); var h = new byte[8]; byte typ = 0, stat = 0; bool pierwszy = true;
        for (;;)
        {
            if (!Pelne(h)) return (0, 0, null);
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Pelne(b)) return (0, 0, null);
            if (pierwszy) { typ = h[0]; stat = h[1]; pierwszy = false; }
            d.Write(b);
            if ((h[1] & 1) != 0) return (typ, stat, d.ToArray());
        }
    }

    bool Pelne(byte[] b)
    {
        for (int o = 0, r; o < b.Length; o += r) if ((r = S.Read(b, o, b.Length - o)) <= 0) return false;
        return true;
    }

    void Wyslij()
    {
        B.Flush(); var d = M.ToArray(); int o = 0;
        do
        {
            int n = Math.Min(Rozmiar - 8, d.Length - o);
            S.Write(new byte[] { 4, (byte)(o + n >= d.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x34, ++Nr, 0 });
            S.Write(d, o, n); o += n;
        } while (o < d.Length);
        S.Flush();
    }

    void Prelogin()
    {   // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS = off
        // PRELOGIN answers that encryption is not supported and MARS is off, so the session runs
        // over plain TCP with one request at a time. SQL Server itself can negotiate TLS and MARS.
        byte[][] v = { new byte[] { 16, 0, 0x10, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int off = v.Length * 5 + 1;
        for (int i = 0; i < v.Length; i++) { B.Write((byte)i); Be(off); Be(v[i].Length); off += v[i].Length; }
        B.Write((byte)0xFF);
        foreach (var x in v) B.Write(x);
    }

    void Be(int x) { B.Write((byte)(x >> 8)); B.Write((byte)x); }

    bool Login(byte[] d)
    {
        string Pole(int o) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, o), BitConverter.ToUInt16(d, o + 2) * 2);
        string uz = Pole(40), baza = Pole(68);
        var h = d.AsSpan(BitConverter.ToUInt16(d, 44), BitConverter.ToUInt16(d, 46) * 2).ToArray();
        for (int i = 0; i < h.Length; i++) { int b = h[i] ^ 0xA5; h[i] = (byte)(b << 4 | b >> 4); }
        // The only login accepted is the single name and password given at start-up, whereas SQL
        // Server checks logins kept in its own catalog.
        if (!uz.Equals(Serwer.Login, StringComparison.OrdinalIgnoreCase) || Encoding.Unicode.GetString(h) != Serwer.Haslo)
        {
            Blad(18456, 14, $"Login failed for user '{uz}'."); Done(0xFD, 2, -1, 0); return false;
        }
        try { W = new Wykonawca(baza == "" ? "master" : baza, this); }
        catch (BladSql e) { Blad(e.Numer, 11, e.Message); Done(0xFD, 2, -1, 0); return false; }
        Env(1, W.Baza, "master");
        // The collation announced is always the fixed one above, whichever database was opened,
        // whereas SQL Server reports the collation of that database.
        B.Write((byte)0xE3); B.Write((ushort)8); B.Write((byte)7); B.Write((byte)5); B.Write(Collation); B.Write((byte)0);
        const string prog = "Microsoft SQL Server";
        B.Write((byte)0xAD); B.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
        B.Write((byte)1); B.Write(new byte[] { 0x74, 0, 0, 4 }); Bv(prog); B.Write(new byte[] { 16, 0, 0x10, 0 });
        int r = BitConverter.ToInt32(d, 8);
        Rozmiar = r is >= 512 and <= 32767 ? r : 4096;
        Env(4, Rozmiar.ToString(), "4096");
        Done(0xFD, 0, -1, 0);
        return true;
    }

    void Env(byte typ, string nowa, string stara)
    {
        B.Write((byte)0xE3); B.Write((ushort)(3 + 2 * (nowa.Length + stara.Length))); B.Write(typ); Bv(nowa); Bv(stara);
    }

    void Bv(string s) { B.Write((byte)s.Length); B.Write(Encoding.Unicode.GetBytes(s)); }

    void Blad(int nr, byte klasa, string m)
    {
        if (m.Length > 4000) m = m[..4000];
        B.Write((byte)0xAA); B.Write((ushort)(4 + 1 + 1 + 2 + m.Length * 2 + 1 + 18 + 1 + 4));
        B.Write(nr); B.Write((byte)1); B.Write(klasa); B.Write((ushort)m.Length); B.Write(Encoding.Unicode.GetBytes(m));
        // The server name is fixed, the procedure name is empty and the line number is always 1.
        // SQL Server instead gives the procedure and the line where the error was raised.
        Bv("SqlServer"); Bv(""); B.Write(1);
    }

    void Done(byte token, int status, long ile, ushort polecenie)
    {
        OstatniDone = M.Position;
        B.Write(token); B.Write((ushort)(status | (ile >= 0 ? 0x10 : 0))); B.Write(polecenie); B.Write(ile < 0 ? 0L : ile);
    }

    /// <summary>End of a statement: DONE (batch) or DONEINPROC (inside RPC / procedure), more to follow.</summary>
    public void Done(bool proc, long ile, ushort polecenie) => Done(proc ? (byte)0xFF : (byte)0xFD, 1, ile, polecenie);

    /// <summary>End of a procedure: RETURNSTATUS and DONEPROC.</summary>
    public void Status(int s, bool dalej) { B.Write((byte)0x79); B.Write(s); Done(0xFE, dalej ? 1 : 0, -1, 0); }

    void Koniec()
    {   // the last DONE of a batch has no DONE_MORE
        B.Flush();
        if (OstatniDone >= 0 && OstatniDone == M.Length - 13 && M.GetBuffer()[OstatniDone] == 0xFD) M.GetBuffer()[OstatniDone + 1] &= 0xFE;
        else Done(0xFD, 0, -1, 0);
    }

    void Rpc(byte[] d, int o)
    {
        int n = BitConverter.ToUInt16(d, o); o += 2; string nazwa;
        // Of the numbered procedure ids, only the one for sp_executesql gets a name; any other
        // becomes '#' plus the number. SQL Server also runs sp_prepare, sp_execute and its other
        // special procedures by id.
        if (n == 0xFFFF) { n = BitConverter.ToUInt16(d, o); o += 2; nazwa = n == 10 ? "sp_executesql" : "#" + n; }
        else { nazwa = Encoding.Unicode.GetString(d, o, n * 2); o += n * 2; }
        nazwa = nazwa[(nazwa.LastIndexOf('.') + 1)..].Trim('[', ']');
        o += 2;
        var par = new List<(string, object)>();
        while (o < d.Length && d[o] is not (0x80 or 0xFF))
        {
            int ln = d[o++]; string pn = Encoding.Unicode.GetString(d, o, ln * 2); o += ln * 2 + 1;
            par.Add((pn.TrimStart('@'), Parametr(d, ref o)));
        }
        var byly = W.Tymczasowe();
        try
        {
            if (nazwa.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                W.Wsad((string)par[0].Item2, par.Skip(2).ToDictionary(x => x.Item1, x => x.Item2, StringComparer.OrdinalIgnoreCase), true);
            else W.Procedura(nazwa, par.ToDictionary(x => x.Item1, x => x.Item2, StringComparer.OrdinalIgnoreCase), new());
        }
        finally { W.Usun(byly); }
        Status(0, false);
    }

    /// <summary>TYPE_INFO and value of one RPC parameter.</summary>
    static object Parametr(byte[] d, ref int o)
    {
        byte t = d[o++]; int n;
        if (t is 0x26 or 0x68 or 0x6D or 0x6E or 0x6F) { o++; n = d[o++]; }
        else if (t is 0x6A or 0x6C)
        {
            int skala = d[o + 2]; o += 3; n = d[o++];
            if (n == 0) return null;
            var v = 0m; for (int i = n - 1; i >= 1; i--) v = v * 256 + d[o + i];
            v /= (decimal)Math.Pow(10, skala); if (d[o] == 0) v = -v;
            o += n; return v;
        }
        else if (t is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD)
        {
            int max = BitConverter.ToUInt16(d, o); o += 2; bool tekst = t is not (0xA5 or 0xAD);
            if (tekst) o += 5;
            var b = new MemoryStream();
            if (max == 0xFFFF)
            {
                if (BitConverter.ToUInt64(d, o) == ulong.MaxValue) { o += 8; return null; }
                for (o += 8; (n = BitConverter.ToInt32(d, o)) != 0; o += 4 + n) b.Write(d, o + 4, n);
                o += 4;
            }
            else
            {
                n = BitConverter.ToUInt16(d, o); o += 2;
                if (n == 0xFFFF) return null;
                b.Write(d, o, n); o += n;
            }
            var w = b.ToArray();
            return !tekst ? w : t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(w) : Serwer.Kodowanie.GetString(w);
        }
        else if (t is 0x63 or 0x23)
        {   // ntext / text: long length, collation; value with a 4-byte length
            o += 9; n = BitConverter.ToInt32(d, o); o += 4;
            if (n < 0) return null;
            o += n; return (t == 0x63 ? Encoding.Unicode : Serwer.Kodowanie).GetString(d, o - n, n);
        }
        else throw new BladSql(0, $"Unsupported parameter type 0x{t:X2}.");
        if (n == 0) return null;
        var s = d.AsSpan(o, n); o += n;
        return t switch
        {
            0x26 => n switch { 1 => (long)s[0], 2 => (long)BitConverter.ToInt16(s), 4 => (long)BitConverter.ToInt32(s), _ => BitConverter.ToInt64(s) },
            0x68 => s[0] != 0,
            0x6D => n == 4 ? (double)BitConverter.ToSingle(s) : BitConverter.ToDouble(s),
            0x6E => (n == 4 ? BitConverter.ToInt32(s) : (long)BitConverter.ToInt32(s) << 32 | BitConverter.ToUInt32(s[4..])) / 10000m,
            _ => n == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(s)).AddMinutes(BitConverter.ToUInt16(s[2..]))
                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(s)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(s[4..]) / 0.3))
        };
    }

    /// <summary>COLMETADATA, ROWs and the DONE of one result set.</summary>
    public void Wynik(Kolumna[] k, List<object[]> w, bool proc, bool nocount)
    {
        B.Write((byte)0x81); B.Write((ushort)k.Length);
        foreach (var c in k)
        {
            // Every column is described as nullable with user type 0, whatever the table defines,
            // whereas SQL Server reports each column's real nullability.
            B.Write(0); B.Write((ushort)1);
            switch (c.Typ)
            {
                case 'i': B.Write((byte)0x26); B.Write((byte)4); break;
                case 'l': B.Write((byte)0x26); B.Write((byte)8); break;
                case 'b': B.Write((byte)0x68); B.Write((byte)1); break;
                case 'f': B.Write((byte)0x6D); B.Write((byte)8); break;
                case 'm': B.Write((byte)0x6E); B.Write((byte)8); break;
                case 't': B.Write((byte)0x6F); B.Write((byte)8); break;
                case 'd': B.Write((byte)0x6A); B.Write((byte)17); B.Write(c.P); B.Write(c.S); break;
                default: B.Write((byte)0xE7); B.Write((ushort)(c.Max ? 0xFFFF : 8000)); B.Write(Collation); break;
            }
            Bv(c.Nazwa);
        }
        foreach (var r in w)
        {
            B.Write((byte)0xD1);
            for (int i = 0; i < k.Length; i++) Wartosc(k[i], r[i]);
        }
        Done(proc, nocount ? -1 : w.Count, 0xC1);
    }

    void Wartosc(Kolumna c, object v)
    {
        var k = CultureInfo.InvariantCulture;
        object x = null;
        try
        {
            if (v != null)
                x = c.Typ switch
                {
                    'i' or 'l' => Convert.ToInt64(v, k),
                    'b' => v is string s ? (object)(s == "1" || bool.Parse(s)) : Convert.ToInt64(v, k) != 0,
                    'f' => Convert.ToDouble(v, k),
                    'm' or 'd' => Math.Round(Convert.ToDecimal(v, k), c.Typ == 'm' ? 4 : c.S),
                    't' => v is string s ? DateTime.Parse(s, k) : null,
                    _ => Convert.ToString(v, k)
                };
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException) { }
        if (x == null) { if (c.Max) B.Write(ulong.MaxValue); else if (c.Typ == 's') B.Write((ushort)0xFFFF); else B.Write((byte)0); return; }
        switch (c.Typ)
        {
            case 'i': B.Write((byte)4); B.Write((int)(long)x); break;
            case 'l': B.Write((byte)8); B.Write((long)x); break;
            case 'b': B.Write((byte)1); B.Write((bool)x ? (byte)1 : (byte)0); break;
            case 'f': B.Write((byte)8); B.Write((double)x); break;
            case 'm': long m = (long)((decimal)x * 10000); B.Write((byte)8); B.Write((int)(m >> 32)); B.Write((uint)m); break;
            case 'd':
                decimal dz = (decimal)x; var u = decimal.GetBits(decimal.Truncate(Math.Abs(dz) * (decimal)Math.Pow(10, c.S)));
                B.Write((byte)17); B.Write(dz >= 0 ? (byte)1 : (byte)0); B.Write(u[0]); B.Write(u[1]); B.Write(u[2]); B.Write(0); break;
            case 't':
                var t = (DateTime)x;
                B.Write((byte)8); B.Write((t.Date - new DateTime(1900, 1, 1)).Days); B.Write((uint)Math.Min(25919999, Math.Round(t.TimeOfDay.Ticks * 3 / 100000.0))); break;
            default:
                var z = Encoding.Unicode.GetBytes((string)x);   // nvarchar(max) goes as PLP: total length, one chunk, terminator
                if (c.Max) { B.Write((ulong)z.Length); if (z.Length > 0) B.Write(z.Length); } else B.Write((ushort)z.Length);
                B.Write(z); if (c.Max) B.Write(0); break;
        }
    }
}
