// Stand-in for InsERT Sfera (not the real library): the GT launcher, the Subiekt GT and Navireo
// objects, Dodatki and the managers the project asks for. Works on the company database through
// System.Data.SqlClient. Every class is a COM object to Mono (so Marshal.ReleaseComObject works):
// it derives from the member-less [ComImport] class ObiektSfery and keeps its state in Stan.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace InsERT
{
    /// <summary>Wspólna podstawa obiektów sfery (obiekt COM dla Mono, bez składowych).</summary>
    [ComImport, Guid("6B3F0C7A-1D2E-4F50-9A61-5F6E7D8C9B01")]
    public class ObiektSfery { }

    public enum AutentykacjaEnum { gtaAutentykacjaWindows = 0, gtaAutentykacjaMieszana = 1 }

    /// <summary>Wartości jak dok_Status w bazie.</summary>
    public enum SubiektDokumentStatusEnum { sbDokOdlozony = 5, sbDokWykonany = 6, sbDokWyslany = 7 }

    /// <summary>Stan obiektów sfery (obiekty COM nie mogą mieć pól instancji).</summary>
    internal static class Stan
    {
        private static readonly ConditionalWeakTable<object, object> vrsStany = new ConditionalWeakTable<object, object>();

        internal static void Rejestruj()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(p => Marshal.GetIUnknownForObject(new object()));
        }

        internal static T Pobierz<T>(object vrpObiekt) where T : class, new()
        {
            return (T)vrsStany.GetValue(vrpObiekt, k => new T());
        }

        /// <summary>Wołane w konstruktorze: stan musi być kluczowany przez this (z zewnątrz obiekt jest tylko pośrednikiem).</summary>
        internal static void Dodaj(object vrpObiekt, object vrpStan)
        {
            vrsStany.Add(vrpObiekt, vrpStan);
        }
    }

    /// <summary>Połączenie zalogowanego operatora z bazą firmy i jego magazyn.</summary>
    internal class Sesja
    {
        public string CiagPolaczenia;
        public int MagazynId = 1;
        public bool Zakonczona;

        internal static string Ciag(string vrpSerwer, string vrpBaza, AutentykacjaEnum vrpAutentykacja, string vrpLogin, string vrpHaslo)
        {
            if (vrpAutentykacja == AutentykacjaEnum.gtaAutentykacjaWindows)
                return "Data Source=" + vrpSerwer + ";Initial Catalog=" + vrpBaza + ";Integrated Security=True";
            return "Data Source=" + vrpSerwer + ";Initial Catalog=" + vrpBaza + ";Persist Security Info=True;User ID=" + vrpLogin + ";Password=" + vrpHaslo;
        }

        /// <summary>Sprawdza operatora (kolumna uz_Identyfikator lub uz_Id) i zakodowane hasło, ustala magazyn główny.</summary>
        internal static Sesja Zaloguj(string vrpCiag, string vrpKolumna, object vrpOperator, string vrpHaslo)
        {
            Sesja vrlSesja = new Sesja { CiagPolaczenia = vrpCiag };
            using (SqlConnection vrlPolaczenie = vrlSesja.Polacz())
            {
                DataTable vrlTabela = Tabela(vrlPolaczenie, "SELECT uz_Identyfikator, uz_Haslo FROM pd_Uzytkownik WHERE " + vrpKolumna + " = @op", "@op", vrpOperator);
                if (vrlTabela.Rows.Count == 0)
                    throw new Exception("Operator „" + vrpOperator + "” nie istnieje w bazie " + vrlPolaczenie.Database + ".");
                if ((vrlTabela.Rows[0][1] as string ?? "") != (vrpHaslo ?? ""))
                    throw new Exception("Nieprawidłowe hasło operatora „" + vrlTabela.Rows[0][0] + "”.");
                object vrlMagazyn = Skalar(vrlPolaczenie, "SELECT mag_Id FROM sl_Magazyn WHERE mag_Glowny = 1");
                if (vrlMagazyn != null && vrlMagazyn != DBNull.Value)
                    vrlSesja.MagazynId = Convert.ToInt32(vrlMagazyn);
            }
            return vrlSesja;
        }

        internal SqlConnection Polacz()
        {
            if (Zakonczona)
                throw new InvalidOperationException("Sfera została zakończona.");
            SqlConnection vrlPolaczenie = new SqlConnection(CiagPolaczenia);
            vrlPolaczenie.Open();
            return vrlPolaczenie;
        }

        /// <summary>Polecenie z parametrami podanymi parami: nazwa, wartość (null = NULL).</summary>
        private static SqlCommand Polecenie(SqlConnection vrpPolaczenie, string vrpSql, object[] vrpParametry)
        {
            SqlCommand vrlPolecenie = new SqlCommand(vrpSql, vrpPolaczenie);
            for (int i = 0; i < vrpParametry.Length; i += 2)
                vrlPolecenie.Parameters.AddWithValue((string)vrpParametry[i], vrpParametry[i + 1] ?? DBNull.Value);
            return vrlPolecenie;
        }

        internal static DataTable Tabela(SqlConnection vrpPolaczenie, string vrpSql, params object[] vrpParametry)
        {
            DataTable vrlTabela = new DataTable();
            using (SqlCommand vrlPolecenie = Polecenie(vrpPolaczenie, vrpSql, vrpParametry))
            using (SqlDataReader vrlCzytnik = vrlPolecenie.ExecuteReader())
                vrlTabela.Load(vrlCzytnik);
            return vrlTabela;
        }

        internal static object Skalar(SqlConnection vrpPolaczenie, string vrpSql, params object[] vrpParametry)
        {
            using (SqlCommand vrlPolecenie = Polecenie(vrpPolaczenie, vrpSql, vrpParametry))
                return vrlPolecenie.ExecuteScalar();
        }

        internal static Sesja Aktywna(object vrpObiekt)
        {
            Sesja vrlSesja = Stan.Pobierz<Sesja>(vrpObiekt);
            if (vrlSesja.CiagPolaczenia == null || vrlSesja.Zakonczona)
                throw new InvalidOperationException("Brak zalogowania do sfery.");
            return vrlSesja;
        }
    }

    /// <summary>Stand-in for InsERT.Dodatki: kodowanie haseł (base64 z UTF-8, odwrócone).</summary>
    public class Dodatki : ObiektSfery
    {
        static Dodatki() { Stan.Rejestruj(); }

        public string Szyfruj(string vrpTekst)
        {
            char[] vrlZnaki = Convert.ToBase64String(Encoding.UTF8.GetBytes(vrpTekst ?? "")).ToCharArray();
            Array.Reverse(vrlZnaki);
            return new string(vrlZnaki);
        }

        internal static string Odszyfruj(string vrpTekst)
        {
            char[] vrlZnaki = (vrpTekst ?? "").ToCharArray();
            Array.Reverse(vrlZnaki);
            return Encoding.UTF8.GetString(Convert.FromBase64String(new string(vrlZnaki)));
        }
    }

    internal class DaneGT
    {
        public string Serwer, Baza, Uzytkownik, UzytkownikHaslo, Operator, OperatorHaslo;
        public AutentykacjaEnum Autentykacja;
    }

    /// <summary>Stand-in for InsERT.GT: uruchamia Subiekta GT dla operatora i bazy.</summary>
    public class GT : ObiektSfery
    {
        static GT() { Stan.Rejestruj(); }

        private DaneGT D { get { return Stan.Pobierz<DaneGT>(this); } }

        public string Serwer { get { return D.Serwer; } set { D.Serwer = value; } }
        public string Baza { get { return D.Baza; } set { D.Baza = value; } }
        public AutentykacjaEnum Autentykacja { get { return D.Autentykacja; } set { D.Autentykacja = value; } }
        public string Uzytkownik { get { return D.Uzytkownik; } set { D.Uzytkownik = value; } }
        /// <summary>Hasło SQL zakodowane przez Dodatki.Szyfruj.</summary>
        public string UzytkownikHaslo { get { return D.UzytkownikHaslo; } set { D.UzytkownikHaslo = value; } }
        public string Operator { get { return D.Operator; } set { D.Operator = value; } }
        /// <summary>Hasło operatora zakodowane (jak pd_Uzytkownik.uz_Haslo).</summary>
        public string OperatorHaslo { get { return D.OperatorHaslo; } set { D.OperatorHaslo = value; } }

        /// <summary>Loguje operatora do bazy; parametry (produkt, tryb) są pomijane.</summary>
        public Subiekt Uruchom(int vrpProdukt, int vrpTryb)
        {
            DaneGT vrlD = D;
            string vrlCiag = Sesja.Ciag(vrlD.Serwer, vrlD.Baza, vrlD.Autentykacja, vrlD.Uzytkownik, Dodatki.Odszyfruj(vrlD.UzytkownikHaslo));
            return new Subiekt(Sesja.Zaloguj(vrlCiag, "uz_Identyfikator", vrlD.Operator, vrlD.OperatorHaslo));
        }
    }

    /// <summary>Stand-in for InsERT.Subiekt (Subiekt GT uruchomiony przez GT).</summary>
    public class Subiekt : ObiektSfery
    {
        static Subiekt() { Stan.Rejestruj(); }
        internal Subiekt(Sesja vrpSesja) { Stan.Dodaj(this, vrpSesja); }

        /// <summary>Magazyn nowych dokumentów (domyślnie magazyn główny).</summary>
        public int MagazynId { get { return Sesja.Aktywna(this).MagazynId; } set { Sesja.Aktywna(this).MagazynId = value; } }
        public SuDokumentyManager SuDokumentyManager { get { return new SuDokumentyManager(Sesja.Aktywna(this)); } }
        public KontrahenciManager KontrahenciManager { get { Sesja.Aktywna(this); return new KontrahenciManager(); } }
        public TowaryManager TowaryManager { get { Sesja.Aktywna(this); return new TowaryManager(); } }
        public void Zakoncz() { Stan.Pobierz<Sesja>(this).Zakonczona = true; }
    }

    /// <summary>Stand-in for InsERT.Navireo: loguje się sam (Zaloguj) operatorem o podanym id.</summary>
    public class Navireo : ObiektSfery
    {
        static Navireo() { Stan.Rejestruj(); }

        public void Zaloguj(string vrpSerwer, AutentykacjaEnum vrpAutentykacja, string vrpLogin, string vrpHaslo, string vrpBaza,
            string vrpParametr1, string vrpParametr2, AutentykacjaEnum vrpAutentykacjaOperatora, int vrpOperatorId, string vrpOperatorHaslo)
        {
            Sesja vrlSesja = Sesja.Zaloguj(Sesja.Ciag(vrpSerwer, vrpBaza, vrpAutentykacja, vrpLogin, vrpHaslo), "uz_Id", vrpOperatorId,
                new Dodatki().Szyfruj(vrpOperatorHaslo));
            Sesja vrlStan = Stan.Pobierz<Sesja>(this);
            vrlStan.CiagPolaczenia = vrlSesja.CiagPolaczenia;
            vrlStan.MagazynId = vrlSesja.MagazynId;
            vrlStan.Zakonczona = false;
        }

        public int MagazynId { get { return Sesja.Aktywna(this).MagazynId; } set { Sesja.Aktywna(this).MagazynId = value; } }
        public SuDokumentyManager SuDokumentyManager { get { return new SuDokumentyManager(Sesja.Aktywna(this)); } }
        public KontrahenciManager KontrahenciManager { get { Sesja.Aktywna(this); return new KontrahenciManager(); } }
        public TowaryManager TowaryManager { get { Sesja.Aktywna(this); return new TowaryManager(); } }
        public void Zakoncz() { Stan.Pobierz<Sesja>(this).Zakonczona = true; }
    }

    /// <summary>Stand-in for InsERT.KontrahenciManager (the project only passes it on).</summary>
    public class KontrahenciManager : ObiektSfery
    {
        static KontrahenciManager() { Stan.Rejestruj(); }
        internal KontrahenciManager() { }
    }

    /// <summary>Stand-in for InsERT.TowaryManager (the project only passes it on).</summary>
    public class TowaryManager : ObiektSfery
    {
        static TowaryManager() { Stan.Rejestruj(); }
        internal TowaryManager() { }
    }
}
