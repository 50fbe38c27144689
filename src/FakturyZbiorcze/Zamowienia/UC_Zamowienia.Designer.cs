namespace FakturyZbiorcze.Zamowienia
{
    partial class UC_Zamowienia
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Zamowienia));
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.frmToolBoxTop = new DevExpress.XtraBars.Bar();
            this.ttbRealizujZam = new DevExpress.XtraBars.BarButtonItem();
            this.frmMainMenu = new DevExpress.XtraBars.Bar();
            this.frmToolBoxBottom = new DevExpress.XtraBars.Bar();
            this.tblRekordow = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.ImagesBarsItems = new DevExpress.Utils.ImageCollection(this.components);
            this.grcZamowienia = new DevExpress.XtraGrid.GridControl();
            this.zzsfazZamowienieBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dS_Zamowienia = new FakturyZbiorcze.Zamowienia.DS_Zamowienia();
            this.grvZamowienia = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colzam_realizuj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemZaznacz = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.coldok_DataWyst = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_NrPelny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_NrPelnyOryg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coladr_Nazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_WartBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_TerminRealizacji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_MagId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colmag_Symbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_Waluta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.frtbitKontrahent = new DevExpress.XtraEditors.CheckEdit();
            this.btnFiltruj = new DevExpress.XtraEditors.SimpleButton();
            this.btnKontrahent = new DevExpress.XtraEditors.SimpleButton();
            this.frintMagazyn = new DevExpress.XtraEditors.LookUpEdit();
            this.zzsfazslMagazynBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtKontrahent = new DevExpress.XtraEditors.TextEdit();
            this.frdatDataDo = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.frdatDataOd = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnOdznaczWszystkie = new DevExpress.XtraEditors.SimpleButton();
            this.queriesTableAdapter1 = new FakturyZbiorcze.Zamowienia.DS_ZamowieniaTableAdapters.QueriesTableAdapter();
            this.zzs_faz_ZamowienieTableAdapter = new FakturyZbiorcze.Zamowienia.DS_ZamowieniaTableAdapters.zzs_faz_ZamowienieTableAdapter();
            this.zzs_faz_slMagazynTableAdapter = new FakturyZbiorcze.Zamowienia.DS_ZamowieniaTableAdapters.zzs_faz_slMagazynTableAdapter();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcZamowienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zzsfazZamowienieBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_Zamowienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvZamowienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZaznacz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frtbitKontrahent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintMagazyn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zzsfazslMagazynBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKontrahent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            this.barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Location = new System.Drawing.Point(0, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = -1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Location = new System.Drawing.Point(0, 0);
            this.barDockControl2.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Location = new System.Drawing.Point(0, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 0);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "\\";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 2;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "barButtonItem17";
            this.barButtonItem17.Id = 3;
            this.barButtonItem17.Name = "barButtonItem17";
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "barButtonItem18";
            this.barButtonItem18.Id = 3;
            this.barButtonItem18.Name = "barButtonItem18";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.frmToolBoxTop,
            this.frmMainMenu,
            this.frmToolBoxBottom});
            this.barManager1.DockControls.Add(this.barDockControl5);
            this.barManager1.DockControls.Add(this.barDockControl6);
            this.barManager1.DockControls.Add(this.barDockControl7);
            this.barManager1.DockControls.Add(this.barDockControl8);
            this.barManager1.Form = this;
            this.barManager1.Images = this.ImagesBarsItems;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.tblRekordow,
            this.ttbRealizujZam});
            this.barManager1.MainMenu = this.frmMainMenu;
            this.barManager1.MaxItemId = 24;
            this.barManager1.StatusBar = this.frmToolBoxBottom;
            // 
            // frmToolBoxTop
            // 
            this.frmToolBoxTop.BarName = "NarzedziaGora";
            this.frmToolBoxTop.DockCol = 0;
            this.frmToolBoxTop.DockRow = 1;
            this.frmToolBoxTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmToolBoxTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ttbRealizujZam)});
            this.frmToolBoxTop.OptionsBar.UseWholeRow = true;
            this.frmToolBoxTop.Text = "Tools";
            // 
            // ttbRealizujZam
            // 
            this.ttbRealizujZam.Caption = "Realizuj zamówienie";
            this.ttbRealizujZam.Id = 23;
            this.ttbRealizujZam.ImageIndex = 2;
            this.ttbRealizujZam.Name = "ttbRealizujZam";
            this.ttbRealizujZam.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ttbRealizujZam.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ttbRealizujZam_ItemClick);
            // 
            // frmMainMenu
            // 
            this.frmMainMenu.BarName = "MenuGlowne";
            this.frmMainMenu.DockCol = 0;
            this.frmMainMenu.DockRow = 0;
            this.frmMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmMainMenu.OptionsBar.MultiLine = true;
            this.frmMainMenu.OptionsBar.UseWholeRow = true;
            this.frmMainMenu.Text = "Main menu";
            // 
            // frmToolBoxBottom
            // 
            this.frmToolBoxBottom.BarName = "NarzedziaDol";
            this.frmToolBoxBottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.frmToolBoxBottom.DockCol = 0;
            this.frmToolBoxBottom.DockRow = 0;
            this.frmToolBoxBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmToolBoxBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tblRekordow, true)});
            this.frmToolBoxBottom.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxBottom.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxBottom.OptionsBar.UseWholeRow = true;
            this.frmToolBoxBottom.Text = "Status bar";
            // 
            // tblRekordow
            // 
            this.tblRekordow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tblRekordow.Caption = "Rekordów:";
            this.tblRekordow.Id = 19;
            this.tblRekordow.Name = "tblRekordow";
            this.tblRekordow.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl5.Location = new System.Drawing.Point(0, 0);
            this.barDockControl5.Size = new System.Drawing.Size(728, 49);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl6.Location = new System.Drawing.Point(0, 407);
            this.barDockControl6.Size = new System.Drawing.Size(728, 26);
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl7.Location = new System.Drawing.Point(0, 49);
            this.barDockControl7.Size = new System.Drawing.Size(0, 358);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(728, 49);
            this.barDockControl8.Size = new System.Drawing.Size(0, 358);
            // 
            // ImagesBarsItems
            // 
            this.ImagesBarsItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesBarsItems.ImageStream")));
            this.ImagesBarsItems.Images.SetKeyName(0, "Zamowienia16.png");
            this.ImagesBarsItems.Images.SetKeyName(1, "112_Tick_Blue_16x16_72.png");
            this.ImagesBarsItems.Images.SetKeyName(2, "112_Tick_Green_16x16_72.png");
            // 
            // grcZamowienia
            // 
            this.grcZamowienia.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grcZamowienia.DataSource = this.zzsfazZamowienieBindingSource;
            this.grcZamowienia.Location = new System.Drawing.Point(2, 22);
            this.grcZamowienia.MainView = this.grvZamowienia;
            this.grcZamowienia.Name = "grcZamowienia";
            this.grcZamowienia.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZaznacz});
            this.grcZamowienia.Size = new System.Drawing.Size(724, 207);
            this.grcZamowienia.TabIndex = 12;
            this.grcZamowienia.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvZamowienia});
            // 
            // zzsfazZamowienieBindingSource
            // 
            this.zzsfazZamowienieBindingSource.DataMember = "zzs_faz_Zamowienie";
            this.zzsfazZamowienieBindingSource.DataSource = this.dS_Zamowienia;
            // 
            // dS_Zamowienia
            // 
            this.dS_Zamowienia.DataSetName = "DS_Zamowienia";
            this.dS_Zamowienia.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grvZamowienia
            // 
            this.grvZamowienia.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colzam_realizuj,
            this.coldok_DataWyst,
            this.coldok_Id,
            this.coldok_NrPelny,
            this.coldok_NrPelnyOryg,
            this.coladr_Nazwa,
            this.coldok_WartBrutto,
            this.coldok_TerminRealizacji,
            this.coldok_MagId,
            this.colmag_Symbol,
            this.coldok_Waluta});
            this.grvZamowienia.GridControl = this.grcZamowienia;
            this.grvZamowienia.Name = "grvZamowienia";
            this.grvZamowienia.OptionsPrint.ExpandAllDetails = true;
            this.grvZamowienia.OptionsPrint.PrintDetails = true;
            this.grvZamowienia.OptionsSelection.EnableAppearanceFocusedRow = false;
            // 
            // colzam_realizuj
            // 
            this.colzam_realizuj.Caption = "Realizuj";
            this.colzam_realizuj.ColumnEdit = this.repositoryItemZaznacz;
            this.colzam_realizuj.FieldName = "zam_realizuj";
            this.colzam_realizuj.Name = "colzam_realizuj";
            this.colzam_realizuj.Visible = true;
            this.colzam_realizuj.VisibleIndex = 0;
            // 
            // repositoryItemZaznacz
            // 
            this.repositoryItemZaznacz.AutoHeight = false;
            this.repositoryItemZaznacz.Name = "repositoryItemZaznacz";
            this.repositoryItemZaznacz.CheckedChanged += new System.EventHandler(this.repositoryItemZaznacz_CheckedChanged);
            // 
            // coldok_DataWyst
            // 
            this.coldok_DataWyst.Caption = "Data";
            this.coldok_DataWyst.FieldName = "dok_DataWyst";
            this.coldok_DataWyst.Name = "coldok_DataWyst";
            this.coldok_DataWyst.OptionsColumn.AllowEdit = false;
            this.coldok_DataWyst.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Min;
            this.coldok_DataWyst.Visible = true;
            this.coldok_DataWyst.VisibleIndex = 1;
            // 
            // coldok_Id
            // 
            this.coldok_Id.FieldName = "dok_Id";
            this.coldok_Id.Name = "coldok_Id";
            this.coldok_Id.OptionsColumn.AllowEdit = false;
            this.coldok_Id.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // coldok_NrPelny
            // 
            this.coldok_NrPelny.Caption = "Numer";
            this.coldok_NrPelny.FieldName = "dok_NrPelny";
            this.coldok_NrPelny.Name = "coldok_NrPelny";
            this.coldok_NrPelny.OptionsColumn.AllowEdit = false;
            this.coldok_NrPelny.Visible = true;
            this.coldok_NrPelny.VisibleIndex = 2;
            // 
            // coldok_NrPelnyOryg
            // 
            this.coldok_NrPelnyOryg.Caption = "Numer oryginału";
            this.coldok_NrPelnyOryg.FieldName = "dok_NrPelnyOryg";
            this.coldok_NrPelnyOryg.Name = "coldok_NrPelnyOryg";
            this.coldok_NrPelnyOryg.OptionsColumn.AllowEdit = false;
            this.coldok_NrPelnyOryg.Visible = true;
            this.coldok_NrPelnyOryg.VisibleIndex = 3;
            // 
            // coladr_Nazwa
            // 
            this.coladr_Nazwa.Caption = "Kontrahent";
            this.coladr_Nazwa.FieldName = "adr_Nazwa";
            this.coladr_Nazwa.Name = "coladr_Nazwa";
            this.coladr_Nazwa.OptionsColumn.AllowEdit = false;
            this.coladr_Nazwa.Visible = true;
            this.coladr_Nazwa.VisibleIndex = 4;
            // 
            // coldok_WartBrutto
            // 
            this.coldok_WartBrutto.Caption = "Wartość";
            this.coldok_WartBrutto.DisplayFormat.FormatString = "{0:0.00}";
            this.coldok_WartBrutto.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.coldok_WartBrutto.FieldName = "dok_WartBrutto";
            this.coldok_WartBrutto.Name = "coldok_WartBrutto";
            this.coldok_WartBrutto.OptionsColumn.AllowEdit = false;
            this.coldok_WartBrutto.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.coldok_WartBrutto.Visible = true;
            this.coldok_WartBrutto.VisibleIndex = 5;
            this.coldok_WartBrutto.Width = 93;
            // 
            // coldok_TerminRealizacji
            // 
            this.coldok_TerminRealizacji.Caption = "Termin realizacji";
            this.coldok_TerminRealizacji.FieldName = "dok_TerminRealizacji";
            this.coldok_TerminRealizacji.Name = "coldok_TerminRealizacji";
            this.coldok_TerminRealizacji.OptionsColumn.AllowEdit = false;
            this.coldok_TerminRealizacji.Visible = true;
            this.coldok_TerminRealizacji.VisibleIndex = 6;
            // 
            // coldok_MagId
            // 
            this.coldok_MagId.FieldName = "dok_MagId";
            this.coldok_MagId.Name = "coldok_MagId";
            this.coldok_MagId.OptionsColumn.AllowEdit = false;
            this.coldok_MagId.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colmag_Symbol
            // 
            this.colmag_Symbol.Caption = "Magazyn";
            this.colmag_Symbol.FieldName = "mag_Symbol";
            this.colmag_Symbol.Name = "colmag_Symbol";
            this.colmag_Symbol.OptionsColumn.AllowEdit = false;
            this.colmag_Symbol.Visible = true;
            this.colmag_Symbol.VisibleIndex = 7;
            // 
            // coldok_Waluta
            // 
            this.coldok_Waluta.Caption = "Waluta";
            this.coldok_Waluta.FieldName = "dok_Waluta";
            this.coldok_Waluta.Name = "coldok_Waluta";
            this.coldok_Waluta.OptionsColumn.AllowEdit = false;
            this.coldok_Waluta.Visible = true;
            this.coldok_Waluta.VisibleIndex = 8;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.frtbitKontrahent);
            this.groupControl1.Controls.Add(this.btnFiltruj);
            this.groupControl1.Controls.Add(this.btnKontrahent);
            this.groupControl1.Controls.Add(this.frintMagazyn);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.txtKontrahent);
            this.groupControl1.Controls.Add(this.frdatDataDo);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.frdatDataOd);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 49);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(728, 90);
            this.groupControl1.TabIndex = 13;
            this.groupControl1.Text = "Filtr";
            // 
            // frtbitKontrahent
            // 
            this.frtbitKontrahent.Location = new System.Drawing.Point(211, 57);
            this.frtbitKontrahent.MenuManager = this.barManager1;
            this.frtbitKontrahent.Name = "frtbitKontrahent";
            this.frtbitKontrahent.Properties.Caption = "Kontrahent:";
            this.frtbitKontrahent.Size = new System.Drawing.Size(83, 19);
            this.frtbitKontrahent.TabIndex = 9;
            this.frtbitKontrahent.CheckedChanged += new System.EventHandler(this.frtbitKontrahent_CheckedChanged);
            // 
            // btnFiltruj
            // 
            this.btnFiltruj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltruj.Location = new System.Drawing.Point(638, 30);
            this.btnFiltruj.Name = "btnFiltruj";
            this.btnFiltruj.Size = new System.Drawing.Size(70, 23);
            toolTipTitleItem15.Text = "Filtruj";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Filtruj wg podanych kryteriów";
            superToolTip8.Items.Add(toolTipTitleItem15);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnFiltruj.SuperTip = superToolTip8;
            this.btnFiltruj.TabIndex = 11;
            this.btnFiltruj.Text = "Filtruj";
            this.btnFiltruj.Click += new System.EventHandler(this.btnFiltruj_Click);
            // 
            // btnKontrahent
            // 
            this.btnKontrahent.Enabled = false;
            this.btnKontrahent.Image = ((System.Drawing.Image)(resources.GetObject("btnKontrahent.Image")));
            this.btnKontrahent.Location = new System.Drawing.Point(438, 55);
            this.btnKontrahent.Name = "btnKontrahent";
            this.btnKontrahent.Size = new System.Drawing.Size(26, 23);
            toolTipTitleItem16.Text = "Kontrahent";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Wybierz kontrahenta, wg którego chcesz filtrować";
            superToolTip9.Items.Add(toolTipTitleItem16);
            superToolTip9.Items.Add(toolTipItem9);
            this.btnKontrahent.SuperTip = superToolTip9;
            this.btnKontrahent.TabIndex = 10;
            this.btnKontrahent.Click += new System.EventHandler(this.btnKontrahent_Click);
            // 
            // frintMagazyn
            // 
            this.frintMagazyn.Location = new System.Drawing.Point(73, 57);
            this.frintMagazyn.MenuManager = this.barManager1;
            this.frintMagazyn.Name = "frintMagazyn";
            this.frintMagazyn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frintMagazyn.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("mag_Nazwa", "Magazyn", 68, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.frintMagazyn.Properties.DataSource = this.zzsfazslMagazynBindingSource;
            this.frintMagazyn.Properties.DisplayMember = "mag_Nazwa";
            this.frintMagazyn.Properties.NullText = "";
            this.frintMagazyn.Properties.ValueMember = "mag_Id";
            this.frintMagazyn.Size = new System.Drawing.Size(132, 20);
            this.frintMagazyn.TabIndex = 7;
            // 
            // zzsfazslMagazynBindingSource
            // 
            this.zzsfazslMagazynBindingSource.DataMember = "zzs_faz_slMagazyn";
            this.zzsfazslMagazynBindingSource.DataSource = this.dS_Zamowienia;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(20, 60);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Magazyn:";
            // 
            // txtKontrahent
            // 
            this.txtKontrahent.Enabled = false;
            this.txtKontrahent.Location = new System.Drawing.Point(300, 57);
            this.txtKontrahent.MenuManager = this.barManager1;
            this.txtKontrahent.Name = "txtKontrahent";
            this.txtKontrahent.Properties.ReadOnly = true;
            this.txtKontrahent.Size = new System.Drawing.Size(132, 20);
            this.txtKontrahent.TabIndex = 0;
            // 
            // frdatDataDo
            // 
            this.frdatDataDo.EditValue = null;
            this.frdatDataDo.Location = new System.Drawing.Point(300, 27);
            this.frdatDataDo.MenuManager = this.barManager1;
            this.frdatDataDo.Name = "frdatDataDo";
            this.frdatDataDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frdatDataDo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frdatDataDo.Size = new System.Drawing.Size(132, 20);
            this.frdatDataDo.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(232, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(42, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Data do:";
            // 
            // frdatDataOd
            // 
            this.frdatDataOd.EditValue = null;
            this.frdatDataOd.Location = new System.Drawing.Point(73, 27);
            this.frdatDataOd.MenuManager = this.barManager1;
            this.frdatDataOd.Name = "frdatDataOd";
            this.frdatDataOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frdatDataOd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frdatDataOd.Size = new System.Drawing.Size(132, 20);
            this.frdatDataOd.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Data od:";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.btnOdznaczWszystkie);
            this.groupControl2.Controls.Add(this.grcZamowienia);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 139);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(728, 268);
            this.groupControl2.TabIndex = 14;
            this.groupControl2.Text = "Lista zamówień";
            // 
            // btnOdznaczWszystkie
            // 
            this.btnOdznaczWszystkie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOdznaczWszystkie.Location = new System.Drawing.Point(20, 237);
            this.btnOdznaczWszystkie.Name = "btnOdznaczWszystkie";
            this.btnOdznaczWszystkie.Size = new System.Drawing.Size(100, 23);
            toolTipTitleItem17.Text = "Odznacz lub zaznacz wszystkie";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Odznacza lub zaznacza wszystkie zamówienia do realizacji";
            superToolTip10.Items.Add(toolTipTitleItem17);
            superToolTip10.Items.Add(toolTipItem10);
            this.btnOdznaczWszystkie.SuperTip = superToolTip10;
            this.btnOdznaczWszystkie.TabIndex = 0;
            this.btnOdznaczWszystkie.Text = "Odznacz wszystkie";
            this.btnOdznaczWszystkie.Click += new System.EventHandler(this.btnOdznaczWszystkie_Click);
            // 
            // zzs_faz_ZamowienieTableAdapter
            // 
            this.zzs_faz_ZamowienieTableAdapter.ClearBeforeFill = true;
            // 
            // zzs_faz_slMagazynTableAdapter
            // 
            this.zzs_faz_slMagazynTableAdapter.ClearBeforeFill = true;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // UC_Zamowienia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl5);
            this.MinimumSize = new System.Drawing.Size(485, 0);
            this.Name = "UC_Zamowienia";
            this.Size = new System.Drawing.Size(728, 433);
            this.Load += new System.EventHandler(this.UC_Zamowienia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcZamowienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zzsfazZamowienieBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_Zamowienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvZamowienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZaznacz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frtbitKontrahent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintMagazyn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zzsfazslMagazynBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKontrahent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar frmToolBoxTop;
        private DevExpress.XtraBars.Bar frmMainMenu;
        private DevExpress.XtraBars.Bar frmToolBoxBottom;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraGrid.GridControl grcZamowienia;
        private DevExpress.XtraGrid.Views.Grid.GridView grvZamowienia;
        private DevExpress.XtraBars.BarStaticItem tblRekordow;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnOdznaczWszystkie;
        private System.Windows.Forms.BindingSource zzsfazZamowienieBindingSource;
        private DS_Zamowienia dS_Zamowienia;
        private DevExpress.XtraGrid.Columns.GridColumn colzam_realizuj;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_Id;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_NrPelny;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_NrPelnyOryg;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_DataWyst;
        private DevExpress.XtraGrid.Columns.GridColumn coladr_Nazwa;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_WartBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_TerminRealizacji;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_MagId;
        private DevExpress.XtraGrid.Columns.GridColumn colmag_Symbol;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_Waluta;
        private DS_ZamowieniaTableAdapters.zzs_faz_ZamowienieTableAdapter zzs_faz_ZamowienieTableAdapter;
        private DevExpress.XtraEditors.DateEdit frdatDataDo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit frdatDataOd;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtKontrahent;
        private DevExpress.XtraEditors.LookUpEdit frintMagazyn;
        private System.Windows.Forms.BindingSource zzsfazslMagazynBindingSource;
        private DS_ZamowieniaTableAdapters.zzs_faz_slMagazynTableAdapter zzs_faz_slMagazynTableAdapter;
        private DevExpress.XtraEditors.SimpleButton btnKontrahent;
        private DevExpress.XtraEditors.SimpleButton btnFiltruj;
        private DevExpress.XtraEditors.CheckEdit frtbitKontrahent;
        private FakturyZbiorcze.Zamowienia.DS_ZamowieniaTableAdapters.QueriesTableAdapter queriesTableAdapter1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevExpress.Utils.ImageCollection ImagesBarsItems;
        private DevExpress.XtraBars.BarButtonItem ttbRealizujZam;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemZaznacz;
    }
}
