/*
 * Lets the user edit per-channel edge detection settings for two polarities, keep those edits
 * pending until they are applied or undone, and switch the instrument's edge detection on or off.
 * Each polarity has its own state object. The current state feeds the output display, and the
 * previous state is a copy taken at the last apply, so comparing the two shows whether edits are
 * pending. Polarity changes, enabling detection and configuration saving first call CheckState,
 * which asks the user to apply or discard pending edits. After every change, UpdateSelf recomputes
 * the buttons and checkboxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Application
{
	public class EdgeDetection : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Raised after the enable checkbox writes the instrument flag and after a configuration
        /// load; ToggleEdgeDetectionEnabled does not raise it.
        /// </summary>
        public event EventHandler EdgeDetectionEnabled;

		private OutputDisplay m_outputDisplay;
		private Button m_applyButton;
		private Button m_undoChangesButton;
		private GroupBox m_lineGroupBox;
		private Label m_polarityLabel;
		private ComboBox m_polarityComboBox;
		private CheckBox m_enableEdgeDetectionCheckBox;
		private CheckBox m_showEdgeDetectionEventLogCheckBox;
		private OutputLegend m_outputLegend;
		private Header m_header;

		private IInstrument m_instrument = null;
		private EdgeDetectionState m_prevEdgeDetectionState = null;
		/// <summary>
		/// Compared against the previous state to decide whether edits are pending, which drives
		/// the Apply and Undo buttons and the CheckState prompt.
		/// </summary>
		private EdgeDetectionState m_currEdgeDetectionState = null;
        /// <summary>
        /// Indexed by the polarity combo box's SelectedIndex: item 0 is positive, item 1 is
        /// negative.
        /// </summary>
        private EdgeDetectionState[] m_edgeDetectionStates = null;
		private ResourceManager m_resourceManager = null;
        private IEdgeDetectionEventLogStatus m_edgeDetectionEventLogStatus = null;

		/// <summary>
		/// The host owns the event log's visibility; this control only reads and writes Visible.
		/// </summary>
		public interface IEdgeDetectionEventLogStatus
		{
			bool Visible { get; set; }
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructor(s) and Destructor(s)

		public EdgeDetection(IInstrument instrument, IEdgeDetectionEventLogStatus edgeDetectionEventLogStatus)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_instrument = instrument;
			m_edgeDetectionEventLogStatus = edgeDetectionEventLogStatus;

			// Overrides the designer's OutputCount of 4 with the instrument's real channel count.
			m_outputDisplay.OutputCount = instrument.InputChannels;
			m_resourceManager = new ResourceManager("Agilent.TorvaRex.Application.StringTable", GetType().Assembly);

			m_edgeDetectionStates = new EdgeDetectionState[2];
			m_edgeDetectionStates[0] = new EdgeDetectionState(m_instrument, EdgeDetectionPolarity.Positive);
			m_edgeDetectionStates[1] = new EdgeDetectionState(m_instrument, EdgeDetectionPolarity.Negative);

			m_currEdgeDetectionState = m_edgeDetectionStates[0];
			// Cloned rather than shared, so later edits to the current state leave the previous
			// state unchanged.
			m_prevEdgeDetectionState = m_currEdgeDetectionState.Clone();

			m_polarityComboBox.Items.Add(m_resourceManager.GetString("EdgeDetection.Constructor.Text.1"));
			m_polarityComboBox.Items.Add(m_resourceManager.GetString("EdgeDetection.Constructor.Text.2"));
			// Setting SelectedIndex runs the selection handler, so the states above must already
			// exist; with no edits yet, CheckState shows no prompt.
			m_polarityComboBox.SelectedIndex = 0; // m_edgeDetectionStates[0]

			UpdateOutputDisplay();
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

				m_edgeDetectionEventLogStatus = null;
				m_edgeDetectionStates = null;
				m_prevEdgeDetectionState = null;
				m_currEdgeDetectionState = null;
				m_resourceManager = null;
				m_instrument = null;

                EdgeDetectionEnabled = null;
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EdgeDetection));
			this.m_outputDisplay = new Agilent.TorvaRex.UiControls.OutputDisplay();
			this.m_applyButton = new System.Windows.Forms.Button();
			this.m_undoChangesButton = new System.Windows.Forms.Button();
			this.m_lineGroupBox = new System.Windows.Forms.GroupBox();
			this.m_polarityLabel = new System.Windows.Forms.Label();
			this.m_polarityComboBox = new System.Windows.Forms.ComboBox();
			this.m_enableEdgeDetectionCheckBox = new System.Windows.Forms.CheckBox();
			this.m_showEdgeDetectionEventLogCheckBox = new System.Windows.Forms.CheckBox();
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
			// m_polarityLabel
			// 
			this.m_polarityLabel.AccessibleDescription = resources.GetString("m_polarityLabel.AccessibleDescription");
			this.m_polarityLabel.AccessibleName = resources.GetString("m_polarityLabel.AccessibleName");
			this.m_polarityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_polarityLabel.Anchor")));
			this.m_polarityLabel.AutoSize = ((bool)(resources.GetObject("m_polarityLabel.AutoSize")));
			this.m_polarityLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_polarityLabel.Dock")));
			this.m_polarityLabel.Enabled = ((bool)(resources.GetObject("m_polarityLabel.Enabled")));
			this.m_polarityLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_polarityLabel.Font")));
			this.m_polarityLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_polarityLabel.Image")));
			this.m_polarityLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_polarityLabel.ImageAlign")));
			this.m_polarityLabel.ImageIndex = ((int)(resources.GetObject("m_polarityLabel.ImageIndex")));
			this.m_polarityLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_polarityLabel.ImeMode")));
			this.m_polarityLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_polarityLabel.Location")));
			this.m_polarityLabel.Name = "m_polarityLabel";
			this.m_polarityLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_polarityLabel.RightToLeft")));
			this.m_polarityLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_polarityLabel.Size")));
			this.m_polarityLabel.TabIndex = ((int)(resources.GetObject("m_polarityLabel.TabIndex")));
			this.m_polarityLabel.Text = resources.GetString("m_polarityLabel.Text");
			this.m_polarityLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_polarityLabel.TextAlign")));
			this.m_polarityLabel.Visible = ((bool)(resources.GetObject("m_polarityLabel.Visible")));
			// 
			// m_polarityComboBox
			// 
			this.m_polarityComboBox.AccessibleDescription = resources.GetString("m_polarityComboBox.AccessibleDescription");
			this.m_polarityComboBox.AccessibleName = resources.GetString("m_polarityComboBox.AccessibleName");
			this.m_polarityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_polarityComboBox.Anchor")));
			this.m_polarityComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_polarityComboBox.BackgroundImage")));
			this.m_polarityComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_polarityComboBox.Dock")));
			this.m_polarityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_polarityComboBox.Enabled = ((bool)(resources.GetObject("m_polarityComboBox.Enabled")));
			this.m_polarityComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_polarityComboBox.Font")));
			this.m_polarityComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_polarityComboBox.ImeMode")));
			this.m_polarityComboBox.IntegralHeight = ((bool)(resources.GetObject("m_polarityComboBox.IntegralHeight")));
			this.m_polarityComboBox.ItemHeight = ((int)(resources.GetObject("m_polarityComboBox.ItemHeight")));
			this.m_polarityComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_polarityComboBox.Location")));
			this.m_polarityComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_polarityComboBox.MaxDropDownItems")));
			this.m_polarityComboBox.MaxLength = ((int)(resources.GetObject("m_polarityComboBox.MaxLength")));
			this.m_polarityComboBox.Name = "m_polarityComboBox";
			this.m_polarityComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_polarityComboBox.RightToLeft")));
			this.m_polarityComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_polarityComboBox.Size")));
			this.m_polarityComboBox.TabIndex = ((int)(resources.GetObject("m_polarityComboBox.TabIndex")));
			this.m_polarityComboBox.Text = resources.GetString("m_polarityComboBox.Text");
			this.m_polarityComboBox.Visible = ((bool)(resources.GetObject("m_polarityComboBox.Visible")));
			this.m_polarityComboBox.SelectedValueChanged += new System.EventHandler(this.m_polarityComboBox_SelectedValueChanged);
			// 
			// m_enableEdgeDetectionCheckBox
			// 
			this.m_enableEdgeDetectionCheckBox.AccessibleDescription = resources.GetString("m_enableEdgeDetectionCheckBox.AccessibleDescription");
			this.m_enableEdgeDetectionCheckBox.AccessibleName = resources.GetString("m_enableEdgeDetectionCheckBox.AccessibleName");
			this.m_enableEdgeDetectionCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_enableEdgeDetectionCheckBox.Anchor")));
			this.m_enableEdgeDetectionCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_enableEdgeDetectionCheckBox.Appearance")));
			this.m_enableEdgeDetectionCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_enableEdgeDetectionCheckBox.BackgroundImage")));
			this.m_enableEdgeDetectionCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableEdgeDetectionCheckBox.CheckAlign")));
			this.m_enableEdgeDetectionCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_enableEdgeDetectionCheckBox.Dock")));
			this.m_enableEdgeDetectionCheckBox.Enabled = ((bool)(resources.GetObject("m_enableEdgeDetectionCheckBox.Enabled")));
			this.m_enableEdgeDetectionCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_enableEdgeDetectionCheckBox.FlatStyle")));
			this.m_enableEdgeDetectionCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_enableEdgeDetectionCheckBox.Font")));
			this.m_enableEdgeDetectionCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_enableEdgeDetectionCheckBox.Image")));
			this.m_enableEdgeDetectionCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableEdgeDetectionCheckBox.ImageAlign")));
			this.m_enableEdgeDetectionCheckBox.ImageIndex = ((int)(resources.GetObject("m_enableEdgeDetectionCheckBox.ImageIndex")));
			this.m_enableEdgeDetectionCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_enableEdgeDetectionCheckBox.ImeMode")));
			this.m_enableEdgeDetectionCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_enableEdgeDetectionCheckBox.Location")));
			this.m_enableEdgeDetectionCheckBox.Name = "m_enableEdgeDetectionCheckBox";
			this.m_enableEdgeDetectionCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_enableEdgeDetectionCheckBox.RightToLeft")));
			this.m_enableEdgeDetectionCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_enableEdgeDetectionCheckBox.Size")));
			this.m_enableEdgeDetectionCheckBox.TabIndex = ((int)(resources.GetObject("m_enableEdgeDetectionCheckBox.TabIndex")));
			this.m_enableEdgeDetectionCheckBox.Text = resources.GetString("m_enableEdgeDetectionCheckBox.Text");
			this.m_enableEdgeDetectionCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableEdgeDetectionCheckBox.TextAlign")));
			this.m_enableEdgeDetectionCheckBox.Visible = ((bool)(resources.GetObject("m_enableEdgeDetectionCheckBox.Visible")));
			this.m_enableEdgeDetectionCheckBox.Click += new System.EventHandler(this.m_enableEdgeDetectionCheckBox_Click);
			// 
			// m_showEdgeDetectionEventLogCheckBox
			// 
			this.m_showEdgeDetectionEventLogCheckBox.AccessibleDescription = resources.GetString("m_showEdgeDetectionEventLogCheckBox.AccessibleDescription");
			this.m_showEdgeDetectionEventLogCheckBox.AccessibleName = resources.GetString("m_showEdgeDetectionEventLogCheckBox.AccessibleName");
			this.m_showEdgeDetectionEventLogCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Anchor")));
			this.m_showEdgeDetectionEventLogCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Appearance")));
			this.m_showEdgeDetectionEventLogCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.BackgroundImage")));
			this.m_showEdgeDetectionEventLogCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.CheckAlign")));
			this.m_showEdgeDetectionEventLogCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Dock")));
			this.m_showEdgeDetectionEventLogCheckBox.Enabled = ((bool)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Enabled")));
			this.m_showEdgeDetectionEventLogCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.FlatStyle")));
			this.m_showEdgeDetectionEventLogCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Font")));
			this.m_showEdgeDetectionEventLogCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Image")));
			this.m_showEdgeDetectionEventLogCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.ImageAlign")));
			this.m_showEdgeDetectionEventLogCheckBox.ImageIndex = ((int)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.ImageIndex")));
			this.m_showEdgeDetectionEventLogCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.ImeMode")));
			this.m_showEdgeDetectionEventLogCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Location")));
			this.m_showEdgeDetectionEventLogCheckBox.Name = "m_showEdgeDetectionEventLogCheckBox";
			this.m_showEdgeDetectionEventLogCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.RightToLeft")));
			this.m_showEdgeDetectionEventLogCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Size")));
			this.m_showEdgeDetectionEventLogCheckBox.TabIndex = ((int)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.TabIndex")));
			this.m_showEdgeDetectionEventLogCheckBox.Text = resources.GetString("m_showEdgeDetectionEventLogCheckBox.Text");
			this.m_showEdgeDetectionEventLogCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.TextAlign")));
			this.m_showEdgeDetectionEventLogCheckBox.Visible = ((bool)(resources.GetObject("m_showEdgeDetectionEventLogCheckBox.Visible")));
			this.m_showEdgeDetectionEventLogCheckBox.Click += new System.EventHandler(this.m_showEdgeDetectionEventLogCheckBox_Click);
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
			// EdgeDetection
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_header);
			this.Controls.Add(this.m_outputLegend);
			this.Controls.Add(this.m_showEdgeDetectionEventLogCheckBox);
			this.Controls.Add(this.m_enableEdgeDetectionCheckBox);
			this.Controls.Add(this.m_polarityComboBox);
			this.Controls.Add(this.m_polarityLabel);
			this.Controls.Add(this.m_lineGroupBox);
			this.Controls.Add(this.m_undoChangesButton);
			this.Controls.Add(this.m_applyButton);
			this.Controls.Add(this.m_outputDisplay);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "EdgeDetection";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		public void OnConfigurationLoaded()
		{
			// Rebuilds both states from the instrument and discards any pending edits without
			// asking the user.
			m_edgeDetectionStates[0] = new EdgeDetectionState(m_instrument, EdgeDetectionPolarity.Positive);
			m_edgeDetectionStates[1] = new EdgeDetectionState(m_instrument, EdgeDetectionPolarity.Negative);

			m_currEdgeDetectionState = m_edgeDetectionStates[m_polarityComboBox.SelectedIndex];
			m_prevEdgeDetectionState = m_currEdgeDetectionState.Clone();

			UpdateOutputDisplay();
            if (EdgeDetectionEnabled != null)
            {
                EdgeDetectionEnabled.Invoke(this, new EventArgs());
            }
			UpdateSelf();
		}

		public void OnConfigurationSaving()
		{
			// UpdateSelf disables the display rows while detection is on, so edits can be pending
			// only while it is off.
			if (m_instrument.EdgeDetectionEnabled == false)
			{
				CheckState();
			}

			UpdateSelf();
		}

		public void ToggleEdgeDetectionEnabled()
		{
			if (m_instrument.EdgeDetectionEnabled == false)
			{
				CheckState();
			}

			m_instrument.EdgeDetectionEnabled = !m_instrument.EdgeDetectionEnabled;
			UpdateSelf();
		} // ToggleEdgeDetectionEnabled

		public void OnEdgeDetectionEventLogVisibleChanged()
		{
			UpdateSelf();
		}

		private void UpdateSelf()
		{
			Boolean edgeDetectionEnabled = m_instrument.EdgeDetectionEnabled;

			// For example, with edits pending and detection off, both buttons are enabled; once
			// detection is on, both are disabled whatever the edits.
			m_applyButton.Enabled = (m_currEdgeDetectionState.isEqual(m_prevEdgeDetectionState) == false) && (edgeDetectionEnabled == false);
			m_undoChangesButton.Enabled = (m_currEdgeDetectionState.isEqual(m_prevEdgeDetectionState) == false) && (edgeDetectionEnabled == false);

			m_enableEdgeDetectionCheckBox.Checked = edgeDetectionEnabled;

			m_showEdgeDetectionEventLogCheckBox.Checked = m_edgeDetectionEventLogStatus.Visible;

			m_outputDisplay.OutputDisplayRowEnabled = (edgeDetectionEnabled == false);
		}

		private void ApplyEdgeDetectionState()
		{
			// Commits the current state, refreshes the display from it, then resyncs the previous
			// state so that no edits remain pending.
			m_currEdgeDetectionState.Update();

			for (int channel = 0; channel < m_instrument.InputChannels; channel++)
			{
				m_outputDisplay[channel] = m_currEdgeDetectionState[channel];
			}

			// Copies values into the existing previous-state object instead of replacing the
			// reference.
			m_prevEdgeDetectionState.Assign(m_currEdgeDetectionState);
		}

		private void UpdateOutputDisplay()
		{
			for (int channel = 0; channel < m_instrument.InputChannels; channel++)
			{
				m_outputDisplay[channel] = m_currEdgeDetectionState[channel];
			}
		}

		private void m_outputDisplay_StateChanged(object sender, EventArgs e)
		{
			// Pulls each channel's value from the display into the current state; the state is
			// committed only on Apply.
			for (int channel = 0; channel < m_instrument.InputChannels; channel++)
				m_currEdgeDetectionState[channel] = m_outputDisplay[channel];

			UpdateSelf();
		}

		private void m_applyButton_Click(object sender, EventArgs e)
		{
			ApplyEdgeDetectionState();
			UpdateSelf();
		}

		private void m_undoChangesButton_Click(object sender, EventArgs e)
		{
			UndoChanges();
			UpdateSelf();
		}

		private void UndoChanges()
		{
			// Restores the last applied values, then reapplies them so the display shows them
			// again.
			m_currEdgeDetectionState.Assign(m_prevEdgeDetectionState);
			ApplyEdgeDetectionState();
		}

		private void CheckState()
		{
			if (m_currEdgeDetectionState.isEqual(m_prevEdgeDetectionState) == false)
			{
				// Yes applies the edits and No reverts them; either way, the current and previous
				// states are equal afterwards.
				DialogResult result = MessageBox.Show(this, m_resourceManager.GetString("EdgeDetection.CheckState.Text.2"), m_resourceManager.GetString("EdgeDetection.CheckState.Text.1"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes)
				{
					ApplyEdgeDetectionState();
				}
				else
				{
					UndoChanges();
				}
			}
		}

		private void m_polarityComboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			// Runs before the reassignment below, so any prompt concerns the polarity being left.
			CheckState();
			m_currEdgeDetectionState = m_edgeDetectionStates[m_polarityComboBox.SelectedIndex];
			m_prevEdgeDetectionState = m_currEdgeDetectionState.Clone();
			UpdateOutputDisplay();
			UpdateSelf();
		}

		private void m_enableEdgeDetectionCheckBox_Click(object sender, EventArgs e)
		{
			if (m_instrument.EdgeDetectionEnabled == false)
			{
				CheckState();
			}

			// The Click event fires after Checked has already toggled, so this copies the new
			// value.
			m_instrument.EdgeDetectionEnabled = m_enableEdgeDetectionCheckBox.Checked;

            if (EdgeDetectionEnabled != null)
            {
                EdgeDetectionEnabled.Invoke(this, new EventArgs());
            }
			UpdateSelf();
		}

		private void m_showEdgeDetectionEventLogCheckBox_Click(object sender, EventArgs e)
		{
			// Only tells the host; the checkbox is resynced when the host calls
			// OnEdgeDetectionEventLogVisibleChanged.
			m_edgeDetectionEventLogStatus.Visible = m_showEdgeDetectionEventLogCheckBox.Checked;
		}
	}
}
