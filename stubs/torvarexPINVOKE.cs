// Stand-in for the TorvaRex IVI-C instrument driver and the USB DIO instruments behind it (U2651A, U2652A,
// U2653A), which can't be had here: a small simulation of the attached instruments listed in the bench file.
// It is not the vendor's code; its status codes and attribute ids are its own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Ivi.EventServer.Interop;

namespace Agilent.TorvaRex.DriverWrapper
{
	/// <summary>
	/// The bench: the attached instruments, one a line of the file named by TORVAREX_INSTRUMENTS (else
	/// instruments.txt beside Stubs.dll): a VISA resource name, then optional hex levels of its input ports.
	/// </summary>
	internal class Bench
	{
		private static readonly object m_lock = new object();
		private static List<string> m_names = new List<string>();
		private static Dictionary<string, int[]> m_levels = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase);
		private static DateTime m_stamp = DateTime.MinValue;
		private static long m_size = -2;

		/// <summary>
		/// Reads the bench again every 250 ms from a background thread, so that its changes act without calls.
		/// </summary>
		static Bench()
		{
			Thread watcher = new Thread(delegate()
			{
				while (true)
				{
					Thread.Sleep(250);
					Refresh();
				}
			});
			watcher.IsBackground = true;
			watcher.Start();
		}

		/// <summary>
		/// Raised, outside the bench's lock, after the file was read again.
		/// </summary>
		public static event Action Changed;

		/// <summary>
		/// The bench file's path.
		/// </summary>
		public static string FileName
		{
			get
			{
				string name = Environment.GetEnvironmentVariable("TORVAREX_INSTRUMENTS");
				return String.IsNullOrEmpty(name) ? Path.Combine(Path.GetDirectoryName(typeof(Bench).Assembly.Location), "instruments.txt") : name;
			}
		}

