using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TorvaRex.UiControls
{
	/// <summary>
	/// The column captions over the rows of OutputDisplay and InputDisplay: port, bits, hex value
	/// </summary>
	public class Header : UserControl
	{
		private Label m_channelLabel = new Label();
		private Label m_bitsLabel = new Label();
		private Label m_hexValueLabel = new Label();

		/// <summary>
		/// Constructor
		/// </summary>
		public Header()
		{
			// These column bounds match the OutputDisplay rows: number at 0–50, bit indicators
			// from 50 to 238, hex value at 250–300. Change both files together.
			m_channelLabel.Bounds = new Rectangle(0, 0, 50, 20);
			m_bitsLabel.Bounds = new Rectangle(50, 0, 192, 20);
			m_hexValueLabel.Bounds = new Rectangle(250, 0, 50, 20);
			foreach (Label label in new Label[] { m_channelLabel, m_bitsLabel, m_hexValueLabel })
			{
				// Centred like the labels that OutputDisplay creates, so each caption sits over
				// its column.
				label.TextAlign = ContentAlignment.MiddleCenter;
				Controls.Add(label);
			}
		}

		/// <summary>
		/// Caption of the port number column
		/// </summary>
		public string ChannelLabelText
		{
			get
			{
				return m_channelLabel.Text;
			}
			set
			{
				m_channelLabel.Text = value;
			}
		}

		/// <summary>
		/// Caption over the bit indicators
		/// </summary>
		public string BitsLabelText
		{
			get
			{
				return m_bitsLabel.Text;
			}
			set
			{
				m_bitsLabel.Text = value;
			}
		}

		/// <summary>
		/// Caption of the hex value column
		/// </summary>
		public string HexValueLabel
		{
			get
			{
				return m_hexValueLabel.Text;
			}
			set
			{
				m_hexValueLabel.Text = value;
			}
		}
	}
}
