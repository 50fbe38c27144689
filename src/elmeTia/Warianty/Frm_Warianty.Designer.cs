namespace elmeTia.Warianty
{
    partial class Frm_Warianty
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
            this.txtNazwa = new DevExpress.XtraEditors.TextEdit();
            this.btnZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.grcWarianty = new DevExpress.XtraGrid.GridControl();
            this.grvWarianty = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colwar_Nazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colwar_Domyslny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDomyslny = new DevExpress.XtraEditors.SimpleButton();
            this.btnUsun = new DevExpress.XtraEditors.SimpleButton();
            this.btnZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Nazwa wariantu:";
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(100, 12);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(150, 20);
            this.txtNazwa.TabIndex = 1;
            // 
            // btnZapisz
            // 
            this.btnZapisz.Location = new System.Drawing.Point(256, 10);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(116, 23);
            this.btnZapisz.TabIndex = 2;
            this.btnZapisz.Text = "Zapisz bieżący układ";
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // grcWarianty
            // 
            this.grcWarianty.Location = new System.Drawing.Point(12, 42);
            this.grcWarianty.MainView = this.grvWarianty;
            this.grcWarianty.Name = "grcWarianty";
            this.grcWarianty.Size = new System.Drawing.Size(360, 180);
            this.grcWarianty.TabIndex = 3;
            // 
            // grvWarianty
            // 
            this.grvWarianty.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colwar_Nazwa,
            this.colwar_Domyslny});
            this.grvWarianty.GridControl = this.grcWarianty;
            this.grvWarianty.Name = "grvWarianty";
            // 
            // colwar_Nazwa
            // 
            this.colwar_Nazwa.Caption = "Nazwa";
            this.colwar_Nazwa.FieldName = "war_Nazwa";
            this.colwar_Nazwa.Name = "colwar_Nazwa";
            this.colwar_Nazwa.OptionsColumn.AllowEdit = false;
            this.colwar_Nazwa.Visible = true;
            this.colwar_Nazwa.VisibleIndex = 0;
            this.colwar_Nazwa.Width = 250;
            // 
            // colwar_Domyslny
            // 
            this.colwar_Domyslny.Caption = "Domyślny";
            this.colwar_Domyslny.FieldName = "war_Domyslny";
            this.colwar_Domyslny.Name = "colwar_Domyslny";
            this.colwar_Domyslny.OptionsColumn.AllowEdit = false;
            this.colwar_Domyslny.Visible = true;
            this.colwar_Domyslny.VisibleIndex = 1;
            this.colwar_Domyslny.Width = 80;
            // 
            // btnDomyslny
            // 
            this.btnDomyslny.Location = new System.Drawing.Point(12, 230);
            this.btnDomyslny.Name = "btnDomyslny";
            this.btnDomyslny.Size = new System.Drawing.Size(116, 23);
            this.btnDomyslny.TabIndex = 4;
            this.btnDomyslny.Text = "Ustaw jako domyślny";
            this.btnDomyslny.Click += new System.EventHandler(this.btnDomyslny_Click);
            // 
            // btnUsun
            // 
            this.btnUsun.Location = new System.Drawing.Point(134, 230);
            this.btnUsun.Name = "btnUsun";
            this.btnUsun.Size = new System.Drawing.Size(75, 23);
            this.btnUsun.TabIndex = 5;
            this.btnUsun.Text = "Usuń";
            this.btnUsun.Click += new System.EventHandler(this.btnUsun_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnZamknij.Location = new System.Drawing.Point(297, 230);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(75, 23);
            this.btnZamknij.TabIndex = 6;
            this.btnZamknij.Text = "Zamknij";
            // 
            // Frm_Warianty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnZamknij;
            this.ClientSize = new System.Drawing.Size(384, 262);
            this.Controls.Add(this.btnZamknij);
            this.Controls.Add(this.btnUsun);
            this.Controls.Add(this.btnDomyslny);
            this.Controls.Add(this.grcWarianty);
            this.Controls.Add(this.btnZapisz);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Warianty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kreator wariantów";
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtNazwa;
        private DevExpress.XtraEditors.SimpleButton btnZapisz;
        private DevExpress.XtraGrid.GridControl grcWarianty;
        private DevExpress.XtraGrid.Views.Grid.GridView grvWarianty;
        private DevExpress.XtraGrid.Columns.GridColumn colwar_Nazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colwar_Domyslny;
        private DevExpress.XtraEditors.SimpleButton btnDomyslny;
        private DevExpress.XtraEditors.SimpleButton btnUsun;
        private DevExpress.XtraEditors.SimpleButton btnZamknij;
    }
}
