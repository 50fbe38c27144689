namespace elmeTia
{
    partial class Frm_Program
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
            this.lblNazwa = new DevExpress.XtraEditors.LabelControl();
            this.lblWersja = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblNazwa
            // 
            this.lblNazwa.Location = new System.Drawing.Point(12, 15);
            this.lblNazwa.Name = "lblNazwa";
            this.lblNazwa.Text = "lblNazwa";
            // 
            // lblWersja
            // 
            this.lblWersja.Location = new System.Drawing.Point(12, 40);
            this.lblWersja.Name = "lblWersja";
            this.lblWersja.Text = "lblWersja";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(197, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // Frm_Program
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.lblNazwa);
            this.Controls.Add(this.lblWersja);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Program";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Frm_Program";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblNazwa;
        private DevExpress.XtraEditors.LabelControl lblWersja;
        private DevExpress.XtraEditors.SimpleButton btnOK;
    }
}
