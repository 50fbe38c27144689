namespace elmeTia
{
    partial class Frm_Start2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblSerwer = new DevExpress.XtraEditors.LabelControl();
            this.txtSerwer = new DevExpress.XtraEditors.TextEdit();
            this.chkWindows = new DevExpress.XtraEditors.CheckEdit();
            this.lblLogin = new DevExpress.XtraEditors.LabelControl();
            this.txtLogin = new DevExpress.XtraEditors.TextEdit();
            this.lblHaslo = new DevExpress.XtraEditors.LabelControl();
            this.txtHaslo = new DevExpress.XtraEditors.TextEdit();
            this.btnPolacz = new DevExpress.XtraEditors.SimpleButton();
            this.lblBaza = new DevExpress.XtraEditors.LabelControl();
            this.lueBaza = new DevExpress.XtraEditors.LookUpEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblSerwer
            // 
            this.lblSerwer.Location = new System.Drawing.Point(12, 15);
            this.lblSerwer.Name = "lblSerwer";
            this.lblSerwer.Text = "Serwer:";
            // 
            // txtSerwer
            // 
            this.txtSerwer.Location = new System.Drawing.Point(100, 12);
            this.txtSerwer.Name = "txtSerwer";
            this.txtSerwer.Size = new System.Drawing.Size(220, 20);
            this.txtSerwer.TabIndex = 0;
            // 
            // chkWindows
            // 
            this.chkWindows.Location = new System.Drawing.Point(100, 38);
            this.chkWindows.Name = "chkWindows";
            this.chkWindows.Properties.Caption = "Autentykacja Windows";
            this.chkWindows.Size = new System.Drawing.Size(220, 19);
            this.chkWindows.TabIndex = 1;
            this.chkWindows.CheckedChanged += new System.EventHandler(this.chkWindows_CheckedChanged);
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(12, 67);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Text = "Login SQL:";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(100, 64);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(220, 20);
            this.txtLogin.TabIndex = 2;
            // 
            // lblHaslo
            // 
            this.lblHaslo.Location = new System.Drawing.Point(12, 93);
            this.lblHaslo.Name = "lblHaslo";
            this.lblHaslo.Text = "Hasło:";
            // 
            // txtHaslo
            // 
            this.txtHaslo.Location = new System.Drawing.Point(100, 90);
            this.txtHaslo.Name = "txtHaslo";
            this.txtHaslo.Properties.PasswordChar = '*';
            this.txtHaslo.Size = new System.Drawing.Size(220, 20);
            this.txtHaslo.TabIndex = 3;
            // 
            // btnPolacz
            // 
            this.btnPolacz.Location = new System.Drawing.Point(245, 116);
            this.btnPolacz.Name = "btnPolacz";
            this.btnPolacz.Size = new System.Drawing.Size(75, 23);
            this.btnPolacz.TabIndex = 4;
            this.btnPolacz.Text = "Połącz";
            this.btnPolacz.Click += new System.EventHandler(this.btnPolacz_Click);
            // 
            // lblBaza
            // 
            this.lblBaza.Location = new System.Drawing.Point(12, 151);
            this.lblBaza.Name = "lblBaza";
            this.lblBaza.Text = "Baza danych:";
            // 
            // lueBaza
            // 
            this.lueBaza.Location = new System.Drawing.Point(100, 148);
            this.lueBaza.Name = "lueBaza";
            this.lueBaza.Properties.DisplayMember = "name";
            this.lueBaza.Properties.ValueMember = "name";
            this.lueBaza.Properties.NullText = "(wybierz bazę danych)";
            this.lueBaza.Size = new System.Drawing.Size(220, 20);
            this.lueBaza.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(164, 184);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(245, 184);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 7;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // Frm_Start2
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 219);
            this.Controls.Add(this.lblSerwer);
            this.Controls.Add(this.txtSerwer);
            this.Controls.Add(this.chkWindows);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.lblHaslo);
            this.Controls.Add(this.txtHaslo);
            this.Controls.Add(this.btnPolacz);
            this.Controls.Add(this.lblBaza);
            this.Controls.Add(this.lueBaza);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Start2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Frm_Start2";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Frm_Start2_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblSerwer;
        private DevExpress.XtraEditors.TextEdit txtSerwer;
        private DevExpress.XtraEditors.CheckEdit chkWindows;
        private DevExpress.XtraEditors.LabelControl lblLogin;
        private DevExpress.XtraEditors.TextEdit txtLogin;
        private DevExpress.XtraEditors.LabelControl lblHaslo;
        private DevExpress.XtraEditors.TextEdit txtHaslo;
        private DevExpress.XtraEditors.SimpleButton btnPolacz;
        private DevExpress.XtraEditors.LabelControl lblBaza;
        private DevExpress.XtraEditors.LookUpEdit lueBaza;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAnuluj;
    }
}
