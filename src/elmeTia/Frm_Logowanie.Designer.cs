namespace elmeTia
{
    partial class Frm_Logowanie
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
            this.lblOperator = new DevExpress.XtraEditors.LabelControl();
            this.lueOperator = new DevExpress.XtraEditors.LookUpEdit();
            this.lblHaslo = new DevExpress.XtraEditors.LabelControl();
            this.txtHaslo = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblOperator
            // 
            this.lblOperator.Location = new System.Drawing.Point(12, 15);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Text = "Operator:";
            // 
            // lueOperator
            // 
            this.lueOperator.Location = new System.Drawing.Point(80, 12);
            this.lueOperator.Name = "lueOperator";
            this.lueOperator.Properties.DisplayMember = "uz_Identyfikator";
            this.lueOperator.Properties.ValueMember = "uz_Id";
            this.lueOperator.Properties.NullText = "";
            this.lueOperator.Size = new System.Drawing.Size(160, 20);
            this.lueOperator.TabIndex = 0;
            // 
            // lblHaslo
            // 
            this.lblHaslo.Location = new System.Drawing.Point(12, 41);
            this.lblHaslo.Name = "lblHaslo";
            this.lblHaslo.Text = "Hasło:";
            // 
            // txtHaslo
            // 
            this.txtHaslo.Location = new System.Drawing.Point(80, 38);
            this.txtHaslo.Name = "txtHaslo";
            this.txtHaslo.Properties.PasswordChar = '*';
            this.txtHaslo.Size = new System.Drawing.Size(160, 20);
            this.txtHaslo.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(84, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(165, 72);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 3;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // Frm_Logowanie
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(252, 107);
            this.Controls.Add(this.lblOperator);
            this.Controls.Add(this.lueOperator);
            this.Controls.Add(this.lblHaslo);
            this.Controls.Add(this.txtHaslo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Logowanie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Frm_Logowanie";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblOperator;
        private DevExpress.XtraEditors.LookUpEdit lueOperator;
        private DevExpress.XtraEditors.LabelControl lblHaslo;
        private DevExpress.XtraEditors.TextEdit txtHaslo;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAnuluj;
    }
}
