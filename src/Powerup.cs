/*
 * A user control that shows each output channel's power-up value, lets the user edit it, and
 * writes it to the instrument. It keeps two PowerupState snapshots: the current one follows the
 * display, and the previous one holds what was last written to the instrument. The Apply and Undo
 * buttons are enabled only while the two differ. On construction and after a configuration load,
 * both snapshots are read from the instrument, written back, and pushed to the display. Before a
 * save, the user is asked whether pending edits are applied or undone.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// Controls the view/content for an instruments output power-up configuration display.
	/// </summary>
	public class Powerup : System.Windows.Forms.UserControl
	{		
		//controls
		private Agilent.TorvaRex.UiControls.Header m_header;
		private Agilent.TorvaRex.UiControls.OutputDisplay m_outputDisplay;
		private System.Windows.Forms.Button m_applyButton;
		private System.Windows.Forms.Button m_undoChangesButton;
		private Agilent.TorvaRex.UiControls.OutputLegend m_outputLegend;
		
		//storage
		private IInstrument		m_instrument				= null;
		private PowerupState	m_prevPowerupState			= null;
		private PowerupState	m_currPowerupState			= null;
		private ResourceManager m_resourceManager			= null;
		private System.ComponentModel.Container components	= null;

		/// <summary>
		/// Constructs and initializes this object for the given instrument.
		/// </summary>
		public Powerup(IInstrument instrument)
		{
			//standard initialization
			InitializeComponent();
			m_instrument		 = instrument;
			// Replaces the designer's fixed count of 4, so the display has exactly as many rows as
			// the loops below index.
			m_outputDisplay.OutputCount = instrument.OutputChannels;
			m_resourceManager   = new ResourceManager(
				"Agilent.TorvaRex.Application.StringTable", this.GetType().Assembly); 

			//create the powerup state for this instrument
			m_prevPowerupState  = new PowerupState(m_instrument);
			// Both snapshots read the same instrument values, so they start equal.
			m_currPowerupState  = new PowerupState(m_instrument);

			//apply state and update self	
			ApplyPowerupState();
			// ApplyPowerupState has already written those values back and filled the display, so
			// this finds the snapshots equal and disables both buttons.
			UpdateSelf();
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
				
				m_resourceManager   = null;
				m_currPowerupState  = null;
				m_prevPowerupState  = null;
				m_instrument		= null;
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Powerup));
			this.m_header = new Agilent.TorvaRex.UiControls.Header();
			this.m_outputDisplay = new Agilent.TorvaRex.UiControls.OutputDisplay();
			this.m_applyButton = new System.Windows.Forms.Button();
			this.m_undoChangesButton = new System.Windows.Forms.Button();
			this.m_outputLegend = new Agilent.TorvaRex.UiControls.OutputLegend();
			this.SuspendLayout();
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
			// m_outputDisplay
			// 
			this.m_outputDisplay.AccessibleDescription = resources.GetString("m_outputDisplay.AccessibleDescription");
			this.m_outputDisplay.AccessibleName = resources.GetString("m_outputDisplay.AccessibleName");
			this.m_outputDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_outputDisplay.Anchor")));
			this.m_outputDisplay.AutoScroll = ((bool)(resources.GetObject("m_outputDisplay.AutoScroll")));
			this.m_outputDisplay.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_outputDisplay.AutoScrollMargin")));
			this.m_outputDisplay.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_outputDisplay.AutoScrollMinSize")));
			this.m_outputDisplay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_outputDisplay.BackgroundImage")));
			this.m_outputDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_outputDisplay.Dock")));
			this.m_outputDisplay.Enabled = ((bool)(resources.GetObject("m_outputDisplay.Enabled")));
			this.m_outputDisplay.Font = ((System.Drawing.Font)(resources.GetObject("m_outputDisplay.Font")));
			this.m_outputDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_outputDisplay.ImeMode")));
			this.m_outputDisplay.Location = ((System.Drawing.Point)(resources.GetObject("m_outputDisplay.Location")));
			this.m_outputDisplay.Name = "m_outputDisplay";
			this.m_outputDisplay.OutputCount = 4;
			this.m_outputDisplay.OutputDisplayRowEnabled = true;
			this.m_outputDisplay.Padding = 10;
			this.m_outputDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_outputDisplay.RightToLeft")));
			this.m_outputDisplay.Size = ((System.Drawing.Size)(resources.GetObject("m_outputDisplay.Size")));
			this.m_outputDisplay.TabIndex = ((int)(resources.GetObject("m_outputDisplay.TabIndex")));
			this.m_outputDisplay.Visible = ((bool)(resources.GetObject("m_outputDisplay.Visible")));
			this.m_outputDisplay.StateChanged += new System.EventHandler(this.m_outputDisplay_StateChanged);
			// 
			// m_applyButton
			// 
			this.m_applyButton.AccessibleDescription = resources.GetString("m_applyButton.AccessibleDescription");
			this.m_applyButton.AccessibleName = resources.GetString("m_applyButton.AccessibleName");
			this.m_applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_applyButton.Anchor")));
			this.m_applyButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_applyButton.BackgroundImage")));
			this.m_applyButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_applyButton.Dock")));
			this.m_applyButton.Enabled = ((bool)(resources.GetObject("m_applyButton.Enabled")));
			this.m_applyButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_applyButton.FlatStyle")));
			this.m_applyButton.Font = ((System.Drawing.Font)(resources.GetObject("m_applyButton.Font")));
			this.m_applyButton.Image = ((System.Drawing.Image)(resources.GetObject("m_applyButton.Image")));
			this.m_applyButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_applyButton.ImageAlign")));
			this.m_applyButton.ImageIndex = ((int)(resources.GetObject("m_applyButton.ImageIndex")));
			this.m_applyButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_applyButton.ImeMode")));
			this.m_applyButton.Location = ((System.Drawing.Point)(resources.GetObject("m_applyButton.Location")));
			this.m_applyButton.Name = "m_applyButton";
			this.m_applyButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_applyButton.RightToLeft")));
			this.m_applyButton.Size = ((System.Drawing.Size)(resources.GetObject("m_applyButton.Size")));
			this.m_applyButton.TabIndex = ((int)(resources.GetObject("m_applyButton.TabIndex")));
			this.m_applyButton.Text = resources.GetString("m_applyButton.Text");
			this.m_applyButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_applyButton.TextAlign")));
			this.m_applyButton.Visible = ((bool)(resources.GetObject("m_applyButton.Visible")));
			this.m_applyButton.Click += new System.EventHandler(this.m_applyButton_Click);
			// 
			// m_undoChangesButton
			// 
			this.m_undoChangesButton.AccessibleDescription = resources.GetString("m_undoChangesButton.AccessibleDescription");
			this.m_undoChangesButton.AccessibleName = resources.GetString("m_undoChangesButton.AccessibleName");
			this.m_undoChangesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_undoChangesButton.Anchor")));
			this.m_undoChangesButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_undoChangesButton.BackgroundImage")));
			this.m_undoChangesButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_undoChangesButton.Dock")));
			this.m_undoChangesButton.Enabled = ((bool)(resources.GetObject("m_undoChangesButton.Enabled")));
			this.m_undoChangesButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_undoChangesButton.FlatStyle")));
			this.m_undoChangesButton.Font = ((System.Drawing.Font)(resources.GetObject("m_undoChangesButton.Font")));
			this.m_undoChangesButton.Image = ((System.Drawing.Image)(resources.GetObject("m_undoChangesButton.Image")));
			this.m_undoChangesButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_undoChangesButton.ImageAlign")));
			this.m_undoChangesButton.ImageIndex = ((int)(resources.GetObject("m_undoChangesButton.ImageIndex")));
			this.m_undoChangesButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_undoChangesButton.ImeMode")));
			this.m_undoChangesButton.Location = ((System.Drawing.Point)(resources.GetObject("m_undoChangesButton.Location")));
			this.m_undoChangesButton.Name = "m_undoChangesButton";
			this.m_undoChangesButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_undoChangesButton.RightToLeft")));
			this.m_undoChangesButton.Size = ((System.Drawing.Size)(resources.GetObject("m_undoChangesButton.Size")));
			this.m_undoChangesButton.TabIndex = ((int)(resources.GetObject("m_undoChangesButton.TabIndex")));
			this.m_undoChangesButton.Text = resources.GetString("m_undoChangesButton.Text");
			this.m_undoChangesButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_undoChangesButton.TextAlign")));
			this.m_undoChangesButton.Visible = ((bool)(resources.GetObject("m_undoChangesButton.Visible")));
			this.m_undoChangesButton.Click += new System.EventHandler(this.m_undoChangesButton_Click);
			// 
			// m_outputLegend
			// 
			this.m_outputLegend.AccessibleDescription = resources.GetString("m_outputLegend.AccessibleDescription");
			this.m_outputLegend.AccessibleName = resources.GetString("m_outputLegend.AccessibleName");
			this.m_outputLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_outputLegend.Anchor")));
			this.m_outputLegend.AutoScroll = ((bool)(resources.GetObject("m_outputLegend.AutoScroll")));
			this.m_outputLegend.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_outputLegend.AutoScrollMargin")));
			this.m_outputLegend.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_outputLegend.AutoScrollMinSize")));
			this.m_outputLegend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_outputLegend.BackgroundImage")));
			this.m_outputLegend.BitStateIndicatorGroupBoxText = resources.GetString("m_outputLegend.BitStateIndicatorGroupBoxText");
			this.m_outputLegend.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_outputLegend.Dock")));
			this.m_outputLegend.Enabled = ((bool)(resources.GetObject("m_outputLegend.Enabled")));
			this.m_outputLegend.Font = ((System.Drawing.Font)(resources.GetObject("m_outputLegend.Font")));
			this.m_outputLegend.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_outputLegend.ImeMode")));
			this.m_outputLegend.LabelWidth = ((int)(resources.GetObject("m_outputLegend.LabelWidth")));
			this.m_outputLegend.Location = ((System.Drawing.Point)(resources.GetObject("m_outputLegend.Location")));
			this.m_outputLegend.Name = "m_outputLegend";
			this.m_outputLegend.OffLabelText = resources.GetString("m_outputLegend.OffLabelText");
			this.m_outputLegend.OnLabelText = resources.GetString("m_outputLegend.OnLabelText");
			this.m_outputLegend.PictureBoxPanelDockPadding = ((int)(resources.GetObject("m_outputLegend.PictureBoxPanelDockPadding")));
			this.m_outputLegend.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_outputLegend.RightToLeft")));
			this.m_outputLegend.Size = ((System.Drawing.Size)(resources.GetObject("m_outputLegend.Size")));
			this.m_outputLegend.SpacerWidth = ((int)(resources.GetObject("m_outputLegend.SpacerWidth")));
			this.m_outputLegend.TabIndex = ((int)(resources.GetObject("m_outputLegend.TabIndex")));
			this.m_outputLegend.TabStop = false;
			this.m_outputLegend.Visible = ((bool)(resources.GetObject("m_outputLegend.Visible")));
			// 
			// Powerup
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_outputLegend);
			this.Controls.Add(this.m_undoChangesButton);
			this.Controls.Add(this.m_applyButton);
			this.Controls.Add(this.m_outputDisplay);
			this.Controls.Add(this.m_header);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Powerup";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reloads the powerup state from the instrument after a configuration was loaded.
		/// </summary>
		public void OnConfigurationLoaded()
		{
			//create the powerup state for this instrument
			m_prevPowerupState	= new PowerupState(m_instrument);
			// Fresh reads replace both snapshots, discarding any unapplied edit without asking the
			// user.
			m_currPowerupState	= new PowerupState(m_instrument);

			//apply state and update self	
			ApplyPowerupState();
			UpdateSelf();
		}

		/// <summary>
		/// Resolves unapplied changes before the configuration is saved.
		/// </summary>
		public void OnConfigurationSaving()
		{
			// CheckState may block on a modal dialog, and it leaves no edit pending: the previous
			// and current snapshots end up equal either way.
			CheckState();
			UpdateSelf();
		}

		/// <summary>
		/// Updates the UI given the state data.
		/// </summary>
		private void UpdateSelf()
		{
			// Both buttons share one condition and are enabled only while there is an unapplied
			// edit.
			m_applyButton.Enabled		= !m_currPowerupState.isEqual(m_prevPowerupState);
			m_undoChangesButton.Enabled = !m_currPowerupState.isEqual(m_prevPowerupState);
		}

		/// <summary>
		/// Applys the instrument state data to the system.
		/// </summary>
		private void ApplyPowerupState()
		{
			// The current values go to the instrument first, then to the display, and are then
			// copied into the previous snapshot, which marks them as applied.
			m_currPowerupState.Update();
			for(int i=0; i<m_instrument.OutputChannels; i++)
			{
				m_outputDisplay[i] = m_currPowerupState[i];
			}
			m_prevPowerupState.Assign(m_currPowerupState);
		}

		#region event handler code
		/// <summary>
		/// Called-back to process user state input.
		/// </summary>
		private void m_outputDisplay_StateChanged(object sender, System.EventArgs e)
		{
			//update the state information
			for(int i=0; i<m_instrument.OutputChannels; i++)
			{
				// Only the current snapshot changes here. For example, if channel 2 goes from 0 to
				// 1, current[1] is 1 while previous[1] stays 0, so isEqual fails and both buttons
				// are enabled.
				m_currPowerupState[i] = m_outputDisplay[i];
			}

			//update the UI
			UpdateSelf();
		}

		/// <summary>
		/// Applies changes performed by the user.
		/// </summary>
		private void m_applyButton_Click(object sender, System.EventArgs e)
		{
			ApplyPowerupState();
			UpdateSelf();
		}

		/// <summary>
		/// Undoes changes performed by the user.
		/// </summary>
		private void m_undoChangesButton_Click(object sender, System.EventArgs e)
		{
			UndoChanges();
			UpdateSelf();
		}

		/// <summary>
		/// Undoes unapplied changes.
		/// </summary>
		private void UndoChanges()
		{
			// After current is restored from previous, ApplyPowerupState rewrites those values to
			// the instrument and, more importantly, resets the display rows that still show the
			// discarded edit.
			m_currPowerupState.Assign(m_prevPowerupState);
			ApplyPowerupState();
		}
		#endregion
		/// <summary>
		/// Checks for unapplied changes in the UI and asks whether to apply or undo them.
		/// </summary>
		private void CheckState()
		{
			// With YesNo buttons, any answer other than Yes undoes the edits.
			if(!m_currPowerupState.isEqual(m_prevPowerupState))
			{//there are changes to state that are as of yet unapplied to the instrument hardware
				DialogResult result = 
					MessageBox.Show(this, 	
					                m_resourceManager.GetString("Powerup.CheckState.Text.2"),
					                m_resourceManager.GetString("Powerup.CheckState.Text.1"),
					                MessageBoxButtons.YesNo,
					                MessageBoxIcon.Warning,
					                MessageBoxDefaultButton.Button1);
				
				//Process the users response to the message box
				if(result == DialogResult.Yes)
				{
					ApplyPowerupState();
				}
				else
				{
					UndoChanges();
				}
			}
		}
	}

	/// <summary>
	/// Maintains the state of the powerup UI.
	/// </summary>
	public class PowerupState
	{
		/// <summary>
		/// Holds one int per output channel, where array index i stands for channel string i+1.
		/// </summary>
		private IInstrument m_instrument = null;
		private int [] m_powerup		 = null;
		
		/// <summary>
		/// Construct then initalize this object.
		/// </summary>
		/// <param name="instrument">A reference to an instrument.</param>
		public PowerupState(IInstrument instrument)
		{
			m_instrument = instrument;
			m_powerup	 = new int[m_instrument.OutputChannels];

			//update powerup state
			for(int i=0; i<m_instrument.OutputChannels; i++)
			{
				// Channels are addressed by 1-based decimal strings: index 0 is "1" and index 3 is
				// "4".
				string channel = (i + 1).ToString();
				m_powerup[i] = m_instrument.GetPowerupState(channel);
			}
		}

		/// <summary>
		/// Update the powerup state on the instrument.
		/// </summary>
		public void Update()
		{
			for(int i=0; i<m_instrument.OutputChannels; i++)
			{
				string channel = (i+1).ToString();
				// Every channel is written, whether it changed or not.
				m_instrument.SetPowerupState(channel, m_powerup[i]);
			}
		}

		/// <summary>
		/// Represents the output specific power state associated with the instrument managed by this class.
		/// </summary>
		public int this[int index]
		{
			get
			{
				// An index outside 0 to OutputChannels-1 throws from the array access.
				return m_powerup[index];
			}
			set
			{
				m_powerup[index] = value;
			}
		}

		/// <summary>
		/// Compares the state of two instances of the powerup state class.
		/// </summary>
		public bool isEqual(PowerupState powerupState)
		{
			// Stops at the first differing channel. The other instance must hold at least
			// OutputChannels entries, which holds here because both are built from the same
			// instrument.
			for(int i=0; i<m_instrument.OutputChannels; i++)
			{
				if(m_powerup[i] != powerupState.m_powerup[i])
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Assigns the state of powerupState to this instance of the powerup state class.
		/// </summary>
		public void Assign(PowerupState powerupState)
		{
			// Copies element values rather than the array reference, so the two snapshots stay
			// independent after assignment.
			for(int i=0; i<m_instrument.OutputChannels; i++)
			{
				m_powerup[i] = powerupState.m_powerup[i];
			}
		}
	}
}
