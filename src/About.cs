/*
 * Shows a fixed-size dialog with a close button, two labels and a picture box, all laid out from
 * localized resources by InitializeComponent. OnLoad then appends the running assembly's version
 * to the version label. The close button and the Escape key both close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_closeButton;
		private System.Windows.Forms.Label m_versionLabel;
		private System.Windows.Forms.Label m_copyrightLabel;
		private System.Windows.Forms.PictureBox m_agilentPictureBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run here, before OnLoad reads m_versionLabel.
		/// </summary>
		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
            this.m_closeButton = new System.Windows.Forms.Button();
            this.m_versionLabel = new System.Windows.Forms.Label();
            this.m_copyrightLabel = new System.Windows.Forms.Label();
            this.m_agilentPictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // m_closeButton
            // 
            this.m_closeButton.AccessibleDescription = resources.GetString("m_closeButton.AccessibleDescription");
            this.m_closeButton.AccessibleName = resources.GetString("m_closeButton.AccessibleName");
            this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_closeButton.Anchor")));
            this.m_closeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_closeButton.BackgroundImage")));
            this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_closeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_closeButton.Dock")));
            this.m_closeButton.Enabled = ((bool)(resources.GetObject("m_closeButton.Enabled")));
            this.m_closeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_closeButton.FlatStyle")));
            this.m_closeButton.Font = ((System.Drawing.Font)(resources.GetObject("m_closeButton.Font")));
            this.m_closeButton.Image = ((System.Drawing.Image)(resources.GetObject("m_closeButton.Image")));
            this.m_closeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_closeButton.ImageAlign")));
            this.m_closeButton.ImageIndex = ((int)(resources.GetObject("m_closeButton.ImageIndex")));
            this.m_closeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_closeButton.ImeMode")));
            this.m_closeButton.Location = ((System.Drawing.Point)(resources.GetObject("m_closeButton.Location")));
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_closeButton.RightToLeft")));
            this.m_closeButton.Size = ((System.Drawing.Size)(resources.GetObject("m_closeButton.Size")));
            this.m_closeButton.TabIndex = ((int)(resources.GetObject("m_closeButton.TabIndex")));
            this.m_closeButton.Text = resources.GetString("m_closeButton.Text");
            this.m_closeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_closeButton.TextAlign")));
            this.m_closeButton.Visible = ((bool)(resources.GetObject("m_closeButton.Visible")));
            this.m_closeButton.Click += new System.EventHandler(this.m_closeButton_Click);
            // 
            // m_versionLabel
            // 
            this.m_versionLabel.AccessibleDescription = resources.GetString("m_versionLabel.AccessibleDescription");
            this.m_versionLabel.AccessibleName = resources.GetString("m_versionLabel.AccessibleName");
            this.m_versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_versionLabel.Anchor")));
            this.m_versionLabel.AutoSize = ((bool)(resources.GetObject("m_versionLabel.AutoSize")));
            this.m_versionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_versionLabel.Dock")));
            this.m_versionLabel.Enabled = ((bool)(resources.GetObject("m_versionLabel.Enabled")));
            this.m_versionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_versionLabel.Font")));
            this.m_versionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_versionLabel.Image")));
            this.m_versionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_versionLabel.ImageAlign")));
            this.m_versionLabel.ImageIndex = ((int)(resources.GetObject("m_versionLabel.ImageIndex")));
            this.m_versionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_versionLabel.ImeMode")));
            this.m_versionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_versionLabel.Location")));
            this.m_versionLabel.Name = "m_versionLabel";
            this.m_versionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_versionLabel.RightToLeft")));
            this.m_versionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_versionLabel.Size")));
            this.m_versionLabel.TabIndex = ((int)(resources.GetObject("m_versionLabel.TabIndex")));
            this.m_versionLabel.Text = resources.GetString("m_versionLabel.Text");
            this.m_versionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_versionLabel.TextAlign")));
            this.m_versionLabel.Visible = ((bool)(resources.GetObject("m_versionLabel.Visible")));
            // 
            // m_copyrightLabel
            // 
            this.m_copyrightLabel.AccessibleDescription = resources.GetString("m_copyrightLabel.AccessibleDescription");
            this.m_copyrightLabel.AccessibleName = resources.GetString("m_copyrightLabel.AccessibleName");
            this.m_copyrightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_copyrightLabel.Anchor")));
            this.m_copyrightLabel.AutoSize = ((bool)(resources.GetObject("m_copyrightLabel.AutoSize")));
            this.m_copyrightLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_copyrightLabel.Dock")));
            this.m_copyrightLabel.Enabled = ((bool)(resources.GetObject("m_copyrightLabel.Enabled")));
            this.m_copyrightLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_copyrightLabel.Font")));
            this.m_copyrightLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_copyrightLabel.Image")));
            this.m_copyrightLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_copyrightLabel.ImageAlign")));
            this.m_copyrightLabel.ImageIndex = ((int)(resources.GetObject("m_copyrightLabel.ImageIndex")));
            this.m_copyrightLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_copyrightLabel.ImeMode")));
            this.m_copyrightLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_copyrightLabel.Location")));
            this.m_copyrightLabel.Name = "m_copyrightLabel";
            this.m_copyrightLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_copyrightLabel.RightToLeft")));
            this.m_copyrightLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_copyrightLabel.Size")));
            this.m_copyrightLabel.TabIndex = ((int)(resources.GetObject("m_copyrightLabel.TabIndex")));
            this.m_copyrightLabel.Text = resources.GetString("m_copyrightLabel.Text");
            this.m_copyrightLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_copyrightLabel.TextAlign")));
            this.m_copyrightLabel.Visible = ((bool)(resources.GetObject("m_copyrightLabel.Visible")));
            // 
            // m_agilentPictureBox
            // 
            this.m_agilentPictureBox.AccessibleDescription = resources.GetString("m_agilentPictureBox.AccessibleDescription");
            this.m_agilentPictureBox.AccessibleName = resources.GetString("m_agilentPictureBox.AccessibleName");
            this.m_agilentPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_agilentPictureBox.Anchor")));
            this.m_agilentPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_agilentPictureBox.BackgroundImage")));
            this.m_agilentPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_agilentPictureBox.Dock")));
            this.m_agilentPictureBox.Enabled = ((bool)(resources.GetObject("m_agilentPictureBox.Enabled")));
            this.m_agilentPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("m_agilentPictureBox.Font")));
            this.m_agilentPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_agilentPictureBox.Image")));
            this.m_agilentPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_agilentPictureBox.ImeMode")));
            this.m_agilentPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("m_agilentPictureBox.Location")));
            this.m_agilentPictureBox.Name = "m_agilentPictureBox";
            this.m_agilentPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_agilentPictureBox.RightToLeft")));
            this.m_agilentPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("m_agilentPictureBox.Size")));
            this.m_agilentPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_agilentPictureBox.SizeMode")));
            this.m_agilentPictureBox.TabIndex = ((int)(resources.GetObject("m_agilentPictureBox.TabIndex")));
            this.m_agilentPictureBox.TabStop = false;
            this.m_agilentPictureBox.Text = resources.GetString("m_agilentPictureBox.Text");
            this.m_agilentPictureBox.Visible = ((bool)(resources.GetObject("m_agilentPictureBox.Visible")));
            // 
            // About
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_closeButton;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_agilentPictureBox);
            this.Controls.Add(this.m_copyrightLabel);
            this.Controls.Add(this.m_versionLabel);
            this.Controls.Add(this.m_closeButton);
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
            this.Name = "About";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Escape is handled without this handler, because the button is also the form's
		/// CancelButton.
		/// </summary>
		private void m_closeButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// append the current version to the version label
			m_versionLabel.Text += " " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
		}
	}
}
