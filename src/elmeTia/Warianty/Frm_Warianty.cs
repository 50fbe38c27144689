/*
 * Lists the variants held by the Cl_Wariant object passed in and lets the user act on them. Each
 * button calls one method of that object with either the trimmed name from txtNazwa or the war_Id
 * of the focused row. It then reloads the grid through Wczytaj, so the list always shows the state
 * after the change.
 */
using System;
using DevExpress.XtraEditors;

namespace elmeTia.Warianty
{
    /// <summary>
    /// Kreator wariantów: zapis bieżącego układu siatki pod nazwą, usuwanie wariantu i wybór
    /// domyślnego.
    /// </summary>
    public partial class Frm_Warianty : XtraForm
    {
        private Cl_Wariant vrcWariant;

        public Frm_Warianty(Cl_Wariant vrpWariant)
        {
            InitializeComponent();
            vrcWariant = vrpWariant;
            txtNazwa.Text = vrcWariant.Nazwa;
            Wczytaj();
        }

        private void Wczytaj()
        {
            grcWarianty.DataSource = vrcWariant.Lista();
        }

        /// <summary>
        /// Id wariantu w zaznaczonym wierszu; 0 = brak.
        /// </summary>
        private int WybranyId()
        {
            // A negative FocusedRowHandle means no data row is focused, so an empty grid and a
            // grid with no focused data row both give 0, which the handlers treat as nothing
            // chosen.
            if (grvWarianty.RowCount == 0 || grvWarianty.FocusedRowHandle < 0) return 0;
            return Convert.ToInt32(grvWarianty.GetFocusedRowCellValue("war_Id"));
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            if (txtNazwa.Text.Trim().Length == 0)
            {
                Cl_Wspolna.Ostrzezenie("Podaj nazwę wariantu");
                return;
            }
            // The name is trimmed before saving, so " A " and "A" are saved alike; the check above
            // rejects a name made only of spaces.
            vrcWariant.Zapisz(txtNazwa.Text.Trim());
            Wczytaj();
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            int vrlId = WybranyId();
            if (vrlId == 0) return;
            vrcWariant.Usun(vrlId);
            Wczytaj();
        }

        private void btnDomyslny_Click(object sender, EventArgs e)
        {
            int vrlId = WybranyId();
            if (vrlId == 0) return;
            vrcWariant.UstawDomyslny(vrlId);
            Wczytaj();
        }
    }
}
