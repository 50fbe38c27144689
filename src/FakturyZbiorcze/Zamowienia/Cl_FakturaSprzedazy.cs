/*
 * Builds one sales invoice (FS) through the InsERT Subiekt document API by copying the items of
 * one or more orders (ZK), then checks the invoice against the orders' summed quantities. The
 * constructor stores the contractor, the currency and the first order. Callers may append more
 * orders to the two public lists, keeping them index-aligned. Przetworz must run first, then
 * Wyswietl, then AkceptujZmiany, all sharing the invoice held in fields. AkceptujZmiany either
 * discards an unnumbered invoice or marks each order as sent and opens a new ZK for any quantity
 * left uninvoiced. COM objects are released with Marshal.ReleaseComObject after each use and again
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using InsERT;

namespace FakturyZbiorcze.Zamowienia
{
    /// <summary>
    /// Holds COM references in fields between calls, so one instance serves a single invoice and
    /// must be disposed to release whatever is still held.
    /// </summary>
    class Cl_FakturaSprzedazy : IDisposable
    {
        //inicjalizacja zmiennych lokalnych
        private SuDokumentyManager vrcSuDokumentyManager;
        /// <summary>
        /// The invoice opened in Przetworz stays here until AkceptujZmiany closes it, or until
        /// Dispose.
        /// </summary>
        private SuDokument vrcFs;
        private SuDokument vrcZk;
        private SuPozycja vrcPozycjaZk;
        /// <summary>
        /// These order fields are reused for each order in turn and set back to null after release,
        /// so Dispose only releases what a failed loop left behind.
        /// </summary>
        private SuPozycje vrcZkPozycje;
        private SuPozycja vrcPozycjaFs;
        /// <summary>
        /// The invoice item collection is taken in Przetworz and read again in AkceptujZmiany, and
        /// only Dispose releases it.
        /// </summary>
        private SuPozycje vrcFsPozycje;
        /// <summary>
        /// Set by Dispose(bool) so a second call, for example from the finalizer, releases nothing
        /// twice.
        /// </summary>
        private bool disposed;

        //inicjalizacja zmiennych publicznych
        private int vrcKontrahentId;
        private string vrcWalutaSymbol;
        private bool vrcCzyRozneWaluty;
        /// <summary>
        /// IdDokumentow and NumeryDokumentow must stay the same length and in the same order,
        /// because Przetworz reads NumeryDokumentow[i] for every index of IdDokumentow.
        /// </summary>
        private List<int> vrcIdDokumentow;
        private List<string> vrcNumeryDokumentow;

        //wlasciwosci zmiennych publicznych
        public int KontrahentId
        {
            get { return vrcKontrahentId; }
            set { vrcKontrahentId = value; }
        }

        public string WalutaSymbol
        {
            get { return vrcWalutaSymbol; }
            set { vrcWalutaSymbol = value; }
        }

        public bool CzyRozneWaluty
        {
            get { return vrcCzyRozneWaluty; }
            set { vrcCzyRozneWaluty = value; }
        }

        public List<int> IdDokumentow
        {
            get { return vrcIdDokumentow; }
            set { vrcIdDokumentow = value; }
        }

        public List<string> NumeryDokumentow
        {
            get { return vrcNumeryDokumentow; }
            set { vrcNumeryDokumentow = value; }
        }

        //inicjalizacja instancji DataSet'u
        private Zamowienia.DS_ZamowieniaTableAdapters.QueriesTableAdapter vrcQueriesTableAdapter1 =
            new Zamowienia.DS_ZamowieniaTableAdapters.QueriesTableAdapter();

        /// <summary>
        /// Makes no COM calls; every Subiekt document is opened later by Przetworz through the
        /// manager stored here.
        /// </summary>
        public Cl_FakturaSprzedazy(SuDokumentyManager vrpSuDokumentyManager, 
                                   int vrpKontrahentId,
                                   string vrpWalutaSymbol, 
                                   int vrpIdDokumentu,
                                   string vrpNrDokumentu)
        {
            //plik dokumentow
            this.vrcSuDokumentyManager = vrpSuDokumentyManager;

            //id kontrahenta
            this.KontrahentId = vrpKontrahentId;

            //symbol waluty
            this.WalutaSymbol = vrpWalutaSymbol;

            //pierwsza inicjalizacja listy wielowartosciowej z ID dokumentow
            this.IdDokumentow = new List<int>();
            this.IdDokumentow.Add(vrpIdDokumentu);

            //pierwsza inicjalizacja listy wielowartosciowej z numeramu dokumentow
            this.NumeryDokumentow = new List<string>();
            this.NumeryDokumentow.Add(vrpNrDokumentu);
        }

        public void Przetworz()
        {
            //otworz nowy dokument FS w pliku dokumento
            vrcFs = vrcSuDokumentyManager.DodajFS();
            // The item collection is kept in a field because AkceptujZmiany walks the same invoice
            // items after display.
            vrcFsPozycje = vrcFs.Pozycje;

            //zmienna lokalna zawierajaca w sobie wszystkie numery dukumentow oddzielone srednikiem
            string vrlUwagi = "";

            //jezeli chodzi o waluty to tylko raz w dokumencie moga byc podane
            if (this.WalutaSymbol != "PLN")
            {
                //uzupelnij symbol waluty
                vrcFs.WalutaSymbol = this.WalutaSymbol;

                //uzupełnij kurs waluty
                decimal vrlKursWaluty = Convert.ToDecimal(
                vrcQueriesTableAdapter1.zzs_faz_NajnowszyKursWaluty(this.WalutaSymbol));
                // A rate of zero or less falls back to 1, so a currency with no stored rate still
                // gets a usable rate; for PLN neither the currency nor the rate is set.
                if (vrlKursWaluty > 0)
                {
                    vrcFs.WalutaKurs = vrlKursWaluty;
                }
                else
                {
                    //przypisz PLN denominowany
                    vrcFs.WalutaKurs = 1;
                }
            }

            //gdy jest choc jeden dokument - z fraz lub z ev
            for (int i = 0; i < IdDokumentow.Count; i++)
            {
                //otworz dokument ZK na podstawie ID dokumentu
                vrcZk = vrcSuDokumentyManager.WczytajDokument(IdDokumentow[i]);
                // Each order is opened by its ID and read only; its status changes later, in
                // AkceptujZmiany.
                vrcZkPozycje = vrcZk.Pozycje;

                //kopiowanie pozycji ZK na FS
                for (int j = 1; j <= vrcZkPozycje.Liczba; j++)
                {
                    // Subiekt item collections are 1-based, so j runs from 1 to Liczba inclusive.
                    vrcPozycjaZk = (SuPozycja)vrcZkPozycje.Element[j];
                    if (!vrcPozycjaZk.UslugaJednorazowa)
                    {
                        // A normal item is added by goods ID, so the invoice takes the goods data
                        // from the catalogue, while a one-off service has no goods ID and carries
                        // only its name.
                        vrcPozycjaFs = (SuPozycja)vrcFsPozycje.Dodaj(vrcPozycjaZk.TowarId);
                    }
                    else
                    {
                        vrcPozycjaFs = (SuPozycja)vrcFsPozycje.DodajUslugeJednorazowa();
                        vrcPozycjaFs.UslJednNazwa = vrcPozycjaZk.UslJednNazwa;
                    }
                    //kopiuj cene
                    vrcPozycjaFs.CenaNettoPrzedRabatem = vrcPozycjaZk.CenaNettoPrzedRabatem;
                    // Net price before discount, quantity, discount percent and description are
                    // copied, so the invoice line matches the order line before VAT is applied.
                    vrcPozycjaFs.IloscJm = vrcPozycjaZk.IloscJm;
                    vrcPozycjaFs.RabatProcent = vrcPozycjaZk.RabatProcent;
                    vrcPozycjaFs.Opis = vrcPozycjaZk.Opis.ToString();
                    // Each item is released inside the loop so references do not pile up on orders
                    // with many lines.
                    if (vrcPozycjaFs != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcPozycjaFs);
                        vrcPozycjaFs = null;
                    }
                    if (vrcPozycjaZk != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcPozycjaZk);
                        vrcPozycjaZk = null;
                    }
                }
                if (vrcZkPozycje != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZkPozycje);
                    vrcZkPozycje = null;
                }

                //numer dokumentu
                if (i == 0)
                {
                    // The notes join the order numbers with a semicolon: orders numbered A, B and
                    // C give "A; B; C".
                    vrlUwagi += NumeryDokumentow[i];
                }
                else
                {
                    vrlUwagi += "; " + NumeryDokumentow[i];
                }

                //przygotuj dokument ZK = zamknij ale pozniej zawież go do stanu WYSLANY
                //bo jak juz skonwertowany do faktury to nie moze byc w statusie wyslany
                vrcZk.Zamknij();
                // The order is closed without saving, so an invoice that is later discarded leaves
                // the orders unchanged.
                if (vrcZk != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZk);
                    vrcZk = null;
                }
            }

            //jezeli jest podany ID kontrahenta to przypisz go w polu - musi byc najpierw pozycja
            //bo przy braku stawek VAT nie pozwoli mu przypisac nic
            if (KontrahentId != 0)
            {
                // A contractor ID of zero leaves the invoice contractor unset.
                vrcFs.KontrahentId = KontrahentId;
            }

            //uzupelnij pole uwagi na dokumencie
            vrcFs.Uwagi = vrlUwagi;
        }

        /// <summary>
        /// Needs Przetworz to have run, because vrcFs is only set there.
        /// </summary>
        public void Wyswietl()
        {
            vrcFs.Wyswietl(false);
        }

        /// <summary>
        /// Returns false and closes the invoice when it has no number. Otherwise it marks the
        /// orders as sent, adds a balancing order for leftover quantities and returns true.
        /// </summary>
        public bool AkceptujZmiany()
        {
            //sprawdz czy faktura została anulowana
            if (vrcFs.Numer == DBNull.Value || Convert.ToInt32(vrcFs.Numer) == 0)
            {
                // On this path the orders are never reopened, so their status stays as it was.
                vrcFs.Zamknij();
                if (vrcFs != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcFs);
                    vrcFs = null;
                }
                return false;
            }

            //zsumuj ilosci i wartosci towarow ze wszystkich dokumentow ZK
            SortedList<int, Cl_Pozycja> vrlListaTowarow = new SortedList<int, Cl_Pozycja>();
            // The orders are reopened because Przetworz released them. Their gross values after
            // discount are summed per goods ID.
            foreach (int vrlIdDokumentu in IdDokumentow)
            {
                vrcZk = vrcSuDokumentyManager.WczytajDokument(vrlIdDokumentu);
                vrcZkPozycje = vrcZk.Pozycje;
                for (int i = 1; i <= vrcZkPozycje.Liczba; i++)
                {
                    vrcPozycjaZk = (SuPozycja)vrcZkPozycje.Element[i];
                    //omin uslugi jednorazowe, nie sumuj ich
                    if (!vrcPozycjaZk.UslugaJednorazowa)
                    {
                        // Goods repeated across orders add up: goods 7 with quantity 2 and value
                        // 24 on one order and quantity 3 and value 36 on another give quantity 5
                        // and value 60.
                        if (vrlListaTowarow.ContainsKey(Convert.ToInt32(vrcPozycjaZk.TowarId)))
                        {
                            vrlListaTowarow[Convert.ToInt32(vrcPozycjaZk.TowarId)].Ilosc +=
                                Convert.ToDecimal(vrcPozycjaZk.IloscJm);
                            vrlListaTowarow[Convert.ToInt32(vrcPozycjaZk.TowarId)].Wartosc +=
                                Convert.ToDecimal(vrcPozycjaZk.WartoscBruttoPoRabacie);
                        }
                        else
                        {
                                //dodaj do listy lokalnej
                                vrlListaTowarow.Add(
                                    Convert.ToInt32(vrcPozycjaZk.TowarId),
                                    new Cl_Pozycja(
                                         Convert.ToDecimal(vrcPozycjaZk.IloscJm),
                                         Convert.ToDecimal(vrcPozycjaZk.WartoscBruttoPoRabacie)));
                        }
                    }
                    if (vrcPozycjaZk != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcPozycjaZk);
                        vrcPozycjaZk = null;
                    }
                }
                if (vrcZkPozycje != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZkPozycje);
                    vrcZkPozycje = null;
                }
                //przepisz dokument ZK do statusu WYSLANY
                vrcZk.StatusDokumentu = SubiektDokumentStatusEnum.sbDokWyslany;
                // Each order is saved with the sent status before it is closed, so every listed
                // order is marked sent once the invoice has a number.
                vrcZk.Zapisz();
                vrcZk.Zamknij();
                if (vrcZk != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZk);
                    vrcZk = null;
                }
            }

            //znajdz identyczne towary na FS i odejmij je - w pierwszej kolejnosci wyrównuj na FS
            for (int i = 1; i <= vrcFsPozycje.Liczba; i++)
            {
                // Invoice lines are subtracted from the totals; an invoice line whose goods are on
                // no order is ignored.
                vrcPozycjaFs = (SuPozycja)vrcFsPozycje.Element[i];
                if (!vrcPozycjaFs.UslugaJednorazowa)
                {
                    if (vrlListaTowarow.ContainsKey(Convert.ToInt32(vrcPozycjaFs.TowarId)))
                    {
                        vrlListaTowarow[Convert.ToInt32(vrcPozycjaFs.TowarId)].Ilosc -= 
                            Convert.ToDecimal(vrcPozycjaFs.IloscJm);
                        vrlListaTowarow[Convert.ToInt32(vrcPozycjaFs.TowarId)].Wartosc -=
                            Convert.ToDecimal(vrcPozycjaFs.WartoscBruttoPoRabacie);
                        //jak wszystkie pozycje na fs takie same jak w pozostalymm dokumencie
                        if (vrlListaTowarow[Convert.ToInt32(vrcPozycjaFs.TowarId)].Ilosc <= 0)
                        {
                            // Continuing the example, an invoice line of goods 7 with quantity 4
                            // and value 48 leaves quantity 1 and value 12; a result of zero or
                            // less removes the entry, so invoicing more than was ordered creates
                            // no balancing line.
                            vrlListaTowarow.Remove(Convert.ToInt32(vrcPozycjaFs.TowarId));
                        }
                    }
                }
                if (vrcPozycjaFs != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcPozycjaFs);
                    vrcPozycjaFs = null;
                }
            }

            //Dopisz nowe pozycje – Wyrównaj ZK
            if (vrlListaTowarow.Count > 0)
            {
                // Created only when some ordered quantity is left uninvoiced, and bound to the
                // invoice contractor.
                vrcZk = vrcSuDokumentyManager.DodajZK();
                vrcZk.KontrahentId = vrcFs.KontrahentId;
                for (int i = 0; i < vrlListaTowarow.Count; i++)
                {
                    // The collection is fetched and released on every pass, and keys are taken in
                    // the SortedList's ascending goods ID order.
                    vrcZkPozycje = vrcZk.Pozycje;
                    vrcPozycjaZk = (SuPozycja)vrcZkPozycje.Dodaj(vrlListaTowarow.Keys[i]);
                    vrcPozycjaZk.IloscJm = vrlListaTowarow[vrlListaTowarow.Keys[i]].Ilosc;
                    // The gross unit price is leftover value divided by leftover quantity, 12 / 1
                    // = 12 in the example; the quantity is always above zero because smaller
                    // entries were removed.
                    vrcPozycjaZk.CenaBruttoPrzedRabatem = vrlListaTowarow[vrlListaTowarow.Keys[i]].Wartosc /
                       vrlListaTowarow[vrlListaTowarow.Keys[i]].Ilosc;
                    if (vrcPozycjaZk != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcPozycjaZk);
                        vrcPozycjaZk = null;
                    }
                    if (vrcZkPozycje != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZkPozycje);
                        vrcZkPozycje = null;
                    }
                }
                // The new order is shown before it is closed.
                vrcZk.Wyswietl(false);
                vrcZk.Zamknij();
                if (vrcZk != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZk);
                    vrcZk = null;
                }
            }

            //zamknij dokument FS
            vrcFs.Zamknij();
            if (vrcFs != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcFs);
                vrcFs = null;
            }
            return true;
        }

        /// <summary>
        /// The finalizer also calls this, and the disposed flag makes any later call return at
        /// once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Both the explicit and the finalizer path release the same fields, whatever the value of
        /// disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            {
                //uwalniaj wszystkie obiekty
                if (vrcFs != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcFs);
                    vrcFs = null;
                }
                if (vrcZk != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZk);
                    vrcZk = null;
                }
                if (vrcPozycjaZk != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcPozycjaZk);
                    vrcPozycjaZk = null;
                }
                if (vrcZkPozycje != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcZkPozycje);
                    vrcZkPozycje = null;
                }
                if (vrcPozycjaFs != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcPozycjaFs);
                    vrcPozycjaFs = null;
                }
                if (vrcFsPozycje != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(vrcFsPozycje);
                    vrcFsPozycje = null;
                }
            }
            disposed = true;
        }

        //destruktor
        ~Cl_FakturaSprzedazy()
        {
            // Routes finalization through the same release steps as an explicit Dispose.
            Dispose();
        }
    }
}
