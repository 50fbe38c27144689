namespace elmeTia.Kontrahent
{
    partial class Frm_KontrahentWybor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtSymbol = new DevExpress.XtraEditors.TextEdit();
            this.txtNazwa = new DevExpress.XtraEditors.TextEdit();
            this.txtNIP = new DevExpress.XtraEditors.TextEdit();
            this.btnSzukaj = new DevExpress.XtraEditors.SimpleButton();
            this.grcKontrahenci = new DevExpress.XtraGrid.GridControl();
            this.grvKontrahenci = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colkh_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colkh_Symbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coladr_Nazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coladr_NIP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coladr_Miejscowosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Symbol:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(162, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Nazwa:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(312, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "NIP:";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Location = new System.Drawing.Point(55, 12);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(100, 20);
            this.txtSymbol.TabIndex = 0;
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(205, 12);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(100, 20);
            this.txtNazwa.TabIndex = 1;
            // 
            // txtNIP
            // 
            this.txtNIP.Location = new System.Drawing.Point(340, 12);
            this.txtNIP.Name = "txtNIP";
            this.txtNIP.Size = new System.Drawing.Size(100, 20);
            this.txtNIP.TabIndex = 2;
            // 
            // btnSzukaj
            // 
            this.btnSzukaj.Location = new System.Drawing.Point(452, 10);
            this.btnSzukaj.Name = "btnSzukaj";
            this.btnSzukaj.Size = new System.Drawing.Size(75, 23);
            this.btnSzukaj.TabIndex = 3;
            this.btnSzukaj.Text = "Szukaj";
            this.btnSzukaj.Click += new System.EventHandler(this.btnSzukaj_Click);
            // 
            // grcKontrahenci
            // 
            this.grcKontrahenci.Location = new System.Drawing.Point(12, 42);
            this.grcKontrahenci.MainView = this.grvKontrahenci;
            this.grcKontrahenci.Name = "grcKontrahenci";
            this.grcKontrahenci.Size = new System.Drawing.Size(515, 260);
            this.grcKontrahenci.TabIndex = 4;
            // 
            // grvKontrahenci
            // 
            this.grvKontrahenci.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colkh_Id,
            this.colkh_Symbol,
            this.coladr_Nazwa,
            this.coladr_NIP,
            this.coladr_Miejscowosc});
            this.grvKontrahenci.GridControl = this.grcKontrahenci;
            this.grvKontrahenci.Name = "grvKontrahenci";
            // 
            // colkh_Id
            // 
            this.colkh_Id.Caption = "Id";
            this.colkh_Id.FieldName = "kh_Id";
            this.colkh_Id.Name = "colkh_Id";
            this.colkh_Id.OptionsColumn.AllowEdit = false;
            // 
            // colkh_Symbol
            // 
            this.colkh_Symbol.Caption = "Symbol";
            this.colkh_Symbol.FieldName = "kh_Symbol";
            this.colkh_Symbol.Name = "colkh_Symbol";
            this.colkh_Symbol.OptionsColumn.AllowEdit = false;
            this.colkh_Symbol.Visible = true;
            this.colkh_Symbol.VisibleIndex = 0;
            this.colkh_Symbol.Width = 100;
            // 
            // coladr_Nazwa
            // 
            this.coladr_Nazwa.Caption = "Nazwa";
            this.coladr_Nazwa.FieldName = "adr_Nazwa";
            this.coladr_Nazwa.Name = "coladr_Nazwa";
            this.coladr_Nazwa.OptionsColumn.AllowEdit = false;
            this.coladr_Nazwa.Visible = true;
            this.coladr_Nazwa.VisibleIndex = 1;
            this.coladr_Nazwa.Width = 200;
            // 
            // coladr_NIP
            // 
            this.coladr_NIP.Caption = "NIP";
            this.coladr_NIP.FieldName = "adr_NIP";
            this.coladr_NIP.Name = "coladr_NIP";
            this.coladr_NIP.OptionsColumn.AllowEdit = false;
            this.coladr_NIP.Visible = true;
            this.coladr_NIP.VisibleIndex = 2;
            this.coladr_NIP.Width = 90;
            // 
            // coladr_Miejscowosc
            // 
            this.coladr_Miejscowosc.Caption = "Miejscowość";
            this.coladr_Miejscowosc.FieldName = "adr_Miejscowosc";
            this.coladr_Miejscowosc.Name = "coladr_Miejscowosc";
            this.coladr_Miejscowosc.OptionsColumn.AllowEdit = false;
            this.coladr_Miejscowosc.Visible = true;
            this.coladr_Miejscowosc.VisibleIndex = 3;
            this.coladr_Miejscowosc.Width = 110;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(371, 310);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(452, 310);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 6;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // Frm_KontrahentWybor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(539, 342);
            this.Controls.Add(this.btnAnuluj);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grcKontrahenci);
            this.Controls.Add(this.btnSzukaj);
            this.Controls.Add(this.txtNIP);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_KontrahentWybor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybór kontrahenta";
            this.Load += new System.EventHandler(this.Frm_KontrahentWybor_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtSymbol;
        private DevExpress.XtraEditors.TextEdit txtNazwa;
        private DevExpress.XtraEditors.TextEdit txtNIP;
        private DevExpress.XtraEditors.SimpleButton btnSzukaj;
        private DevExpress.XtraGrid.GridControl grcKontrahenci;
        private DevExpress.XtraGrid.Views.Grid.GridView grvKontrahenci;
        private DevExpress.XtraGrid.Columns.GridColumn colkh_Id;
        private DevExpress.XtraGrid.Columns.GridColumn colkh_Symbol;
        private DevExpress.XtraGrid.Columns.GridColumn coladr_Nazwa;
        private DevExpress.XtraGrid.Columns.GridColumn coladr_NIP;
        private DevExpress.XtraGrid.Columns.GridColumn coladr_Miejscowosc;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAnuluj;
    }
}
