using Win32=Agilent.TorvaRex.Win32;
using System.Windows.Forms;
using Agilent.TorvaRex.Application;
using System.Runtime.Serialization.Formatters.Soap;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// The class represents the watchdog state of the instrument.
	/// </summary>
	public class WatchdogState
	{
		/// <summary>
		/// The instrument object.
		/// </summary>
		private IInstrument m_instrument = null;
		/// <summary>
		/// An array containing the watchdog state for each channel.
		/// </summary>
		private int [] m_watchdog = null;
		/// <summary>
		/// Constructs a WatchdogState object.
		/// </summary>
		/// <param name="instrument">The instrument to get/set the watchdog state.</param>
		public WatchdogState(IInstrument instrument)
		{
			m_instrument = instrument;
			m_watchdog = new int[m_instrument.OutputChannels];
			for (int i = 0; i < m_instrument.OutputChannels; i++)
			{
				string repCap;
				// Channels are addressed on the instrument by a one-based string, so array slot 0
				// maps to channel "1" and slot 2 to "3".
				repCap = (i + 1).ToString();
				// The state is read once here; later changes made on the instrument are not seen
				// until a new object is built.
				m_watchdog[i] = m_instrument.GetWatchdogState(repCap);
			}
		}
		/// <summary>
		/// Update the watchdog state on the instrument with the current watchdog state object.
		/// </summary>
		public void Update()
		{
			for (int i = 0; i < m_instrument.OutputChannels; i++)
			{
				string repCap;
				repCap = (i + 1).ToString();
				// Every channel is written back, including ones unchanged since construction.
				m_instrument.SetWatchdogState(repCap, m_watchdog[i]);
			}
		}
		/// <summary>
		/// The watchdog state of the output channel.
		/// </summary>
		public int this[int index]
		{
			get
			{
				// Index is zero-based, one less than the instrument channel number.
				return m_watchdog[index];
			}
			set
			{
				m_watchdog[index] = value;
			}
		}
		/// <summary>
		/// This method determines if this object is equal to <br/>
		/// the passed in WatchdogState object.
		/// </summary>
		/// <param name="watchdogState">The WatchdogState object to compare to this objects state.</param>
		/// <returns>true if the watchdog state is equal, false otherwise.</returns>
		public bool isEqual(WatchdogState watchdogState)
		{
			for (int i = 0; i < m_instrument.OutputChannels; i++)
			{
				// The other object's array is read up to this instrument's channel count, so it
				// must hold at least that many entries.
				if (m_watchdog[i] != watchdogState.m_watchdog[i])
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Copy the state of another WatchdogState object to <br/>
		/// the current WatchdogState object.
		/// </summary>
		/// <param name="watchdogState">the source WatchdogState object to copy the state from</param>
		public void Assign(WatchdogState watchdogState)
		{
			for (int i = 0; i < m_instrument.OutputChannels; i++)
			{
				m_watchdog[i] = watchdogState.m_watchdog[i];
			}
		}
	}
}
