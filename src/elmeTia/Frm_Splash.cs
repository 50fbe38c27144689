/*
 * Shows a borderless splash window with a description label. When created with vrpStart true, it
 * closes itself with DialogResult.OK after 3 seconds and ignores clicks. Otherwise the timer never
 * starts and a click closes it.
 */
using System;
using System.Windows.Forms;

namespace elmeTia
{
	public partial class Frm_Splash : Form
	{
		private bool vrcStart = false;

		public Frm_Splash(bool vrpStart, String vrpOpis)
		{
			vrcStart = vrpStart;
		   InitializeComponent();
			if (vrcStart == true)
			{
				timer1.Interval = 3000;
				timer1.Start();
			}
		    frtxtOpis.Text = vrpOpis;
		}

		private void Frm_Splash_Layout(object sender, LayoutEventArgs e)
		{
		    this.Activate();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void Frm_Splash_Click(object sender, EventArgs e)
		{
			if (vrcStart == false)
			{
				this.Close();
			}
		}

		private void Frm_Splash_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (vrcStart == true)
			{
				this.timer1.Stop();
			}
		}
	}
}
