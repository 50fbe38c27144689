/*
 * Hosts the main window. On load it either runs database selection and exits, or checks the
 * licence, shows the login and splash dialogs, and opens the order list. Modules derived from
 * UC_Obiekt are shown one at a time, filling frmPanel. PanelDodajObiekt swaps them in and can keep
 * up to five earlier ones in a history list, reused by Name. Each time a module is shown or
 * removed, its own bars are merged into, or unmerged from, the form's bars of the same BarName,
 * and a newly added module receives the variant submenu. Toolbar buttons act on the module at
 * frmPanel.Controls[0].
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraBars;
using elmeTia;

namespace FakturyZbiorcze
{
    public partial class Frm_Glowna : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Modules taken out of the panel while history is on, oldest at index 0, kept alive so
        /// they can be shown again without being rebuilt.
        /// </summary>
        private List<UC_Obiekt> vrcListaObiektow;
        /// <summary>
        /// Capacity of the history list; once it holds this many, the oldest entry is disposed
        /// before another is added.
        /// </summary>
        private int vrcListaObiektowDlugosc;

        public Frm_Glowna()
        {
            InitializeComponent();
            vrcListaObiektow = new List<UC_Obiekt>();
            vrcListaObiektowDlugosc = 5;
            // Copies the configured connection string into shared state before Load runs, since
            // licence, login and database checks read it from there.
            Cl_Wspolna.vrsCiagPolaczenia = FakturyZbiorcze.Properties.Settings.Default.elmeTiaConnectionString;
        }

        private void Frm_Glowna_Load(object sender, EventArgs e)
        {
            bool zalogowano = false; // moduł startowy tylko po zalogowaniu
            try
            {
                // When the Start setting is on, the window only runs database selection and then
                // the application exits.
                if (FakturyZbiorcze.Properties.Settings.Default.Start)
                {
                    WybierzBaze();
                }
                else
                {
                    Cl_Licencja3 licencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja);
                    // A result of 0 from the licence check is the only path to login; any other
                    // value exits.
                    if (licencja.Weryfikacja() == 0)
                    {
                        Cl_Wspolna.CurrentSystem = Cl_Wspolna.CheckSelectedDatabase(Cl_Wspolna.vrsCiagPolaczenia);
                        using (Frm_Logowanie logowanie = new Frm_Logowanie(true))
                        {
                            if (logowanie.ShowDialog() == DialogResult.OK)
                            {
                                stlZalogowany.Caption = Cl_Wspolna.vrsUzytkownikNazwa;
                                using (Frm_Splash splash = new Frm_Splash(true, string.Format("Licencja dla:\n{0}\nNIP: {1}", licencja.NazwaFirmy, licencja.NIP)))
                                {
                                    splash.ShowDialog();
                                }
                                zalogowano = true;
                            }
                            else
                            {
                                // Application.Exit does not stop this method, so the title is
                                // still changed below, but zalogowano stays false and no module
                                // opens.
                                Application.Exit();
                            }
                        }
                    }
                    else
                    {
                        Application.Exit();
                    }
                }
            }
            catch (SqlException ex)
            {
                if (FakturyZbiorcze.Properties.Settings.Default.Start)
                {
                    Cl_Wspolna.Blad(ex.Message);
                    Application.Exit();
                }
                else
                {
                    // Outside Start mode a connection error lets the user pick the database again,
                    // yet the application exits whichever answer is given.
                    if (Cl_Wspolna.Pytanie("Nastąpił błąd połączenia z bazą danych.\nWybrać ponownie podmiot?"))
                    {
                        Cl_Wspolna.WybierzPodmiot(true, true);
                    }
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                Cl_Wspolna.Blad(ex.Message);
                Application.Exit();
            }
            this.Text = this.Text + " " + Cl_Wspolna.vrsWersja;
            // Opens the order list as the starting module, only after the licence check and login
            // have passed.
            if (zalogowano && nviListaZamowien.Links.Count > 0)
            {
                nviListaZamowien.Links[0].PerformClick();
            }
        }

        private void WybierzBaze()
        {
            // Start mode does nothing but pick the database, so the application closes as soon as
            // selection returns.
            Cl_Wspolna.WybierzPodmiot(FakturyZbiorcze.Properties.Settings.Default.Start, true, InsertSystem.SubiektNavireo);
            Application.Exit();
        }

        /// <summary>
        /// Unmerges the current module's bars before removing it, because PodepnijPozycjeMenu finds
        /// that module at Controls[0] and would miss it after Clear. Clear removes the control
        /// without disposing it, which lets the history list keep using it.
        /// </summary>
        private void PanelWyczysc()
        {
            if (frmPanel.Controls.Count > 0)
            {
                PodepnijPozycjeMenu(false);
                frmPanel.Controls.Clear();
            }
        }

        /// <summary>
        /// Shows a module in the panel and returns 1, or returns 0 when a control with the same
        /// Name is already there. With history on, a match by Name in the history list is restored
        /// and the current module takes its place in the list. The window title is set to the given
        /// module's name in either case.
        /// </summary>
        private int PanelDodajObiekt(UC_Obiekt vrpKontrolka, bool vrpPamietajHistorie)
        {
            int wynik = 0;
            if (vrpPamietajHistorie)
            {
                bool przywrocono = false;
                foreach (UC_Obiekt obiekt in vrcListaObiektow)
                {
                    if (obiekt.Name == vrpKontrolka.Name)
                    {
                        UC_Obiekt przywracany = obiekt;
                        // Editing the list inside foreach is only possible because of the break
                        // below; enumerating again would throw.
                        vrcListaObiektow.Remove(obiekt);
                        // Assumes the panel already holds a module to swap into history.
                        UC_Obiekt biezacy = (UC_Obiekt)frmPanel.Controls[0];
                        vrcListaObiektow.Add(biezacy);
                        PanelWyczysc();
                        przywracany.Dock = DockStyle.Fill;
                        frmPanel.Controls.Add(przywracany);
                        PodepnijPozycjeMenu(true);
                        wynik = 1;
                        przywrocono = true;
                        break;
                    }
                }
                if (!przywrocono)
                {
                    if (!frmPanel.Controls.ContainsKey(vrpKontrolka.Name))
                    {
                        // With 5 stored modules and a sixth new one opened, index 0 is disposed
                        // and the current module is appended, so the count stays at 5.
                        if (vrcListaObiektow.Count == vrcListaObiektowDlugosc)
                        {
                            UC_Obiekt najstarszy = vrcListaObiektow[0];
                            najstarszy.Dock = DockStyle.Fill;
                            vrcListaObiektow.RemoveAt(0);
                            najstarszy.Dispose();
                        }
                        if (frmPanel.Controls.Count > 0)
                        {
                            UC_Obiekt biezacy = (UC_Obiekt)frmPanel.Controls[0];
                            vrcListaObiektow.Add(biezacy);
                        }
                        PanelWyczysc();
                        vrpKontrolka.Dock = DockStyle.Fill;
                        frmPanel.Controls.Add(vrpKontrolka);
                        PodepnijPozycjeMenu(true);
                        wynik = 1;
                    }
                    else
                    {
                        wynik = 0;
                    }
                }
            }
            else if (!frmPanel.Controls.ContainsKey(vrpKontrolka.Name))
            {
                // Without history the outgoing module is just cleared from the panel and is not
                // added to the list.
                PanelWyczysc();
                vrpKontrolka.Dock = DockStyle.Fill;
                frmPanel.Controls.Add(vrpKontrolka);
                PodepnijPozycjeMenu(true);
                wynik = 1;
            }
            else
            {
                wynik = 0;
            }
            this.Text = Cl_Wspolna.vrsProgramNazwa + " " + Cl_Wspolna.vrsWersja + " - " + vrpKontrolka.ModulNazwa;
            return wynik;
        }

        /// <summary>
        /// With true, merges each bar of the shown module's BarManager into the form bar of the
        /// same BarName and hides the module's own bar. With false, it only unmerges. Bars whose
        /// names match no form bar are skipped.
        /// </summary>
        private void PodepnijPozycjeMenu(bool vrpPodepnij)
        {
            if (frmPanel.Controls.Count > 0)
            {
                BarManager menedzer = ((UC_Obiekt)frmPanel.Controls[0]).ZwrocBarManagera();
                if (menedzer != null)
                {
                    // Forces both managers to build their bars so lookup by BarName and merging
                    // find them.
                    frmBarManager.ForceInitialize();
                    menedzer.ForceInitialize();
                    foreach (Bar pasek in menedzer.Bars)
                    {
                        Bar pasekGlowny = frmBarManager.Bars[pasek.BarName];
                        if (pasekGlowny != null)
                        {
                            if (vrpPodepnij)
                            {
                                // Unmerging first stops a previous merge into this bar from
                                // staying in place when another one is added.
                                pasekGlowny.UnMerge();
                                pasekGlowny.Merge(pasek);
                                pasek.Visible = false;
                            }
                            else
                            {
                                pasekGlowny.UnMerge();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refresh and export only pass through to the shown module, and do nothing when the panel
        /// is empty.
        /// </summary>
        private void tbbOdswiez_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)frmPanel.Controls[0]).Odswiez();
            }
        }

        private void tbbEksport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)frmPanel.Controls[0]).Eksport();
            }
        }

        private void tbbKreatorWariantow_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)frmPanel.Controls[0]).PokazEdytorWariantow();
                // Merges the module's bars again after the variant editor call, so the form bars
                // follow the module's current bars.
                PodepnijPozycjeMenu(true);
            }
        }

        /// <summary>
        /// Fires for both new and restored modules, so each one receives the variant submenu
        /// whenever it becomes visible.
        /// </summary>
        private void frmPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)frmPanel.Controls[0]).PodepnijWarianty(frmWariantLista);
            }
        }

        private void nbiUstawienia_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            using (Frm_Ustawienia ustawienia = new Frm_Ustawienia())
                ustawienia.ShowDialog();
        }

        private void mmiProgramWyloguj_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Restarting runs the whole startup again, including the licence check and login.
            Application.Restart();
        }

        private void mmiProgramZamknij_ItemClick(object sender, ItemClickEventArgs e)
        {
            Application.Exit();
        }

        private void mmiInformacjeOProgramie_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (Frm_Program program = new Frm_Program())
                program.ShowDialog();
        }

        private void nviListaZamowien_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Each click builds a new order list; with history off, an already shown list makes
            // PanelDodajObiekt return 0.
            UC_Obiekt modul = new FakturyZbiorcze.Zamowienia.UC_Zamowienia();
            if (PanelDodajObiekt(modul, false) == 0)
                modul.Dispose(); // lista już jest wyświetlana
        }

        private void mmiListaZamowienZamowienia_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Menu items reuse the navigation handlers, which ignore their sender and event
            // arguments, so null is passed.
            nviListaZamowien_LinkClicked(null, null);
        }

        private void mmiAdministracjaUstawienia_ItemClick(object sender, ItemClickEventArgs e)
        {
            nbiUstawienia_LinkClicked(null, null);
        }
    }
}
