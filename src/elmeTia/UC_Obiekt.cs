using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using elmeTia.Warianty;

namespace elmeTia
{
    /// <summary>
    /// Podstawa każdego modułu pokazywanego w panelu okna głównego.
    /// </summary>
    public partial class UC_Obiekt : UserControl
    {
        protected string vrcModulNazwa = "";
        protected Cl_Wariant vrcGrid = null; // warianty siatki modułu, null = moduł bez wariantów
        private BarSubItem vrcWariantLista = null; // lista wariantów okna głównego

        public UC_Obiekt()
        {
            InitializeComponent();
        }

        public string ModulNazwa
        {
            get { return vrcModulNazwa; }
        }

        /// <summary>
        /// Paski modułu dołączane do pasków okna głównego; null = brak.
        /// </summary>
        public virtual BarManager ZwrocBarManagera()
        {
            return null;
        }

        public virtual void Odswiez()
        {
        }

        public virtual void Eksport()
        {
        }

        protected void Eksport(GridControl vrpGrid, bool vrpWydruk)
        {
            Cl_Wspolna.Eksport(vrpGrid, vrpWydruk);
        }

        public void PokazEdytorWariantow()
        {
            if (vrcGrid == null) return;
            using (Frm_Warianty vrlEdytor = new Frm_Warianty(vrcGrid))
            {
                vrlEdytor.ShowDialog();
            }
            if (vrcWariantLista != null)
                PodepnijWarianty(vrcWariantLista);
        }

        /// <summary>
        /// Pokazuje w liście okna głównego wariant w użyciu (w nazwie) i warianty modułu;
        /// kliknięcie pozycji stosuje wariant.
        /// </summary>
        public void PodepnijWarianty(BarSubItem vrpLista)
        {
            vrcWariantLista = vrpLista;
            vrpLista.ClearLinks();
            vrpLista.Caption = "Wariant (" + (vrcGrid == null ? "" : vrcGrid.Nazwa) + ")";
            if (vrcGrid == null) return;
            foreach (DataRow vrlWiersz in vrcGrid.Lista().Rows)
            {
                int vrlId = Convert.ToInt32(vrlWiersz["war_Id"]);
                BarButtonItem vrlPozycja = new BarButtonItem(vrpLista.Manager, vrlWiersz["war_Nazwa"].ToString());
                vrlPozycja.Tag = vrlId;
                vrlPozycja.ItemClick += delegate
                {
                    vrcGrid.Zastosuj(vrlId);
                    PodepnijWarianty(vrpLista);
                };
                vrpLista.AddItem(vrlPozycja);
            }
        }
    }
}
