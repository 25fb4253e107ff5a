using System;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// The settings of an instrument, saved to and opened from a configuration file.
	/// </summary>
	[Serializable]
	public class Configuration
	{
		/// <summary>
		/// The lowest and highest watchdog timeout and digital filter interval the program works in.
		/// </summary>
		private const double MinInterval = 1, MaxInterval = 300;

		/// <summary>
		/// Each array stays null when Extract found no channels of that group. Update and Valid
		/// read null as "this group is absent".
		/// </summary>
		private string m_modelNumber = null;
		private int [] m_outputs = null;
		private int [] m_powerupStates = null;
		private int [] m_watchdogStates = null;
		private double m_watchdogTimeout = 0;
		private bool m_watchdogEnabled = false;
		private int [] m_positiveEdgeDetection = null;
		private int [] m_negativeEdgeDetection = null;
		private bool m_edgeDetectionEnabled = false;
		private double m_digitalFilterInterval = 0;
		private bool m_digitalFilterEnabled = false;

		/// <summary>
		/// The model number of the instrument the configuration was taken from.
		/// </summary>
		public string ModelNumber
		{
			get
			{
				return m_modelNumber;
			}
		}

		/// <summary>
		/// Captures the settings of the instrument.
		/// </summary>
		/// <param name="instrument">The instrument to read.</param>
		public void Extract(IInstrument instrument)
		{
			m_modelNumber = instrument.ModelNumber;
			if (instrument.OutputChannels > 0)
			{
				m_outputs = new int[instrument.OutputChannels];
				m_powerupStates = new int[instrument.OutputChannels];
				m_watchdogStates = new int[instrument.OutputChannels];
				for (int i = 0; i < instrument.OutputChannels; i++)
				{
					// Channels are numbered from 1 in the repeated-capability string, so index 0
					// is channel "1".
					string repCap = (i + 1).ToString();
					m_outputs[i] = instrument.QueryOutput(repCap);
					m_powerupStates[i] = instrument.GetPowerupState(repCap);
					m_watchdogStates[i] = instrument.GetWatchdogState(repCap);
				}
				// The empty repeated capability reads the single timeout for the whole instrument.
				m_watchdogTimeout = instrument.GetWatchdogTimeout("");
				m_watchdogEnabled = instrument.WatchdogEnabled;
			}
			if (instrument.InputChannels > 0)
			{
				m_positiveEdgeDetection = new int[instrument.InputChannels];
				m_negativeEdgeDetection = new int[instrument.InputChannels];
				for (int i = 0; i < instrument.InputChannels; i++)
				{
					string repCap = (i + 1).ToString();
					m_positiveEdgeDetection[i] = instrument.GetEdgeDetectionState(repCap, EdgeDetectionPolarity.Positive);
					m_negativeEdgeDetection[i] = instrument.GetEdgeDetectionState(repCap, EdgeDetectionPolarity.Negative);
				}
				m_edgeDetectionEnabled = instrument.EdgeDetectionEnabled;
				m_digitalFilterInterval = instrument.GetDigitalFilterInterval();
				m_digitalFilterEnabled = instrument.DigitalFilterEnabled;
			}
		}

		/// <summary>
		/// Writes the captured settings to the instrument.
		/// </summary>
		/// <param name="instrument">The instrument to write.</param>
		public void Update(IInstrument instrument)
		{
			// Precondition: Valid() returned true, so every output array has the length of
			// m_outputs.
			if (m_outputs != null)
			{
				// The watchdog is off while outputs and states are written. Its saved enabled flag
				// is applied last.
				instrument.WatchdogEnabled = false;
				for (int i = 0; i < m_outputs.Length; i++)
				{
					string repCap = (i + 1).ToString();
					instrument.SetOutput(repCap, m_outputs[i]);
					instrument.SetPowerupState(repCap, m_powerupStates[i]);
					instrument.SetWatchdogState(repCap, m_watchdogStates[i]);
				}
				instrument.SetWatchdogTimeout("", m_watchdogTimeout);
				instrument.WatchdogEnabled = m_watchdogEnabled;
			}
			if (m_positiveEdgeDetection != null)
			{
				// Edge detection and the digital filter are off while the states are written. The
				// filter is restored before edge detection.
				instrument.EdgeDetectionEnabled = false;
				instrument.DigitalFilterEnabled = false;
				for (int i = 0; i < m_positiveEdgeDetection.Length; i++)
				{
					string repCap = (i + 1).ToString();
					instrument.SetEdgeDetectionState(repCap, EdgeDetectionPolarity.Positive, m_positiveEdgeDetection[i]);
					instrument.SetEdgeDetectionState(repCap, EdgeDetectionPolarity.Negative, m_negativeEdgeDetection[i]);
				}
				instrument.SetDigitalFilterInterval(m_digitalFilterInterval);
				instrument.DigitalFilterEnabled = m_digitalFilterEnabled;
				instrument.EdgeDetectionEnabled = m_edgeDetectionEnabled;
			}
		}

		/// <summary>
		/// Determines if the configuration holds every part and each within the range the program works in.
		/// </summary>
		/// <returns>true if the configuration can be applied, false otherwise.</returns>
		public bool Valid()
		{
			// A configuration needs a model number and at least one channel group.
			if (m_modelNumber == null || (m_outputs == null && m_positiveEdgeDetection == null))
			{
				return false;
			}
			// The power-up and watchdog arrays must match the output count.
			if (m_outputs != null && (!ValidPorts(m_outputs, m_outputs.Length) || !ValidPorts(m_powerupStates, m_outputs.Length)
				|| !ValidPorts(m_watchdogStates, m_outputs.Length) || !ValidInterval(m_watchdogTimeout)))
			{
				return false;
			}
			if (m_positiveEdgeDetection != null && (!ValidPorts(m_positiveEdgeDetection, m_positiveEdgeDetection.Length)
				|| !ValidPorts(m_negativeEdgeDetection, m_positiveEdgeDetection.Length) || !ValidInterval(m_digitalFilterInterval)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Binds the types a configuration file names: Configuration only, any other is refused.
		/// </summary>
		public class Binder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only the type name is compared; the assembly name is ignored. Any other type
				// throws SerializationException.
				if (typeName != typeof(Configuration).FullName)
				{
					throw new System.Runtime.Serialization.SerializationException(typeName + " is not a configuration.");
				}
				return typeof(Configuration);
			}
		}

		/// <summary>
		/// Determines if each port value is present and an 8-bit value.
		/// </summary>
		private static bool ValidPorts(int [] ports, int count)
		{
			if (ports == null || ports.Length != count)
			{
				return false;
			}
			foreach (int port in ports)
			{
				// Each value must be 8-bit, 0 to 255 inclusive.
				if (port < 0 || port > 255)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Determines if a watchdog timeout or digital filter interval is in its range.
		/// </summary>
		private static bool ValidInterval(double interval)
		{
			// Both ends are inclusive, so 1 and 300 pass. The 0 left in an unset field fails.
			return interval >= MinInterval && interval <= MaxInterval;
		}
	}
}
