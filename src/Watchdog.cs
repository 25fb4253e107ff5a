/*
 * A Windows Forms control that edits the per-channel output states for the watchdog and the
 * watchdog timeout on an IInstrument. It keeps two WatchdogState snapshots: the previous one is
 * what was last applied, and the current one holds edits made in the output display. Apply calls
 * Update on the current state, shows it again and copies it into the previous one; Undo copies the
 * previous state back. Before the watchdog is enabled, CheckState makes the user apply or discard
 * pending edits, and the timeout is checked. UpdateSelf sets which buttons are usable from the
 * instrument's enabled flag and from whether the two snapshots differ.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Application
{
    /// <summary>
    /// Summary description for Watchdog.
    /// </summary>
    public class Watchdog : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Inclusive timeout bounds in seconds. Both CheckAndSyncTimeout and ValidatingTimeout
        /// round the value before comparing it to these bounds.
        /// </summary>
        private static double MinWatchdogTimeoutValue = 1;
        private static double MaxWatchdogTimeoutValue = 300;

        private OutputDisplay m_outputDisplay;
        private System.Windows.Forms.Button m_applyButton;
        private System.Windows.Forms.Button m_undoChangesButton;
        private System.Windows.Forms.Label m_timeoutLabel;
        private System.Windows.Forms.TextBox m_timeoutTextBox;
        private System.Windows.Forms.Label m_secondsLabel;
        private System.Windows.Forms.Button m_resetButton;
        private System.Windows.Forms.Button m_enableButton;
        private System.Windows.Forms.Button m_disableButton;
        private System.Windows.Forms.GroupBox m_lineGroupBox;
        private System.Windows.Forms.Label m_timeoutRangeLabel;
        private OutputLegend m_outputLegend;
        private Header m_header;

        public event EventHandler WatchdogEnabled = null;
        public event EventHandler WatchdogReset = null;

        Agilent.TorvaRex.Application.IInstrument m_instrument = null;
        /// <summary>
        /// Last applied snapshot. The control treats any difference from m_currWatchdogState as
        /// pending edits.
        /// </summary>
        WatchdogState m_prevWatchdogState = null;
        /// <summary>
        /// Edited snapshot, filled from the output display whenever its state changes.
        /// </summary>
        WatchdogState m_currWatchdogState = null;
        System.Resources.ResourceManager m_resourceManager = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Watchdog(IInstrument instrument)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_instrument = instrument;
            // This must come after InitializeComponent, which creates the display, and it replaces
            // the designer's fixed count of 4.
            m_outputDisplay.OutputCount = instrument.OutputChannels;


            // Initialize structures
            m_resourceManager = new ResourceManager("Agilent.TorvaRex.Application.StringTable", GetType().Assembly);
            m_prevWatchdogState = new WatchdogState(m_instrument);
            m_currWatchdogState = new WatchdogState(m_instrument);
            // Loads the display from the instrument's current state so the editor starts with no
            // pending edits.
            for (int channel = 0; channel < m_instrument.OutputChannels; channel++)
            {
                m_outputDisplay[channel] = m_currWatchdogState[channel];
            }
            // Clamps the instrument's timeout and writes it back, so the text box and the
            // instrument start with the same value.
            CheckAndSyncTimeout();

            UpdateSelf();


        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                m_resourceManager = null;
                m_currWatchdogState = null;
                m_prevWatchdogState = null;
                m_instrument = null;
                // Clearing the events drops every subscriber, so no handler is kept alive by this
                // control after disposal.
                WatchdogReset = null;
                WatchdogEnabled = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(Watchdog));
            this.m_outputDisplay = new Agilent.TorvaRex.UiControls.OutputDisplay();
            this.m_applyButton = new System.Windows.Forms.Button();
            this.m_undoChangesButton = new System.Windows.Forms.Button();
            this.m_timeoutLabel = new System.Windows.Forms.Label();
            this.m_secondsLabel = new System.Windows.Forms.Label();
            this.m_timeoutTextBox = new System.Windows.Forms.TextBox();
            this.m_resetButton = new System.Windows.Forms.Button();
            this.m_enableButton = new System.Windows.Forms.Button();
            this.m_disableButton = new System.Windows.Forms.Button();
            this.m_lineGroupBox = new System.Windows.Forms.GroupBox();
            this.m_timeoutRangeLabel = new System.Windows.Forms.Label();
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
            // m_timeoutLabel
            // 
            this.m_timeoutLabel.AccessibleDescription = resources.GetString("m_timeoutLabel.AccessibleDescription");
            this.m_timeoutLabel.AccessibleName = resources.GetString("m_timeoutLabel.AccessibleName");
            this.m_timeoutLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_timeoutLabel.Anchor")));
            this.m_timeoutLabel.AutoSize = ((bool)(resources.GetObject("m_timeoutLabel.AutoSize")));
            this.m_timeoutLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_timeoutLabel.Dock")));
            this.m_timeoutLabel.Enabled = ((bool)(resources.GetObject("m_timeoutLabel.Enabled")));
            this.m_timeoutLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_timeoutLabel.Font")));
            this.m_timeoutLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_timeoutLabel.Image")));
            this.m_timeoutLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_timeoutLabel.ImageAlign")));
            this.m_timeoutLabel.ImageIndex = ((int)(resources.GetObject("m_timeoutLabel.ImageIndex")));
            this.m_timeoutLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_timeoutLabel.ImeMode")));
            this.m_timeoutLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_timeoutLabel.Location")));
            this.m_timeoutLabel.Name = "m_timeoutLabel";
            this.m_timeoutLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_timeoutLabel.RightToLeft")));
            this.m_timeoutLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_timeoutLabel.Size")));
            this.m_timeoutLabel.TabIndex = ((int)(resources.GetObject("m_timeoutLabel.TabIndex")));
            this.m_timeoutLabel.Text = resources.GetString("m_timeoutLabel.Text");
            this.m_timeoutLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_timeoutLabel.TextAlign")));
            this.m_timeoutLabel.Visible = ((bool)(resources.GetObject("m_timeoutLabel.Visible")));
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
            // m_timeoutTextBox
            // 
            this.m_timeoutTextBox.AccessibleDescription = resources.GetString("m_timeoutTextBox.AccessibleDescription");
            this.m_timeoutTextBox.AccessibleName = resources.GetString("m_timeoutTextBox.AccessibleName");
            this.m_timeoutTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_timeoutTextBox.Anchor")));
            this.m_timeoutTextBox.AutoSize = ((bool)(resources.GetObject("m_timeoutTextBox.AutoSize")));
            this.m_timeoutTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_timeoutTextBox.BackgroundImage")));
            this.m_timeoutTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_timeoutTextBox.Dock")));
            this.m_timeoutTextBox.Enabled = ((bool)(resources.GetObject("m_timeoutTextBox.Enabled")));
            this.m_timeoutTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_timeoutTextBox.Font")));
            this.m_timeoutTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_timeoutTextBox.ImeMode")));
            this.m_timeoutTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_timeoutTextBox.Location")));
            this.m_timeoutTextBox.MaxLength = ((int)(resources.GetObject("m_timeoutTextBox.MaxLength")));
            this.m_timeoutTextBox.Multiline = ((bool)(resources.GetObject("m_timeoutTextBox.Multiline")));
            this.m_timeoutTextBox.Name = "m_timeoutTextBox";
            this.m_timeoutTextBox.PasswordChar = ((char)(resources.GetObject("m_timeoutTextBox.PasswordChar")));
            this.m_timeoutTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_timeoutTextBox.RightToLeft")));
            this.m_timeoutTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_timeoutTextBox.ScrollBars")));
            this.m_timeoutTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_timeoutTextBox.Size")));
            this.m_timeoutTextBox.TabIndex = ((int)(resources.GetObject("m_timeoutTextBox.TabIndex")));
            this.m_timeoutTextBox.Text = resources.GetString("m_timeoutTextBox.Text");
            this.m_timeoutTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_timeoutTextBox.TextAlign")));
            this.m_timeoutTextBox.Visible = ((bool)(resources.GetObject("m_timeoutTextBox.Visible")));
            this.m_timeoutTextBox.WordWrap = ((bool)(resources.GetObject("m_timeoutTextBox.WordWrap")));
            this.m_timeoutTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_timeoutTextBox_Validating);
            // 
            // m_resetButton
            // 
            this.m_resetButton.AccessibleDescription = resources.GetString("m_resetButton.AccessibleDescription");
            this.m_resetButton.AccessibleName = resources.GetString("m_resetButton.AccessibleName");
            this.m_resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_resetButton.Anchor")));
            this.m_resetButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_resetButton.BackgroundImage")));
            this.m_resetButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_resetButton.Dock")));
            this.m_resetButton.Enabled = ((bool)(resources.GetObject("m_resetButton.Enabled")));
            this.m_resetButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_resetButton.FlatStyle")));
            this.m_resetButton.Font = ((System.Drawing.Font)(resources.GetObject("m_resetButton.Font")));
            this.m_resetButton.Image = ((System.Drawing.Image)(resources.GetObject("m_resetButton.Image")));
            this.m_resetButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_resetButton.ImageAlign")));
            this.m_resetButton.ImageIndex = ((int)(resources.GetObject("m_resetButton.ImageIndex")));
            this.m_resetButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_resetButton.ImeMode")));
            this.m_resetButton.Location = ((System.Drawing.Point)(resources.GetObject("m_resetButton.Location")));
            this.m_resetButton.Name = "m_resetButton";
            this.m_resetButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_resetButton.RightToLeft")));
            this.m_resetButton.Size = ((System.Drawing.Size)(resources.GetObject("m_resetButton.Size")));
            this.m_resetButton.TabIndex = ((int)(resources.GetObject("m_resetButton.TabIndex")));
            this.m_resetButton.Text = resources.GetString("m_resetButton.Text");
            this.m_resetButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_resetButton.TextAlign")));
            this.m_resetButton.Visible = ((bool)(resources.GetObject("m_resetButton.Visible")));
            this.m_resetButton.Click += new System.EventHandler(this.m_resetButton_Click);
            // 
            // m_enableButton
            // 
            this.m_enableButton.AccessibleDescription = resources.GetString("m_enableButton.AccessibleDescription");
            this.m_enableButton.AccessibleName = resources.GetString("m_enableButton.AccessibleName");
            this.m_enableButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_enableButton.Anchor")));
            this.m_enableButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_enableButton.BackgroundImage")));
            this.m_enableButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_enableButton.Dock")));
            this.m_enableButton.Enabled = ((bool)(resources.GetObject("m_enableButton.Enabled")));
            this.m_enableButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_enableButton.FlatStyle")));
            this.m_enableButton.Font = ((System.Drawing.Font)(resources.GetObject("m_enableButton.Font")));
            this.m_enableButton.Image = ((System.Drawing.Image)(resources.GetObject("m_enableButton.Image")));
            this.m_enableButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableButton.ImageAlign")));
            this.m_enableButton.ImageIndex = ((int)(resources.GetObject("m_enableButton.ImageIndex")));
            this.m_enableButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_enableButton.ImeMode")));
            this.m_enableButton.Location = ((System.Drawing.Point)(resources.GetObject("m_enableButton.Location")));
            this.m_enableButton.Name = "m_enableButton";
            this.m_enableButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_enableButton.RightToLeft")));
            this.m_enableButton.Size = ((System.Drawing.Size)(resources.GetObject("m_enableButton.Size")));
            this.m_enableButton.TabIndex = ((int)(resources.GetObject("m_enableButton.TabIndex")));
            this.m_enableButton.Text = resources.GetString("m_enableButton.Text");
            this.m_enableButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableButton.TextAlign")));
            this.m_enableButton.Visible = ((bool)(resources.GetObject("m_enableButton.Visible")));
            this.m_enableButton.Click += new System.EventHandler(this.m_enableButton_Click);
            // 
            // m_disableButton
            // 
            this.m_disableButton.AccessibleDescription = resources.GetString("m_disableButton.AccessibleDescription");
            this.m_disableButton.AccessibleName = resources.GetString("m_disableButton.AccessibleName");
            this.m_disableButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_disableButton.Anchor")));
            this.m_disableButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_disableButton.BackgroundImage")));
            this.m_disableButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_disableButton.Dock")));
            this.m_disableButton.Enabled = ((bool)(resources.GetObject("m_disableButton.Enabled")));
            this.m_disableButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_disableButton.FlatStyle")));
            this.m_disableButton.Font = ((System.Drawing.Font)(resources.GetObject("m_disableButton.Font")));
            this.m_disableButton.Image = ((System.Drawing.Image)(resources.GetObject("m_disableButton.Image")));
            this.m_disableButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_disableButton.ImageAlign")));
            this.m_disableButton.ImageIndex = ((int)(resources.GetObject("m_disableButton.ImageIndex")));
            this.m_disableButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_disableButton.ImeMode")));
            this.m_disableButton.Location = ((System.Drawing.Point)(resources.GetObject("m_disableButton.Location")));
            this.m_disableButton.Name = "m_disableButton";
            this.m_disableButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_disableButton.RightToLeft")));
            this.m_disableButton.Size = ((System.Drawing.Size)(resources.GetObject("m_disableButton.Size")));
            this.m_disableButton.TabIndex = ((int)(resources.GetObject("m_disableButton.TabIndex")));
            this.m_disableButton.Text = resources.GetString("m_disableButton.Text");
            this.m_disableButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_disableButton.TextAlign")));
            this.m_disableButton.Visible = ((bool)(resources.GetObject("m_disableButton.Visible")));
            this.m_disableButton.Click += new System.EventHandler(this.m_disableButton_Click);
            // 
            // m_lineGroupBox
            // 
            this.m_lineGroupBox.AccessibleDescription = resources.GetString("m_lineGroupBox.AccessibleDescription");
            this.m_lineGroupBox.AccessibleName = resources.GetString("m_lineGroupBox.AccessibleName");
            this.m_lineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lineGroupBox.Anchor")));
            this.m_lineGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lineGroupBox.BackgroundImage")));
            this.m_lineGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lineGroupBox.Dock")));
            this.m_lineGroupBox.Enabled = ((bool)(resources.GetObject("m_lineGroupBox.Enabled")));
            this.m_lineGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_lineGroupBox.Font")));
            this.m_lineGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lineGroupBox.ImeMode")));
            this.m_lineGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_lineGroupBox.Location")));
            this.m_lineGroupBox.Name = "m_lineGroupBox";
            this.m_lineGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lineGroupBox.RightToLeft")));
            this.m_lineGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_lineGroupBox.Size")));
            this.m_lineGroupBox.TabIndex = ((int)(resources.GetObject("m_lineGroupBox.TabIndex")));
            this.m_lineGroupBox.TabStop = false;
            this.m_lineGroupBox.Text = resources.GetString("m_lineGroupBox.Text");
            this.m_lineGroupBox.Visible = ((bool)(resources.GetObject("m_lineGroupBox.Visible")));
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
            this.m_header.Visible = ((bool)(resources.GetObject("m_header.Visible")));
            // 
            // Watchdog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_header);
            this.Controls.Add(this.m_outputLegend);
            this.Controls.Add(this.m_timeoutRangeLabel);
            this.Controls.Add(this.m_lineGroupBox);
            this.Controls.Add(this.m_disableButton);
            this.Controls.Add(this.m_enableButton);
            this.Controls.Add(this.m_resetButton);
            this.Controls.Add(this.m_timeoutTextBox);
            this.Controls.Add(this.m_secondsLabel);
            this.Controls.Add(this.m_timeoutLabel);
            this.Controls.Add(this.m_undoChangesButton);
            this.Controls.Add(this.m_applyButton);
            this.Controls.Add(this.m_outputDisplay);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Watchdog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Rebuilds both snapshots from the instrument, which drops any pending edits. It then
        /// raises WatchdogEnabled so listeners read the enabled state again, even if that state did
        /// not change.
        /// </summary>
        public void OnConfigurationLoaded()
        {
            m_prevWatchdogState = new WatchdogState(m_instrument);
            m_currWatchdogState = new WatchdogState(m_instrument);
            for (int channel = 0; channel < m_instrument.OutputChannels; channel++)
            {
                m_outputDisplay[channel] = m_currWatchdogState[channel];
            }
            CheckAndSyncTimeout();
            if (WatchdogEnabled != null)
            {
                WatchdogEnabled(this, new EventArgs());
            }
            UpdateSelf();
        }
        public void OnConfigurationSaving()
        {
            // With the watchdog off, pending edits are applied or discarded through the prompt
            // before saving continues.
            if (!m_instrument.WatchdogEnabled)
            {
                CheckState();
            }
            CheckAndSyncTimeout();
            UpdateSelf();
        }

        public void ToggleWatchdogEnabled()
        {
            // Only the off-to-on change settles pending edits and the typed timeout first. Unlike
            // the Enable button, this path does not raise WatchdogEnabled.
            if (!(m_instrument.WatchdogEnabled))
            {
                CheckState();
                ValidatingTimeout();
            }
            m_instrument.WatchdogEnabled = !m_instrument.WatchdogEnabled;
            UpdateSelf();
        }

        public void OnWatchdogTimeouted()
        {
            DisableWatchdog();
        }


        private void UpdateSelf()
        {
            bool watchdogEnabled = m_instrument.WatchdogEnabled;
            // Apply and Undo are usable only when edits are pending and the watchdog is off.
            m_applyButton.Enabled = (!m_currWatchdogState.isEqual(m_prevWatchdogState)) && (!watchdogEnabled);
            m_undoChangesButton.Enabled = (!m_currWatchdogState.isEqual(m_prevWatchdogState)) && (!watchdogEnabled);
            m_timeoutTextBox.Enabled = !watchdogEnabled;
            m_resetButton.Enabled = watchdogEnabled;
            m_enableButton.Visible = !watchdogEnabled;
            m_disableButton.Visible = watchdogEnabled;
            // While the watchdog runs, the output rows cannot be edited.
            m_outputDisplay.OutputDisplayRowEnabled = !watchdogEnabled;
        }
        /// <summary>
        /// Shows the state again after Update, then makes the previous snapshot equal to it, so
        /// UpdateSelf disables Apply and Undo.
        /// </summary>
        private void ApplyWatchdogState()
        {
            m_currWatchdogState.Update();
            for (int channel = 0; channel < m_instrument.OutputChannels; channel++)
            {
                m_outputDisplay[channel] = m_currWatchdogState[channel];
            }
            m_prevWatchdogState.Assign(m_currWatchdogState);
        }

        private void CheckAndSyncTimeout()
        {
            double timeout = 0.0;
            // Math.Round rounds half to even by default, so 2.5 becomes 2. For example, 450 is
            // clamped to 300, and 0.3 rounds to 0 and is raised to 1.
            timeout = Math.Round(m_instrument.GetWatchdogTimeout(""));
            timeout = (timeout > MaxWatchdogTimeoutValue) ? MaxWatchdogTimeoutValue : timeout;
            timeout = (timeout < MinWatchdogTimeoutValue) ? MinWatchdogTimeoutValue : timeout;
            m_timeoutTextBox.Text = timeout.ToString();
            m_instrument.SetWatchdogTimeout("", timeout);
        }

        #region UI Event Handlers
        //---------------------------------------------------------------------
        private void m_outputDisplay_StateChanged(object sender, EventArgs e)
        {
            for (int channel = 0; channel < m_instrument.OutputChannels; channel++)
            {
                // This copies in the opposite direction from ApplyWatchdogState: from the display
                // into the edited snapshot.
                m_currWatchdogState[channel] = m_outputDisplay[channel];
            }
            UpdateSelf();
        }
        //---------------------------------------------------------------------
        private void m_applyButton_Click(object sender, EventArgs e)
        {
            ApplyWatchdogState();
            UpdateSelf();
        }
        //---------------------------------------------------------------------
        private void m_undoChangesButton_Click(object sender, EventArgs e)
        {
            UndoChanges();
            UpdateSelf();
        }
        //---------------------------------------------------------------------
        private void m_resetButton_Click(object sender, EventArgs e)
        {
            m_instrument.ResetWatchdog();
            if (WatchdogReset != null)
            {
                WatchdogReset(this, new EventArgs());
            }
        }
        //---------------------------------------------------------------------
        private void m_enableButton_Click(object sender, EventArgs e)
        {
            // Order matters: pending edits are settled and the timeout is stored before the
            // watchdog is switched on.
            CheckState();
            ValidatingTimeout();
            m_instrument.WatchdogEnabled = true;
            if (WatchdogEnabled != null)
            {
                WatchdogEnabled(this, new EventArgs());
            }
            UpdateSelf();
        }
        //---------------------------------------------------------------------
        private void m_disableButton_Click(object sender, EventArgs e)
        {
            DisableWatchdog();
        }
        //---------------------------------------------------------------------
        private void m_timeoutTextBox_Validating(object sender, CancelEventArgs e)
        {
            ValidatingTimeout();
        }
        #endregion

        private void ValidatingTimeout()
        {
            try
            {
                // Parsing depends on the current culture. Empty or badly formed text throws, and
                // the catch restores the instrument's clamped value. For example, "12.6" becomes
                // 13, which is shown and sent to the instrument, while "500" is rejected and the
                // stored value is restored.
                double value = Double.Parse(m_timeoutTextBox.Text);
                double curTimeout = Math.Round(value);
                if ((curTimeout < MinWatchdogTimeoutValue) || (curTimeout > MaxWatchdogTimeoutValue))
                {
                    CheckAndSyncTimeout();
                }
                else
                {
                    m_timeoutTextBox.Text = curTimeout.ToString();
                    // The text is parsed again from the rounded string, so the instrument gets
                    // exactly what is shown.
                    m_instrument.SetWatchdogTimeout("", Double.Parse(m_timeoutTextBox.Text));
                }
            }
            catch
            {
                CheckAndSyncTimeout();
            }
            finally
            {
                // Runs on every path so the button states match the timeout result.
                UpdateSelf();
            }
        }
        /// <summary>
        /// Shared by the Disable button and OnWatchdogTimeouted. Both raise WatchdogEnabled after
        /// the flag is cleared.
        /// </summary>
        private void DisableWatchdog()
        {
            m_instrument.WatchdogEnabled = false;
            if (WatchdogEnabled != null)
            {
                WatchdogEnabled(this, new EventArgs());
            }
            UpdateSelf();
        }
        private void UndoChanges()
        {
            // Copies the applied snapshot over the edits, then applies it so Update runs and the
            // display shows the reverted values.
            m_currWatchdogState.Assign(m_prevWatchdogState);
            ApplyWatchdogState();
        }
        private void CheckState()
        {
            // The prompt appears only when edits are pending. Yes applies them, and any other
            // answer discards them.
            if (!m_currWatchdogState.isEqual(m_prevWatchdogState))
            {
                DialogResult result = MessageBox.Show(this, m_resourceManager.GetString("Watchdog.CheckState.Text.2"), m_resourceManager.GetString("Watchdog.CheckState.Text.1"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    ApplyWatchdogState();
                }
                else
                {
                    UndoChanges();
                }
            }

        }

    }
}
