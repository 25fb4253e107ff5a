/*
 * A Windows Forms control lets the user switch instrument output channels and then apply or undo
 * those edits. It keeps two OutputsState snapshots. The previous snapshot holds the values last
 * written to or read from the instrument. The current snapshot holds the values edited in the
 * display. Display edits flow into current, Apply writes current to the instrument and copies it
 * into previous, and Undo copies previous back into current and rewrites it. After each step the
 * Apply and Undo buttons are enabled only while the two snapshots differ.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Resources;

namespace Agilent.TorvaRex.Application
{
    /// <summary>
    /// Provides controls to enable/disable the outputs of the instrument
    /// </summary>
	public class Outputs : System.Windows.Forms.UserControl
    {
        private Agilent.TorvaRex.UiControls.OutputDisplay m_outputDisplay;
        private System.Windows.Forms.Button m_applyButton;
        private System.Windows.Forms.Button m_undoChangesButton;
        private Agilent.TorvaRex.UiControls.OutputLegend m_outputLegend;
        private Agilent.TorvaRex.UiControls.Header m_header;

        /// <summary>
        /// Shared with both snapshots; every channel loop in this class is bounded by its
        /// OutputChannels count.
        /// </summary>
        private IInstrument   m_instrument    = null;
        /// <summary>
        /// Baseline for change detection and undo: the values last written to the instrument, or
        /// last read from it.
        /// </summary>
        private OutputsState  m_prevOutputsState = null;
        /// <summary>
        /// Values edited in the display that have not been written yet.
        /// </summary>
        private OutputsState  m_currOutputsState = null;
        private ResourceManager   m_resourceManager = null; 
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="instrument">context</param>
        public Outputs(IInstrument instrument)
        {
            InitializeComponent();

            m_instrument = instrument;

            // The display must be sized to the channel count before any loop indexes it by
            // channel.
            m_outputDisplay.OutputCount = instrument.OutputChannels;
            // Supplies the title and message strings for the prompt in CheckState.
            m_resourceManager = new ResourceManager("Agilent.TorvaRex.Application.StringTable",this.GetType().Assembly);

            // Both snapshots are queried from the instrument, so they start out equal.
            m_prevOutputsState = new OutputsState(m_instrument);
            m_currOutputsState = new OutputsState(m_instrument);

            // Writes the queried values back to the instrument and fills the display; because the
            // snapshots are equal, UpdateSelf then disables both buttons.
            ApplyOutputsState();
            UpdateSelf();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

                m_resourceManager = null;
                m_currOutputsState = null;
                m_prevOutputsState = null;
                m_instrument = null;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Outputs));
            this.m_outputDisplay = new Agilent.TorvaRex.UiControls.OutputDisplay();
            this.m_applyButton = new System.Windows.Forms.Button();
            this.m_undoChangesButton = new System.Windows.Forms.Button();
            this.m_outputLegend = new Agilent.TorvaRex.UiControls.OutputLegend();
            this.m_header = new Agilent.TorvaRex.UiControls.Header();
            this.SuspendLayout();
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
            // Outputs
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_header);
            this.Controls.Add(this.m_outputLegend);
            this.Controls.Add(this.m_undoChangesButton);
            this.Controls.Add(this.m_applyButton);
            this.Controls.Add(this.m_outputDisplay);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Outputs";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        #region Public implementation for DIODiagnostics

        /// <summary>
        /// Makes a complete state capture of the instrument, gets called AFTER a configuration has been loaded.
        /// </summary>
        public void OnConfigurationLoaded()
        {
            // capture current state in previous state
            m_prevOutputsState = new OutputsState(m_instrument);
            // capture current state in current state
            m_currOutputsState = new OutputsState(m_instrument);

            // Writes the freshly loaded values to the instrument and shows them, leaving both
            // snapshots equal and both buttons disabled.
            ApplyOutputsState();
            UpdateSelf();
        }

        /// <summary>
        /// Resolves pending UI changes (apply or revert),
        /// called BEFORE the configuration has been saved
        /// </summary>
        public void OnConfigurationSaving()
        {
            // After CheckState the snapshots are equal, whichever answer was given, so the buttons
            // end up disabled.
            CheckState();
            UpdateSelf();
        }

        /// <summary>
        /// Recovers the the UI if the instruments watchdog times out.
        ///  Recaptures the instrument state and shows it in the UI.
        /// </summary>
        public void OnWatchdogTimeouted()
        {
            // Unlike OnConfigurationLoaded, this recapture does not write anything back to the
            // instrument; it only refreshes the display from the queried values.
            m_prevOutputsState = new OutputsState(m_instrument);
            m_currOutputsState = new OutputsState(m_instrument);
            for( int i=0; i < m_instrument.OutputChannels; i++ )
            {
                m_outputDisplay[i] = m_currOutputsState[i];
            }
            UpdateSelf();
        }   

        #endregion

        #region Private Methods

        /// <summary>
        /// Updates the ui to reflect the current instrument state
        /// </summary>
        private void UpdateSelf()
        {
            
            // Both buttons share one condition, so they are always enabled or disabled together.
            m_applyButton.Enabled = !m_currOutputsState.isEqual(m_prevOutputsState);
            m_undoChangesButton.Enabled = !m_currOutputsState.isEqual(m_prevOutputsState);
        }

        /// <summary>
        /// Apply the current instrument state to the instrument and captures it in previous
        /// </summary>
        private void ApplyOutputsState()
        {
            // Writes every channel, including channels that did not change.
            m_currOutputsState.Update();

            for( int i=0; i < m_instrument.OutputChannels; i++ )
            {
                m_outputDisplay[i] = m_currOutputsState[i];
            }
            // Copies values element by element, so later edits to the current snapshot leave the
            // baseline untouched.
            m_prevOutputsState.Assign(m_currOutputsState);
        }

        /// <summary>
        /// Used to capture UI changes in the instrument state
        /// </summary>
        /// <param name="sender">context</param>
        /// <param name="e">context</param>
        private void m_outputDisplay_StateChanged(object sender, EventArgs e)
        {
            // Any change in the display copies all channels into the current snapshot, not just
            // the channel that changed.
            for( int i=0; i < m_instrument.OutputChannels; i++ )
            {
                m_currOutputsState[i] = m_outputDisplay[i];
            }
            UpdateSelf();
        }

        /// <summary>
        /// Used to apply UI changes to the instrument
        /// </summary>
        /// <param name="sender">context</param>
        /// <param name="e">context</param>
        private void m_applyButton_Click(object sender, EventArgs e)
        {
            ApplyOutputsState();
            UpdateSelf();
        }

        /// <summary>
        /// Used to revert UI changes with the instrument state
        /// </summary>
        /// <param name="sender">context</param>
        /// <param name="e">context</param>
        private void m_undoChangesButton_Click(object sender, EventArgs e)
        {
            UndoChanges();
            UpdateSelf();
        }

        /// <summary>
        /// Reverts UI changes made to instrument state
        /// </summary>
        private void UndoChanges()
        {
            // Example: previous {0,1} and edited current {1,1}. Current becomes {0,1}, the
            // instrument is set to 0 and 1, and the display shows 0 and 1.
            m_currOutputsState.Assign(m_prevOutputsState);
            ApplyOutputsState();
        }

        /// <summary>
        /// Checks state of instrument and the UI to see if a revert or apply needs to be done.
        /// </summary>
        private void CheckState()
        {
            // The prompt appears only when there are unapplied edits; otherwise nothing happens.
            if( !m_currOutputsState.isEqual(m_prevOutputsState) )
            {
                DialogResult result = MessageBox.Show(this, m_resourceManager.GetString("Outputs.CheckState.Text.2"), m_resourceManager.GetString("Outputs.CheckState.Text.1"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Yes applies the edits; any other result reverts them.
                if( result == DialogResult.Yes )
                {
                    ApplyOutputsState();
                    return;
                }

                UndoChanges();
            }
        }

        #endregion
        
    }
    /// <summary>
    /// Central point to store the state of the UserControl 
    /// Easily allows for comparision as well as application to instrument as well
    /// </summary>
    public class OutputsState
    {
        /// <summary>
        /// Fixes the channel count that every loop in this class uses.
        /// </summary>
        IInstrument m_instrument = null;

        /// <summary>
        /// Holds one value per channel; index i refers to instrument channel i+1.
        /// </summary>
        int[] m_outputs = null;

        /// <summary>
        /// Constructor for outputs
        /// </summary>
        /// <param name="instrument">instrument</param>
        public OutputsState(IInstrument instrument)
        {
            m_instrument = instrument;
            m_outputs = new int[m_instrument.OutputChannels];
            for(int i=0; i < m_instrument.OutputChannels; i++)
            {
                //get all outputs
                String channel = (i+1).ToString();
                // Channel names are 1-based strings: for example, index 0 is queried as "1".
                m_outputs[i] = m_instrument.QueryOutput(channel);
            }
        }

        /// <summary>
        /// Applies the state to the instrument
        /// </summary>
        public void Update()
        {
            for(int i=0; i < m_instrument.OutputChannels; i++)
            {
                //set all outputs
                String channel = (i+1).ToString();
                // Uses the same 1-based naming as the constructor, so values return to the
                // channels they were read from.
                m_instrument.SetOutput(channel,m_outputs[i]);
            }
        }

        /// <summary>
        /// Indexer into the array
        /// </summary>
        public int this[int index]
        {
            get
            {
                // There is no extra range check; an index outside 0..OutputChannels-1 throws
                // IndexOutOfRangeException from the array.
                return m_outputs[index];
            }
            set
            {
                m_outputs[index] = value;
            }
        }

        /// <summary>
        /// Checks if states are similar
        /// </summary>
        /// <param name="outputsState">state to compare</param>
        /// <returns>boolean result</returns>
        public bool isEqual(OutputsState outputsState)
        {
            // Compares only the first OutputChannels entries, so both states are expected to come
            // from the same instrument.
            for(int i=0; i < m_instrument.OutputChannels; i++)
            {
                if(m_outputs[i] != outputsState.m_outputs[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the state from the state param to the current state
        /// </summary>
        /// <param name="outputsState">copy from state</param>
        public void Assign(OutputsState outputsState)
        {
            // Copies values rather than the array reference, so the two states stay independent.
            for (int i = 0; i < m_instrument.OutputChannels; i++ )
            {
                m_outputs[i] = outputsState.m_outputs[i];
            }    
        }
    }

}
