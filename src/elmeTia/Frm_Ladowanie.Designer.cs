namespace elmeTia
{
    partial class Frm_Ladowanie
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
            this.frtxtOpis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // frtxtOpis
            // 
            this.frtxtOpis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frtxtOpis.Name = "frtxtOpis";
            this.frtxtOpis.TabIndex = 0;
            this.frtxtOpis.Text = "Trwa ładowanie danych...";
            this.frtxtOpis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Frm_Ladowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 60);
            this.ControlBox = false;
            this.Controls.Add(this.frtxtOpis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Ladowanie";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label frtxtOpis;
    }
}
