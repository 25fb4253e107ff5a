/*
 * Shows the input channels of an instrument and refreshes them on a Forms Timer. The constructor
 * sizes the display to the instrument's channel count. It then takes the scan interval from the
 * "InputScanInterval" app setting when that is a positive integer, otherwise it uses 350 ms, and
 * starts the timer. On each Tick, every channel is read into the display. The first exception
 * stops the scanning.
 */
using System;
using System.Drawing;
using System.Configuration;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// Summary description for Inputs form.
	/// </summary>
	public class Inputs : System.Windows.Forms.UserControl
	{
		#region Private Member Variables
		private Agilent.TorvaRex.UiControls.InputDisplay m_inputDisplay;
		private System.Windows.Forms.Timer m_timer;
		private Agilent.TorvaRex.UiControls.InputLegend m_inputLegend;
		private Agilent.TorvaRex.UiControls.Header m_header;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The source of channel count and input values, kept for the Tick handler.
		/// </summary>
		private IInstrument m_instrument = null; // instrument object	
		#endregion Private Member Variables

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public Inputs(IInstrument instrument)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// store instrument object
			this.m_instrument = instrument;

			// initialize input display
			this.m_inputDisplay.InputCount = instrument.InputChannels;

            //
            // Set the timer interval default value. 
            //
            this.m_timer.Interval = 350;

            try
            {
                //
                // Get the timer interval from the configuration file.
                //
                String valueStr = ConfigurationSettings.AppSettings["InputScanInterval"];
                // An empty setting keeps 350. A missing key gives null, which passes this test and
                // makes Int32.Parse throw ArgumentNullException, so the catch below starts the
                // timer with 350.
                if(valueStr != "")
                {
                    int value = System.Int32.Parse(valueStr);
                    // Zero or negative values are ignored. For example, "500" sets 500 ms and "0"
                    // keeps 350.
                    if(value > 0)
                    {
                        this.m_timer.Interval = value;
                    }
                }

                //
                // Start the input scanner timer.
                //
                this.m_timer.Start();
            }
            catch(ArgumentNullException)
            {
                // Each catch still starts the timer, so a bad setting only loses the custom
                // interval, not the scanning.
                this.m_timer.Start();
            }
            catch(OverflowException)
            {
                this.m_timer.Start();
            }
            catch(FormatException)
            {
                this.m_timer.Start();
            }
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
					components.Dispose();
				}
				if(this.m_timer != null)
				{
					// The timer was also created inside components, which disposes it above. It is
					// disposed again here and the field cleared.
					this.m_timer.Dispose();
					this.m_timer = null;
				}
				this.m_instrument = null;
			}
			base.Dispose( disposing );
		}
		#endregion Constructor

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Agilent.TorvaRex.Application.Inputs));
			this.m_inputDisplay = new Agilent.TorvaRex.UiControls.InputDisplay();
			this.m_timer = new System.Windows.Forms.Timer(this.components);
			this.m_inputLegend = new Agilent.TorvaRex.UiControls.InputLegend();
			this.m_header = new Agilent.TorvaRex.UiControls.Header();
			this.SuspendLayout();
			// 
			// m_inputDisplay
			// 
			this.m_inputDisplay.AccessibleDescription = resources.GetString("m_inputDisplay.AccessibleDescription");
			this.m_inputDisplay.AccessibleName = resources.GetString("m_inputDisplay.AccessibleName");
			this.m_inputDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_inputDisplay.Anchor")));
			this.m_inputDisplay.AutoScroll = ((bool)(resources.GetObject("m_inputDisplay.AutoScroll")));
			this.m_inputDisplay.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_inputDisplay.AutoScrollMargin")));
			this.m_inputDisplay.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_inputDisplay.AutoScrollMinSize")));
			this.m_inputDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_inputDisplay.BackgroundImage")));
			this.m_inputDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_inputDisplay.Dock")));
			this.m_inputDisplay.Enabled = ((bool)(resources.GetObject("m_inputDisplay.Enabled")));
			this.m_inputDisplay.Font = ((System.Drawing.Font)(resources.GetObject("m_inputDisplay.Font")));
			this.m_inputDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_inputDisplay.ImeMode")));
			this.m_inputDisplay.InputCount = 4;
			this.m_inputDisplay.InputDisplayRowEnabled = true;
			this.m_inputDisplay.Location = ((System.Drawing.Point)(resources.GetObject("m_inputDisplay.Location")));
			this.m_inputDisplay.Name = "m_inputDisplay";
			this.m_inputDisplay.Padding = 10;
			this.m_inputDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_inputDisplay.RightToLeft")));
			this.m_inputDisplay.Size = ((System.Drawing.Size)(resources.GetObject("m_inputDisplay.Size")));
			this.m_inputDisplay.TabIndex = ((int)(resources.GetObject("m_inputDisplay.TabIndex")));
			this.m_inputDisplay.Visible = ((bool)(resources.GetObject("m_inputDisplay.Visible")));
			// 
			// m_timer
			// 
			this.m_timer.Tick += new System.EventHandler(this.m_timer_Tick);
			// 
			// m_inputLegend
			// 
			this.m_inputLegend.AccessibleDescription = resources.GetString("m_inputLegend.AccessibleDescription");
			this.m_inputLegend.AccessibleName = resources.GetString("m_inputLegend.AccessibleName");
			this.m_inputLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_inputLegend.Anchor")));
			this.m_inputLegend.AutoScroll = ((bool)(resources.GetObject("m_inputLegend.AutoScroll")));
			this.m_inputLegend.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_inputLegend.AutoScrollMargin")));
			this.m_inputLegend.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_inputLegend.AutoScrollMinSize")));
			this.m_inputLegend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_inputLegend.BackgroundImage")));
			this.m_inputLegend.BitStateIndicatorGroupBoxText = resources.GetString("m_inputLegend.BitStateIndicatorGroupBoxText");
			this.m_inputLegend.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_inputLegend.Dock")));
			this.m_inputLegend.Enabled = ((bool)(resources.GetObject("m_inputLegend.Enabled")));
			this.m_inputLegend.Font = ((System.Drawing.Font)(resources.GetObject("m_inputLegend.Font")));
			this.m_inputLegend.HighLabelText = resources.GetString("m_inputLegend.HighLabelText");
			this.m_inputLegend.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_inputLegend.ImeMode")));
			this.m_inputLegend.LabelWidth = ((int)(resources.GetObject("m_inputLegend.LabelWidth")));
			this.m_inputLegend.Location = ((System.Drawing.Point)(resources.GetObject("m_inputLegend.Location")));
			this.m_inputLegend.LowLabelText = resources.GetString("m_inputLegend.LowLabelText");
			this.m_inputLegend.Name = "m_inputLegend";
			this.m_inputLegend.PictureBoxPanelDockPadding = ((int)(resources.GetObject("m_inputLegend.PictureBoxPanelDockPadding")));
			this.m_inputLegend.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_inputLegend.RightToLeft")));
			this.m_inputLegend.Size = ((System.Drawing.Size)(resources.GetObject("m_inputLegend.Size")));
			this.m_inputLegend.SpacerWidth = ((int)(resources.GetObject("m_inputLegend.SpacerWidth")));
			this.m_inputLegend.TabIndex = ((int)(resources.GetObject("m_inputLegend.TabIndex")));
			this.m_inputLegend.TabStop = false;
			this.m_inputLegend.Visible = ((bool)(resources.GetObject("m_inputLegend.Visible")));
			// 
			// m_header
			// 
			this.m_header.AccessibleDescription = resources.GetString("m_header.AccessibleDescription");
			this.m_header.AccessibleName = resources.GetString("m_header.AccessibleName");
			this.m_header.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_header.Anchor")));
			this.m_header.AutoScroll = ((bool)(resources.GetObject("m_header.AutoScroll")));
			this.m_header.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_header.AutoScrollMargin")));
			this.m_header.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_header.AutoScrollMinSize")));
			this.m_header.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_header.BackgroundImage")));
			this.m_header.BitsLabelText = resources.GetString("m_header.BitsLabelText");
			this.m_header.ChannelLabelText = resources.GetString("m_header.ChannelLabelText");
			this.m_header.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_header.Dock")));
			this.m_header.Enabled = ((bool)(resources.GetObject("m_header.Enabled")));
			this.m_header.Font = ((System.Drawing.Font)(resources.GetObject("m_header.Font")));
			this.m_header.HexValueLabel = resources.GetString("m_header.HexValueLabel");
			this.m_header.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_header.ImeMode")));
			this.m_header.Location = ((System.Drawing.Point)(resources.GetObject("m_header.Location")));
			this.m_header.Name = "m_header";
			this.m_header.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_header.RightToLeft")));
			this.m_header.Size = ((System.Drawing.Size)(resources.GetObject("m_header.Size")));
			this.m_header.TabIndex = ((int)(resources.GetObject("m_header.TabIndex")));
			this.m_header.TabStop = false;
			this.m_header.Visible = ((bool)(resources.GetObject("m_header.Visible")));
			// 
			// Inputs
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_header);
			this.Controls.Add(this.m_inputLegend);
			this.Controls.Add(this.m_inputDisplay);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Inputs";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Input timer event handler.
		/// </summary>
		private void m_timer_Tick(object sender, System.EventArgs e)
		{
			// Any failure from the instrument stops the timer. Nothing in this class starts it
			// again, so the display freezes at the last values read.
			try
			{
				// read the inputs from the instrument
				for (int channel=0; channel<this.m_instrument.InputChannels; channel++)
				{
					// read input value
					string ch = (channel+1).ToString();
					// Display slots are 0-based, while the instrument is asked by 1-based channel
					// names. For example, slot 0 reads "1".
					this.m_inputDisplay[channel] = this.m_instrument.GetInput(ch);
				}
			}
			catch (System.Exception)
			{
				// stop the timer
				this.m_timer.Stop();
			}
		}
		#endregion
	}
}
