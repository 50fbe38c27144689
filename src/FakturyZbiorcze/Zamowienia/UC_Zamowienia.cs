/*
 * Lists orders for a chosen warehouse, date range and optional contractor in a grid, lets the user
 * tick orders, and turns the ticked ones into sales invoices through an InsERT Sfera connection. A
 * load copies the filter controls into fields on the UI thread. A BackgroundWorker then fills the
 * order table from those fields while the grid is unbound and a modal loading window is open;
 * completion rebinds the grid and closes the window. Ticks live in the zam_realizuj column, and
 * the select-all button text and the odznaczWszystkie flag follow them. Invoicing groups ticked
 * rows into one invoice or one per payer, processes each, then reloads the list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using elmeTia;
using elmeTia.Administracja;
using elmeTia.Kontrahent;
using InsERT;


namespace FakturyZbiorcze.Zamowienia
{
    public partial class UC_Zamowienia : elmeTia.UC_Obiekt
    {
        /// <summary>
        /// Filter values set by WczytajDane on the UI thread and read by the worker, so DoWork
        /// reads these fields and not the controls.
        /// </summary>
        private int magazynId = 0;
        private DateTime dataOd;
        private DateTime dataDo;
        /// <summary>
        /// Created once in the constructor and reused: opened modally when the worker reports
        /// progress 0 and closed when the worker completes.
        /// </summary>
        protected elmeTia.Frm_Ladowanie oknoLadowania = null;
        private int kontrahentId = 0;
        /// <summary>
        /// True when every row is ticked, so the next button click clears all ticks; false means
        /// the next click ticks all rows.
        /// </summary>
        private bool odznaczWszystkie = false;
        /// <summary>
        /// Mirrors the contractor check box; when true the worker passes kontrahentId to the query,
        /// otherwise 0. Ticking the box without picking a contractor still passes 0, because
        /// kontrahentId starts at 0.
        /// </summary>
        private bool kontrahent = false;



        public UC_Zamowienia()
        {
            InitializeComponent();

            oknoLadowania = new elmeTia.Frm_Ladowanie();            
            // The grid layout variant is loaded after InitializeComponent because it needs
            // grcZamowienia to exist.
            vrcGrid = new elmeTia.Warianty.Cl_Wariant(1, elmeTia.Cl_Wspolna.vrsUzytkownikId);
            vrcGrid.Zaladuj(this.grcZamowienia);
            vrcModulNazwa = "Lista zamówień";   
        }

        private void UC_Zamowienia_Load(object sender, EventArgs e)
        {
            // If the oldest-order query throws (Convert.ToDateTime throws on a DBNull result), the
            // rest of this block, including filling the warehouse list, is skipped; WczytajDane
            // still runs and warns if no warehouse is selected.
            try
            {
                // Ustaw domyślne daty
                frdatDataOd.EditValue = Convert.ToDateTime(queriesTableAdapter1.zzs_faz_DataNajstarszegoZamowienia());
                frdatDataDo.EditValue = DateTime.Now;

                // Uzupełnianie listy magazynów
                this.zzs_faz_slMagazynTableAdapter.Fill(this.dS_Zamowienia.zzs_faz_slMagazyn);               
                // Selects the first warehouse so the first load has a filter, because WczytajDane
                // refuses to run while ItemIndex is -1.
                frintMagazyn.ItemIndex = 0;
            }
            catch (Exception ex)
            {
                elmeTia.Cl_Wspolna.Blad(ex.Message);
            }
                    
            // Wczytywanie danych
            WczytajDane();
        }


        private void btnFiltruj_Click(object sender, EventArgs e)
        {
            WczytajDane();
        }


        private void WczytajDane()
        {            
            if (frintMagazyn.ItemIndex != -1)
            {
                try
                {
                    // The row position in the lookup list, not its mag_Id value member, is what
                    // reaches the query as the warehouse.
                    magazynId = frintMagazyn.ItemIndex;
                    dataOd = (DateTime)frdatDataOd.EditValue;
                    // Drops the time so the range starts at midnight; dataDo keeps its time, so
                    // with both editors on the load day the range runs from midnight to the moment
                    // the control loaded.
                    dataOd = new DateTime(dataOd.Year, dataOd.Month, dataOd.Day);
                    // An empty date editor has a null EditValue, so the unboxing cast throws and
                    // the catch shows the message instead of loading.
                    dataDo = (DateTime)frdatDataDo.EditValue;

                    // Walidacja dat
                    if (dataOd > dataDo)
                    {
                        elmeTia.Cl_Wspolna.Ostrzezenie("Zły zakres dat (data od nie może być większa niż data do)");
                        return;
                    }
                  
                    // Wywołanie wątku bagroundWorkera
                    grcZamowienia.Visible = false;
                    // Unbound so the fill of the bound table on the worker thread is not pushed
                    // into the grid while it runs; RunWorkerCompleted binds it again.
                    grcZamowienia.DataSource = null;

                    Cursor = Cursors.WaitCursor;
                    // RunWorkerAsync throws InvalidOperationException while the worker is still
                    // busy, which ends in the catch below as an error message.
                    backgroundWorker1.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    elmeTia.Cl_Wspolna.Blad(ex.Message);
                }                
            }
            else
            {
                elmeTia.Cl_Wspolna.Ostrzezenie("Wybierz magazyn");
            }            
        }


        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {            
            if (((System.ComponentModel.BackgroundWorker)sender).CancellationPending)
                e.Cancel = true;

            // Raises ProgressChanged on the UI thread, which opens the modal loading window; the
            // fill below runs while that window is up.
            backgroundWorker1.ReportProgress(0);            
            
            // The adapter clears the table before filling (ClearBeforeFill), so each load replaces
            // the previous rows and any ticks made on them.
            if (kontrahent)
                zzs_faz_ZamowienieTableAdapter.Fill(dS_Zamowienia.zzs_faz_Zamowienie, magazynId, dataOd, dataDo, kontrahentId);
            else                
                zzs_faz_ZamowienieTableAdapter.Fill(dS_Zamowienia.zzs_faz_Zamowienie, magazynId, dataOd, dataDo, 0);           
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ShowDialog blocks here but keeps pumping messages, so RunWorkerCompleted still runs
            // and its Close ends the dialog.
            if (e.ProgressPercentage == 0)
                this.oknoLadowania.ShowDialog();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork ends, even when it threw, so the grid is always
            // rebound and the loading window always closed.
            grcZamowienia.DataSource = this.zzsfazZamowienieBindingSource;
            grcZamowienia.Visible = true;

            // Resets the toggle so the next click of the button ticks every row.
            odznaczWszystkie = false;
            btnOdznaczWszystkie.Text = "Zaznacz wszystkie";

            Cursor = Cursors.Default;
            tblRekordow.Caption = "Rekordów: " + zzsfazZamowienieBindingSource.Count.ToString();
            oknoLadowania.Close();

            // Błąd zapytania w wątku (np. przekroczony czas) nie może wyglądać jak pusta lista
            if (e.Error != null)
                elmeTia.Cl_Wspolna.Blad(e.Error.Message);
        }

        private void Blokuj(bool wartosc)
        {
            // Inverted flag: Blokuj(true) disables the filter controls and Blokuj(false) enables
            // them again.
            bool bl = false;
            if (!wartosc)            
                bl = true;            

            frdatDataOd.Enabled = bl;
            frdatDataDo.Enabled = bl;
            frintMagazyn.Enabled = bl;
            btnFiltruj.Enabled = bl;            
        }


        private void ttbRealizujZam_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Declared outside the try so that the catch can release them too.
            elmeTia.Sfera.Cl_SferaGT1 sferaGt1 = null;
            InsERT.SuDokumentyManager dokumentyManager = null;
            try
            {
                // Commits a check box still being edited into its row, so the loop below sees the
                // latest tick.
                grvZamowienia.PostEditor();

                // Opened with the shared connection string and user credentials; it is released by
                // ReleaseComObject and Rozlacz on both the normal and the outer-catch path.
                sferaGt1 = new elmeTia.Sfera.Cl_SferaGT1();
                sferaGt1.Polacz(elmeTia.Cl_Wspolna.vrsCiagPolaczenia, elmeTia.Cl_Wspolna.vrsUzytkownikNazwa, elmeTia.Cl_Wspolna.vrsUzytkownikHasloSub); 
                dokumentyManager = sferaGt1.SuDokumentyManager;

                // Pobiera wartość parametru 'Pojedyncza faktura', który określa czy ma być tworzona jedna faktura dla wszystkich kontrahentów, czy też oddzielnie dla każdego z nich
                elmeTia.Administracja.Cl_Parametr param = new elmeTia.Administracja.Cl_Parametr();
                param.Zaladuj();
                elmeTia.Administracja.Cl_Parametr pojFakt = null;
                // With no PojFakt parameter, one invoice is made for all orders; the stored value
                // must read as "True" or "False", otherwise Convert.ToBoolean throws a
                // FormatException into the outer catch.
                bool pojedynczaFaktura = true;
                if ((pojFakt = param.Pobierz("PojFakt")) != null)
                    pojedynczaFaktura = Convert.ToBoolean(pojFakt.Wartosc.ToString());

                // Pobiera z gridu zamówienia, które zostały zaznaczone do realizacji
                bool bladWyst = true;
                List<Cl_FakturaSprzedazy> faktury = new List<Cl_FakturaSprzedazy>();
                foreach (DS_Zamowienia.zzs_faz_ZamowienieRow row in this.dS_Zamowienia.zzs_faz_Zamowienie)
                {
                    if (row.zam_realizuj)
                    {                        
                        // Tworzy dokumenty sprzedaży                        
                        // Jedna faktura dla wszystkich zamówień w szczególności dla każdego kontrahenta             
                        bool fExist = false;
                        // Index of the invoice the row joins: it stays 0 in single-invoice mode
                        // and becomes the matching payer's invoice in per-payer mode.
                        int j = 0;
                        if (!pojedynczaFaktura)
                        {
                            // Per-payer example: ticked rows with payers 5, 7, 5 give two
                            // invoices, payer 5 holding the first and third orders and payer 7 the
                            // second.
                            for (j = 0; j < faktury.Count; j++)
                            {
                                if (row.dok_PlatnikId == faktury[j].KontrahentId)
                                {
                                    fExist = true;
                                    break;
                                }
                            }
                        }
                        if ((fExist) || pojedynczaFaktura)
                        {
                            if (faktury.Count == 0)
                            {
                                // Dodanie faktury
                                faktury.Add(new Cl_FakturaSprzedazy(dokumentyManager, row.dok_PlatnikId, row.dok_Waluta, row.dok_Id, row.dok_NrPelny));
                            }
                            else
                            {
                                if (pojedynczaFaktura)
                                {                                   
                                    // In single-invoice mode KontrahentId becomes 0 once a row's
                                    // payer differs from the invoice's; payers 5, 5, 7 leave one
                                    // invoice with KontrahentId 0.
                                    if (row.dok_PlatnikId != faktury[0].KontrahentId)
                                        faktury[0].KontrahentId = 0;
                                }
                                faktury[j].IdDokumentow.Add(row.dok_Id);
                                faktury[j].NumeryDokumentow.Add(row.dok_NrPelny);

                                // An order whose currency differs from the invoice's WalutaSymbol
                                // marks the invoice, and the loop below skips it with a warning.
                                if (faktury[j].WalutaSymbol != row.dok_Waluta)
                                    faktury[j].CzyRozneWaluty = true;
                            }
                        }
                        else
                        {
                            // Dodanie faktury
                            faktury.Add(new Cl_FakturaSprzedazy(dokumentyManager, row.dok_PlatnikId, row.dok_Waluta, row.dok_Id, row.dok_NrPelny));
                        }
                    }
                }


                try
                {
                    // Tworzenie faktur
                    Blokuj(true);
                    Cursor = Cursors.WaitCursor;
                    
                    // Position 0 in the warehouse list leaves the Sfera warehouse as it is; any
                    // later position sets it to the id from zzs_faz_IdMagazynuGlownego.
                    if (frintMagazyn.ItemIndex > 0)
                        sferaGt1.WarehouseID = Convert.ToInt32(queriesTableAdapter1.zzs_faz_IdMagazynuGlownego());
                      
                    if (faktury.Count > 0)
                        foreach (Cl_FakturaSprzedazy faktura in faktury)
                        {
                            if (faktura.CzyRozneWaluty)
                                elmeTia.Cl_Wspolna.Ostrzezenie("Wybrano zamówienia w różnej walucie. Bieżąca faktura nie zostanie przetworzona.");
                            else
                            {
                                faktura.Przetworz();
                                faktura.Wyswietl();

                                // bladWyst starts true and only an accepted invoice clears it, so
                                // the closing message appears only if at least one invoice was
                                // accepted and no exception reached the catch below.
                                if (faktura.AkceptujZmiany())
                                    bladWyst = false;
                            }
                            
                            // Disposed whether it was processed or skipped for mixed currencies.
                            faktura.Dispose();
                        }
                    else                    
                        elmeTia.Cl_Wspolna.Ostrzezenie("Brak wybranych zamówień");
                        
                    
                }                
                catch (Exception ex)
                {
                    bladWyst = true;
                    elmeTia.Cl_Wspolna.Blad(ex.Message);
                    // Bieżąca i pozostałe faktury (Dispose drugi raz nic nie robi)
                    foreach (Cl_FakturaSprzedazy faktura in faktury)
                        faktura.Dispose();
                }

                // Zwalnianie handla
                if (dokumentyManager != null)
                {
                    // Set to null after release, so the outer catch does not release it a second
                    // time.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(dokumentyManager);
                    dokumentyManager = null;
                }
                if (sferaGt1 != null)
                    sferaGt1.Rozlacz();

                
                this.Cursor = Cursors.Default;

                // Odświeżenie zawartości danych w tabeli
                WczytajDane();
                // WczytajDane only starts the worker, so the filter controls may be enabled again
                // while the reload is still running.
                Blokuj(false);
                
                if (!bladWyst)
                    elmeTia.Cl_Wspolna.Komunikat("Realizacja zamówień została zakończona");
              
            }
            catch (Exception ex)
            {
                // Reached for failures outside the inner try, such as connecting, reading the
                // parameter or grouping rows; only the Sfera objects are released here.
                elmeTia.Cl_Wspolna.Blad(ex.Message);
                if (dokumentyManager != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(dokumentyManager);
                if (sferaGt1 != null)
                    sferaGt1.Rozlacz();
            }
        }


        private void btnOdznaczWszystkie_Click(object sender, EventArgs e)
        {
            // Gives every row the same tick, then flips the flag and caption, so the caption names
            // what the next click will do.
            if (odznaczWszystkie)
            {
                foreach (DS_Zamowienia.zzs_faz_ZamowienieRow dr in this.dS_Zamowienia.zzs_faz_Zamowienie)
                {
                    dr.zam_realizuj = false;
                }
                btnOdznaczWszystkie.Text = "Zaznacz wszystkie";
                odznaczWszystkie = false;
            }
            else
            {
                foreach (DS_Zamowienia.zzs_faz_ZamowienieRow dr in this.dS_Zamowienia.zzs_faz_Zamowienie)
                {
                    dr.zam_realizuj = true;
                }
                btnOdznaczWszystkie.Text = "Odznacz wszystkie";
                odznaczWszystkie = true;
            }
        }

        private void btnKontrahent_Click(object sender, EventArgs e)
        {
            Frm_KontrahentWybor kh = new Frm_KontrahentWybor();
            if (kh.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                kontrahentId = kh.KontrahentID;

                // Znajduje kontrahenta po numerze i okazuje do jakiego odnosi się filtr
                FakturyZbiorcze.Kontrahent.DS_KontrahentTableAdapters.sp_knt_KontrahentPobierzTableAdapter adapterKontrahenta = new FakturyZbiorcze.Kontrahent.DS_KontrahentTableAdapters.sp_knt_KontrahentPobierzTableAdapter();
                FakturyZbiorcze.Kontrahent.DS_Kontrahent daneKontrahenta = new FakturyZbiorcze.Kontrahent.DS_Kontrahent();
                // Looks the contractor up by id with the other search arguments empty or 0, then
                // shows the first returned row's symbol in the read-only box.
                adapterKontrahenta.Fill(daneKontrahenta.sp_knt_KontrahentPobierz, kontrahentId, "", "", "", 0, 0);

                txtKontrahent.Text = daneKontrahenta.sp_knt_KontrahentPobierz[0].kh_Symbol;
            }
        }

        private void frtbitKontrahent_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking only disables the controls; kontrahentId and the shown symbol stay, so
            // ticking again reuses the last chosen contractor.
            if (frtbitKontrahent.Checked)
            {
                txtKontrahent.Enabled = true;
                btnKontrahent.Enabled = true;
                kontrahent = true;
            }
            else
            {
                txtKontrahent.Enabled = false;
                btnKontrahent.Enabled = false;
                kontrahent = false;
            }
        }


        #region nadpisanie metody z UC_Obiekt

        public override DevExpress.XtraBars.BarManager ZwrocBarManagera()
        {
            return this.barManager1;
        }

        public override void Odswiez()
        {
            // Reruns the same filtered load as the Filtruj button, using the current control
            // values.
            WczytajDane();
        }

        public override void Eksport()
        {
            Eksport(grcZamowienia, true);
        }
        #endregion

        private void repositoryItemZaznacz_CheckedChanged(object sender, EventArgs e)
        {
            // Posts the editor first, so the clicked row's new value is in the table before the
            // scan.
            grvZamowienia.PostEditor();
            bool wartosc = true;
            // The caption shows "Odznacz wszystkie" only when every row is ticked; a single
            // unticked row switches it back to ticking all.
            foreach (DS_Zamowienia.zzs_faz_ZamowienieRow dr in this.dS_Zamowienia.zzs_faz_Zamowienie)
            {
                if (dr.zam_realizuj == false)
                {
                    wartosc = false;
                    break;
                }
            }
            if (wartosc)
            {                
                btnOdznaczWszystkie.Text = "Odznacz wszystkie";
                odznaczWszystkie = true;
            }
            else
            {                
                btnOdznaczWszystkie.Text = "Zaznacz wszystkie";
                odznaczWszystkie = false;
            }
        }
    }
}
