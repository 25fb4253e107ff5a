using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TorvaRex.UiControls
{
	/// <summary>
	/// Shows one read-only row per input port: the port number, its 8 levels (bit 7 to bit 0) and the
	/// port value in hex; the rows are those of OutputDisplay, in the input colours
	/// </summary>
	public class InputDisplay : UserControl
	{
		/// <summary>
		/// Red marks a high level. readOnly never hooks the click handler, so users cannot toggle
		/// the bits and StateChanged is never raised.
		/// </summary>
		private OutputDisplay m_display = new OutputDisplay(Color.Red, true);

		/// <summary>
		/// Constructor
		/// </summary>
		public InputDisplay()
		{
			m_display.Dock = DockStyle.Fill;
			// Lets the user scroll to rows that fall below the visible height when there are many
			// ports.
			m_display.AutoScroll = true;
			Controls.Add(m_display);
		}

		/// <summary>
		/// Number of ports, one row each; setting it rebuilds the rows
		/// </summary>
		public int InputCount
		{
			get
			{
				return m_display.OutputCount;
			}
			set
			{
				m_display.OutputCount = value;
			}
		}

		/// <summary>
		/// Vertical gap between the rows in pixels
		/// </summary>
		public new int Padding
		{
			get
			{
				return m_display.Padding;
			}
			set
			{
				m_display.Padding = value;
			}
		}

		/// <summary>
		/// False shows the rows disabled
		/// </summary>
		public bool InputDisplayRowEnabled
		{
			get
			{
				return m_display.OutputDisplayRowEnabled;
			}
			set
			{
				m_display.OutputDisplayRowEnabled = value;
			}
		}

		/// <summary>
		/// The 8-bit level of a port (0-based port index)
		/// </summary>
		public int this[int port]
		{
			get
			{
				return m_display[port];
			}
			set
			{
				// OutputDisplay keeps only the low 8 bits: 0x1FF is shown as 0xFF.
				m_display[port] = value;
			}
		}
	}
}
