using System;

namespace FakturyZbiorcze.Zamowienia
{
    /// <summary>
    /// Ilość i wartość brutto jednego towaru zsumowane z pozycji zamówień (Cl_FakturaSprzedazy.AkceptujZmiany).
    /// </summary>
    class Cl_Pozycja
    {
        //inicjalizacja zmiennych publicznych
        private decimal vrcIlosc;
        private decimal vrcWartosc;

        //wlasciwosci zmiennych publicznych
        public decimal Ilosc
        {
            get { return vrcIlosc; }
            set { vrcIlosc = value; }
        }

        public decimal Wartosc
        {
            get { return vrcWartosc; }
            set { vrcWartosc = value; }
        }

        public Cl_Pozycja(decimal vrpIlosc, decimal vrpWartosc)
        {
            this.vrcIlosc = vrpIlosc;
            this.vrcWartosc = vrpWartosc;
        }
    }
}
