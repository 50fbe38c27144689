namespace FakturyZbiorcze
{
    partial class Frm_Glowna
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszelkie używane zasoby.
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

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Glowna));
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.frmBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.frmToolBoxTop = new DevExpress.XtraBars.Bar();
            this.ttlFirma = new DevExpress.XtraBars.BarStaticItem();
            this.frmMainMenu = new DevExpress.XtraBars.Bar();
            this.mmpProgram = new DevExpress.XtraBars.BarSubItem();
            this.mmiProgramWyloguj = new DevExpress.XtraBars.BarButtonItem();
            this.mmiProgramZamknij = new DevExpress.XtraBars.BarButtonItem();
            this.mmpListaZamowien = new DevExpress.XtraBars.BarSubItem();
            this.mmiListaZamowienZamowienia = new DevExpress.XtraBars.BarButtonItem();
            this.mmpAdministracja = new DevExpress.XtraBars.BarSubItem();
            this.mmiAdministracjaUstawienia = new DevExpress.XtraBars.BarButtonItem();
            this.mmpInformacje = new DevExpress.XtraBars.BarSubItem();
            this.mmiInformacjeOProgramie = new DevExpress.XtraBars.BarButtonItem();
            this.frmStatusBar = new DevExpress.XtraBars.Bar();
            this.stlZalogowany = new DevExpress.XtraBars.BarStaticItem();
            this.frmToolBoxBottom = new DevExpress.XtraBars.Bar();
            this.ttlPusty = new DevExpress.XtraBars.BarStaticItem();
            this.tbbOdswiez = new DevExpress.XtraBars.BarButtonItem();
            this.tbbEksport = new DevExpress.XtraBars.BarButtonItem();
            this.frmWariantLista = new DevExpress.XtraBars.BarSubItem();
            this.tbbKreatorWariantow = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.ImagesBarsItems = new DevExpress.Utils.ImageCollection(this.components);
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.frmNavigationBar = new DevExpress.XtraNavBar.NavBarControl();
            this.nvgListaZamowien = new DevExpress.XtraNavBar.NavBarGroup();
            this.nviListaZamowien = new DevExpress.XtraNavBar.NavBarItem();
            this.nvgAdministracja = new DevExpress.XtraNavBar.NavBarGroup();
            this.nviUstawienia = new DevExpress.XtraNavBar.NavBarItem();
            this.ImagesNavBarItems = new DevExpress.Utils.ImageCollection(this.components);
            this.frmPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmNavigationBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesNavBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Blue";
            // 
            // frmBarManager
            // 
            this.frmBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.frmToolBoxTop,
            this.frmMainMenu,
            this.frmStatusBar,
            this.frmToolBoxBottom});
            this.frmBarManager.DockControls.Add(this.barDockControlTop);
            this.frmBarManager.DockControls.Add(this.barDockControlBottom);
            this.frmBarManager.DockControls.Add(this.barDockControlLeft);
            this.frmBarManager.DockControls.Add(this.barDockControlRight);
            this.frmBarManager.Form = this;
            this.frmBarManager.Images = this.ImagesBarsItems;
            this.frmBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ttlFirma,
            this.tbbOdswiez,
            this.tbbEksport,
            this.stlZalogowany,
            this.tbbKreatorWariantow,
            this.frmWariantLista,
            this.ttlPusty,
            this.mmpProgram,
            this.mmpInformacje,
            this.mmiProgramWyloguj,
            this.mmiProgramZamknij,
            this.mmiInformacjeOProgramie,
            this.mmpListaZamowien,
            this.mmpAdministracja,
            this.mmiListaZamowienZamowienia,
            this.barButtonItem2,
            this.mmiAdministracjaUstawienia});
            this.frmBarManager.MainMenu = this.frmMainMenu;
            this.frmBarManager.MaxItemId = 34;
            this.frmBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.frmBarManager.StatusBar = this.frmStatusBar;
            // 
            // frmToolBoxTop
            // 
            this.frmToolBoxTop.BarName = "NarzedziaGora";
            this.frmToolBoxTop.DockCol = 0;
            this.frmToolBoxTop.DockRow = 1;
            this.frmToolBoxTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmToolBoxTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ttlFirma)});
            this.frmToolBoxTop.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxTop.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxTop.OptionsBar.UseWholeRow = true;
            this.frmToolBoxTop.Text = "Tools";
            // 
            // ttlFirma
            // 
            this.ttlFirma.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.ttlFirma.Caption = "elmeTia";
            this.ttlFirma.Id = 0;
            this.ttlFirma.Name = "ttlFirma";
            this.ttlFirma.TextAlignment = System.Drawing.StringAlignment.Center;
            this.ttlFirma.Width = 144;
            // 
            // frmMainMenu
            // 
            this.frmMainMenu.BarName = "MenuGlowne";
            this.frmMainMenu.DockCol = 0;
            this.frmMainMenu.DockRow = 0;
            this.frmMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmpProgram),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmpListaZamowien, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmpAdministracja),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmpInformacje, true)});
            this.frmMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.frmMainMenu.OptionsBar.DrawDragBorder = false;
            this.frmMainMenu.OptionsBar.MultiLine = true;
            this.frmMainMenu.OptionsBar.UseWholeRow = true;
            this.frmMainMenu.Text = "Main menu";
            // 
            // mmpProgram
            // 
            this.mmpProgram.Caption = "Program";
            this.mmpProgram.Id = 18;
            this.mmpProgram.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiProgramWyloguj),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiProgramZamknij, true)});
            this.mmpProgram.Name = "mmpProgram";
            // 
            // mmiProgramWyloguj
            // 
            this.mmiProgramWyloguj.Caption = "Wyloguj";
            this.mmiProgramWyloguj.Id = 20;
            this.mmiProgramWyloguj.Name = "mmiProgramWyloguj";
            this.mmiProgramWyloguj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiProgramWyloguj_ItemClick);
            // 
            // mmiProgramZamknij
            // 
            this.mmiProgramZamknij.Caption = "Zamknij";
            this.mmiProgramZamknij.Id = 21;
            this.mmiProgramZamknij.Name = "mmiProgramZamknij";
            this.mmiProgramZamknij.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiProgramZamknij_ItemClick);
            // 
            // mmpListaZamowien
            // 
            this.mmpListaZamowien.Caption = "Lista zamówień";
            this.mmpListaZamowien.Id = 23;
            this.mmpListaZamowien.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiListaZamowienZamowienia)});
            this.mmpListaZamowien.Name = "mmpListaZamowien";
            // 
            // mmiListaZamowienZamowienia
            // 
            this.mmiListaZamowienZamowienia.Caption = "Zamówienia";
            this.mmiListaZamowienZamowienia.Id = 25;
            this.mmiListaZamowienZamowienia.Name = "mmiListaZamowienZamowienia";
            this.mmiListaZamowienZamowienia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiListaZamowienZamowienia_ItemClick);
            // 
            // mmpAdministracja
            // 
            this.mmpAdministracja.Caption = "Administracja";
            this.mmpAdministracja.Id = 24;
            this.mmpAdministracja.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiAdministracjaUstawienia)});
            this.mmpAdministracja.Name = "mmpAdministracja";
            // 
            // mmiAdministracjaUstawienia
            // 
            this.mmiAdministracjaUstawienia.Caption = "Ustawienia";
            this.mmiAdministracjaUstawienia.Id = 28;
            this.mmiAdministracjaUstawienia.Name = "mmiAdministracjaUstawienia";
            this.mmiAdministracjaUstawienia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiAdministracjaUstawienia_ItemClick);
            // 
            // mmpInformacje
            // 
            this.mmpInformacje.Caption = "Informacje";
            this.mmpInformacje.Id = 19;
            this.mmpInformacje.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiInformacjeOProgramie)});
            this.mmpInformacje.Name = "mmpInformacje";
            // 
            // mmiInformacjeOProgramie
            // 
            this.mmiInformacjeOProgramie.Caption = "O programie";
            this.mmiInformacjeOProgramie.Id = 22;
            this.mmiInformacjeOProgramie.Name = "mmiInformacjeOProgramie";
            this.mmiInformacjeOProgramie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiInformacjeOProgramie_ItemClick);
            // 
            // frmStatusBar
            // 
            this.frmStatusBar.BarName = "PasekStanu";
            this.frmStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.frmStatusBar.DockCol = 0;
            this.frmStatusBar.DockRow = 0;
            this.frmStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.stlZalogowany)});
            this.frmStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.frmStatusBar.OptionsBar.DrawDragBorder = false;
            this.frmStatusBar.OptionsBar.UseWholeRow = true;
            this.frmStatusBar.Text = "Status bar";
            // 
            // stlZalogowany
            // 
            this.stlZalogowany.Caption = "Zalogowany:";
            this.stlZalogowany.Id = 12;
            this.stlZalogowany.Name = "stlZalogowany";
            this.stlZalogowany.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // frmToolBoxBottom
            // 
            this.frmToolBoxBottom.BarName = "NarzedziaDol";
            this.frmToolBoxBottom.DockCol = 0;
            this.frmToolBoxBottom.DockRow = 1;
            this.frmToolBoxBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmToolBoxBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ttlPusty),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbOdswiez, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbEksport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.frmWariantLista, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.tbbKreatorWariantow, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "")});
            this.frmToolBoxBottom.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxBottom.OptionsBar.AllowRename = true;
            this.frmToolBoxBottom.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxBottom.OptionsBar.UseWholeRow = true;
            this.frmToolBoxBottom.Text = "barNarzedziaDol";
            // 
            // ttlPusty
            // 
            this.ttlPusty.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.ttlPusty.Id = 17;
            this.ttlPusty.Name = "ttlPusty";
            this.ttlPusty.TextAlignment = System.Drawing.StringAlignment.Near;
            this.ttlPusty.Width = 144;
            // 
            // tbbOdswiez
            // 
            this.tbbOdswiez.Caption = "Odśwież";
            this.tbbOdswiez.Id = 4;
            this.tbbOdswiez.ImageIndex = 2;
            this.tbbOdswiez.Name = "tbbOdswiez";
            this.tbbOdswiez.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbOdswiez_ItemClick);
            // 
            // tbbEksport
            // 
            this.tbbEksport.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.tbbEksport.Caption = "Eksport";
            this.tbbEksport.Id = 5;
            this.tbbEksport.ImageIndex = 0;
            this.tbbEksport.Name = "tbbEksport";
            this.tbbEksport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbEksport_ItemClick);
            // 
            // frmWariantLista
            // 
            this.frmWariantLista.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.frmWariantLista.Caption = "Wariant ()";
            this.frmWariantLista.Id = 16;
            this.frmWariantLista.Name = "frmWariantLista";
            // 
            // tbbKreatorWariantow
            // 
            this.tbbKreatorWariantow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tbbKreatorWariantow.Caption = "Kreator wariantów";
            this.tbbKreatorWariantow.Hint = "Otwiera okienko kreatora wariantów";
            this.tbbKreatorWariantow.Id = 14;
            this.tbbKreatorWariantow.ImageIndex = 1;
            this.tbbKreatorWariantow.Name = "tbbKreatorWariantow";
            this.tbbKreatorWariantow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbKreatorWariantow_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(784, 51);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 508);
            this.barDockControlBottom.Size = new System.Drawing.Size(784, 56);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 51);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 457);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(784, 51);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 457);
            // 
            // ImagesBarsItems
            // 
            this.ImagesBarsItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesBarsItems.ImageStream")));
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Ustawienia";
            this.barButtonItem2.Id = 26;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // frmNavigationBar
            // 
            this.frmNavigationBar.ActiveGroup = this.nvgListaZamowien;
            this.frmNavigationBar.ContentButtonHint = null;
            this.frmNavigationBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.frmNavigationBar.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.frmNavigationBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nvgListaZamowien,
            this.nvgAdministracja});
            this.frmNavigationBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.nviListaZamowien,
            this.nviUstawienia});
            this.frmNavigationBar.LargeImages = this.ImagesNavBarItems;
            this.frmNavigationBar.Location = new System.Drawing.Point(0, 51);
            this.frmNavigationBar.Name = "frmNavigationBar";
            this.frmNavigationBar.OptionsNavPane.ExpandedWidth = 156;
            this.frmNavigationBar.OptionsNavPane.ShowOverflowPanel = false;
            this.frmNavigationBar.OptionsNavPane.ShowSplitter = false;
            this.frmNavigationBar.Size = new System.Drawing.Size(156, 457);
            this.frmNavigationBar.TabIndex = 0;
            this.frmNavigationBar.Text = "navBarControl1";
            this.frmNavigationBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            // 
            // nvgListaZamowien
            // 
            this.nvgListaZamowien.Caption = "Lista zamówień";
            this.nvgListaZamowien.Expanded = true;
            this.nvgListaZamowien.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.nvgListaZamowien.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.nvgListaZamowien.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nviListaZamowien)});
            this.nvgListaZamowien.Name = "nvgListaZamowien";
            // 
            // nviListaZamowien
            // 
            this.nviListaZamowien.Caption = "Lista zamówień";
            this.nviListaZamowien.LargeImageIndex = 3;
            this.nviListaZamowien.Name = "nviListaZamowien";
            this.nviListaZamowien.SmallImageIndex = 0;
            this.nviListaZamowien.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nviListaZamowien_LinkClicked);
            // 
            // nvgAdministracja
            // 
            this.nvgAdministracja.Caption = "Administracja";
            this.nvgAdministracja.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.nvgAdministracja.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.nvgAdministracja.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nviUstawienia)});
            this.nvgAdministracja.Name = "nvgAdministracja";
            // 
            // nviUstawienia
            // 
            this.nviUstawienia.Caption = "Ustawienia";
            this.nviUstawienia.LargeImageIndex = 1;
            this.nviUstawienia.Name = "nviUstawienia";
            this.nviUstawienia.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiUstawienia_LinkClicked);
            // 
            // ImagesNavBarItems
            // 
            this.ImagesNavBarItems.ImageSize = new System.Drawing.Size(36, 36);
            this.ImagesNavBarItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesNavBarItems.ImageStream")));
            this.ImagesNavBarItems.Images.SetKeyName(0, "Zamowienia36.png");
            this.ImagesNavBarItems.Images.SetKeyName(2, "327_Options_48x48_72.png");
            this.ImagesNavBarItems.Images.SetKeyName(3, "copy.png");
            this.ImagesNavBarItems.Images.SetKeyName(4, "Multiple_Selection.png");
            this.ImagesNavBarItems.Images.SetKeyName(5, "005_Task_36x36_72.png");
            // 
            // frmPanel
            // 
            this.frmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmPanel.Location = new System.Drawing.Point(156, 51);
            this.frmPanel.Name = "frmPanel";
            this.frmPanel.Size = new System.Drawing.Size(628, 457);
            this.frmPanel.TabIndex = 1;
            this.frmPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.frmPanel_ControlAdded);
            // 
            // Frm_Glowna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.frmPanel);
            this.Controls.Add(this.frmNavigationBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(704, 367);
            this.Name = "Frm_Glowna";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "inDodatki - Faktury zbiorcze";
            this.Load += new System.EventHandler(this.Frm_Glowna_Load);
            ((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmNavigationBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesNavBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarManager frmBarManager;
        private DevExpress.XtraBars.Bar frmToolBoxTop;
        private DevExpress.XtraBars.Bar frmMainMenu;
        private DevExpress.XtraBars.Bar frmStatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl frmPanel;
        private DevExpress.XtraNavBar.NavBarControl frmNavigationBar;
        private DevExpress.XtraNavBar.NavBarGroup nvgListaZamowien;
        private DevExpress.XtraBars.BarStaticItem ttlFirma;
        private DevExpress.XtraNavBar.NavBarItem nviListaZamowien;
        private DevExpress.Utils.ImageCollection ImagesNavBarItems;
        private DevExpress.XtraNavBar.NavBarGroup nvgAdministracja;
        private DevExpress.XtraNavBar.NavBarItem nviUstawienia;
        private DevExpress.XtraBars.Bar frmToolBoxBottom;
        private DevExpress.XtraBars.BarButtonItem tbbOdswiez;
        private DevExpress.XtraBars.BarButtonItem tbbEksport;
        private DevExpress.XtraBars.BarStaticItem stlZalogowany;
        private DevExpress.XtraBars.BarSubItem frmWariantLista;
        private DevExpress.XtraBars.BarButtonItem tbbKreatorWariantow;
        private DevExpress.Utils.ImageCollection ImagesBarsItems;
        private DevExpress.XtraBars.BarStaticItem ttlPusty;
        private DevExpress.XtraBars.BarSubItem mmpProgram;
        private DevExpress.XtraBars.BarSubItem mmpInformacje;
        private DevExpress.XtraBars.BarButtonItem mmiProgramWyloguj;
        private DevExpress.XtraBars.BarButtonItem mmiProgramZamknij;
        private DevExpress.XtraBars.BarButtonItem mmiInformacjeOProgramie;
        private DevExpress.XtraBars.BarSubItem mmpListaZamowien;
        private DevExpress.XtraBars.BarButtonItem mmiListaZamowienZamowienia;
        private DevExpress.XtraBars.BarSubItem mmpAdministracja;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem mmiAdministracjaUstawienia;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;

    }
}
