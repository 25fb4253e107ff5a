using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TorvaRex.UiControls
{
	/// <summary>
	/// A group box with a sample indicator of each output state (on, off) and its caption, in one line
	/// </summary>
	public class OutputLegend : UserControl
	{
		/// <summary>
		/// The legend is one row inside this group box: on indicator, on caption, spacer, off
		/// indicator, off caption.
		/// </summary>
		private GroupBox m_groupBox = new GroupBox();
		private OutputDisplay.Indicator m_onIndicator;
		private OutputDisplay.Indicator m_offIndicator;
		private Label m_onLabel = new Label();
		private Label m_offLabel = new Label();
		private int m_labelWidth = 80;
		private int m_spacerWidth = 20;
		private int m_dockPadding = 2;

		/// <summary>
		/// Constructor for the legend of OutputDisplay
		/// </summary>
		public OutputLegend() : this(Color.LimeGreen)
		{
		}

		/// <summary>
		/// Constructor for a legend of the given "on" colour
		/// </summary>
		/// <param name="onColor">colour of the set state</param>
		internal OutputLegend(Color onColor)
		{
			m_onIndicator = new OutputDisplay.Indicator(onColor);
			m_onIndicator.State = true;
			// Both samples get the same colour. Only m_onIndicator has State set to true, so the
			// two differ only in state.
			m_offIndicator = new OutputDisplay.Indicator(onColor);
			m_onLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_offLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_groupBox.Dock = DockStyle.Fill;
			// These controls belong to the group box, so OnLayout places them inside its
			// DisplayRectangle, not inside this control.
			m_groupBox.Controls.AddRange(new Control[] { m_onIndicator, m_onLabel, m_offIndicator, m_offLabel });
			Controls.Add(m_groupBox);
		}

		/// <summary>
		/// Caption of the group box
		/// </summary>
		public string BitStateIndicatorGroupBoxText
		{
			get
			{
				return m_groupBox.Text;
			}
			set
			{
				m_groupBox.Text = value;
			}
		}

		/// <summary>
		/// Caption of the "on" indicator
		/// </summary>
		public string OnLabelText
		{
			get
			{
				return m_onLabel.Text;
			}
			set
			{
				m_onLabel.Text = value;
			}
		}

		/// <summary>
		/// Caption of the "off" indicator
		/// </summary>
		public string OffLabelText
		{
			get
			{
				return m_offLabel.Text;
			}
			set
			{
				m_offLabel.Text = value;
			}
		}

		/// <summary>
		/// Width of each caption in pixels
		/// </summary>
		public int LabelWidth
		{
			get
			{
				return m_labelWidth;
			}
			set
			{
				m_labelWidth = value;
				// Forces OnLayout to run again, so the new width is applied at once instead of on
				// the next resize.
				PerformLayout();
			}
		}

		/// <summary>
		/// Space between the first caption and the second indicator in pixels
		/// </summary>
		public int SpacerWidth
		{
			get
			{
				return m_spacerWidth;
			}
			set
			{
				m_spacerWidth = value;
				PerformLayout();
			}
		}

		/// <summary>
		/// Space around each indicator in pixels
		/// </summary>
		public int PictureBoxPanelDockPadding
		{
			get
			{
				return m_dockPadding;
			}
			set
			{
				m_dockPadding = value;
				PerformLayout();
			}
		}

		/// <summary>
		/// Places the indicators and captions in one line inside the group box
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// DisplayRectangle leaves out the group box border and caption, so the row never
			// overlaps the caption text.
			Rectangle area = m_groupBox.DisplayRectangle;
			int x = area.X + 4;
			// A row is one 20-pixel indicator plus padding on both sides. For example, padding 2
			// gives a row 24 high, and each caption starts 24 pixels after its indicator.
			int height = 20 + 2 * m_dockPadding;
			// Centres the row vertically. If the area is shorter than a row, Math.Max pins it to
			// the top rather than a negative offset.
			int y = area.Y + Math.Max(0, (area.Height - height) / 2);
			m_onIndicator.Bounds = new Rectangle(x + m_dockPadding, y + m_dockPadding, 20, 20);
			m_onLabel.Bounds = new Rectangle(x + height, y, m_labelWidth, height);
			// Moves to the off pair. With the defaults (padding 2, label 80, spacer 20) this
			// advances 24 + 80 + 20 = 124 pixels.
			x += height + m_labelWidth + m_spacerWidth;
			m_offIndicator.Bounds = new Rectangle(x + m_dockPadding, y + m_dockPadding, 20, 20);
			m_offLabel.Bounds = new Rectangle(x + height, y, m_labelWidth, height);
		}
	}
}