		/// <summary>
		/// Reads the file again if its time stamp or size changed (a missing file: no instruments).
		/// </summary>
		public static void Refresh()
		{
			lock (m_lock)
			{
				FileInfo info = new FileInfo(FileName);
				DateTime stamp = info.Exists ? info.LastWriteTimeUtc : DateTime.MinValue;
				long size = info.Exists ? info.Length : -1;
				if (stamp == m_stamp && size == m_size)
				{
					return;
				}
				List<string> names = new List<string>();
				Dictionary<string, int[]> levels = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase);
				try
				{
					foreach (string line in info.Exists ? File.ReadAllLines(info.FullName) : new string[0])
					{
						string[] fields = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
						if (fields.Length == 0 || fields[0].StartsWith("#") || levels.ContainsKey(fields[0]))
						{
							continue;
						}
						int[] values = new int[fields.Length - 1];
						for (int i = 1; i < fields.Length; i++)
						{
							string field = fields[i].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? fields[i].Substring(2) : fields[i];
							Int32.TryParse(field, NumberStyles.HexNumber, null, out values[i - 1]);
							values[i - 1] &= 0xFF;
						}
						names.Add(fields[0]);
						levels[fields[0]] = values;
					}
				}
				catch (IOException)
				{
					return;
				}
				m_stamp = stamp;
				m_size = size;
				m_names = names;
				m_levels = levels;
			}
			Action changed = Changed;
			if (changed != null)
			{
				changed();
			}
		}

		/// <summary>
		/// The resource names of the attached instruments, in the file's order.
		/// </summary>
		public static string[] Names
		{
			get
			{
				Refresh();
				lock (m_lock)
				{
					return m_names.ToArray();
				}
			}
		}

		/// <summary>
		/// The input levels given for an attached instrument (possibly none), or null if it is not attached.
		/// </summary>
		/// <param name="resourceName">VISA resource name</param>
		public static int[] Find(string resourceName)
		{
			lock (m_lock)
			{
				int[] levels;
				return m_levels.TryGetValue(resourceName, out levels) ? levels : null;
			}
		}
	}

	/// <summary>
	/// The driver's entry points: sessions on the simulated instruments of the bench.
	/// </summary>
	public class torvarexPINVOKE
	{
		/// <summary>
		/// The state of one instrument, shared by its sessions for the life of the process.
		/// </summary>
		private class Device
		{
			public string Resource, Model, Serial;
			public int Inputs, Outputs, Status, Srq, Life, ArmCount;
			public int[] Out, Powerup, WatchdogState, Positive, Negative, Latched, Levels;
			public bool Present, EdgeDetection, Watchdog, Filter, AsyncEvents;
			public double WatchdogTimeout = 10.0, FilterInterval = 1.0;
			public Timer WatchdogTimer;
		}

		/// <summary>
		/// A session: its instrument, the instrument's life it was opened in, its aborts.
		/// </summary>
		private class Session
		{
			public Device Device;
			public int Life, Aborts;
			public bool Closed;
		}

		private const int Success = 0, ErrorBase = unchecked((int)0xBFFA0000), WarnBase = 0x3FFA0000;
		private const int SpecificErrorBase = unchecked((int)0xBFFA4000), SpecificWarnBase = 0x3FFA4000;
		private const int ErrorCannotRecover = ErrorBase + 1, ErrorInvalidAttribute = ErrorBase + 7;
		private const int ErrorNotWriteable = ErrorBase + 8, ErrorInvalidValue = ErrorBase + 10;
		private const int ErrorNotSupported = ErrorBase + 11, ErrorUnknownChannel = ErrorBase + 16;
		private const int ErrorResourceUnknown = ErrorBase + 33, ErrorInvalidSession = ErrorBase + 40;
		private const int ErrorWaitFailed = SpecificErrorBase + 12, WarnWaitTimeout = SpecificWarnBase + 1;
		private const int AttrInherent = 1050000, AttrSpecific = 1150000;
		private const int AttrModel = AttrInherent + 17, AttrRevision = AttrInherent + 22;
		private const int AttrInputCount = AttrSpecific + 1, AttrOutputCount = AttrSpecific + 2;
		private const int AttrFilterInterval = AttrSpecific + 3, AttrFilterEnabled = AttrSpecific + 4;
		private const int AttrPositive = AttrSpecific + 5, AttrNegative = AttrSpecific + 6, AttrEdgeEnabled = AttrSpecific + 7;
		private const int AttrPowerup = AttrSpecific + 8, AttrWatchdogState = AttrSpecific + 9;
		private const int AttrWatchdogTimeout = AttrSpecific + 10, AttrWatchdogEnabled = AttrSpecific + 11;
		private const int AttrAsyncEvents = AttrSpecific + 14, AttrSerial = AttrSpecific + 15;
		private const int StatusByte = 0, SrqWatchdog = 0x02, StatusWatchdog = 0x02;
		private const string DriverRevision = "1.2.0.0";

		private static readonly object m_lock = new object();
		private static Dictionary<string, Device> m_devices = new Dictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
		private static Dictionary<uint, Session> m_sessions = new Dictionary<uint, Session>();
		private static uint m_lastSession = 0;

		/// <summary>
		/// Follows the bench's changes, also those that come without driver calls.
		/// </summary>
		static torvarexPINVOKE()
		{
			Bench.Changed += OnBenchChanged;
		}

		/// <summary>
		/// Opens a session on an instrument of the bench.
		/// </summary>
		public static int torvarex_init(string ResourceName, ushort IdQuery, ushort Reset, out uint Vi)
		{
			// This init never checks the identity and never resets: IdQuery and Reset are ignored,
			// and a session opened on an instrument that already has sessions gets its current
			// state. An IVI-C driver's init runs an identity query when IdQuery is true and resets
			// the instrument when Reset is true.
			Vi = 0;
			Bench.Refresh();
			lock (m_lock)
			{
				Device device;
				if (ResourceName == null || Bench.Find(ResourceName) == null)
				{
					return ErrorResourceUnknown;
				}
				if (!m_devices.TryGetValue(ResourceName, out device))
				{
					device = Create(ResourceName);
					if (device == null)
					{
						return ErrorResourceUnknown;
					}
					m_devices[ResourceName] = device;
				}
				Session session = new Session();
				session.Device = device;
				session.Life = device.Life;
				Vi = ++m_lastSession;
				m_sessions[Vi] = session;
				return Success;
			}
		}

		/// <summary>
		/// Ends a session; a wait for edge detection events on it ends with an error.
		/// </summary>
		public static int torvarex_close(uint Vi)
		{
			lock (m_lock)
			{
				Session session;
				if (!m_sessions.TryGetValue(Vi, out session))
				{
					return ErrorInvalidSession;
				}
				m_sessions.Remove(Vi);
				session.Closed = true;
				Monitor.PulseAll(m_lock);
				return Success;
			}
		}

		/// <summary>
		/// Sets a boolean attribute: edge detection, watchdog, digital filter or async events enabled.
		/// </summary>
		public static int torvarex_SetAttributeViBoolean(uint Vi, string RepCapIdentifier, uint AttributeID, ushort AttributeValue)
		{
			return BooleanAttribute(Vi, (int)AttributeID, true, ref AttributeValue);
		}

		/// <summary>
		/// Reads a boolean attribute.
		/// </summary>
		public static int torvarex_GetAttributeViBoolean(uint Vi, string RepCapIdentifier, uint AttributeID, out ushort AttributeValue)
		{
			AttributeValue = 0;
			return BooleanAttribute(Vi, (int)AttributeID, false, ref AttributeValue);
		}

		/// <summary>
		/// Sets a port's attribute: edge detection masks, power-up state, watchdog state.
		/// </summary>
		public static int torvarex_SetAttributeViInt32(uint Vi, string RepCapIdentifier, uint AttributeID, int AttributeValue)
		{
			return Int32Attribute(Vi, RepCapIdentifier, (int)AttributeID, true, ref AttributeValue);
		}

		/// <summary>
		/// Reads a port's attribute or a channel count.
		/// </summary>
		public static int torvarex_GetAttributeViInt32(uint Vi, string RepCapIdentifier, uint AttributeID, out int AttributeValue)
		{
			AttributeValue = 0;
			return Int32Attribute(Vi, RepCapIdentifier, (int)AttributeID, false, ref AttributeValue);
		}

		/// <summary>
		/// Sets the watchdog timeout or the digital filter interval.
		/// </summary>
		public static int torvarex_SetAttributeViReal64(uint Vi, string RepCapIdentifier, uint AttributeID, double AttributeValue)
		{
			return Real64Attribute(Vi, (int)AttributeID, true, ref AttributeValue);
		}

		/// <summary>
		/// Reads the watchdog timeout or the digital filter interval.
		/// </summary>
		public static int torvarex_GetAttributeViReal64(uint Vi, string RepCapIdentifier, uint AttributeID, out double AttributeValue)
		{
			AttributeValue = 0;
			return Real64Attribute(Vi, (int)AttributeID, false, ref AttributeValue);
		}

		/// <summary>
		/// Copies model, serial number or (also with Vi 0) driver revision NUL-terminated into the buffer.
		/// </summary>
		public static int torvarex_GetAttributeViString(uint Vi, string RepCapIdentifier, uint AttributeID, int AttributeValueBufferSize, char[] AttributeValue)
		{
			string text = null;
			int status = Success;
			if (Vi == 0 && AttributeID == AttrRevision)
			{
				text = DriverRevision;
			}
			else
			{
				Bench.Refresh();
				lock (m_lock)
				{
					Session session = Find(Vi, out status);
					if (session != null)
					{
						switch ((int)AttributeID)
						{
							case AttrModel: text = session.Device.Model; break;
							case AttrSerial: text = session.Device.Serial; break;
							case AttrRevision: text = DriverRevision; break;
							default: status = ErrorInvalidAttribute; break;
						}
					}
				}
			}
			// With a buffer size of 0 or a text longer than the buffer, this stub truncates and
			// still returns the status set above, usually success. An IVI-C GetAttributeViString
			// instead returns the buffer size the text needs as a positive value when the buffer
			// is too small.
			for (int i = 0; text != null && AttributeValue != null && i < Math.Min(AttributeValueBufferSize, AttributeValue.Length); i++)
			{
				AttributeValue[i] = i < text.Length && i < AttributeValueBufferSize - 1 ? text[i] : '\0';
			}
			return status;
		}

		/// <summary>
		/// Sets an output port.
		/// </summary>
		public static int torvarex_WriteByte(uint Vi, string OutputChannelSelector, int Data)
		{
			return Port(Vi, OutputChannelSelector, true, true, ref Data);
		}

		/// <summary>
		/// Returns what was last written to an output port.
		/// </summary>
		public static int torvarex_QueryLastByte(uint Vi, string OutputChannelSelector, out int Data)
		{
			Data = 0;
			return Port(Vi, OutputChannelSelector, true, false, ref Data);
		}

		/// <summary>
		/// Returns an input port's level: from its bench line, else the loopback of the output port, else 0.
		/// </summary>
		public static int torvarex_ReadByte(uint Vi, string InputChannelSelector, out int Data)
		{
			Data = 0;
			return Port(Vi, InputChannelSelector, false, false, ref Data);
		}

		/// <summary>
		/// Sets the service request reasons (the watchdog timeout's among them sends its event).
		/// </summary>
		public static int torvarex_ConfigureServiceRequest(uint Vi, int Reason)
		{
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(Vi, out status);
				if (session != null)
				{
					session.Device.Srq = Reason;
				}
				return status;
			}
		}

		/// <summary>
		/// Reads the status byte (bit 0x02: watchdog timeout).
		/// </summary>
		public static int torvarex_GetRegister(uint Vi, int Register, int SubRegister, out int Value)
		{
			Value = 0;
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(Vi, out status);
				if (session != null)
				{
					Value = Register == StatusByte ? session.Device.Status : 0;
					status = Register == StatusByte ? Success : ErrorInvalidValue;
				}
				return status;
			}
		}

		/// <summary>
		/// Restarts the watchdog's timeout if the watchdog is enabled.
		/// </summary>
		public static int torvarex_ResetWatchdog(uint Vi, string RepCapIdentifier)
		{
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(Vi, out status);
				if (session != null && session.Device.Watchdog)
				{
					Arm(session.Device);
				}
				return status;
			}
		}

		/// <summary>
		/// Ends the waits for edge detection events on the session with an error.
		/// </summary>
		public static int torvarex_AbortWaitForEdgeDetectionEvent(uint Vi)
		{
			lock (m_lock)
			{
				Session session;
				if (!m_sessions.TryGetValue(Vi, out session))
				{
					return ErrorInvalidSession;
				}
				session.Aborts++;
				Monitor.PulseAll(m_lock);
				return Success;
			}
		}

		/// <summary>
		/// Waits (Timeout in ms, -1 for ever) for latched edges, returns them per input port and clears them.
		/// </summary>
		public static int torvarex_WaitForEdgeDetectionEvent(uint Vi, int Timeout, int InputStateArraySize, int[] InputState, out int InputStateActualSize)
		{
			InputStateActualSize = 0;
			DateTime end = DateTime.UtcNow.AddMilliseconds(Math.Max(Timeout, 0));
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(Vi, out status);
				if (session == null)
				{
					return status;
				}
				int aborts = session.Aborts;
				while (true)
				{
					if (session.Closed || session.Aborts != aborts || Find(Vi, out status) != session)
					{
						return ErrorWaitFailed;
					}
					Device device = session.Device;
					if (Array.Exists(device.Latched, delegate(int bits) { return bits != 0; }))
					{
						for (int i = 0; i < device.Inputs; i++)
						{
							if (InputState != null && i < Math.Min(InputStateArraySize, InputState.Length))
							{
								InputState[i] = device.Latched[i];
								InputStateActualSize = i + 1;
							}
							device.Latched[i] = 0;
						}
						return Success;
					}
					int left = Timeout < 0 ? -1 : (int)Math.Ceiling((end - DateTime.UtcNow).TotalMilliseconds);
					if (Timeout >= 0 && left <= 0)
					{
						return WarnWaitTimeout;
					}
					Monitor.Wait(m_lock, left);
				}
			}
		}

		/// <summary>
		/// Unsupported functions (nothing in the program calls them).
		/// </summary>
		public static int torvarex_InitWithOptions(string ResourceName, ushort IdQuery, ushort Reset, string OptionsString, out uint Vi) { Vi = 0; return ErrorNotSupported; }
		/// <summary>
		/// From the function above through the end of this block, each function returns the
		/// not-supported error and sets its out values to 0. An IVI-C driver has to implement the
		/// inherent functions among them, such as InitWithOptions, reset, self_test, error_query,
		/// error_message, revision_query, GetError, ClearError, LockSession and UnlockSession.
		/// </summary>
		public static int torvarex_SetAttributeViSession(uint Vi, string RepCapIdentifier, uint AttributeID, uint AttributeValue) { return ErrorNotSupported; }
		public static int torvarex_SetAttributeViString(uint Vi, string RepCapIdentifier, uint AttributeID, string AttributeValue) { return ErrorNotSupported; }
		public static int torvarex_GetAttributeViSession(uint Vi, string RepCapIdentifier, uint AttributeID, out uint AttributeValue) { AttributeValue = 0; return ErrorNotSupported; }
		public static int torvarex_self_test(uint Vi, out short TestResult, char[] TestMessage) { TestResult = 0; return ErrorNotSupported; }
		public static int torvarex_reset(uint Vi) { return ErrorNotSupported; }
		public static int torvarex_ResetWithDefaults(uint Vi) { return ErrorNotSupported; }
		public static int torvarex_Disable(uint Vi) { return ErrorNotSupported; }
		public static int torvarex_revision_query(uint Vi, char[] DriverRevision, char[] InstrumentRevision) { return ErrorNotSupported; }
		public static int torvarex_error_query(uint Vi, out int ErrorCode, char[] ErrorMessage) { ErrorCode = 0; return ErrorNotSupported; }
		public static int torvarex_error_message(uint Vi, int ErrorCode, char[] ErrorMessage) { return ErrorNotSupported; }
		public static int torvarex_GetError(uint Vi, out int ErrorCode, int ErrorDescriptionBufferSize, char[] ErrorDescription) { ErrorCode = 0; return ErrorNotSupported; }
		public static int torvarex_ClearError(uint Vi) { return ErrorNotSupported; }
		public static int torvarex_LockSession(uint Vi, out ushort CallerHasLock) { CallerHasLock = 0; return ErrorNotSupported; }
		public static int torvarex_UnlockSession(uint Vi, out ushort CallerHasLock) { CallerHasLock = 0; return ErrorNotSupported; }
		public static int torvarex_InvalidateAllAttributes(uint Vi) { return ErrorNotSupported; }
		public static int torvarex_WriteBit(uint Vi, string OutputChannelSelector, int BitNumber, int Data) { return ErrorNotSupported; }
		public static int torvarex_WriteWord(uint Vi, string OutputChannelSelector, int Data) { return ErrorNotSupported; }
		public static int torvarex_WriteLongWord(uint Vi, string OutputChannelSelector, int Data) { return ErrorNotSupported; }
		public static int torvarex_ClearStatus(uint Vi) { return ErrorNotSupported; }
		public static int torvarex_SetRegister(uint Vi, int Register, int SubRegister, int Value) { return ErrorNotSupported; }
		public static int torvarex_QueryLastBit(uint Vi, string OutputChannelSelector, int BitNumber, out int Data) { Data = 0; return ErrorNotSupported; }
		public static int torvarex_QueryLastWord(uint Vi, string OutputChannelSelector, out int Data) { Data = 0; return ErrorNotSupported; }
		public static int torvarex_QueryLastLongWord(uint Vi, string OutputChannelSelector, out int Data) { Data = 0; return ErrorNotSupported; }
		public static int torvarex_ReadBit(uint Vi, string InputChannelSelector, int BitNumber, out int Data) { Data = 0; return ErrorNotSupported; }
		public static int torvarex_ReadWord(uint Vi, string InputChannelSelector, out int Data) { Data = 0; return ErrorNotSupported; }
		public static int torvarex_ReadLongWord(uint Vi, string InputChannelSelector, out int Data) { Data = 0; return ErrorNotSupported; }
		public static int torvarex_ConfigureDigitalFilterInterval(uint Vi, string RepCapIdentifier, double Interval) { return ErrorNotSupported; }
		public static int torvarex_ConfigureDigitalFilterEnabled(uint Vi, string RepCapIdentifier, ushort Enabled) { return ErrorNotSupported; }
		public static int torvarex_ConfigureEdgeDetection(uint Vi, string InputChannelSelector, int PositiveMask, int NegativeMask) { return ErrorNotSupported; }
		public static int torvarex_ConfigureEdgeDetectionEnabled(uint Vi, string RepCapIdentifier, ushort Enabled) { return ErrorNotSupported; }
		public static int torvarex_ConfigurePowerupState(uint Vi, string OutputChannelSelector, int State) { return ErrorNotSupported; }
		public static int torvarex_ConfigureWatchdogState(uint Vi, string OutputChannelSelector, int State) { return ErrorNotSupported; }
		public static int torvarex_ConfigureWatchdogTimeout(uint Vi, string RepCapIdentifier, double Timeout) { return ErrorNotSupported; }
		public static int torvarex_ConfigureWatchdogEnabled(uint Vi, string RepCapIdentifier, ushort Enabled) { return ErrorNotSupported; }
		public static int torvarex_GetInputChannelName(uint Vi, int Index, int NameBufferSize, char[] Name) { return ErrorNotSupported; }
		public static int torvarex_GetOutputChannelName(uint Vi, int Index, int NameBufferSize, char[] Name) { return ErrorNotSupported; }
		public static int torvarex_WriteInstrumentData(uint Vi, string Write) { return ErrorNotSupported; }
		public static int torvarex_ReadInstrumentData(uint Vi, int ReadArraySize, char[] Read, out int ReadActualSize) { ReadActualSize = 0; return ErrorNotSupported; }

		/// <summary>
		/// VISA values.
		/// </summary>
		public static int VI_SUCCESS_get() { return Success; }
		public static int VI_NULL_get() { return 0; }
		public static int VI_TRUE_get() { return 1; }
		public static int VI_FALSE_get() { return 0; }

		/// <summary>
		/// Status codes: success 0, errors negative, warnings positive.
		/// </summary>
		public static int TORVAREX_SUCCESS_get() { return Success; }
		public static int TORVAREX_INHERENT_ERROR_BASE_get() { return ErrorBase; }
		public static int TORVAREX_INHERENT_WARN_BASE_get() { return WarnBase; }
		public static int TORVAREX_SPECIFIC_ERROR_BASE_get() { return SpecificErrorBase; }
		public static int TORVAREX_SPECIFIC_WARN_BASE_get() { return SpecificWarnBase; }
		public static int TORVAREX_SHARED_COMPONENT_ERROR_BASE_get() { return ErrorBase + 0x3000; }
		public static int TORVAREX_SHARED_COMPONENT_WARN_BASE_get() { return WarnBase + 0x3000; }
		public static int TORVAREX_VENDOR_SPECIFIC_WARN_BASE_get() { return WarnBase + 0x5000; }
		public static int TORVAREX_ERROR_CANNOT_RECOVER_get() { return ErrorCannotRecover; }
		public static int TORVAREX_ERROR_INSTRUMENT_STATUS_get() { return ErrorBase + 2; }
		public static int TORVAREX_ERROR_CANNOT_OPEN_FILE_get() { return ErrorBase + 3; }
		public static int TORVAREX_ERROR_READING_FILE_get() { return ErrorBase + 4; }
		public static int TORVAREX_ERROR_WRITING_FILE_get() { return ErrorBase + 5; }
		public static int TORVAREX_ERROR_INVALID_PATHNAME_get() { return ErrorBase + 6; }
		public static int TORVAREX_ERROR_INVALID_ATTRIBUTE_get() { return ErrorInvalidAttribute; }
		public static int TORVAREX_ERROR_ATTR_NOT_WRITEABLE_get() { return ErrorNotWriteable; }
		public static int TORVAREX_ERROR_ATTR_NOT_READABLE_get() { return ErrorBase + 9; }
		public static int TORVAREX_ERROR_INVALID_VALUE_get() { return ErrorInvalidValue; }
		public static int TORVAREX_ERROR_FUNCTION_NOT_SUPPORTED_get() { return ErrorNotSupported; }
		public static int TORVAREX_ERROR_ATTRIBUTE_NOT_SUPPORTED_get() { return ErrorBase + 12; }
		public static int TORVAREX_ERROR_VALUE_NOT_SUPPORTED_get() { return ErrorBase + 13; }
		public static int TORVAREX_ERROR_TYPES_DO_NOT_MATCH_get() { return ErrorBase + 14; }
		public static int TORVAREX_ERROR_NOT_INITIALIZED_get() { return ErrorBase + 15; }
		public static int TORVAREX_ERROR_UNKNOWN_CHANNEL_NAME_get() { return ErrorUnknownChannel; }
		public static int TORVAREX_ERROR_TOO_MANY_OPEN_FILES_get() { return ErrorBase + 17; }
		public static int TORVAREX_ERROR_CHANNEL_NAME_REQUIRED_get() { return ErrorBase + 18; }
		public static int TORVAREX_ERROR_CHANNEL_NAME_NOT_ALLOWED_get() { return ErrorBase + 19; }
		public static int TORVAREX_ERROR_MISSING_OPTION_NAME_get() { return ErrorBase + 20; }
		public static int TORVAREX_ERROR_MISSING_OPTION_VALUE_get() { return ErrorBase + 21; }
		public static int TORVAREX_ERROR_BAD_OPTION_NAME_get() { return ErrorBase + 22; }
		public static int TORVAREX_ERROR_BAD_OPTION_VALUE_get() { return ErrorBase + 23; }
		public static int TORVAREX_ERROR_OUT_OF_MEMORY_get() { return ErrorBase + 24; }
		public static int TORVAREX_ERROR_OPERATION_PENDING_get() { return ErrorBase + 25; }
		public static int TORVAREX_ERROR_NULL_POINTER_get() { return ErrorBase + 26; }
		public static int TORVAREX_ERROR_UNEXPECTED_RESPONSE_get() { return ErrorBase + 27; }
		public static int TORVAREX_ERROR_FILE_NOT_FOUND_get() { return ErrorBase + 28; }
		public static int TORVAREX_ERROR_INVALID_FILE_FORMAT_get() { return ErrorBase + 29; }
		public static int TORVAREX_ERROR_STATUS_NOT_AVAILABLE_get() { return ErrorBase + 30; }
		public static int TORVAREX_ERROR_ID_QUERY_FAILED_get() { return ErrorBase + 31; }
		public static int TORVAREX_ERROR_RESET_FAILED_get() { return ErrorBase + 32; }
		public static int TORVAREX_ERROR_RESOURCE_UNKNOWN_get() { return ErrorResourceUnknown; }
		public static int TORVAREX_ERROR_CANNOT_CHANGE_SIMULATION_STATE_get() { return ErrorBase + 34; }
		public static int TORVAREX_ERROR_INVALID_NUMBER_OF_LEVELS_IN_SELECTOR_get() { return ErrorBase + 35; }
		public static int TORVAREX_ERROR_INVALID_RANGE_IN_SELECTOR_get() { return ErrorBase + 36; }
		public static int TORVAREX_ERROR_UNKNOWN_NAME_IN_SELECTOR_get() { return ErrorBase + 37; }
		public static int TORVAREX_ERROR_BADLY_FORMED_SELECTOR_get() { return ErrorBase + 38; }
		public static int TORVAREX_ERROR_UNKNOWN_PHYSICAL_IDENTIFIER_get() { return ErrorBase + 39; }
		public static int TORVAREX_ERROR_INVALID_SESSION_HANDLE_get() { return ErrorInvalidSession; }
		public static int TORVAREX_ERROR_CANNOT_CREATE_LOCK_get() { return ErrorBase + 41; }
		public static int TORVAREX_ERROR_CANNOT_CREATE_THREAD_LOCAL_get() { return ErrorBase + 42; }
		public static int TORVAREX_WARN_NSUP_ID_QUERY_get() { return WarnBase + 1; }
		public static int TORVAREX_WARN_NSUP_RESET_get() { return WarnBase + 2; }
		public static int TORVAREX_WARN_NSUP_SELF_TEST_get() { return WarnBase + 3; }
		public static int TORVAREX_WARN_NSUP_ERROR_QUERY_get() { return WarnBase + 4; }
		public static int TORVAREX_WARN_NSUP_REV_QUERY_get() { return WarnBase + 5; }
		public static int TORVAREX_ERROR_INPUT_CHANNEL_NAME_REQUIRED_get() { return SpecificErrorBase + 1; }
		public static int TORVAREX_ERROR_OUTPUT_CHANNEL_NAME_REQUIRED_get() { return SpecificErrorBase + 2; }
		public static int TORVAREX_ERROR_INPUT_CHANNEL_NAME_NOT_ALLOWED_get() { return SpecificErrorBase + 3; }
		public static int TORVAREX_ERROR_OUTPUT_CHANNEL_NAME_NOT_ALLOWED_get() { return SpecificErrorBase + 4; }
		public static int TORVAREX_ERROR_INPUT_CHANNEL_NOT_AVAILABLE_get() { return SpecificErrorBase + 5; }
		public static int TORVAREX_ERROR_OUTPUT_CHANNEL_NOT_AVAILABLE_get() { return SpecificErrorBase + 6; }
		public static int TORVAREX_ERROR_DIGITAL_FILTER_IS_ENABLED_get() { return SpecificErrorBase + 7; }
		public static int TORVAREX_ERROR_EDGE_DETECTION_IS_ENABLED_get() { return SpecificErrorBase + 8; }
		public static int TORVAREX_ERROR_WATCHDOG_IS_ENABLED_get() { return SpecificErrorBase + 9; }
		public static int TORVAREX_ERROR_WATCHDOG_HAS_TIMEOUTED_get() { return SpecificErrorBase + 10; }
		public static int TORVAREX_ERROR_EDGE_DETECTION_EVENT_IS_ENABLED_get() { return SpecificErrorBase + 11; }
		public static int TORVAREX_ERROR_WAIT_FOR_EDGE_DETECTION_EVENT_FAILED_get() { return ErrorWaitFailed; }
		public static int TORVAREX_WARN_WAIT_FOR_EDGE_DETECTION_EVENT_TMO_get() { return WarnWaitTimeout; }
		public static int TORVAREX_WARN_UNKNOWN_STATUS_CODE_get() { return SpecificWarnBase + 2; }

		/// <summary>
		/// Attribute ids.
		/// </summary>
		public static int TORVAREX_BASE_ATTR_get() { return 1000000; }
		public static int TORVAREX_INHERENT_ATTR_BASE_get() { return AttrInherent; }
		public static int TORVAREX_INSTR_SPECIFIC_ATTR_BASE_get() { return AttrSpecific; }
		public static int TORVAREX_VENDOR_INHERENT_EXT_ATTR_BASE_get() { return AttrInherent + 500; }
		public static int TORVAREX_ATTR_RANGE_CHECK_get() { return AttrInherent + 1; }
		public static int TORVAREX_ATTR_QUERY_INSTRUMENT_STATUS_get() { return AttrInherent + 2; }
		public static int TORVAREX_ATTR_CACHE_get() { return AttrInherent + 3; }
		public static int TORVAREX_ATTR_SIMULATE_get() { return AttrInherent + 4; }
		public static int TORVAREX_ATTR_RECORD_COERCIONS_get() { return AttrInherent + 5; }
		public static int TORVAREX_ATTR_DRIVER_SETUP_get() { return AttrInherent + 6; }
		public static int TORVAREX_ATTR_INTERCHANGE_CHECK_get() { return AttrInherent + 7; }
		public static int TORVAREX_ATTR_SPECIFIC_DRIVER_PREFIX_get() { return AttrInherent + 8; }
		public static int TORVAREX_ATTR_IO_RESOURCE_DESCRIPTOR_get() { return AttrInherent + 9; }
		public static int TORVAREX_ATTR_LOGICAL_NAME_get() { return AttrInherent + 10; }
		public static int TORVAREX_ATTR_SUPPORTED_INSTRUMENT_MODELS_get() { return AttrInherent + 11; }
		public static int TORVAREX_ATTR_GROUP_CAPABILITIES_get() { return AttrInherent + 12; }
		public static int TORVAREX_ATTR_INSTRUMENT_FIRMWARE_REVISION_get() { return AttrInherent + 13; }
		public static int TORVAREX_ATTR_INSTRUMENT_MANUFACTURER_get() { return AttrInherent + 14; }
		public static int TORVAREX_ATTR_SPECIFIC_DRIVER_VENDOR_get() { return AttrInherent + 15; }
		public static int TORVAREX_ATTR_SPECIFIC_DRIVER_DESCRIPTION_get() { return AttrInherent + 16; }
		public static int TORVAREX_ATTR_INSTRUMENT_MODEL_get() { return AttrModel; }
		public static int TORVAREX_ATTR_SPECIFIC_DRIVER_CLASS_SPEC_MAJOR_VERSION_get() { return AttrInherent + 18; }
		public static int TORVAREX_ATTR_SPECIFIC_DRIVER_CLASS_SPEC_MINOR_VERSION_get() { return AttrInherent + 19; }
		public static int TORVAREX_ATTR_SPECIFIC_DRIVER_REVISION_get() { return AttrRevision; }
		public static int TORVAREX_ATTR_INPUT_CHANNEL_COUNT_get() { return AttrInputCount; }
		public static int TORVAREX_ATTR_OUTPUT_CHANNEL_COUNT_get() { return AttrOutputCount; }
		public static int TORVAREX_ATTR_DIGITAL_FILTER_INTERVAL_get() { return AttrFilterInterval; }
		public static int TORVAREX_ATTR_DIGITAL_FILTER_ENABLED_get() { return AttrFilterEnabled; }
		public static int TORVAREX_ATTR_EDGE_DETECTION_MASK_POSITIVE_get() { return AttrPositive; }
		public static int TORVAREX_ATTR_EDGE_DETECTION_MASK_NEGATIVE_get() { return AttrNegative; }
		public static int TORVAREX_ATTR_EDGE_DETECTION_ENABLED_get() { return AttrEdgeEnabled; }
		public static int TORVAREX_ATTR_POWERUP_STATE_get() { return AttrPowerup; }
		public static int TORVAREX_ATTR_WATCHDOG_STATE_get() { return AttrWatchdogState; }
		public static int TORVAREX_ATTR_WATCHDOG_TIMEOUT_get() { return AttrWatchdogTimeout; }
		public static int TORVAREX_ATTR_WATCHDOG_ENABLED_get() { return AttrWatchdogEnabled; }
		public static int TORVAREX_ATTR_TIMEOUT_MILLISECONDS_get() { return AttrSpecific + 12; }
		public static int TORVAREX_ATTR_TRACE_ENABLED_get() { return AttrSpecific + 13; }
		public static int TORVAREX_ATTR_ASYNC_EVENTS_ENABLED_get() { return AttrAsyncEvents; }
		public static int TORVAREX_ATTR_SERIAL_NUMBER_get() { return AttrSerial; }

		/// <summary>
		/// Values of function parameters: timeouts, status registers, service request reasons.
		/// </summary>
		public static int TORVAREX_VAL_TMO_IMMEDIATE_get() { return 0; }
		public static int TORVAREX_VAL_TMO_INFINITE_get() { return -1; }
		public static int TORVAREX_VAL_STATUS_REGISTER_STATUS_BYTE_get() { return StatusByte; }
		public static int TORVAREX_VAL_STATUS_REGISTER_STANDARD_EVENT_get() { return 1; }
		public static int TORVAREX_VAL_STATUS_SUB_REGISTER_CONDITION_get() { return 0; }
		public static int TORVAREX_VAL_STATUS_SUB_REGISTER_EVENT_get() { return 1; }
		public static int TORVAREX_VAL_STATUS_SUB_REGISTER_ENABLE_get() { return 2; }
		public static int TORVAREX_VAL_SRQ_REASON_STB_EDGE_DETECTION_get() { return 0x01; }
		public static int TORVAREX_VAL_SRQ_REASON_STB_WATCHDOG_TIMEOUT_get() { return SrqWatchdog; }
		public static int TORVAREX_VAL_SRQ_REASON_STB_MAV_get() { return 0x10; }
		public static int TORVAREX_VAL_SRQ_REASON_ESR_OPC_get() { return 0x100; }
		public static int TORVAREX_VAL_SRQ_REASON_ESR_QUERY_ERROR_get() { return 0x400; }
		public static int TORVAREX_VAL_SRQ_REASON_ESR_DEVICE_ERROR_get() { return 0x800; }
		public static int TORVAREX_VAL_SRQ_REASON_ESR_EXECUTION_ERROR_get() { return 0x1000; }
		public static int TORVAREX_VAL_SRQ_REASON_ESR_COMMAND_ERROR_get() { return 0x2000; }

		/// <summary>
		/// A new device for a resource name of the bench, or null if its product id is not a known model.
		/// </summary>
		private static Device Create(string resourceName)
		{
			string[] fields = resourceName.Split(new string[] { "::" }, StringSplitOptions.None);
			int product;
			if (fields.Length < 4 || !Int32.TryParse(fields[2].ToLowerInvariant().Replace("0x", ""), fields[2].ToLowerInvariant().StartsWith("0x") ? NumberStyles.HexNumber : NumberStyles.None, null, out product))
			{
				return null;
			}
			Device device = new Device();
			switch (product)
			{
				case 0x0918: device.Model = "U2651A"; device.Inputs = 4; device.Outputs = 4; break;
				case 0x0A18: device.Model = "U2652A"; device.Inputs = 8; break;
				case 0x0B18: device.Model = "U2653A"; device.Outputs = 8; break;
				default: return null;
			}
			device.Resource = resourceName;
			device.Serial = fields[3];
			device.Out = new int[device.Outputs];
			device.Powerup = new int[device.Outputs];
			device.WatchdogState = new int[device.Outputs];
			device.Positive = new int[device.Inputs];
			device.Negative = new int[device.Inputs];
			device.Latched = new int[device.Inputs];
			device.Levels = new int[device.Inputs];
			Restart(device);
			return device;
		}

		/// <summary>
		/// Powers a device up: outputs at their power-up states, edge detection and watchdog off.
		/// </summary>
		private static void Restart(Device device)
		{
			device.Present = true;
			device.EdgeDetection = device.Watchdog = false;
			device.Status = 0;
			Disarm(device);
			Array.Copy(device.Powerup, device.Out, device.Outputs);
			Array.Clear(device.Latched, 0, device.Inputs);
			Update(device);
		}

		/// <summary>
		/// Follows the bench: devices that left it die, devices that came back restart, input levels change.
		/// </summary>
		private static void OnBenchChanged()
		{
			lock (m_lock)
			{
				foreach (Device device in m_devices.Values)
				{
					bool present = Bench.Find(device.Resource) != null;
					if (!present && device.Present)
					{
						device.Present = false;
						device.Life++;
						Disarm(device);
					}
					else if (present && !device.Present)
					{
						Restart(device);
					}
					else if (present)
					{
						Update(device);
					}
				}
				Monitor.PulseAll(m_lock);
			}
		}

		/// <summary>
		/// Recomputes the input levels and latches the edges that the masks select while edge detection is on.
		/// </summary>
		private static void Update(Device device)
		{
			int[] bench = Bench.Find(device.Resource);
			for (int i = 0; i < device.Inputs; i++)
			{
				int level = bench != null && i < bench.Length ? bench[i] : i < device.Outputs ? device.Out[i] : 0;
				int old = device.Levels[i];
				if (device.EdgeDetection)
				{
					device.Latched[i] |= (~old & level & device.Positive[i]) | (old & ~level & device.Negative[i]);
				}
				device.Levels[i] = level;
			}
			Monitor.PulseAll(m_lock);
		}

		/// <summary>
		/// Starts the watchdog's timeout anew.
		/// </summary>
		private static void Arm(Device device)
		{
			Disarm(device);
			int arm = device.ArmCount;
			device.WatchdogTimer = new Timer(delegate { Expire(device, arm); }, null, (long)(device.WatchdogTimeout * 1000), Timeout.Infinite);
		}

		/// <summary>
		/// Stops the watchdog's timeout.
		/// </summary>
		private static void Disarm(Device device)
		{
			device.ArmCount++;
			if (device.WatchdogTimer != null)
			{
				device.WatchdogTimer.Dispose();
				device.WatchdogTimer = null;
			}
		}

		/// <summary>
		/// The watchdog's timeout: outputs take the watchdog states, status bit 0x02 is set, the watchdog
		/// turns off, and the event server gets the event if async events and the service request allow it.
		/// </summary>
		private static void Expire(Device device, int arm)
		{
			int eventCode = 0;
			lock (m_lock)
			{
				if (arm != device.ArmCount || !device.Watchdog || !device.Present)
				{
					return;
				}
				device.Watchdog = false;
				Disarm(device);
				Array.Copy(device.WatchdogState, device.Out, device.Outputs);
				device.Status |= StatusWatchdog;
				Update(device);
				if (device.AsyncEvents && (device.Srq & SrqWatchdog) != 0)
				{
					eventCode = device.Status;
				}
			}
			if (eventCode != 0)
			{
				IviEventServerDLLClass.Post(device.Resource, eventCode);
			}
		}

		/// <summary>
		/// The session for Vi, or null with the status: unknown session, or its instrument left the bench.
		/// </summary>
		private static Session Find(uint vi, out int status)
		{
			Session session;
			status = !m_sessions.TryGetValue(vi, out session) ? ErrorInvalidSession :
				!session.Device.Present || session.Life != session.Device.Life ? ErrorCannotRecover : Success;
			return status == Success ? session : null;
		}

		/// <summary>
		/// The port number (1..count) of a RepCap name, or 0.
		/// </summary>
		private static int PortNumber(string repCap, int count)
		{
			int port;
			return Int32.TryParse(repCap, NumberStyles.None, null, out port) && port >= 1 && port <= count ? port : 0;
		}

		/// <summary>
		/// Writes or reads an output port, or reads an input port.
		/// </summary>
		private static int Port(uint vi, string repCap, bool output, bool write, ref int data)
		{
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(vi, out status);
				if (session == null)
				{
					return status;
				}
				Device device = session.Device;
				int port = PortNumber(repCap, output ? device.Outputs : device.Inputs);
				if (port == 0)
				{
					return ErrorUnknownChannel;
				}
				if (!write)
				{
					data = output ? device.Out[port - 1] : device.Levels[port - 1];
					return Success;
				}
				if (data < 0 || data > 0xFF)
				{
					return ErrorInvalidValue;
				}
				device.Out[port - 1] = data;
				Update(device);
				return Success;
			}
		}

		/// <summary>
		/// Sets or reads a boolean attribute.
		/// </summary>
		private static int BooleanAttribute(uint vi, int attribute, bool set, ref ushort value)
		{
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(vi, out status);
				if (session == null)
				{
					return status;
				}
				Device device = session.Device;
				bool on = value != 0;
				switch (attribute)
				{
					case AttrEdgeEnabled:
						if (set && on && !device.EdgeDetection)
						{
							Array.Clear(device.Latched, 0, device.Inputs);
						}
						on = set ? (device.EdgeDetection = on) : device.EdgeDetection;
						break;
					case AttrWatchdogEnabled:
						if (set && on)
						{
							device.Status &= ~StatusWatchdog;
							device.Watchdog = true;
							Arm(device);
						}
						else if (set)
						{
							device.Watchdog = false;
							Disarm(device);
						}
						on = device.Watchdog;
						break;
					case AttrFilterEnabled:
						on = set ? (device.Filter = on) : device.Filter;
						break;
					case AttrAsyncEvents:
						on = set ? (device.AsyncEvents = on) : device.AsyncEvents;
						break;
					default:
						return ErrorInvalidAttribute;
				}
				value = on ? (ushort)1 : (ushort)0;
				return Success;
			}
		}

		/// <summary>
		/// Sets or reads a port's attribute, or reads a channel count.
		/// </summary>
		private static int Int32Attribute(uint vi, string repCap, int attribute, bool set, ref int value)
		{
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(vi, out status);
				if (session == null)
				{
					return status;
				}
				Device device = session.Device;
				if (attribute == AttrInputCount || attribute == AttrOutputCount)
				{
					value = set ? value : attribute == AttrInputCount ? device.Inputs : device.Outputs;
					return set ? ErrorNotWriteable : Success;
				}
				int[] ports = attribute == AttrPositive ? device.Positive : attribute == AttrNegative ? device.Negative :
					attribute == AttrPowerup ? device.Powerup : attribute == AttrWatchdogState ? device.WatchdogState : null;
				if (ports == null)
				{
					return ErrorInvalidAttribute;
				}
				int port = PortNumber(repCap, ports.Length);
				if (port == 0)
				{
					return ErrorUnknownChannel;
				}
				if (!set)
				{
					value = ports[port - 1];
					return Success;
				}
				if (value < 0 || value > 0xFF)
				{
					return ErrorInvalidValue;
				}
				ports[port - 1] = value;
				return Success;
			}
		}

		/// <summary>
		/// Sets or reads the watchdog timeout (seconds; re-armed if enabled) or the digital filter interval.
		/// </summary>
		private static int Real64Attribute(uint vi, int attribute, bool set, ref double value)
		{
			Bench.Refresh();
			lock (m_lock)
			{
				int status;
				Session session = Find(vi, out status);
				if (session == null)
				{
					return status;
				}
				Device device = session.Device;
				if (attribute != AttrWatchdogTimeout && attribute != AttrFilterInterval)
				{
					return ErrorInvalidAttribute;
				}
				if (!set)
				{
					value = attribute == AttrWatchdogTimeout ? device.WatchdogTimeout : device.FilterInterval;
					return Success;
				}
				if (!(value > 0) || value > 1e6)
				{
					return ErrorInvalidValue;
				}
				if (attribute == AttrFilterInterval)
				{
					device.FilterInterval = value;
				}
				else
				{
					device.WatchdogTimeout = value;
					if (device.Watchdog)
					{
						Arm(device);
					}
				}
				return Success;
			}
		}
	}
}
