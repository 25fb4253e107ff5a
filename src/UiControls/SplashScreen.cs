using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TorvaRex.UiControls
{
	/// <summary>
	/// A borderless window centred on the screen that shows the product's name for Interval ms
	/// </summary>
	public class SplashScreen : Form
	{
		private Timer m_timer = new Timer();

		/// <summary>
		/// Constructor
		/// </summary>
		public SplashScreen()
		{
			Label label = new Label();
			label.Text = "DIO Diagnostics";
			label.Font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold);
			label.ForeColor = Color.Navy;
			label.BackColor = Color.White;
			label.BorderStyle = BorderStyle.FixedSingle;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Dock = DockStyle.Fill;
			Controls.Add(label);
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 160);
			// The default display time is 2000 ms. Set Interval before calling Display to change
			// it.
			m_timer.Interval = 2000;
			m_timer.Tick += new EventHandler(OnTimerTick);
		}

		/// <summary>
		/// How long the splash screen shows, in ms
		/// </summary>
		public int Interval
		{
			get
			{
				return m_timer.Interval;
			}
			set
			{
				m_timer.Interval = value;
			}
		}

		/// <summary>
		/// Shows the splash screen for Interval ms, then closes and disposes it. Called before the
		/// owner is shown, it keeps the start waiting until then, so the owner's window and what its
		/// Load starts (driver check, enumeration progress) follow the splash screen.
		/// </summary>
		/// <param name="owner">the window that follows the splash screen; not shown yet, so not made
		/// the owner of the splash screen</param>
		public void Display(Form owner)
		{
			// Start the timer before ShowDialog, because ShowDialog blocks. Its modal message loop
			// is what delivers Tick.
			m_timer.Start();
			ShowDialog();
			// A form shown with ShowDialog is not disposed by Close, so it is disposed here. The
			// instance cannot be displayed again.
			Dispose();
		}

		/// <summary>
		/// Closes the splash screen when Interval has elapsed
		/// </summary>
		private void OnTimerTick(object sender, EventArgs e)
		{
			// Stopping first keeps a second Tick from closing the form again.
			m_timer.Stop();
			Close();
		}

		/// <summary>
		/// Clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is not in a components container, so it has to be disposed here.
				m_timer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
