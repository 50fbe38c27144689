// Stand-in for InsERT Sfera's documents (not the real library): SuDokumentyManager, SuDokument,
// SuPozycje and SuPozycja over dok__Dokument / dok_Pozycja of the company database. New documents
// live in memory until Zapisz; Wyswietl shows the document in Frm_Dokument.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace InsERT
{
    internal class DaneDokumentu
    {
        public Sesja S;
        public int? Id;
        public int Typ, MagId, KontrahentId, Status = 6;
        public object Numer = DBNull.Value;
        public string NrPelny, WalutaSymbol = "PLN", Uwagi = "";
        public decimal WalutaKurs = 1;
        public List<DanePozycji> Pozycje = new List<DanePozycji>();
        public bool PozycjeZmienione;

        public string Nazwa
        {
            get { return (Typ == 2 ? "Faktura sprzedaży " : "Zamówienie od klienta ") + (NrPelny ?? "(nowy dokument)"); }
        }
    }

    internal class DanePozycji
    {
        public DaneDokumentu Dok;
        public int? TowarId, VatId;
        public string Nazwa = "", UslJednNazwa = "", Jm = "szt.", Opis = "";
        public decimal VatProc, CenaNetto, Ilosc = 1, Rabat;

        public decimal WartoscNetto { get { return Math.Round(CenaNetto * Ilosc * (1 - Rabat / 100), 2, MidpointRounding.AwayFromZero); } }
        public decimal WartoscBrutto { get { return Math.Round(CenaNetto * Ilosc * (1 - Rabat / 100) * (1 + VatProc / 100), 2, MidpointRounding.AwayFromZero); } }
    }

    /// <summary>Stand-in for InsERT.SuDokumentyManager: dodaje FS i ZK, wczytuje dokumenty.</summary>
    public class SuDokumentyManager : ObiektSfery
    {
        static SuDokumentyManager() { Stan.Rejestruj(); }
        internal SuDokumentyManager(Sesja vrpSesja) { Stan.Dodaj(this, vrpSesja); }

        public SuDokument DodajFS() { return Nowy(2); }
        public SuDokument DodajZK() { return Nowy(16); }

        private SuDokument Nowy(int vrpTyp)
        {
            Sesja vrlSesja = Sesja.Aktywna(this);
            return new SuDokument(new DaneDokumentu { S = vrlSesja, Typ = vrpTyp, MagId = vrlSesja.MagazynId });
        }

        public SuDokument WczytajDokument(int vrpId)
        {
            DaneDokumentu vrlD = new DaneDokumentu { S = Sesja.Aktywna(this), Id = vrpId };
            using (SqlConnection vrlPolaczenie = vrlD.S.Polacz())
            {
                DataTable vrlDok = Sesja.Tabela(vrlPolaczenie, "SELECT dok_Typ, dok_MagId, dok_Nr, dok_NrPelny, dok_PlatnikId, dok_Waluta, dok_WalutaKurs, dok_Status, dok_Uwagi FROM dok__Dokument WHERE dok_Id = @id", "@id", vrpId);
                if (vrlDok.Rows.Count == 0)
                    throw new Exception("Nie znaleziono dokumentu o identyfikatorze " + vrpId + ".");
                DataRow r = vrlDok.Rows[0];
                vrlD.Typ = Convert.ToInt32(r["dok_Typ"]);
                vrlD.MagId = r["dok_MagId"] == DBNull.Value ? vrlD.S.MagazynId : Convert.ToInt32(r["dok_MagId"]);
                vrlD.Numer = r["dok_Nr"] == DBNull.Value ? (object)DBNull.Value : Convert.ToInt32(r["dok_Nr"]);
                vrlD.NrPelny = r["dok_NrPelny"] as string;
                vrlD.KontrahentId = r["dok_PlatnikId"] == DBNull.Value ? 0 : Convert.ToInt32(r["dok_PlatnikId"]);
                vrlD.WalutaSymbol = r["dok_Waluta"] as string ?? "PLN";
                vrlD.WalutaKurs = r["dok_WalutaKurs"] == DBNull.Value ? 1 : Convert.ToDecimal(r["dok_WalutaKurs"]);
                vrlD.Status = r["dok_Status"] == DBNull.Value ? 6 : Convert.ToInt32(r["dok_Status"]);
                vrlD.Uwagi = r["dok_Uwagi"] as string ?? "";
                foreach (DataRow p in Sesja.Tabela(vrlPolaczenie, "SELECT ob_TowId, tw_Nazwa, ob_UslJednNazwa, ob_Opis, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_Rabat, ob_VatId, ob_VatProc FROM dok_Pozycja LEFT JOIN tw__Towar ON tw_Id = ob_TowId WHERE ob_DokHanId = @id ORDER BY ob_Lp", "@id", vrpId).Rows)
                    vrlD.Pozycje.Add(new DanePozycji
                    {
                        Dok = vrlD,
                        TowarId = p["ob_TowId"] == DBNull.Value ? (int?)null : Convert.ToInt32(p["ob_TowId"]),
                        Nazwa = p["tw_Nazwa"] as string ?? p["ob_UslJednNazwa"] as string ?? "",
                        UslJednNazwa = p["ob_UslJednNazwa"] as string ?? "",
                        Opis = p["ob_Opis"] as string ?? "",
                        Ilosc = Liczba(p["ob_Ilosc"]),
                        Jm = p["ob_Jm"] as string ?? "",
                        CenaNetto = Liczba(p["ob_CenaNetto"]),
                        Rabat = Liczba(p["ob_Rabat"]),
                        VatId = p["ob_VatId"] == DBNull.Value ? (int?)null : Convert.ToInt32(p["ob_VatId"]),
                        VatProc = Liczba(p["ob_VatProc"])
                    });
            }
            return new SuDokument(vrlD);
        }

        internal static decimal Liczba(object vrpWartosc)
        {
            return vrpWartosc == DBNull.Value ? 0 : Convert.ToDecimal(vrpWartosc);
        }
    }

    /// <summary>Stand-in for InsERT.SuDokument: dokument handlowy (FS, ZK).</summary>
    public class SuDokument : ObiektSfery
    {
        static SuDokument() { Stan.Rejestruj(); }
        internal SuDokument(DaneDokumentu vrpDane) { Stan.Dodaj(this, vrpDane); }

        private DaneDokumentu D { get { return Stan.Pobierz<DaneDokumentu>(this); } }

        public SuPozycje Pozycje { get { return new SuPozycje(D); } }
        public int KontrahentId { get { return D.KontrahentId; } set { D.KontrahentId = value; } }
        public string WalutaSymbol { get { return D.WalutaSymbol; } set { D.WalutaSymbol = value; } }
        public decimal WalutaKurs { get { return D.WalutaKurs; } set { D.WalutaKurs = value; } }
        public string Uwagi { get { return D.Uwagi; } set { D.Uwagi = value ?? ""; } }
        /// <summary>Numer dokumentu (dok_Nr); DBNull dopóki dokument nie jest zapisany.</summary>
        public object Numer { get { return D.Numer; } }
        public SubiektDokumentStatusEnum StatusDokumentu { get { return (SubiektDokumentStatusEnum)D.Status; } set { D.Status = (int)value; } }

        /// <summary>Pokazuje dokument w oknie (modalnie); przycisk Zapisz zapisuje zmiany, Anuluj je porzuca.</summary>
        public void Wyswietl(bool vrpParametr)
        {
            DaneDokumentu vrlD = D;
            string vrlKontrahent = "";
            if (vrlD.KontrahentId != 0)
                using (SqlConnection vrlPolaczenie = vrlD.S.Polacz())
                    vrlKontrahent = Sesja.Skalar(vrlPolaczenie, "SELECT adr_Nazwa FROM adr__Ewid WHERE adr_IdObiektu = @kh AND adr_TypAdresu = 1", "@kh", vrlD.KontrahentId) as string ?? "";
            using (Frm_Dokument vrlOkno = new Frm_Dokument(vrlD, vrlKontrahent))
                if (vrlOkno.ShowDialog() == DialogResult.OK)
                {
                    foreach (DataGridViewRow vrlWiersz in vrlOkno.dgvPozycje.Rows)
                        ((DanePozycji)vrlWiersz.Tag).Ilosc = SuDokumentyManager.Liczba(vrlWiersz.Cells["Ilosc"].Value);
                    vrlD.Pozycje = vrlOkno.dgvPozycje.Rows.Cast<DataGridViewRow>().Select(w => (DanePozycji)w.Tag).ToList();
                    vrlD.PozycjeZmienione = true;
                    Zapisz();
                }
        }

        /// <summary>Zapisuje dokument: nowy dostaje kolejny numer swojego rodzaju, istniejący nagłówek (a pozycje, gdy zmienione).</summary>
        public void Zapisz()
        {
            DaneDokumentu vrlD = D;
            using (SqlConnection vrlPolaczenie = vrlD.S.Polacz())
            {
                object[] vrlNaglowek = { "@kh", vrlD.KontrahentId == 0 ? null : (object)vrlD.KontrahentId, "@waluta", vrlD.WalutaSymbol, "@kurs", vrlD.WalutaKurs,
                    "@status", vrlD.Status, "@uwagi", vrlD.Uwagi, "@netto", vrlD.Pozycje.Sum(p => p.WartoscNetto), "@brutto", vrlD.Pozycje.Sum(p => p.WartoscBrutto),
                    "@vat", vrlD.Pozycje.Sum(p => p.WartoscBrutto - p.WartoscNetto), "@id", vrlD.Id };
                if (vrlD.Id == null)
                {
                    object vrlMax = Sesja.Skalar(vrlPolaczenie, "SELECT MAX(dok_Nr) FROM dok__Dokument WHERE dok_Typ = @typ", "@typ", vrlD.Typ);
                    int vrlNr = vrlMax == null || vrlMax == DBNull.Value ? 1 : Convert.ToInt32(vrlMax) + 1;
                    string vrlNrPelny = (vrlD.Typ == 2 ? "FS " : "ZK ") + vrlNr + "/" + DateTime.Now.Year;
                    vrlD.Id = Convert.ToInt32(Sesja.Skalar(vrlPolaczenie, "INSERT INTO dok__Dokument (dok_Typ, dok_MagId, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_TerminRealizacji, dok_PlatnikId, dok_OdbiorcaId, dok_WartNetto, dok_WartVat, dok_WartBrutto, dok_Waluta, dok_WalutaKurs, dok_Status, dok_Uwagi) " +
                        "VALUES (@typ, @mag, @nr, @nrPelny, '', @data, @data, @kh, @kh, @netto, @vat, @brutto, @waluta, @kurs, @status, @uwagi); SELECT SCOPE_IDENTITY()",
                        vrlNaglowek.Concat(new object[] { "@typ", vrlD.Typ, "@mag", vrlD.MagId, "@nr", vrlNr, "@nrPelny", vrlNrPelny, "@data", DateTime.Today }).ToArray()));
                    vrlD.Numer = vrlNr;
                    vrlD.NrPelny = vrlNrPelny;
                }
                else
                    Sesja.Skalar(vrlPolaczenie, "UPDATE dok__Dokument SET dok_PlatnikId = @kh, dok_OdbiorcaId = @kh, dok_Waluta = @waluta, dok_WalutaKurs = @kurs, dok_Status = @status, dok_Uwagi = @uwagi" +
                        (vrlD.PozycjeZmienione ? ", dok_WartNetto = @netto, dok_WartVat = @vat, dok_WartBrutto = @brutto" : "") + " WHERE dok_Id = @id", vrlNaglowek);
                if (!vrlD.PozycjeZmienione)
                    return;
                Sesja.Skalar(vrlPolaczenie, "DELETE FROM dok_Pozycja WHERE ob_DokHanId = @id", "@id", vrlD.Id);
                for (int i = 0; i < vrlD.Pozycje.Count; i++)
                {
                    DanePozycji p = vrlD.Pozycje[i];
                    Sesja.Skalar(vrlPolaczenie, "INSERT INTO dok_Pozycja (ob_DokHanId, ob_Lp, ob_TowId, ob_UslJednNazwa, ob_Opis, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_VatId, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) " +
                        "VALUES (@id, @lp, @tow, @usl, @opis, @ilosc, @jm, @netto, @brutto, @rabat, @vatId, @vatProc, @wartNetto, @wartVat, @wartBrutto)",
                        "@id", vrlD.Id, "@lp", i + 1, "@tow", p.TowarId, "@usl", p.TowarId == null ? p.UslJednNazwa : null, "@opis", p.Opis, "@ilosc", p.Ilosc, "@jm", p.Jm,
                        "@netto", Math.Round(p.CenaNetto, 4), "@brutto", Math.Round(p.CenaNetto * (1 + p.VatProc / 100), 2), "@rabat", p.Rabat, "@vatId", p.VatId, "@vatProc", p.VatProc,
                        "@wartNetto", p.WartoscNetto, "@wartVat", p.WartoscBrutto - p.WartoscNetto, "@wartBrutto", p.WartoscBrutto);
                }
                vrlD.PozycjeZmienione = false;
            }
        }

        /// <summary>Kończy pracę z dokumentem bez zapisu (niezapisane zmiany przepadają wraz z obiektem).</summary>
        public void Zamknij() { }
    }

    /// <summary>Stand-in for InsERT.SuPozycje: pozycje dokumentu, Element[i] liczone od 1.</summary>
    public class SuPozycje : ObiektSfery
    {
        static SuPozycje() { Stan.Rejestruj(); }
        internal SuPozycje(DaneDokumentu vrpDane) { Stan.Dodaj(this, vrpDane); }

        private DaneDokumentu D { get { return Stan.Pobierz<DaneDokumentu>(this); } }

        public int Liczba { get { return D.Pozycje.Count; } }
        public SuPozycjeElementy Element { get { return new SuPozycjeElementy(D); } }

        /// <summary>Dodaje towar z kartoteki (nazwa, jednostka, stawka VAT, cena netto 1), ilość 1.</summary>
        public object Dodaj(object vrpTowarId)
        {
            DaneDokumentu vrlD = D;
            using (SqlConnection vrlPolaczenie = vrlD.S.Polacz())
            {
                DataTable vrlTowar = Sesja.Tabela(vrlPolaczenie, "SELECT tw_Nazwa, tw_JednMiary, tw_IdVatSp, vat_Stawka, tc_CenaNetto1 FROM tw__Towar LEFT JOIN sl_StawkaVAT ON vat_Id = tw_IdVatSp LEFT JOIN tw_Cena ON tc_IdTowar = tw_Id WHERE tw_Id = @id", "@id", Convert.ToInt32(vrpTowarId));
                if (vrlTowar.Rows.Count == 0)
                    throw new Exception("Nie znaleziono towaru o identyfikatorze " + vrpTowarId + ".");
                DataRow r = vrlTowar.Rows[0];
                return Nowa(new DanePozycji
                {
                    TowarId = Convert.ToInt32(vrpTowarId),
                    Nazwa = r["tw_Nazwa"] as string ?? "",
                    Jm = r["tw_JednMiary"] as string ?? "",
                    VatId = r["tw_IdVatSp"] == DBNull.Value ? (int?)null : Convert.ToInt32(r["tw_IdVatSp"]),
                    VatProc = SuDokumentyManager.Liczba(r["vat_Stawka"]),
                    CenaNetto = SuDokumentyManager.Liczba(r["tc_CenaNetto1"])
                });
            }
        }

        /// <summary>Dodaje usługę jednorazową (bez towaru) z najwyższą stawką VAT.</summary>
        public object DodajUslugeJednorazowa()
        {
            DaneDokumentu vrlD = D;
            using (SqlConnection vrlPolaczenie = vrlD.S.Polacz())
            {
                DataTable vrlVat = Sesja.Tabela(vrlPolaczenie, "SELECT TOP 1 vat_Id, vat_Stawka FROM sl_StawkaVAT ORDER BY vat_Stawka DESC");
                DanePozycji vrlPozycja = new DanePozycji();
                if (vrlVat.Rows.Count > 0)
                {
                    vrlPozycja.VatId = Convert.ToInt32(vrlVat.Rows[0][0]);
                    vrlPozycja.VatProc = Convert.ToDecimal(vrlVat.Rows[0][1]);
                }
                return Nowa(vrlPozycja);
            }
        }

        private SuPozycja Nowa(DanePozycji vrpPozycja)
        {
            vrpPozycja.Dok = D;
            vrpPozycja.Dok.Pozycje.Add(vrpPozycja);
            vrpPozycja.Dok.PozycjeZmienione = true;
            return new SuPozycja(vrpPozycja);
        }
    }

    /// <summary>Indeksowana właściwość SuPozycje.Element: Element[i] dla i od 1 do Liczba.</summary>
    public struct SuPozycjeElementy
    {
        private readonly DaneDokumentu vrcDokument;

        internal SuPozycjeElementy(DaneDokumentu vrpDokument) { vrcDokument = vrpDokument; }

        public object this[int i] { get { return new SuPozycja(vrcDokument.Pozycje[i - 1]); } }
    }

    /// <summary>Stand-in for InsERT.SuPozycja: pozycja dokumentu; wartość brutto liczona z ceny netto, rabatu, ilości i VAT.</summary>
    public class SuPozycja : ObiektSfery
    {
        static SuPozycja() { Stan.Rejestruj(); }
        internal SuPozycja(DanePozycji vrpDane) { Stan.Dodaj(this, vrpDane); }

        private DanePozycji D { get { return Stan.Pobierz<DanePozycji>(this); } }
        private DanePozycji Z { get { DanePozycji p = D; p.Dok.PozycjeZmienione = true; return p; } }

        /// <summary>Id towaru; DBNull dla usługi jednorazowej.</summary>
        public object TowarId { get { return (object)D.TowarId ?? DBNull.Value; } }
        public bool UslugaJednorazowa { get { return D.TowarId == null; } }
        public string UslJednNazwa { get { return D.UslJednNazwa; } set { Z.UslJednNazwa = value ?? ""; Z.Nazwa = value ?? ""; } }
        public decimal CenaNettoPrzedRabatem { get { return D.CenaNetto; } set { Z.CenaNetto = value; } }
        /// <summary>Ustawiona cena brutto wyznacza cenę netto ze stawki VAT.</summary>
        public decimal CenaBruttoPrzedRabatem
        {
            get { return Math.Round(D.CenaNetto * (1 + D.VatProc / 100), 2, MidpointRounding.AwayFromZero); }
            set { Z.CenaNetto = value / (1 + D.VatProc / 100); }
        }
        public decimal IloscJm { get { return D.Ilosc; } set { Z.Ilosc = value; } }
        public decimal RabatProcent { get { return D.Rabat; } set { Z.Rabat = value; } }
        public string Opis { get { return D.Opis; } set { Z.Opis = value ?? ""; } }
        public decimal WartoscBruttoPoRabacie { get { return D.WartoscBrutto; } }
    }
}
