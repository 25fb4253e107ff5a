using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.TorvaRex.UiControls
{
	/// <summary>
	/// Shows one row per port: the port number, its 8 bits (bit 7 to bit 0) as indicators that a click
	/// toggles while the rows are enabled, and the port value in hex
	/// </summary>
	public class OutputDisplay : UserControl
	{
		/// <summary>
		/// Raised when the user changes a bit
		/// </summary>
		public event EventHandler StateChanged = null;

		private int m_count = 0;
		private int m_padding = 10;
		private bool m_rowEnabled = true;
		private bool m_readOnly = false;
		private Color m_onColor = Color.LimeGreen;
		private int[] m_values = new int[0];
		private Label[] m_hexLabels = new Label[0];
		private Indicator[] m_bits = new Indicator[0];

		/// <summary>
		/// Constructor for an output display: the bits are clicked
		/// </summary>
		public OutputDisplay() : this(Color.LimeGreen, false)
		{
		}

		/// <summary>
		/// Constructor for a display of the given "on" colour, read-only or not
		/// </summary>
		/// <param name="onColor">colour of a set bit</param>
		/// <param name="readOnly">true when a click doesn't toggle the bits</param>
		internal OutputDisplay(Color onColor, bool readOnly)
		{
			m_onColor = onColor;
			m_readOnly = readOnly;
		}

		/// <summary>
		/// Number of ports, one row each; setting it rebuilds the rows
		/// </summary>
		public int OutputCount
		{
			get
			{
				return m_count;
			}
			set
			{
				m_count = value;
				// Resizing discards all port values: every row restarts at 0x00. A negative count
				// throws.
				m_values = new int[value];
				BuildRows();
			}
		}

		/// <summary>
		/// Vertical gap between the rows in pixels
		/// </summary>
		public new int Padding
		{
			get
			{
				return m_padding;
			}
			set
			{
				m_padding = value;
				// Rebuilds the controls but keeps m_values, so the rows are redrawn with the same
				// bits.
				BuildRows();
			}
		}

		/// <summary>
		/// False makes the bits unclickable and shows them disabled
		/// </summary>
		public bool OutputDisplayRowEnabled
		{
			get
			{
				return m_rowEnabled;
			}
			set
			{
				m_rowEnabled = value;
				foreach (Indicator bit in m_bits)
				{
					bit.Enabled = value;
				}
			}
		}

		/// <summary>
		/// The 8-bit value of a port (0-based port index)
		/// </summary>
		public int this[int port]
		{
			get
			{
				return m_values[port];
			}
			set
			{
				// Only the low 8 bits are kept, so 0x1FF is stored as 0xFF.
				m_values[port] = value & 0xFF;
				ShowValue(port);
			}
		}

		/// <summary>
		/// Creates the rows for the current port count and padding
		/// </summary>
		private void BuildRows()
		{
			SuspendLayout();
			// Disposing a child also removes it from Controls, so this loop empties the collection
			// and frees the old rows.
			while (Controls.Count > 0)
			{
				Controls[0].Dispose();
			}
			m_hexLabels = new Label[m_count];
			m_bits = new Indicator[m_count * 8];
			for (int port = 0; port < m_count; port++)
			{
				// Each row is 20 pixels high plus the gap. With padding 10, port 2 starts at y =
				// 60.
				int y = port * (20 + m_padding);
				AddLabel((port + 1).ToString(), 0, y, 50);
				for (int bit = 7; bit >= 0; bit--)
				{
					Indicator indicator = new Indicator(m_onColor);
					// Bit 7 is drawn leftmost at x = 50, and bit 0 at x = 50 + 7 * 24 = 218.
					indicator.Bounds = new Rectangle(50 + (7 - bit) * 24, y, 20, 20);
					// OnBitClick decodes this tag as port * 8 + bit. For example, port 2 bit 3 is
					// tag 19.
					indicator.Tag = port * 8 + bit;
					indicator.Enabled = m_rowEnabled;
					if (!m_readOnly)
					{
						indicator.Cursor = Cursors.Hand;
						indicator.MouseDown += new MouseEventHandler(OnBitClick);
					}
					// Stored by bit number, not screen order, so ShowValue can index it as port *
					// 8 + bit.
					m_bits[port * 8 + bit] = indicator;
					Controls.Add(indicator);
				}
				m_hexLabels[port] = AddLabel("", 250, y, 50);
				ShowValue(port);
			}
			ResumeLayout();
		}

		/// <summary>
		/// Adds a centred label of height 20
		/// </summary>
		private Label AddLabel(string text, int x, int y, int width)
		{
			Label label = new Label();
			label.Text = text;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Bounds = new Rectangle(x, y, width, 20);
			Controls.Add(label);
			return label;
		}

		/// <summary>
		/// Shows a port's value on its indicators and hex label
		/// </summary>
		private void ShowValue(int port)
		{
			for (int bit = 0; bit < 8; bit++)
			{
				// For example, 0xA5 sets bits 0, 2, 5 and 7.
				m_bits[port * 8 + bit].State = (m_values[port] & (1 << bit)) != 0;
			}
			// X2 pads to two digits: 5 is shown as "0x05".
			m_hexLabels[port].Text = "0x" + m_values[port].ToString("X2");
		}

		/// <summary>
		/// Toggles the clicked bit and raises StateChanged
		/// </summary>
		private void OnBitClick(object sender, EventArgs e)
		{
			if (m_rowEnabled)
			{
				int index = (int)((Control)sender).Tag;
				// XOR toggles one bit. Going through the indexer masks the value and redraws the
				// row before listeners are told.
				this[index / 8] = m_values[index / 8] ^ (1 << (index % 8));
				if (StateChanged != null)
				{
					StateChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// A bit indicator: a filled box with a black border, the "on" colour when set, dark grey when not,
		/// paler when disabled
		/// </summary>
		internal class Indicator : Control
		{
			private Color m_onColor;
			private bool m_state = false;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="onColor">colour of the set state</param>
			public Indicator(Color onColor)
			{
				m_onColor = onColor;
				// ResizeRedraw makes a resize repaint the whole box, not only the newly exposed
				// part.
				SetStyle(ControlStyles.ResizeRedraw, true);
			}

			/// <summary>
			/// True shows the "on" colour
			/// </summary>
			public bool State
			{
				get
				{
					return m_state;
				}
				set
				{
					m_state = value;
					Invalidate();
				}
			}

			/// <summary>
			/// Draws the box
			/// </summary>
			protected override void OnPaint(PaintEventArgs e)
			{
				Color color = m_state ? m_onColor : Color.DimGray;
				// LightLight pales the colour so a disabled bit still shows its state.
				using (SolidBrush brush = new SolidBrush(Enabled ? color : ControlPaint.LightLight(color)))
				{
					e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
				}
				// Width - 1 and Height - 1 keep the border inside the control, because
				// DrawRectangle draws the right and bottom edges one pixel beyond the given size.
				e.Graphics.DrawRectangle(Enabled ? Pens.Black : Pens.Gray, 0, 0, Width - 1, Height - 1);
			}
		}
	}
}
