/*
 * A WinForms user control that edits an instrument's digital filter: a check box turns the filter
 * on or off, and a text box holds its interval. The interval is rounded and kept between 1 and 300
 * before it is written to the instrument. At construction a factory picks one of three nested
 * strategies from the instrument's channel counts, and the control forwards its load, save and
 * refresh calls to it. Output-only instruments get the strategy that hides the filter panel.
 * Input-only and input-and-output instruments share the same logic. The strategies reach back into
 * this control's fields to read the instrument and drive its controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// Summary description for Miscellaneous.
	/// </summary>
	public class Miscellaneous : System.Windows.Forms.UserControl
	{
		public Miscellaneous(Agilent.TorvaRex.Application.IInstrument instrument)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The instrument must be stored before Build runs, because the factory reads its
			// channel counts and Intialize reads and writes its filter state.
			m_instrument = instrument;
			m_ioConfiguration = IOConfigurationFactory.Build(this);
			m_ioConfiguration.Intialize();
		} // end Miscellaneous

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
                // The control drops its references here, so the configuration events must not be
                // called after disposal.
                m_ioConfiguration = null;
                m_instrument = null;
            }
			base.Dispose( disposing );
		} // end Dispose


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Miscellaneous));
			this.m_digitalFilterGroupBox = new System.Windows.Forms.GroupBox();
			this.m_enableDigitalFilterCheckBox = new System.Windows.Forms.CheckBox();
			this.m_secondsLabel = new System.Windows.Forms.Label();
			this.m_digitalFilterIntervalTextBox = new System.Windows.Forms.TextBox();
			this.m_digitalFilterIntervalLabel = new System.Windows.Forms.Label();
			this.m_timeoutRangeLabel = new System.Windows.Forms.Label();
			this.m_digitalFilterPanel = new System.Windows.Forms.Panel();
			this.m_digitalFilterGroupBox.SuspendLayout();
			this.m_digitalFilterPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_digitalFilterGroupBox
			// 
			this.m_digitalFilterGroupBox.AccessibleDescription = resources.GetString("m_digitalFilterGroupBox.AccessibleDescription");
			this.m_digitalFilterGroupBox.AccessibleName = resources.GetString("m_digitalFilterGroupBox.AccessibleName");
			this.m_digitalFilterGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_digitalFilterGroupBox.Anchor")));
			this.m_digitalFilterGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_digitalFilterGroupBox.BackgroundImage")));
			this.m_digitalFilterGroupBox.Controls.Add(this.m_enableDigitalFilterCheckBox);
			this.m_digitalFilterGroupBox.Controls.Add(this.m_secondsLabel);
			this.m_digitalFilterGroupBox.Controls.Add(this.m_digitalFilterIntervalTextBox);
			this.m_digitalFilterGroupBox.Controls.Add(this.m_digitalFilterIntervalLabel);
			this.m_digitalFilterGroupBox.Controls.Add(this.m_timeoutRangeLabel);
			this.m_digitalFilterGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_digitalFilterGroupBox.Dock")));
			this.m_digitalFilterGroupBox.Enabled = ((bool)(resources.GetObject("m_digitalFilterGroupBox.Enabled")));
			this.m_digitalFilterGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_digitalFilterGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_digitalFilterGroupBox.Font")));
			this.m_digitalFilterGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_digitalFilterGroupBox.ImeMode")));
			this.m_digitalFilterGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_digitalFilterGroupBox.Location")));
			this.m_digitalFilterGroupBox.Name = "m_digitalFilterGroupBox";
			this.m_digitalFilterGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_digitalFilterGroupBox.RightToLeft")));
			this.m_digitalFilterGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_digitalFilterGroupBox.Size")));
			this.m_digitalFilterGroupBox.TabIndex = ((int)(resources.GetObject("m_digitalFilterGroupBox.TabIndex")));
			this.m_digitalFilterGroupBox.TabStop = false;
			this.m_digitalFilterGroupBox.Text = resources.GetString("m_digitalFilterGroupBox.Text");
			this.m_digitalFilterGroupBox.Visible = ((bool)(resources.GetObject("m_digitalFilterGroupBox.Visible")));
			// 
			// m_enableDigitalFilterCheckBox
			// 
			this.m_enableDigitalFilterCheckBox.AccessibleDescription = resources.GetString("m_enableDigitalFilterCheckBox.AccessibleDescription");
			this.m_enableDigitalFilterCheckBox.AccessibleName = resources.GetString("m_enableDigitalFilterCheckBox.AccessibleName");
			this.m_enableDigitalFilterCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_enableDigitalFilterCheckBox.Anchor")));
			this.m_enableDigitalFilterCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_enableDigitalFilterCheckBox.Appearance")));
			this.m_enableDigitalFilterCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_enableDigitalFilterCheckBox.BackgroundImage")));
			this.m_enableDigitalFilterCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableDigitalFilterCheckBox.CheckAlign")));
			this.m_enableDigitalFilterCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_enableDigitalFilterCheckBox.Dock")));
			this.m_enableDigitalFilterCheckBox.Enabled = ((bool)(resources.GetObject("m_enableDigitalFilterCheckBox.Enabled")));
			this.m_enableDigitalFilterCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_enableDigitalFilterCheckBox.FlatStyle")));
			this.m_enableDigitalFilterCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_enableDigitalFilterCheckBox.Font")));
			this.m_enableDigitalFilterCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_enableDigitalFilterCheckBox.Image")));
			this.m_enableDigitalFilterCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableDigitalFilterCheckBox.ImageAlign")));
			this.m_enableDigitalFilterCheckBox.ImageIndex = ((int)(resources.GetObject("m_enableDigitalFilterCheckBox.ImageIndex")));
			this.m_enableDigitalFilterCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_enableDigitalFilterCheckBox.ImeMode")));
			this.m_enableDigitalFilterCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_enableDigitalFilterCheckBox.Location")));
			this.m_enableDigitalFilterCheckBox.Name = "m_enableDigitalFilterCheckBox";
			this.m_enableDigitalFilterCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_enableDigitalFilterCheckBox.RightToLeft")));
			this.m_enableDigitalFilterCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_enableDigitalFilterCheckBox.Size")));
			this.m_enableDigitalFilterCheckBox.TabIndex = ((int)(resources.GetObject("m_enableDigitalFilterCheckBox.TabIndex")));
			this.m_enableDigitalFilterCheckBox.Text = resources.GetString("m_enableDigitalFilterCheckBox.Text");
			this.m_enableDigitalFilterCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableDigitalFilterCheckBox.TextAlign")));
			this.m_enableDigitalFilterCheckBox.Visible = ((bool)(resources.GetObject("m_enableDigitalFilterCheckBox.Visible")));
			this.m_enableDigitalFilterCheckBox.Click += new System.EventHandler(this.m_enableDigitalFilterCheckBox_Click);
			// 
			// m_secondsLabel
			// 
			this.m_secondsLabel.AccessibleDescription = resources.GetString("m_secondsLabel.AccessibleDescription");
			this.m_secondsLabel.AccessibleName = resources.GetString("m_secondsLabel.AccessibleName");
			this.m_secondsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_secondsLabel.Anchor")));
			this.m_secondsLabel.AutoSize = ((bool)(resources.GetObject("m_secondsLabel.AutoSize")));
			this.m_secondsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_secondsLabel.Dock")));
			this.m_secondsLabel.Enabled = ((bool)(resources.GetObject("m_secondsLabel.Enabled")));
			this.m_secondsLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_secondsLabel.Font")));
			this.m_secondsLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_secondsLabel.Image")));
			this.m_secondsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_secondsLabel.ImageAlign")));
			this.m_secondsLabel.ImageIndex = ((int)(resources.GetObject("m_secondsLabel.ImageIndex")));
			this.m_secondsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_secondsLabel.ImeMode")));
			this.m_secondsLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_secondsLabel.Location")));
			this.m_secondsLabel.Name = "m_secondsLabel";
			this.m_secondsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_secondsLabel.RightToLeft")));
			this.m_secondsLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_secondsLabel.Size")));
			this.m_secondsLabel.TabIndex = ((int)(resources.GetObject("m_secondsLabel.TabIndex")));
			this.m_secondsLabel.Text = resources.GetString("m_secondsLabel.Text");
			this.m_secondsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_secondsLabel.TextAlign")));
			this.m_secondsLabel.Visible = ((bool)(resources.GetObject("m_secondsLabel.Visible")));
			// 
			// m_digitalFilterIntervalTextBox
			// 
			this.m_digitalFilterIntervalTextBox.AccessibleDescription = resources.GetString("m_digitalFilterIntervalTextBox.AccessibleDescription");
			this.m_digitalFilterIntervalTextBox.AccessibleName = resources.GetString("m_digitalFilterIntervalTextBox.AccessibleName");
			this.m_digitalFilterIntervalTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_digitalFilterIntervalTextBox.Anchor")));
			this.m_digitalFilterIntervalTextBox.AutoSize = ((bool)(resources.GetObject("m_digitalFilterIntervalTextBox.AutoSize")));
			this.m_digitalFilterIntervalTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_digitalFilterIntervalTextBox.BackgroundImage")));
			this.m_digitalFilterIntervalTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_digitalFilterIntervalTextBox.Dock")));
			this.m_digitalFilterIntervalTextBox.Enabled = ((bool)(resources.GetObject("m_digitalFilterIntervalTextBox.Enabled")));
			this.m_digitalFilterIntervalTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_digitalFilterIntervalTextBox.Font")));
			this.m_digitalFilterIntervalTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_digitalFilterIntervalTextBox.ImeMode")));
			this.m_digitalFilterIntervalTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_digitalFilterIntervalTextBox.Location")));
			this.m_digitalFilterIntervalTextBox.MaxLength = ((int)(resources.GetObject("m_digitalFilterIntervalTextBox.MaxLength")));
			this.m_digitalFilterIntervalTextBox.Multiline = ((bool)(resources.GetObject("m_digitalFilterIntervalTextBox.Multiline")));
			this.m_digitalFilterIntervalTextBox.Name = "m_digitalFilterIntervalTextBox";
			this.m_digitalFilterIntervalTextBox.PasswordChar = ((char)(resources.GetObject("m_digitalFilterIntervalTextBox.PasswordChar")));
			this.m_digitalFilterIntervalTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_digitalFilterIntervalTextBox.RightToLeft")));
			this.m_digitalFilterIntervalTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_digitalFilterIntervalTextBox.ScrollBars")));
			this.m_digitalFilterIntervalTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_digitalFilterIntervalTextBox.Size")));
			this.m_digitalFilterIntervalTextBox.TabIndex = ((int)(resources.GetObject("m_digitalFilterIntervalTextBox.TabIndex")));
			this.m_digitalFilterIntervalTextBox.Text = resources.GetString("m_digitalFilterIntervalTextBox.Text");
			this.m_digitalFilterIntervalTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_digitalFilterIntervalTextBox.TextAlign")));
			this.m_digitalFilterIntervalTextBox.Visible = ((bool)(resources.GetObject("m_digitalFilterIntervalTextBox.Visible")));
			this.m_digitalFilterIntervalTextBox.WordWrap = ((bool)(resources.GetObject("m_digitalFilterIntervalTextBox.WordWrap")));
			this.m_digitalFilterIntervalTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_digitalFilterIntervalTextBox_Validating);
			// 
			// m_digitalFilterIntervalLabel
			// 
			this.m_digitalFilterIntervalLabel.AccessibleDescription = resources.GetString("m_digitalFilterIntervalLabel.AccessibleDescription");
			this.m_digitalFilterIntervalLabel.AccessibleName = resources.GetString("m_digitalFilterIntervalLabel.AccessibleName");
			this.m_digitalFilterIntervalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_digitalFilterIntervalLabel.Anchor")));
			this.m_digitalFilterIntervalLabel.AutoSize = ((bool)(resources.GetObject("m_digitalFilterIntervalLabel.AutoSize")));
			this.m_digitalFilterIntervalLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_digitalFilterIntervalLabel.Dock")));
			this.m_digitalFilterIntervalLabel.Enabled = ((bool)(resources.GetObject("m_digitalFilterIntervalLabel.Enabled")));
			this.m_digitalFilterIntervalLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_digitalFilterIntervalLabel.Font")));
			this.m_digitalFilterIntervalLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_digitalFilterIntervalLabel.Image")));
			this.m_digitalFilterIntervalLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_digitalFilterIntervalLabel.ImageAlign")));
			this.m_digitalFilterIntervalLabel.ImageIndex = ((int)(resources.GetObject("m_digitalFilterIntervalLabel.ImageIndex")));
			this.m_digitalFilterIntervalLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_digitalFilterIntervalLabel.ImeMode")));
			this.m_digitalFilterIntervalLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_digitalFilterIntervalLabel.Location")));
			this.m_digitalFilterIntervalLabel.Name = "m_digitalFilterIntervalLabel";
			this.m_digitalFilterIntervalLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_digitalFilterIntervalLabel.RightToLeft")));
			this.m_digitalFilterIntervalLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_digitalFilterIntervalLabel.Size")));
			this.m_digitalFilterIntervalLabel.TabIndex = ((int)(resources.GetObject("m_digitalFilterIntervalLabel.TabIndex")));
			this.m_digitalFilterIntervalLabel.Text = resources.GetString("m_digitalFilterIntervalLabel.Text");
			this.m_digitalFilterIntervalLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_digitalFilterIntervalLabel.TextAlign")));
			this.m_digitalFilterIntervalLabel.Visible = ((bool)(resources.GetObject("m_digitalFilterIntervalLabel.Visible")));
			// 
			// m_timeoutRangeLabel
			// 
			this.m_timeoutRangeLabel.AccessibleDescription = resources.GetString("m_timeoutRangeLabel.AccessibleDescription");
			this.m_timeoutRangeLabel.AccessibleName = resources.GetString("m_timeoutRangeLabel.AccessibleName");
			this.m_timeoutRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_timeoutRangeLabel.Anchor")));
			this.m_timeoutRangeLabel.AutoSize = ((bool)(resources.GetObject("m_timeoutRangeLabel.AutoSize")));
			this.m_timeoutRangeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_timeoutRangeLabel.Dock")));
			this.m_timeoutRangeLabel.Enabled = ((bool)(resources.GetObject("m_timeoutRangeLabel.Enabled")));
			this.m_timeoutRangeLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_timeoutRangeLabel.Font")));
			this.m_timeoutRangeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.m_timeoutRangeLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_timeoutRangeLabel.Image")));
			this.m_timeoutRangeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_timeoutRangeLabel.ImageAlign")));
			this.m_timeoutRangeLabel.ImageIndex = ((int)(resources.GetObject("m_timeoutRangeLabel.ImageIndex")));
			this.m_timeoutRangeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_timeoutRangeLabel.ImeMode")));
			this.m_timeoutRangeLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_timeoutRangeLabel.Location")));
			this.m_timeoutRangeLabel.Name = "m_timeoutRangeLabel";
			this.m_timeoutRangeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_timeoutRangeLabel.RightToLeft")));
			this.m_timeoutRangeLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_timeoutRangeLabel.Size")));
			this.m_timeoutRangeLabel.TabIndex = ((int)(resources.GetObject("m_timeoutRangeLabel.TabIndex")));
			this.m_timeoutRangeLabel.Text = resources.GetString("m_timeoutRangeLabel.Text");
			this.m_timeoutRangeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_timeoutRangeLabel.TextAlign")));
			this.m_timeoutRangeLabel.Visible = ((bool)(resources.GetObject("m_timeoutRangeLabel.Visible")));
			// 
			// m_digitalFilterPanel
			// 
			this.m_digitalFilterPanel.AccessibleDescription = resources.GetString("m_digitalFilterPanel.AccessibleDescription");
			this.m_digitalFilterPanel.AccessibleName = resources.GetString("m_digitalFilterPanel.AccessibleName");
			this.m_digitalFilterPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_digitalFilterPanel.Anchor")));
			this.m_digitalFilterPanel.AutoScroll = ((bool)(resources.GetObject("m_digitalFilterPanel.AutoScroll")));
			this.m_digitalFilterPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_digitalFilterPanel.AutoScrollMargin")));
			this.m_digitalFilterPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_digitalFilterPanel.AutoScrollMinSize")));
			this.m_digitalFilterPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_digitalFilterPanel.BackgroundImage")));
			this.m_digitalFilterPanel.Controls.Add(this.m_digitalFilterGroupBox);
			this.m_digitalFilterPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_digitalFilterPanel.Dock")));
			this.m_digitalFilterPanel.Enabled = ((bool)(resources.GetObject("m_digitalFilterPanel.Enabled")));
			this.m_digitalFilterPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_digitalFilterPanel.Font")));
			this.m_digitalFilterPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_digitalFilterPanel.ImeMode")));
			this.m_digitalFilterPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_digitalFilterPanel.Location")));
			this.m_digitalFilterPanel.Name = "m_digitalFilterPanel";
			this.m_digitalFilterPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_digitalFilterPanel.RightToLeft")));
			this.m_digitalFilterPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_digitalFilterPanel.Size")));
			this.m_digitalFilterPanel.TabIndex = ((int)(resources.GetObject("m_digitalFilterPanel.TabIndex")));
			this.m_digitalFilterPanel.Text = resources.GetString("m_digitalFilterPanel.Text");
			this.m_digitalFilterPanel.Visible = ((bool)(resources.GetObject("m_digitalFilterPanel.Visible")));
			// 
			// Miscellaneous
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_digitalFilterPanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Miscellaneous";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_digitalFilterGroupBox.ResumeLayout(false);
			this.m_digitalFilterPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		} // end InitializeComponent

		#region Event management.

		/// <summary>
		/// Configuration just loaded event.
		/// </summary>
		public void OnConfigurationLoaded()
		{
			// The event is passed on to whichever strategy the factory chose.
			m_ioConfiguration.OnConfigurationLoaded();
		}

		/// <summary>
		/// Configuration saving event.
		/// </summary>
		public void OnConfigurationSaving()
		{
			m_ioConfiguration.OnConfigurationSaving();
		}

		#endregion

		#region Event handlers.

		/// <summary>
		/// Update self.
		/// </summary>
		private void UpdateSelf()
		{
			m_ioConfiguration.UpdateSelf();
		} // End UpdateSelf().

		/// <summary>
		/// Check and sync interval with selected board.
		/// </summary>
		private void CheckAndSyncInterval()
		{
			// Reads the instrument's interval, rounds it, clamps it to the allowed range, shows it
			// and writes it back. For example, 0.4 rounds to 0 and becomes 1, and 450.6 rounds to
			// 451 and becomes 300. Math.Round rounds halves to even, so 2.5 becomes 2.
			double interval = 0;
			interval = Math.Round(m_instrument.GetDigitalFilterInterval());
			interval = (interval > MaxDigitalFilterIntervalValue) ? MaxDigitalFilterIntervalValue : interval;
			interval = (interval < MinDigitalFilterIntervalValue) ? MinDigitalFilterIntervalValue : interval;
			m_digitalFilterIntervalTextBox.Text = interval.ToString();
			m_instrument.SetDigitalFilterInterval(interval);
		} // End CheckAndSyncInterval().

		/// <summary>
		/// Validating interval.
		/// </summary>
		private void ValidatingInterval()
		{
			try
			{
				// Parsing uses the current culture; text that does not parse throws and is handled
				// by the catch below.
				double value = double.Parse(m_digitalFilterIntervalTextBox.Text);
				double dvalue = Math.Round(value);
				// Out-of-range input is not clamped. Instead the text is replaced by the
				// instrument's current interval, so typing 500 restores the previous value rather
				// than 300.
				if((dvalue < MinDigitalFilterIntervalValue)||(dvalue > MaxDigitalFilterIntervalValue))
				{
					CheckAndSyncInterval();
				}
				else
				{
					// In-range input is written back rounded, so 12.6 is shown and sent as 13.
					m_digitalFilterIntervalTextBox.Text = dvalue.ToString();
					m_instrument.SetDigitalFilterInterval(double.Parse(m_digitalFilterIntervalTextBox.Text));
				}
			}
			catch
			{
				// Any failure, from parsing or from the instrument, falls back to the instrument's
				// own value.
				CheckAndSyncInterval();
			}
			finally
			{
				// This runs on every path, so the text box's enabled state always matches the
				// instrument after validation.
				UpdateSelf();
			}
		} // End ValidatingInterval().

		/// <summary>
		/// Click enable digital filter.
		/// </summary>
		/// <param name="sender">Event Sender.</param>
		/// <param name="e">Event arguement.</param>
		private void m_enableDigitalFilterCheckBox_Click(object sender, System.EventArgs e)
		{
			// When the filter is being switched on, the typed interval is validated and sent while
			// the filter is still off. The enable flag is only set on the next line.
			if(m_enableDigitalFilterCheckBox.Checked)
			{
				ValidatingInterval();
			}
			m_instrument.DigitalFilterEnabled = m_enableDigitalFilterCheckBox.Checked;
			UpdateSelf();
		} // End m_enableDigitalFilterCheckBox_Click().

		/// <summary>
		/// Filter interval textbox validating, do check and sync.
		/// </summary>
		/// <param name="sender">Event Sender.</param>
		/// <param name="e">Event arguement.</param>
		private void m_digitalFilterIntervalTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// e.Cancel is never set, so focus always leaves the box; bad input is overwritten
			// instead of being blocked.
			ValidatingInterval();
		} // End m_digitalFilterIntervalTextBox_Validating().


		#endregion

		/// <summary>
		/// Strategy for instruments with no output channels; it shows the filter panel.
		/// </summary>
		private class Input : IIOConfiguration
		{
			/// <summary>
			/// Construct function.
			/// </summary>
			/// <param name="self">Miscellaneous instance.</param>
			public Input(Miscellaneous self)
			{
				m_self = self;
			} // End Input().

			/// <summary>
			/// Intialize.
			/// </summary>
			#region IIOConfiguration Members

			public void Intialize()
			{
				m_self.m_digitalFilterPanel.Visible = true;
				// The interval is synced only while the instrument's filter is off, and the filter
				// is turned back on afterwards if it was on before. The check box is then set to
				// match the instrument.
				bool hardwareFilter = m_self.m_instrument.DigitalFilterEnabled;
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = false;
				}
				m_self.CheckAndSyncInterval();
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = true;
				}
				m_self.m_enableDigitalFilterCheckBox.Checked = hardwareFilter;
				UpdateSelf();
			} // End Intialize().

			public void UpdateSelf()
			{
				// The interval can only be edited while the filter is off.
				m_self.m_digitalFilterIntervalTextBox.Enabled = !m_self.m_instrument.DigitalFilterEnabled;
			} // End UpdateSelf().

			public void OnConfigurationLoaded()
			{
				bool hardwareFilter = m_self.m_instrument.DigitalFilterEnabled;
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = false;
				}
				m_self.CheckAndSyncInterval();
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = true;
				}
				m_self.m_enableDigitalFilterCheckBox.Checked = hardwareFilter;
				UpdateSelf();
			} // End OnConfigurationLoaded().

			/// <summary>
			/// Unlike loading, saving re-syncs the interval but leaves the check box as it is.
			/// </summary>
			public void OnConfigurationSaving()
			{
				bool hardwareFilter = m_self.m_instrument.DigitalFilterEnabled;
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = false;
				}
				m_self.CheckAndSyncInterval();
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = true;
				}
				UpdateSelf();
			} // End OnConfigurationSaving().

			#endregion

			#region attributes.
	
			private Miscellaneous m_self = null;
	
			#endregion

		}

		/// <summary>
		/// Strategy for instruments with no input channels: the filter panel is hidden and none of
		/// the members touch the instrument.
		/// </summary>
		private class Output : IIOConfiguration
		{
			/// <summary>
			/// Construct function.
			/// </summary>
			/// <param name="self">Miscellaneous instance.</param>
			public Output(Miscellaneous self)
			{
				m_self = self;
			} // End Output().

			#region IIOConfiguration Members

			public void Intialize()
			{
				m_self.m_digitalFilterPanel.Visible = false;
				UpdateSelf();
			} // End Intialize().

			public void UpdateSelf()
			{
			}

			public void OnConfigurationLoaded()
			{
				UpdateSelf();
			}

			public void OnConfigurationSaving()
			{
				UpdateSelf();
			}

			#endregion

			#region attributes.
	
			private Miscellaneous m_self = null;

			#endregion

		}

		/// <summary>
		/// Strategy for instruments with both input and output channels; its behavior is identical
		/// to Input.
		/// </summary>
		private class InputAndOutput : IIOConfiguration
		{
			/// <summary>
			/// Construct function.
			/// </summary>
			/// <param name="self">Miscellaneous instance.</param>
			public InputAndOutput(Miscellaneous self)
			{
				m_self = self;
			} // End InputAndOutput().

			#region IIOConfiguration Members

			public void Intialize()
			{
				m_self.m_digitalFilterPanel.Visible = true;
				bool hardwareFilter = m_self.m_instrument.DigitalFilterEnabled;
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = false;
				}
				m_self.CheckAndSyncInterval();
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = true;
				}
				m_self.m_enableDigitalFilterCheckBox.Checked = hardwareFilter;
				UpdateSelf();
			} // End Intialize().

			public void UpdateSelf()
			{
				m_self.m_digitalFilterIntervalTextBox.Enabled = !m_self.m_instrument.DigitalFilterEnabled;
			} // End UpdateSelf().

			public void OnConfigurationLoaded()
			{
				bool hardwareFilter = m_self.m_instrument.DigitalFilterEnabled;
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = false;
				}
				m_self.CheckAndSyncInterval();
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = true;
				}
				m_self.m_enableDigitalFilterCheckBox.Checked = hardwareFilter;
				UpdateSelf();
			} // End OnConfigurationLoaded().

			public void OnConfigurationSaving()
			{
				bool hardwareFilter = m_self.m_instrument.DigitalFilterEnabled;
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = false;
				}
				m_self.CheckAndSyncInterval();
				if(hardwareFilter)
				{
					m_self.m_instrument.DigitalFilterEnabled = true;
				}
				UpdateSelf();
			} // End OnConfigurationSaving().

			#endregion

			#region attributes.
	
			private Miscellaneous m_self = null;

			#endregion

		}

		#region IIOConfiguration members

		/// <summary>
		/// IO configuration interface.
		/// </summary>
		private interface IIOConfiguration
		{
			/// <summary>
			/// Intialize.
			/// </summary>
			void Intialize();

			/// <summary>
			/// Update self.
			/// </summary>
			void UpdateSelf();

			/// <summary>
			/// Configuration just loaded event.
			/// </summary>
			void OnConfigurationLoaded();

			/// <summary>
			/// Configuration saving event.
			/// </summary>
			void OnConfigurationSaving();
		}

		#endregion

		/// <summary>
		/// IO configuration factory.
		/// </summary>
		private class IOConfigurationFactory
		{
			/// <summary>
			/// Input channels are tested first, so an instrument reporting zero input and zero
			/// output channels gets Output.
			/// </summary>
			public static IIOConfiguration Build(Miscellaneous miscellaneous)
			{
				if(miscellaneous.m_instrument.InputChannels == 0)
				{ // Output instrument.
					return new Output(miscellaneous);
				}
				if(miscellaneous.m_instrument.OutputChannels == 0)
				{ // Input instrument.
					return new Input(miscellaneous);
				}
				// Input & output instrument.
				return new InputAndOutput(miscellaneous);
			} // End Build().
		} // End IOConfigurationFactory

		#region attributes.

		private IInstrument m_instrument = null;
		private IIOConfiguration m_ioConfiguration = null;

		/// <summary>
		/// These are the inclusive bounds for the rounded interval, which the label on the form
		/// gives in seconds.
		/// </summary>
		private static double MinDigitalFilterIntervalValue = 1;
		private static double MaxDigitalFilterIntervalValue = 300;
		private System.Windows.Forms.GroupBox m_digitalFilterGroupBox;
		private System.Windows.Forms.Label m_secondsLabel;
		private System.Windows.Forms.CheckBox m_enableDigitalFilterCheckBox;
		private System.Windows.Forms.Panel m_digitalFilterPanel;
		private System.Windows.Forms.TextBox m_digitalFilterIntervalTextBox;
		private System.Windows.Forms.Label m_timeoutRangeLabel;
		private System.Windows.Forms.Label m_digitalFilterIntervalLabel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion


	}
}
