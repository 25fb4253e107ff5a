using System;
using System.Resources;
using System.Reflection;
using Agilent.TorvaRex;
using Agilent.TorvaRex.Application;
using Agilent.TorvaRex.DriverWrapper;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// Provides methods for accessing the functionality of the DIO application
	/// </summary>
	public class Instrument : IInstrument, IDisposable
	{
		#region Data

		/// <summary>
		/// Raised when a successful connection is established with the instrument
		/// </summary>
		public event EventHandler Connected = null;

		/// <summary>
		/// Raised when a connection with the instrument is about to terminate
		/// </summary>
		public event EventHandler Disconnecting = null;

		/// <summary>
		/// Raised when a connection with the instrument has been terminated
		/// </summary>
		public event EventHandler Disconnected = null;

		/// <summary>
		/// The driver writes edge states into this array on each wait. It stays null when the
		/// instrument reports no input channels.
		/// </summary>
		private int[] m_inputStates = null;
		private ResourceManager m_resourceManager = null;
		private string m_resourceName = "";
		private string m_modelNumber = "";
		private string m_serialNumber = "";
		private int m_outputChannels = 0;
		private int m_inputChannels = 0;
		private bool m_isDisposed = false;
		/// <summary>
		/// Driver session handle, usable only between a successful Connect and the next Disconnect.
		/// </summary>
		private UInt32 m_session = 0;
		private bool m_isConnected = false;
		private bool m_isRemote = false;
		private object m_tag = null;

		#endregion

		#region Methods

		/// <summary>
		/// Constructor for Instrument
		/// </summary>
		/// <param name="resourceName">resource name of instrument</param>
		public Instrument(string resourceName)
		{
			m_resourceName = resourceName;
			// Created before Initialize, because every failure path in Connect and Initialize
			// takes its message from this string table.
			m_resourceManager = new ResourceManager("Agilent.TorvaRex.Application.StringTable", this.GetType().Assembly);
			// Connects, reads identity and channel counts, then disconnects. The new object starts
			// disconnected, and any failure here escapes the constructor.
			Initialize();
		}

		/// <summary>
		/// Thrown when instrument raises an unhandled exception
		/// </summary>
		public class Exception : System.Exception
		{
			/// <summary>
			/// Constructor for Exception
			/// </summary>
			/// <param name="message">exception message</param>
			public Exception(string message) : base(message)
			{
			}

			/// <summary>
			/// Constructor for Exception
			/// </summary>
			/// <param name="message">exception message</param>
			/// <param name="exception">exception</param>
			public Exception(string message, Exception exception) : base(message, exception)
			{
			}
		}
		
		/// <summary>
		/// Establishes a connection with the instrument
		/// </summary>
		public void Connect()
		{
			if (torvarex.torvarex_init(m_resourceName, (UInt16)torvarex.VI_FALSE, (UInt16)torvarex.VI_FALSE, out m_session) != torvarex.TORVAREX_SUCCESS)
			{
				// Inside this class the name Exception means the nested Instrument.Exception.
				// Every throw here is that type, which is what Instrument_NoThrow catches.
				throw new Exception(m_resourceManager.GetString("Instrument.Connect.Text.1"));
			}
			// Both reasons are OR-ed into one mask and set in a single configuration call.
			Int32 srqReasonCode = torvarex.TORVAREX_VAL_SRQ_REASON_STB_EDGE_DETECTION | torvarex.TORVAREX_VAL_SRQ_REASON_STB_WATCHDOG_TIMEOUT;
			if (torvarex.torvarex_ConfigureServiceRequest(m_session, srqReasonCode) != torvarex.TORVAREX_SUCCESS)
			{
				// The session opened above is closed here before throwing. m_isConnected is still
				// false, so Disconnect would skip the close.
				torvarex.torvarex_close(m_session);
				throw new Exception(m_resourceManager.GetString("Instrument.Connect.Text.1"));
			}
			if (torvarex.torvarex_SetAttributeViBoolean(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_ASYNC_EVENTS_ENABLED, (UInt16)torvarex.VI_TRUE) != torvarex.TORVAREX_SUCCESS)
			{
				torvarex.torvarex_close(m_session);
				throw new Exception(m_resourceManager.GetString("Instrument.Connect.Text.1"));
			}
			// Set only after all three driver calls succeed, so Connected is raised only for a
			// fully configured session.
			m_isConnected = true;
			if (Connected != null)
			{
				Connected(this, new EventArgs());
			}
		}

		/// <summary>
		/// Terminates a connection with the instrument
		/// </summary>
		public void Disconnect()
		{
			if (m_isConnected == true)
			{
				// Raised while the session is still open and IsConnected is still true, so
				// handlers can still talk to the instrument.
				if (Disconnecting != null)
				{
					Disconnecting(this, new EventArgs());
				}
				// Cleared before the close, so a second Disconnect, including the one from
				// Dispose, does nothing.
				m_isConnected = false;
				torvarex.torvarex_close(m_session);
				if (Disconnected != null)
				{
					Disconnected(this, new EventArgs());
				}
			}
		}
			
		/// <summary>
		/// True if a connection with the instrument has been established, otherwise false
		/// </summary>
		public bool IsConnected 
		{ 
			get 
			{ 
				return m_isConnected; 
			}
		}

		/// <summary>
		/// True if the instrument is remote to the computer, otherwise false
		/// </summary>
		public bool IsRemote 
		{ 
			get 
			{ 
				return m_isRemote; 
			}
		}

		/// <summary>
		/// Sets the binary 8-bit value on the specified I/O port.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <param name="output">Binary 8-bit value</param>
		public void SetOutput(string repCapIdentifer, int output)
		{
			if (torvarex.torvarex_WriteByte(m_session, repCapIdentifer, output) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.SetOutput.Text.1"));
			}
		}	

		/// <summary>
		/// Returns the last value that was set with WriteByte for the specified I/O port.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <returns>Binary 8-bit value</returns>
		public int QueryOutput(string repCapIdentifer)
		{
			int output;

			if (torvarex.torvarex_QueryLastByte(m_session, repCapIdentifer, out output) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.QueryOutput.Text.1"));
			}
			return output;
		}

		/// <summary>
		/// Returns the the binary 8-bit value on the specified I/O port.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <returns>Binary 8-bit value</returns>
		public int GetInput(string repCapIdentifer)
		{
			int input;

			if (torvarex.torvarex_ReadByte(m_session, repCapIdentifer, out input) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.GetInput.Text.1"));
			}
			return input;
		}

		/// <summary>
		/// Enables or disables hardware edge detection event for specified I/O port in an edge detection mask.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <param name="polarity">Edge detection mask</param>
		/// <param name="state">Enable (1) or disable (0) hardware edge detection</param>
		public void SetEdgeDetectionState(string repCapIdentifer, EdgeDetectionPolarity polarity, int state)
		{
			switch (polarity)
			{
				case EdgeDetectionPolarity.Positive :
					if (torvarex.torvarex_SetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_EDGE_DETECTION_MASK_POSITIVE, state) != torvarex.TORVAREX_SUCCESS)
					{
						throw new Exception(m_resourceManager.GetString("Instrument.SetEdgeDetectionState.Text.1"));
					}
					break;
				// Any polarity other than Positive addresses the negative mask.
				default :
					if (torvarex.torvarex_SetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_EDGE_DETECTION_MASK_NEGATIVE, state) != torvarex.TORVAREX_SUCCESS)
					{
						throw new Exception(m_resourceManager.GetString("Instrument.SetEdgeDetectionState.Text.2"));
					}
					break;
			}
		}

		/// <summary>
		/// Returns the state of hardware edge detection event for specified I/O port in an edge detection mask.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <param name="polarity">Edge detection mask</param>
		/// <returns>Enabled (1) or disabled (0) hardware edge detection</returns>
		public int GetEdgeDetectionState(string repCapIdentifer, EdgeDetectionPolarity polarity)
		{
			int state;
			switch (polarity)
			{
				case EdgeDetectionPolarity.Positive :
					if (torvarex.torvarex_GetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_EDGE_DETECTION_MASK_POSITIVE, out state) != torvarex.TORVAREX_SUCCESS)
					{
						throw new Exception(m_resourceManager.GetString("Instrument.GetEdgeDetectionState.Text.1"));
					}
					break;
				// Same mapping as SetEdgeDetectionState: every non-Positive value reads the
				// negative mask.
				default :
					if (torvarex.torvarex_GetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_EDGE_DETECTION_MASK_NEGATIVE, out state) != torvarex.TORVAREX_SUCCESS)
					{
						throw new Exception(m_resourceManager.GetString("Instrument.GetEdgeDetectionState.Text.2"));
					}
					break;
			}
			return state;
		}
	
		/// <summary>
		/// Enables or disables edge detection event
		/// </summary>
		public bool EdgeDetectionEnabled
		{
			get
			{
				UInt16 edgeState;
				if (torvarex.torvarex_GetAttributeViBoolean(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_EDGE_DETECTION_ENABLED, out edgeState) != torvarex.TORVAREX_SUCCESS)
				{
					throw new Exception(m_resourceManager.GetString("Instrument.EdgeDetectionEnabled.Text.1"));
				}
				// Any nonzero driver value counts as enabled, while writes send only VI_TRUE or
				// VI_FALSE.
				return (edgeState > 0);
			}
			set
			{
				UInt16 edgeState = value == true ? (UInt16)torvarex.VI_TRUE : (UInt16)torvarex.VI_FALSE;
				if (torvarex.torvarex_SetAttributeViBoolean(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_EDGE_DETECTION_ENABLED, edgeState) != torvarex.TORVAREX_SUCCESS)
				{
					throw new Exception(m_resourceManager.GetString("Instrument.EdgeDetectionEnabled.Text.2"));
				}
			}
		}

		/// <summary>
		/// Sets the powerup state of the I/O port.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <param name="state">Desired power state</param>
		public void SetPowerupState(string repCapIdentifer, int state)
		{
			if (torvarex.torvarex_SetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_POWERUP_STATE, state) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.SetPowerupState.Text.1"));
			}
		}

		/// <summary>
		/// Gets the powerup state of the I/O port.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <returns>Desired power state</returns>
		public int GetPowerupState(string repCapIdentifer)
		{
			int state;
			if (torvarex.torvarex_GetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_POWERUP_STATE, out state) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.GetPowerupState.Text.1"));
			}
			return state;
		}

		/// <summary>
		/// Sets the state of the watchdog timer for I/O port. 
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <param name="state">Watchdog state</param>
		public void SetWatchdogState(string repCapIdentifer, int state)
		{
			if (torvarex.torvarex_SetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_WATCHDOG_STATE, state) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.SetWatchdogState.Text.1"));
			}
		}

		/// <summary>
		/// Returns the state of the watchdog timer for I/O port. 
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <returns>Watchdog state</returns>	
		public int GetWatchdogState(string repCapIdentifer)
		{
			int state;
			if (torvarex.torvarex_GetAttributeViInt32(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_WATCHDOG_STATE, out state) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.GetWatchdogState.Text.1"));
			}
			return state;
		}

		/// <summary>
		/// Sets the watchdog timer interval, in seconds.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <param name="timeout">Watchdog interval, in seconds</param>
		public void SetWatchdogTimeout(string repCapIdentifer, double timeout)
		{
			if (torvarex.torvarex_SetAttributeViReal64(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_WATCHDOG_TIMEOUT, timeout) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.SetWatchdogTimeout.Text.1"));
			}
		}

		/// <summary>
		/// Returns the watchdog timer interval, in seconds.
		/// </summary>
		/// <param name="repCapIdentifer">RepCap name of the I/O port</param>
		/// <returns>Watchdog interval, in seconds</returns>
		public double GetWatchdogTimeout(string repCapIdentifer)
		{
			double timeout;
			if (torvarex.torvarex_GetAttributeViReal64(m_session, repCapIdentifer, (UInt32)torvarex.TORVAREX_ATTR_WATCHDOG_TIMEOUT, out timeout) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.GetWatchdogTimeout.Text.1"));
			}
			return timeout;
		}

		/// <summary>
		/// Enables or disables the watchdog timer for all I/O ports.
		/// </summary>
		public bool WatchdogEnabled
		{
			get
			{
				UInt16 watchdogState;
				if (torvarex.torvarex_GetAttributeViBoolean(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_WATCHDOG_ENABLED, out watchdogState) != torvarex.TORVAREX_SUCCESS)
				{
					throw new Exception(m_resourceManager.GetString("Instrument.WatchdogEnabled.Text.1"));
				}
				return (watchdogState > 0);
			}
			set
			{
				UInt16 watchdogState = value == true ? (UInt16)torvarex.VI_TRUE : (UInt16)torvarex.VI_FALSE;
				if (torvarex.torvarex_SetAttributeViBoolean(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_WATCHDOG_ENABLED, watchdogState) != torvarex.TORVAREX_SUCCESS)
				{
					throw new Exception(m_resourceManager.GetString("Instrument.WatchdogEnabled.Text.2"));
				}
			}
		}

		/// <summary>
		/// Resets the watchdog timer.
		/// </summary>
		public void ResetWatchdog()
		{
			if (torvarex.torvarex_ResetWatchdog(m_session, "") != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.ResetWatchdog.Text.1"));
			}
		}

		/// <summary>
		/// True if the watchdog timer has experienced a timeout, otherwise false
		/// </summary>
		public bool IsWatchdogTimeout
		{
			get
			{
				int statusByte;

				if (torvarex.torvarex_GetRegister(m_session, torvarex.TORVAREX_VAL_STATUS_REGISTER_STATUS_BYTE, torvarex.TORVAREX_VAL_STATUS_SUB_REGISTER_CONDITION, out statusByte) != torvarex.TORVAREX_SUCCESS)
				{
					throw new Exception(m_resourceManager.GetString("Instrument.IsWatchdogTimeout.Text.1"));
				}
				// Only bit 0x02 of the condition register is tested. For example, 0x06 gives true
				// and 0x04 gives false.
				return ((statusByte & 0x02) != 0);
			}
		}

		/// <summary>
		/// Sets the digital filter interval in sec
		/// </summary>
		/// <param name="interval">digital filer interval</param>
		public void SetDigitalFilterInterval(double interval)
		{
			if (torvarex.torvarex_SetAttributeViReal64(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_DIGITAL_FILTER_INTERVAL, interval) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.SetDigitalFilterInterval.Text.1"));
			}
		}

		/// <summary>
		/// Returns the filter interval, in seconds
		/// </summary>
		/// <returns>digital filter interval</returns>
		public double GetDigitalFilterInterval()
		{
			double interval;
			if (torvarex.torvarex_GetAttributeViReal64(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_DIGITAL_FILTER_INTERVAL, out interval) != torvarex.TORVAREX_SUCCESS)
			{
				throw new Exception(m_resourceManager.GetString("Instrument.GetDigitalFilterInterval.Text.1"));
			}
			return interval;
		}
		
		/// <summary>
		/// Enables/disables digital filter
		/// </summary>
		public bool DigitalFilterEnabled
		{
			get
			{
				UInt16 state;
				if (torvarex.torvarex_GetAttributeViBoolean(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_DIGITAL_FILTER_ENABLED, out state) != torvarex.TORVAREX_SUCCESS)
				{
					throw new Exception(m_resourceManager.GetString("Instrument.DigitalFilterEnabled.Text.1"));
				}
				return (state > 0);
			}
			set
			{
				UInt16 state = value == true ? (UInt16)torvarex.VI_TRUE : (UInt16)torvarex.VI_FALSE;
				if (torvarex.torvarex_SetAttributeViBoolean(m_session, "", (UInt32)torvarex.TORVAREX_ATTR_DIGITAL_FILTER_ENABLED, state) != torvarex.TORVAREX_SUCCESS)
				{
					throw new Exception(m_resourceManager.GetString("Instrument.DigitalFilterEnabled.Text.2"));
				}
			}
		}

		/// <summary>
		/// Is raised upon hardware edge detection
		/// </summary>
		/// <param name="timeout">time to wait (defined in msec) before returning control to user</param>
		/// <param name="inputStates">binary representation of hardware edge detected input channels</param>
		/// <returns>Returns true if event raised before the timeout expired, otherwise false</returns>
		public bool WaitForEdgeDetectionEvent(int timeout, out int[] inputStates)
		{
			// On the early false returns the caller receives the internal array itself, not a
			// copy. That array is null when there are no input channels.
			inputStates = m_inputStates;
			if (m_isConnected == false)
				return false;
			// Zero also results when the channel count could not be read in Initialize, in which
			// case waiting is skipped entirely.
			if (m_inputChannels == 0)
				return false;
			
			Int32 triggered = 0;
			
			// Any non-success status is reported as false rather than thrown.
			if (torvarex.torvarex_WaitForEdgeDetectionEvent(m_session, timeout, m_inputChannels, m_inputStates, out triggered) != torvarex.TORVAREX_SUCCESS)
			{
				return false;
			}
			// Cloned so the caller's array is not overwritten by the driver on the next wait.
			inputStates = (int[])m_inputStates.Clone();
			return true;
		}

		/// <summary>
		/// Aborts an asynchronous thread used by the edge detection event
		/// </summary>
		public void AbortWaitForEdgeDetectionEvent()
		{
			// No connection check is made and the driver status is discarded, so failures here are
			// not reported.
			torvarex.torvarex_AbortWaitForEdgeDetectionEvent(m_session);
		}

		/// <summary>
		/// The resource name of the instrument
		/// </summary>
		public string ResourceName 
		{ 
			get
			{
				return m_resourceName;
			}
		}

		/// <summary>
		/// The model number of the instrument
		/// </summary>
		public string ModelNumber 
		{ 
			get 
			{ 
				return m_modelNumber;  
			} 
		}

		/// <summary>
		/// The serial number of the instrument
		/// </summary>
		public string SerialNumber 
		{ 
			get 
			{ 
				return m_serialNumber;  
			} 
		}

		/// <summary>
		/// The number of input channels on the instrument
		/// </summary>
		public int InputChannels 
		{ 
			get 
			{ 
				return m_inputChannels;  
			} 
		}

		/// <summary>
		/// The number of ouput channels on the instrument
		/// </summary>
		public int OutputChannels 
		{ 
			get 
			{ 
				return m_outputChannels;  
			} 
		}

		/// <summary>
		/// Stores a tag associated with the object
		/// </summary>
		public object Tag 
		{ 
			set 
			{
				m_tag = value;
			}
			get 
			{
				return m_tag;
			}		
		}

		#region IDisposable

		///<inheritdoc />
		public void Dispose()
		{
			Dispose(true);
		}

		///<inheritdoc />
		private void Dispose(bool isDisposing)
		{
			if(this.m_isDisposed == false)
			{
				// Set first so repeated Dispose calls do nothing.
				m_isDisposed = true;

				// Release Connection
				Disconnect();			// Release session

				// Release data members
				m_tag = null;

				// Release resource manager
				m_resourceManager = null;

				// Release RaiseEvents
				Disconnected = null;
				// Disconnect above ran while handlers were still attached, so subscribers saw the
				// final disconnect before the events are cleared.
				Disconnecting = null;
				Connected = null;
			}
		}

		#endregion
	
		private void Initialize()
		{
			// A session is opened only to read identity and channel counts, and it is closed again
			// at the end of this method.
			Connect();
			
			// A new char array is all NUL, which the TrimEnd calls below strip.
			const int CharArraySize = 256;
			char[] characters = new char[CharArraySize];
		
			// Any status not below success is accepted here (< rather than !=), so a positive
			// status still keeps the string.
			if (torvarex.torvarex_GetAttributeViString(m_session, null, (UInt32)torvarex.TORVAREX_ATTR_INSTRUMENT_MODEL, CharArraySize, characters) < torvarex.TORVAREX_SUCCESS)
			{
				// m_isConnected is true at this point, so Disconnect does close the session opened
				// by Connect.
				Disconnect();
				throw new Exception(m_resourceManager.GetString("Instrument.Initialize.Text.1"));
			}
			m_modelNumber = new string(characters);
			// new string takes all 256 chars. A model "ABC" followed by 253 NULs becomes "ABC".
			m_modelNumber = m_modelNumber.TrimEnd(new char[] {'\0'});
			
			if (torvarex.torvarex_GetAttributeViString(m_session, null, (UInt32)torvarex.TORVAREX_ATTR_SERIAL_NUMBER, CharArraySize, characters) < torvarex.TORVAREX_SUCCESS)
			{
				Disconnect();
				throw new Exception(m_resourceManager.GetString("Instrument.Initialize.Text.2"));
			}
			m_serialNumber = new string(characters);
			m_serialNumber = m_serialNumber.TrimEnd(new char[] {'\0'});

			// Channel counts are optional: a failed read leaves zero instead of aborting.
			if (torvarex.torvarex_GetAttributeViInt32(m_session, null, (UInt32)torvarex.TORVAREX_ATTR_INPUT_CHANNEL_COUNT, out m_inputChannels) != torvarex.TORVAREX_SUCCESS)
			{
				m_inputChannels = 0;
			}
			
			if (torvarex.torvarex_GetAttributeViInt32(m_session, null, (UInt32)torvarex.TORVAREX_ATTR_OUTPUT_CHANNEL_COUNT, out m_outputChannels) != torvarex.TORVAREX_SUCCESS)
			{
				m_outputChannels = 0;
			}
		
			if (m_inputChannels > 0)
			{
				m_inputStates = new Int32[m_inputChannels];
			}
			
			// Remote means USB followed by a number other than "0", matched case-insensitively.
			// "USB0::..." gives false and "usb1::..." gives true. A name with no digits after USB
			// gives false. The number is compared as text, so "USB00" counts as remote.
			System.Text.RegularExpressions.Regex usbRegex = new System.Text.RegularExpressions.Regex("USB(?<usb_no>[0-9]+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			System.Text.RegularExpressions.Match usbMatch = usbRegex.Match(m_resourceName);
			m_isRemote = usbMatch.Success && (usbMatch.Groups["usb_no"].Value != "0");

			// Leaves the object disconnected; callers must call Connect before using the I/O
			// members.
			Disconnect();
		}

		#endregion
	}

}
