/*
 * Shows a fixed progress dialog while instruments are discovered, then closes itself. OnLoad
 * starts a worker thread that asks the InstrumentManager for resource names and marshals back to
 * the UI thread with BeginInvoke. UpdateProgressBar then enumerates instruments on the UI thread
 * and advances the bar. A single Timer runs the remaining stages. Each stage stores the next
 * method in m_updateProgressBar and starts the timer, and the Tick handler stops the timer and
 * invokes that method, so the dialog moves through enumeration, the completion text at 100, and
 * Close.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// Summary description for EnumerateInstrumentProgress.
	/// </summary>
	public class EnumerateInstrumentProgress : System.Windows.Forms.Form
	{
		#region Private Member Variables
		/// <summary>
		/// Progress bar whose range is set in OnLoad, not in the designer.
		/// </summary>
		private System.Windows.Forms.ProgressBar m_progressBar;
		private System.Windows.Forms.Label m_progressLabel;
		private System.Windows.Forms.Panel m_selectInstrumentPanel;
		/// <summary>
		/// 150 ms one-shot timer. Each Tick stops it before running the pending stage.
		/// </summary>
		private System.Windows.Forms.Timer m_progressTimer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Supplied by the caller. Used from both the worker thread and the UI thread.
		/// </summary>
		private InstrumentManager m_instrumentManager		= null;
		private static int ProgressBarMinimum				= 1;
		private static int ProgressBarMaximum				= 100;
		/// <summary>
		/// Share of the bar given to enumeration, which is spread across the instruments found.
		/// </summary>
		private static int EnumerateInstrumentProgressValue	= 75;
		private ResourceManager m_resourceManager			= null; // resource manager
		private Thread m_thread								= null; // IVI discovery thread
		/// <summary>
		/// Written by the worker thread and read by UpdateProgressBar only after BeginInvoke hands
		/// control back.
		/// </summary>
		private StringCollection m_resourceNames			= null; // resource names
		/// <summary>
		/// The next stage to run on a timer Tick. Null means nothing is pending.
		/// </summary>
		private MethodInvoker m_updateProgressBar			= null;
		#endregion Private Member Variables

		#region Private Methods
		/// <summary>
		/// Constructor.
		/// </summary>
		public EnumerateInstrumentProgress(InstrumentManager instrumentManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// store instruments manager object
			this.m_instrumentManager = instrumentManager;

			// initialize resource manager
			this.m_resourceManager = new ResourceManager("Agilent.TorvaRex.Application.StringTable",
				this.GetType().Assembly);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// The components container owns m_progressTimer, so disposing it also disposes
					// the timer.
					components.Dispose();
				}

				// dispose other resources
				this.m_resourceNames		= null;
				// Only the reference is cleared. The thread itself is not stopped or joined here.
				this.m_thread				= null;
				this.m_resourceManager		= null;
				this.m_instrumentManager	= null;
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Agilent.TorvaRex.Application.EnumerateInstrumentProgress));
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_progressLabel = new System.Windows.Forms.Label();
			this.m_selectInstrumentPanel = new System.Windows.Forms.Panel();
			this.m_progressTimer = new System.Windows.Forms.Timer(this.components);
			this.m_selectInstrumentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_progressBar
			// 
			this.m_progressBar.AccessibleDescription = ((string)(resources.GetObject("m_progressBar.AccessibleDescription")));
			this.m_progressBar.AccessibleName = ((string)(resources.GetObject("m_progressBar.AccessibleName")));
			this.m_progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_progressBar.Anchor")));
			this.m_progressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_progressBar.BackgroundImage")));
			this.m_progressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_progressBar.Dock")));
			this.m_progressBar.Enabled = ((bool)(resources.GetObject("m_progressBar.Enabled")));
			this.m_progressBar.Font = ((System.Drawing.Font)(resources.GetObject("m_progressBar.Font")));
			this.m_progressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_progressBar.ImeMode")));
			this.m_progressBar.Location = ((System.Drawing.Point)(resources.GetObject("m_progressBar.Location")));
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_progressBar.RightToLeft")));
			this.m_progressBar.Size = ((System.Drawing.Size)(resources.GetObject("m_progressBar.Size")));
			this.m_progressBar.TabIndex = ((int)(resources.GetObject("m_progressBar.TabIndex")));
			this.m_progressBar.Text = resources.GetString("m_progressBar.Text");
			this.m_progressBar.Visible = ((bool)(resources.GetObject("m_progressBar.Visible")));
			// 
			// m_progressLabel
			// 
			this.m_progressLabel.AccessibleDescription = resources.GetString("m_progressLabel.AccessibleDescription");
			this.m_progressLabel.AccessibleName = resources.GetString("m_progressLabel.AccessibleName");
			this.m_progressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_progressLabel.Anchor")));
			this.m_progressLabel.AutoSize = ((bool)(resources.GetObject("m_progressLabel.AutoSize")));
			this.m_progressLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_progressLabel.Dock")));
			this.m_progressLabel.Enabled = ((bool)(resources.GetObject("m_progressLabel.Enabled")));
			this.m_progressLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_progressLabel.Font")));
			this.m_progressLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_progressLabel.Image")));
			this.m_progressLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_progressLabel.ImageAlign")));
			this.m_progressLabel.ImageIndex = ((int)(resources.GetObject("m_progressLabel.ImageIndex")));
			this.m_progressLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_progressLabel.ImeMode")));
			this.m_progressLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_progressLabel.Location")));
			this.m_progressLabel.Name = "m_progressLabel";
			this.m_progressLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_progressLabel.RightToLeft")));
			this.m_progressLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_progressLabel.Size")));
			this.m_progressLabel.TabIndex = ((int)(resources.GetObject("m_progressLabel.TabIndex")));
			this.m_progressLabel.Text = resources.GetString("m_progressLabel.Text");
			this.m_progressLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_progressLabel.TextAlign")));
			this.m_progressLabel.Visible = ((bool)(resources.GetObject("m_progressLabel.Visible")));
			// 
			// m_selectInstrumentPanel
			// 
			this.m_selectInstrumentPanel.AccessibleDescription = resources.GetString("m_selectInstrumentPanel.AccessibleDescription");
			this.m_selectInstrumentPanel.AccessibleName = resources.GetString("m_selectInstrumentPanel.AccessibleName");
			this.m_selectInstrumentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_selectInstrumentPanel.Anchor")));
			this.m_selectInstrumentPanel.AutoScroll = ((bool)(resources.GetObject("m_selectInstrumentPanel.AutoScroll")));
			this.m_selectInstrumentPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_selectInstrumentPanel.AutoScrollMargin")));
			this.m_selectInstrumentPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_selectInstrumentPanel.AutoScrollMinSize")));
			this.m_selectInstrumentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_selectInstrumentPanel.BackgroundImage")));
			this.m_selectInstrumentPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.m_progressBar,
																								   this.m_progressLabel});
			this.m_selectInstrumentPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_selectInstrumentPanel.Dock")));
			this.m_selectInstrumentPanel.DockPadding.All = 15;
			this.m_selectInstrumentPanel.Enabled = ((bool)(resources.GetObject("m_selectInstrumentPanel.Enabled")));
			this.m_selectInstrumentPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_selectInstrumentPanel.Font")));
			this.m_selectInstrumentPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_selectInstrumentPanel.ImeMode")));
			this.m_selectInstrumentPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_selectInstrumentPanel.Location")));
			this.m_selectInstrumentPanel.Name = "m_selectInstrumentPanel";
			this.m_selectInstrumentPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_selectInstrumentPanel.RightToLeft")));
			this.m_selectInstrumentPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_selectInstrumentPanel.Size")));
			this.m_selectInstrumentPanel.TabIndex = ((int)(resources.GetObject("m_selectInstrumentPanel.TabIndex")));
			this.m_selectInstrumentPanel.Text = resources.GetString("m_selectInstrumentPanel.Text");
			this.m_selectInstrumentPanel.Visible = ((bool)(resources.GetObject("m_selectInstrumentPanel.Visible")));
			// 
			// m_progressTimer
			// 
			this.m_progressTimer.Interval = 150;
			this.m_progressTimer.Tick += new System.EventHandler(this.m_progressTimer_Tick);
			// 
			// EnumerateInstrumentProgress
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.m_selectInstrumentPanel);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EnumerateInstrumentProgress";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_selectInstrumentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// set progress bar dimensions
			this.m_progressBar.Minimum = ProgressBarMinimum;
			this.m_progressBar.Maximum = ProgressBarMaximum;

			// update label
			this.m_progressLabel.Text = this.m_resourceManager.GetString("EnumerateInstrumentProgress.m_progressLabel.Text.1");
			// Repaints the label at once so the first message shows before discovery begins.
			this.m_progressLabel.Update();

			// start a new thread to enumerate resource names
			this.m_thread = new Thread(new ThreadStart(this.GetInstrumentResourceNames));
			this.m_thread.Start();
		}

		/// <summary>
		/// Runs on the worker thread, so it must not touch controls directly.
		/// </summary>
		private void GetInstrumentResourceNames()
		{
			// poll the instruments
			this.m_resourceNames = this.m_instrumentManager.GetInstrumentResourceNames(); 

			// Marshals enumeration and all bar updates onto the UI thread that owns the controls.
			this.BeginInvoke(new MethodInvoker(this.UpdateProgressBar));
		}

		private void UpdateProgressBar()
		{
			// enumerate instruments
			this.m_instrumentManager.EnumerateInstrument(this.m_resourceNames);

			// With no instruments, the bar jumps straight to 75 and the completion stage is
			// scheduled.
			if (this.m_instrumentManager.Instruments.Count == 0)
			{
				// update progress bar
				this.m_progressBar.Value = EnumerateInstrumentProgressValue;

				// update state
				m_updateProgressBar = new MethodInvoker(UpdateProgressBar_Stage1);
				this.m_progressTimer.Start();
			}
			else
			{
				// update progress bar
				this.m_progressBar.Step = EnumerateInstrumentProgressValue/this.m_instrumentManager.Instruments.Count;
				for (int index = 0; index < this.m_instrumentManager.Instruments.Count; index++)
				{
					this.m_progressBar.PerformStep();

					// update state
					m_updateProgressBar = new MethodInvoker(UpdateProgressBar_Stage1);
					// Each iteration schedules the same Stage1. Starting the already running timer
					// again leaves one pending Tick that runs Stage1.
					this.m_progressTimer.Start();
				}
			}
		}

		private void UpdateProgressBar_Stage1()
		{
			// update label
			this.m_progressLabel.Text = this.m_resourceManager.GetString("EnumerateInstrumentProgress.m_progressLabel.Text.2");
			this.m_progressLabel.Update();

			// update progress bar
			this.m_progressBar.Value = ProgressBarMaximum;

			// update state
			m_updateProgressBar = new MethodInvoker(UpdateProgressBar_Stage2);
			// Schedules Stage2, so the dialog closes one interval after showing 100.
			this.m_progressTimer.Start();
		}

		private void UpdateProgressBar_Stage2()
		{
			// close the dialog
			this.Close();
		}

		/// <summary>
		/// Progress timer event handler.
		/// </summary>
		private void m_progressTimer_Tick(object sender, EventArgs e)
		{
			// stop the timer
			this.m_progressTimer.Stop();

			// invoke transition method
			if (m_updateProgressBar != null)
			{
				// Runs on the UI thread because Forms Timer ticks are raised there.
				m_updateProgressBar.Invoke();
			}
		}
		#endregion
	}
}
