using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TorvaRex.UiControls
{
	/// <summary>
	/// A group box with a sample indicator of each input level (high, low) and its caption, in one line;
	/// the layout of OutputLegend in the colours of InputDisplay
	/// </summary>
	public class InputLegend : UserControl
	{
		/// <summary>
		/// Red matches the "on" colour of InputDisplay, so each legend sample looks like a high
		/// input bit.
		/// </summary>
		private OutputLegend m_legend = new OutputLegend(Color.Red);

		/// <summary>
		/// Constructor
		/// </summary>
		public InputLegend()
		{
			// Fills this control, so the size and docking set on InputLegend apply to the wrapped
			// legend.
			m_legend.Dock = DockStyle.Fill;
			Controls.Add(m_legend);
		}

		/// <summary>
		/// Caption of the group box
		/// </summary>
		public string BitStateIndicatorGroupBoxText
		{
			get
			{
				return m_legend.BitStateIndicatorGroupBoxText;
			}
			set
			{
				m_legend.BitStateIndicatorGroupBoxText = value;
			}
		}

		/// <summary>
		/// Caption of the "high" indicator
		/// </summary>
		public string HighLabelText
		{
			get
			{
				// "High" maps to the wrapped legend's "on" caption.
				return m_legend.OnLabelText;
			}
			set
			{
				m_legend.OnLabelText = value;
			}
		}

		/// <summary>
		/// Caption of the "low" indicator
		/// </summary>
		public string LowLabelText
		{
			get
			{
				// "Low" maps to the wrapped legend's "off" caption.
				return m_legend.OffLabelText;
			}
			set
			{
				m_legend.OffLabelText = value;
			}
		}

		/// <summary>
		/// Width of each caption in pixels
		/// </summary>
		public int LabelWidth
		{
			get
			{
				return m_legend.LabelWidth;
			}
			set
			{
				m_legend.LabelWidth = value;
			}
		}

		/// <summary>
		/// Space between the first caption and the second indicator in pixels
		/// </summary>
		public int SpacerWidth
		{
			get
			{
				return m_legend.SpacerWidth;
			}
			set
			{
				m_legend.SpacerWidth = value;
			}
		}

		/// <summary>
		/// Space around each indicator in pixels
		/// </summary>
		public int PictureBoxPanelDockPadding
		{
			get
			{
				return m_legend.PictureBoxPanelDockPadding;
			}
			set
			{
				m_legend.PictureBoxPanelDockPadding = value;
			}
		}
	}
}
