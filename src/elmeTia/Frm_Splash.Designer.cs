namespace elmeTia
{
	partial class Frm_Splash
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Splash));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.frtxtOpis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frtxtOpis
            // 
            this.frtxtOpis.AutoSize = true;
            this.frtxtOpis.BackColor = System.Drawing.Color.Transparent;
            this.frtxtOpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.frtxtOpis.ForeColor = System.Drawing.Color.Black;
            this.frtxtOpis.Location = new System.Drawing.Point(111, 180);
            this.frtxtOpis.Name = "frtxtOpis";
            this.frtxtOpis.Size = new System.Drawing.Size(28, 13);
            this.frtxtOpis.TabIndex = 0;
            this.frtxtOpis.Text = "Opis";
            this.frtxtOpis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Frm_Splash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.frtxtOpis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Splash";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Frm_Splash";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Splash_FormClosing);
            this.Click += new System.EventHandler(this.Frm_Splash_Click);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Frm_Splash_Layout);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label frtxtOpis;
	}
}
