/*
 * Exposes a flat static layer over the torvarexPINVOKE class. Each method passes its arguments
 * unchanged to the method of the same name there and returns the int status it gets back, with no
 * checking, conversion or exception of its own. A session begins with torvarex_init or
 * torvarex_InitWithOptions, which write a uint through out Vi. Every other method takes a uint Vi
 * as its first argument. Text and arrays come back only through char[] or int[] buffers the caller
 * allocates first. The static readonly fields at the end hold status codes, attribute IDs and
 * option values, each read once from a matching getter, so callers compare results and choose
 * attributes through these fields instead of literal numbers.
 */
namespace Agilent.TorvaRex.DriverWrapper {
using System;

/// <summary>
/// Every member is static, so calls read like torvarex.torvarex_reset(vi), and this class keeps no
/// per-session data; all it holds are the readonly fields filled at type initialization.
/// </summary>
public class torvarex {
  /// <summary>
  /// Vi is an out parameter, so it is always assigned on return, even when ret is not a success
  /// code; test ret before using Vi. IdQuery and Reset are ushort, while VI_TRUE and VI_FALSE below
  /// are int, so pass them with an explicit cast such as (ushort)torvarex.VI_TRUE.
  /// </summary>
  public static int torvarex_init(string ResourceName, ushort IdQuery, ushort Reset, out uint Vi) {
    int ret = torvarexPINVOKE.torvarex_init(ResourceName, IdQuery, Reset, out Vi);
    return ret;
  }

  /// <summary>
  /// Works like torvarex_init but also takes OptionsString, which is passed on as one string and
  /// never parsed or checked here. A bad option therefore shows up only in the returned status,
  /// which can be compared with the option-related error fields below.
  /// </summary>
  public static int torvarex_InitWithOptions(string ResourceName, ushort IdQuery, ushort Reset, string OptionsString, out uint Vi) {
    int ret = torvarexPINVOKE.torvarex_InitWithOptions(ResourceName, IdQuery, Reset, OptionsString, out Vi);
    return ret;
  }

  /// <summary>
  /// Only forwards Vi and returns the status. Because this class tracks no sessions, nothing here
  /// marks a Vi as closed or rejects it if it is passed again.
  /// </summary>
  public static int torvarex_close(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_close(Vi);
    return ret;
  }

  /// <summary>
  /// The five setters differ only in the type of AttributeValue: ViBoolean takes ushort, ViInt32
  /// int, ViReal64 double, ViSession uint and ViString string. AttributeID is uint but the
  /// TORVAREX_ATTR_* fields are int, so a call reads torvarex_SetAttributeViInt32(vi, repCap,
  /// (uint)torvarex.TORVAREX_ATTR_TIMEOUT_MILLISECONDS, 5000).
  /// </summary>
  public static int torvarex_SetAttributeViBoolean(uint Vi, string RepCapIdentifier, uint AttributeID, ushort AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_SetAttributeViBoolean(Vi, RepCapIdentifier, AttributeID, AttributeValue);
    return ret;
  }

  /// <summary>
  /// The int goes down unchanged. Any range limit is enforced only by whatever the call returns,
  /// not by this method.
  /// </summary>
  public static int torvarex_SetAttributeViInt32(uint Vi, string RepCapIdentifier, uint AttributeID, int AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_SetAttributeViInt32(Vi, RepCapIdentifier, AttributeID, AttributeValue);
    return ret;
  }

  /// <summary>
  /// Any double is accepted, including NaN or infinity, and passed on as given; rejection can only
  /// come back as a status code.
  /// </summary>
  public static int torvarex_SetAttributeViReal64(uint Vi, string RepCapIdentifier, uint AttributeID, double AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_SetAttributeViReal64(Vi, RepCapIdentifier, AttributeID, AttributeValue);
    return ret;
  }

  public static int torvarex_SetAttributeViSession(uint Vi, string RepCapIdentifier, uint AttributeID, uint AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_SetAttributeViSession(Vi, RepCapIdentifier, AttributeID, AttributeValue);
    return ret;
  }

  /// <summary>
  /// The string, and a null reference too, is handed to torvarexPINVOKE exactly as received, with
  /// no trimming or null check in this method.
  /// </summary>
  public static int torvarex_SetAttributeViString(uint Vi, string RepCapIdentifier, uint AttributeID, string AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_SetAttributeViString(Vi, RepCapIdentifier, AttributeID, AttributeValue);
    return ret;
  }

  /// <summary>
  /// Each getter mirrors its setter's value type but returns the value through out. Since out
  /// forces assignment, the variable is always written on return, so check ret before relying on
  /// its contents.
  /// </summary>
  public static int torvarex_GetAttributeViBoolean(uint Vi, string RepCapIdentifier, uint AttributeID, out ushort AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_GetAttributeViBoolean(Vi, RepCapIdentifier, AttributeID, out AttributeValue);
    return ret;
  }

  public static int torvarex_GetAttributeViInt32(uint Vi, string RepCapIdentifier, uint AttributeID, out int AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_GetAttributeViInt32(Vi, RepCapIdentifier, AttributeID, out AttributeValue);
    return ret;
  }

  public static int torvarex_GetAttributeViReal64(uint Vi, string RepCapIdentifier, uint AttributeID, out double AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_GetAttributeViReal64(Vi, RepCapIdentifier, AttributeID, out AttributeValue);
    return ret;
  }

  public static int torvarex_GetAttributeViSession(uint Vi, string RepCapIdentifier, uint AttributeID, out uint AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_GetAttributeViSession(Vi, RepCapIdentifier, AttributeID, out AttributeValue);
    return ret;
  }

  /// <summary>
  /// Unlike the other getters, the text comes back in a caller-supplied char[], with its capacity
  /// passed separately in AttributeValueBufferSize. The two are never compared here, so keep them
  /// in step, for example new char[256] with 256. The array is not converted into a string here;
  /// the caller does that.
  /// </summary>
  public static int torvarex_GetAttributeViString(uint Vi, string RepCapIdentifier, uint AttributeID, int AttributeValueBufferSize, char[] AttributeValue) {
    int ret = torvarexPINVOKE.torvarex_GetAttributeViString(Vi, RepCapIdentifier, AttributeID, AttributeValueBufferSize, AttributeValue);
    return ret;
  }

  /// <summary>
  /// TestResult comes back as a short through out and the message is written into TestMessage. No
  /// buffer size is passed for TestMessage, so the array itself is the only capacity information
  /// that reaches torvarexPINVOKE.
  /// </summary>
  public static int torvarex_self_test(uint Vi, out short TestResult, char[] TestMessage) {
    int ret = torvarexPINVOKE.torvarex_self_test(Vi, out TestResult, TestMessage);
    return ret;
  }

  /// <summary>
  /// torvarex_reset, torvarex_ResetWithDefaults and torvarex_Disable each take only Vi and return
  /// the status. This class caches no configuration, so nothing on the C# side needs refreshing
  /// afterward.
  /// </summary>
  public static int torvarex_reset(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_reset(Vi);
    return ret;
  }

  public static int torvarex_ResetWithDefaults(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_ResetWithDefaults(Vi);
    return ret;
  }

  public static int torvarex_Disable(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_Disable(Vi);
    return ret;
  }

  /// <summary>
  /// Both buffers are char[] with no sizes, so swapping DriverRevision and InstrumentRevision still
  /// compiles; only argument order decides which one receives which text.
  /// </summary>
  public static int torvarex_revision_query(uint Vi, char[] DriverRevision, char[] InstrumentRevision) {
    int ret = torvarexPINVOKE.torvarex_revision_query(Vi, DriverRevision, InstrumentRevision);
    return ret;
  }

  /// <summary>
  /// torvarex_error_query produces a code through out, whereas torvarex_error_message takes a code
  /// as input. A failing ret can be turned into text: int st = torvarex_reset(vi); if (st !=
  /// torvarex.VI_SUCCESS) torvarex_error_message(vi, st, msg);
  /// </summary>
  public static int torvarex_error_query(uint Vi, out int ErrorCode, char[] ErrorMessage) {
    int ret = torvarexPINVOKE.torvarex_error_query(Vi, out ErrorCode, ErrorMessage);
    return ret;
  }

  public static int torvarex_error_message(uint Vi, int ErrorCode, char[] ErrorMessage) {
    int ret = torvarexPINVOKE.torvarex_error_message(Vi, ErrorCode, ErrorMessage);
    return ret;
  }

  /// <summary>
  /// Returns the code through out and the description in a buffer whose capacity is passed in
  /// ErrorDescriptionBufferSize, as with torvarex_GetAttributeViString. torvarex_ClearError below
  /// takes only Vi.
  /// </summary>
  public static int torvarex_GetError(uint Vi, out int ErrorCode, int ErrorDescriptionBufferSize, char[] ErrorDescription) {
    int ret = torvarexPINVOKE.torvarex_GetError(Vi, out ErrorCode, ErrorDescriptionBufferSize, ErrorDescription);
    return ret;
  }

  public static int torvarex_ClearError(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_ClearError(Vi);
    return ret;
  }

  /// <summary>
  /// Both torvarex_LockSession and torvarex_UnlockSession report CallerHasLock as a ushort; compare
  /// it with (ushort)torvarex.VI_TRUE. No .NET lock is taken in this class, so any coordination
  /// between threads comes only from the forwarded call.
  /// </summary>
  public static int torvarex_LockSession(uint Vi, out ushort CallerHasLock) {
    int ret = torvarexPINVOKE.torvarex_LockSession(Vi, out CallerHasLock);
    return ret;
  }

  public static int torvarex_UnlockSession(uint Vi, out ushort CallerHasLock) {
    int ret = torvarexPINVOKE.torvarex_UnlockSession(Vi, out CallerHasLock);
    return ret;
  }

  /// <summary>
  /// Takes only Vi. No attribute values are cached on the C# side, so this method has nothing local
  /// to invalidate.
  /// </summary>
  public static int torvarex_InvalidateAllAttributes(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_InvalidateAllAttributes(Vi);
    return ret;
  }

  /// <summary>
  /// WriteBit names a bit with BitNumber. WriteByte, WriteWord and WriteLongWord take the whole
  /// value as an int whatever the width, and nothing is masked here, so WriteByte with 0x1FF passes
  /// 0x1FF unchanged.
  /// </summary>
  public static int torvarex_WriteBit(uint Vi, string OutputChannelSelector, int BitNumber, int Data) {
    int ret = torvarexPINVOKE.torvarex_WriteBit(Vi, OutputChannelSelector, BitNumber, Data);
    return ret;
  }

  public static int torvarex_WriteByte(uint Vi, string OutputChannelSelector, int Data) {
    int ret = torvarexPINVOKE.torvarex_WriteByte(Vi, OutputChannelSelector, Data);
    return ret;
  }

  public static int torvarex_WriteWord(uint Vi, string OutputChannelSelector, int Data) {
    int ret = torvarexPINVOKE.torvarex_WriteWord(Vi, OutputChannelSelector, Data);
    return ret;
  }

  public static int torvarex_WriteLongWord(uint Vi, string OutputChannelSelector, int Data) {
    int ret = torvarexPINVOKE.torvarex_WriteLongWord(Vi, OutputChannelSelector, Data);
    return ret;
  }

  /// <summary>
  /// Takes only Vi; it is the status-clearing counterpart to the register accessors below.
  /// </summary>
  public static int torvarex_ClearStatus(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_ClearStatus(Vi);
    return ret;
  }

  /// <summary>
  /// Reason is a plain int and is not validated here. The TORVAREX_VAL_SRQ_REASON_* fields below
  /// are the named values available to pass in.
  /// </summary>
  public static int torvarex_ConfigureServiceRequest(uint Vi, int Reason) {
    int ret = torvarexPINVOKE.torvarex_ConfigureServiceRequest(Vi, Reason);
    return ret;
  }

  /// <summary>
  /// Register and SubRegister are ints, for which the TORVAREX_VAL_STATUS_REGISTER_* and
  /// TORVAREX_VAL_STATUS_SUB_REGISTER_* fields supply named values. Both are forwarded without
  /// checking, and Value comes back through out.
  /// </summary>
  public static int torvarex_GetRegister(uint Vi, int Register, int SubRegister, out int Value) {
    int ret = torvarexPINVOKE.torvarex_GetRegister(Vi, Register, SubRegister, out Value);
    return ret;
  }

  /// <summary>
  /// Writes Value to the register pair chosen by Register and SubRegister. It has the same argument
  /// shape as torvarex_GetRegister, except that Value is passed in instead of returned.
  /// </summary>
  public static int torvarex_SetRegister(uint Vi, int Register, int SubRegister, int Value) {
    int ret = torvarexPINVOKE.torvarex_SetRegister(Vi, Register, SubRegister, Value);
    return ret;
  }

  /// <summary>
  /// The QueryLast methods take an OutputChannelSelector and mirror the Write methods' widths, but
  /// return Data through out instead of sending it. All four widths share an int result.
  /// </summary>
  public static int torvarex_QueryLastBit(uint Vi, string OutputChannelSelector, int BitNumber, out int Data) {
    int ret = torvarexPINVOKE.torvarex_QueryLastBit(Vi, OutputChannelSelector, BitNumber, out Data);
    return ret;
  }

  public static int torvarex_QueryLastByte(uint Vi, string OutputChannelSelector, out int Data) {
    int ret = torvarexPINVOKE.torvarex_QueryLastByte(Vi, OutputChannelSelector, out Data);
    return ret;
  }

  public static int torvarex_QueryLastWord(uint Vi, string OutputChannelSelector, out int Data) {
    int ret = torvarexPINVOKE.torvarex_QueryLastWord(Vi, OutputChannelSelector, out Data);
    return ret;
  }

  public static int torvarex_QueryLastLongWord(uint Vi, string OutputChannelSelector, out int Data) {
    int ret = torvarexPINVOKE.torvarex_QueryLastLongWord(Vi, OutputChannelSelector, out Data);
    return ret;
  }

  /// <summary>
  /// The Read methods take an InputChannelSelector rather than an output one. Passing a selector
  /// string of the wrong kind compiles, because both are just strings; only the status tells the
  /// difference.
  /// </summary>
  public static int torvarex_ReadBit(uint Vi, string InputChannelSelector, int BitNumber, out int Data) {
    int ret = torvarexPINVOKE.torvarex_ReadBit(Vi, InputChannelSelector, BitNumber, out Data);
    return ret;
  }

  public static int torvarex_ReadByte(uint Vi, string InputChannelSelector, out int Data) {
    int ret = torvarexPINVOKE.torvarex_ReadByte(Vi, InputChannelSelector, out Data);
    return ret;
  }

  public static int torvarex_ReadWord(uint Vi, string InputChannelSelector, out int Data) {
    int ret = torvarexPINVOKE.torvarex_ReadWord(Vi, InputChannelSelector, out Data);
    return ret;
  }

  public static int torvarex_ReadLongWord(uint Vi, string InputChannelSelector, out int Data) {
    int ret = torvarexPINVOKE.torvarex_ReadLongWord(Vi, InputChannelSelector, out Data);
    return ret;
  }

  /// <summary>
  /// Interval is a double passed through as given. torvarex_ConfigureDigitalFilterEnabled takes a
  /// ushort flag, cast from VI_TRUE or VI_FALSE like the others.
  /// </summary>
  public static int torvarex_ConfigureDigitalFilterInterval(uint Vi, string RepCapIdentifier, double Interval) {
    int ret = torvarexPINVOKE.torvarex_ConfigureDigitalFilterInterval(Vi, RepCapIdentifier, Interval);
    return ret;
  }

  public static int torvarex_ConfigureDigitalFilterEnabled(uint Vi, string RepCapIdentifier, ushort Enabled) {
    int ret = torvarexPINVOKE.torvarex_ConfigureDigitalFilterEnabled(Vi, RepCapIdentifier, Enabled);
    return ret;
  }

  /// <summary>
  /// PositiveMask and NegativeMask are both ints, so swapping them still compiles; their position
  /// in the argument list is all that tells them apart.
  /// </summary>
  public static int torvarex_ConfigureEdgeDetection(uint Vi, string InputChannelSelector, int PositiveMask, int NegativeMask) {
    int ret = torvarexPINVOKE.torvarex_ConfigureEdgeDetection(Vi, InputChannelSelector, PositiveMask, NegativeMask);
    return ret;
  }

  /// <summary>
  /// Enabled is a ushort flag, taken the same way as in torvarex_ConfigureDigitalFilterEnabled and
  /// torvarex_ConfigureWatchdogEnabled.
  /// </summary>
  public static int torvarex_ConfigureEdgeDetectionEnabled(uint Vi, string RepCapIdentifier, ushort Enabled) {
    int ret = torvarexPINVOKE.torvarex_ConfigureEdgeDetectionEnabled(Vi, RepCapIdentifier, Enabled);
    return ret;
  }

  /// <summary>
  /// torvarex_ConfigurePowerupState and torvarex_ConfigureWatchdogState take an int State for the
  /// selected output channels and forward it unchecked.
  /// </summary>
  public static int torvarex_ConfigurePowerupState(uint Vi, string OutputChannelSelector, int State) {
    int ret = torvarexPINVOKE.torvarex_ConfigurePowerupState(Vi, OutputChannelSelector, State);
    return ret;
  }

  public static int torvarex_ConfigureWatchdogState(uint Vi, string OutputChannelSelector, int State) {
    int ret = torvarexPINVOKE.torvarex_ConfigureWatchdogState(Vi, OutputChannelSelector, State);
    return ret;
  }

  /// <summary>
  /// Timeout here is a double. In torvarex_WaitForEdgeDetectionEvent, Timeout is an int, so a value
  /// cannot move between the two without a conversion.
  /// </summary>
  public static int torvarex_ConfigureWatchdogTimeout(uint Vi, string RepCapIdentifier, double Timeout) {
    int ret = torvarexPINVOKE.torvarex_ConfigureWatchdogTimeout(Vi, RepCapIdentifier, Timeout);
    return ret;
  }

  public static int torvarex_ConfigureWatchdogEnabled(uint Vi, string RepCapIdentifier, ushort Enabled) {
    int ret = torvarexPINVOKE.torvarex_ConfigureWatchdogEnabled(Vi, RepCapIdentifier, Enabled);
    return ret;
  }

  /// <summary>
  /// Takes Vi and RepCapIdentifier only. The wrapper holds no timer of its own; the forwarded call
  /// does all the work.
  /// </summary>
  public static int torvarex_ResetWatchdog(uint Vi, string RepCapIdentifier) {
    int ret = torvarexPINVOKE.torvarex_ResetWatchdog(Vi, RepCapIdentifier);
    return ret;
  }

  /// <summary>
  /// Takes only Vi, so there is no argument for naming one particular wait.
  /// </summary>
  public static int torvarex_AbortWaitForEdgeDetectionEvent(uint Vi) {
    int ret = torvarexPINVOKE.torvarex_AbortWaitForEdgeDetectionEvent(Vi);
    return ret;
  }

  /// <summary>
  /// The caller allocates InputState and passes its capacity in InputStateArraySize, and the count
  /// used comes back through InputStateActualSize. For example, new int[8] with size 8 and an
  /// actual size of 3 means reading InputState[0] to InputState[2], and never indexing past
  /// InputState.Length. Timeout can take TORVAREX_VAL_TMO_IMMEDIATE or TORVAREX_VAL_TMO_INFINITE.
  /// </summary>
  public static int torvarex_WaitForEdgeDetectionEvent(uint Vi, int Timeout, int InputStateArraySize, int[] InputState, out int InputStateActualSize) {
    int ret = torvarexPINVOKE.torvarex_WaitForEdgeDetectionEvent(Vi, Timeout, InputStateArraySize, InputState, out InputStateActualSize);
    return ret;
  }

  /// <summary>
  /// Index selects a channel and Name is a sized buffer, as in torvarex_GetAttributeViString. The
  /// channel count can be read with torvarex_GetAttributeViInt32 using
  /// TORVAREX_ATTR_INPUT_CHANNEL_COUNT or TORVAREX_ATTR_OUTPUT_CHANNEL_COUNT.
  /// </summary>
  public static int torvarex_GetInputChannelName(uint Vi, int Index, int NameBufferSize, char[] Name) {
    int ret = torvarexPINVOKE.torvarex_GetInputChannelName(Vi, Index, NameBufferSize, Name);
    return ret;
  }

  public static int torvarex_GetOutputChannelName(uint Vi, int Index, int NameBufferSize, char[] Name) {
    int ret = torvarexPINVOKE.torvarex_GetOutputChannelName(Vi, Index, NameBufferSize, Name);
    return ret;
  }

  /// <summary>
  /// The string argument Write is forwarded as is. Reads go through the separate buffered method
  /// below, so a write followed by a read takes two calls.
  /// </summary>
  public static int torvarex_WriteInstrumentData(uint Vi, string Write) {
    int ret = torvarexPINVOKE.torvarex_WriteInstrumentData(Vi, Write);
    return ret;
  }

  /// <summary>
  /// Read is filled up to ReadArraySize, and ReadActualSize reports how many chars were used. After
  /// checking that ReadActualSize is no greater than Read.Length, new string(Read, 0,
  /// ReadActualSize) gives the text.
  /// </summary>
  public static int torvarex_ReadInstrumentData(uint Vi, int ReadArraySize, char[] Read, out int ReadActualSize) {
    int ret = torvarexPINVOKE.torvarex_ReadInstrumentData(Vi, ReadArraySize, Read, out ReadActualSize);
    return ret;
  }

  /// <summary>
  /// Each field is set once by a static field initializer calling its torvarexPINVOKE getter, in
  /// declaration order. Being readonly, none can change afterward. If any getter throws, type
  /// initialization fails, and every later access to this class's static fields throws
  /// TypeInitializationException.
  /// </summary>
  static public readonly int VI_SUCCESS = torvarexPINVOKE.VI_SUCCESS_get();
  static public readonly int VI_NULL = torvarexPINVOKE.VI_NULL_get();
  /// <summary>
  /// VI_TRUE and VI_FALSE are int, but every flag parameter and flag out value above is ushort, so
  /// each use needs a cast in one direction or the other.
  /// </summary>
  static public readonly int VI_TRUE = torvarexPINVOKE.VI_TRUE_get();
  static public readonly int VI_FALSE = torvarexPINVOKE.VI_FALSE_get();
  /// <summary>
  /// TORVAREX_SUCCESS and VI_SUCCESS are fetched by separate getters. Code that compares ret with
  /// one of them depends on the value that getter returns.
  /// </summary>
  static public readonly int TORVAREX_SUCCESS = torvarexPINVOKE.TORVAREX_SUCCESS_get();
  /// <summary>
  /// Each base value is fetched on its own, and the specific codes below are fetched individually
  /// too; this class derives no code from a base by arithmetic.
  /// </summary>
  static public readonly int TORVAREX_INHERENT_ERROR_BASE = torvarexPINVOKE.TORVAREX_INHERENT_ERROR_BASE_get();
  static public readonly int TORVAREX_INHERENT_WARN_BASE = torvarexPINVOKE.TORVAREX_INHERENT_WARN_BASE_get();
  static public readonly int TORVAREX_SPECIFIC_ERROR_BASE = torvarexPINVOKE.TORVAREX_SPECIFIC_ERROR_BASE_get();
  static public readonly int TORVAREX_SPECIFIC_WARN_BASE = torvarexPINVOKE.TORVAREX_SPECIFIC_WARN_BASE_get();
  static public readonly int TORVAREX_SHARED_COMPONENT_ERROR_BASE = torvarexPINVOKE.TORVAREX_SHARED_COMPONENT_ERROR_BASE_get();
  static public readonly int TORVAREX_SHARED_COMPONENT_WARN_BASE = torvarexPINVOKE.TORVAREX_SHARED_COMPONENT_WARN_BASE_get();
  static public readonly int TORVAREX_VENDOR_SPECIFIC_WARN_BASE = torvarexPINVOKE.TORVAREX_VENDOR_SPECIFIC_WARN_BASE_get();
  /// <summary>
  /// Because these are static readonly rather than const, they cannot be used as switch case
  /// labels. Compare ret with == or use a switch with when clauses.
  /// </summary>
  static public readonly int TORVAREX_ERROR_CANNOT_RECOVER = torvarexPINVOKE.TORVAREX_ERROR_CANNOT_RECOVER_get();
  static public readonly int TORVAREX_ERROR_INSTRUMENT_STATUS = torvarexPINVOKE.TORVAREX_ERROR_INSTRUMENT_STATUS_get();
  static public readonly int TORVAREX_ERROR_CANNOT_OPEN_FILE = torvarexPINVOKE.TORVAREX_ERROR_CANNOT_OPEN_FILE_get();
  static public readonly int TORVAREX_ERROR_READING_FILE = torvarexPINVOKE.TORVAREX_ERROR_READING_FILE_get();
  static public readonly int TORVAREX_ERROR_WRITING_FILE = torvarexPINVOKE.TORVAREX_ERROR_WRITING_FILE_get();
  static public readonly int TORVAREX_ERROR_INVALID_PATHNAME = torvarexPINVOKE.TORVAREX_ERROR_INVALID_PATHNAME_get();
  static public readonly int TORVAREX_ERROR_INVALID_ATTRIBUTE = torvarexPINVOKE.TORVAREX_ERROR_INVALID_ATTRIBUTE_get();
  static public readonly int TORVAREX_ERROR_ATTR_NOT_WRITEABLE = torvarexPINVOKE.TORVAREX_ERROR_ATTR_NOT_WRITEABLE_get();
  static public readonly int TORVAREX_ERROR_ATTR_NOT_READABLE = torvarexPINVOKE.TORVAREX_ERROR_ATTR_NOT_READABLE_get();
  static public readonly int TORVAREX_ERROR_INVALID_VALUE = torvarexPINVOKE.TORVAREX_ERROR_INVALID_VALUE_get();
  static public readonly int TORVAREX_ERROR_FUNCTION_NOT_SUPPORTED = torvarexPINVOKE.TORVAREX_ERROR_FUNCTION_NOT_SUPPORTED_get();
  static public readonly int TORVAREX_ERROR_ATTRIBUTE_NOT_SUPPORTED = torvarexPINVOKE.TORVAREX_ERROR_ATTRIBUTE_NOT_SUPPORTED_get();
  static public readonly int TORVAREX_ERROR_VALUE_NOT_SUPPORTED = torvarexPINVOKE.TORVAREX_ERROR_VALUE_NOT_SUPPORTED_get();
  static public readonly int TORVAREX_ERROR_TYPES_DO_NOT_MATCH = torvarexPINVOKE.TORVAREX_ERROR_TYPES_DO_NOT_MATCH_get();
  static public readonly int TORVAREX_ERROR_NOT_INITIALIZED = torvarexPINVOKE.TORVAREX_ERROR_NOT_INITIALIZED_get();
  static public readonly int TORVAREX_ERROR_UNKNOWN_CHANNEL_NAME = torvarexPINVOKE.TORVAREX_ERROR_UNKNOWN_CHANNEL_NAME_get();
  static public readonly int TORVAREX_ERROR_TOO_MANY_OPEN_FILES = torvarexPINVOKE.TORVAREX_ERROR_TOO_MANY_OPEN_FILES_get();
  static public readonly int TORVAREX_ERROR_CHANNEL_NAME_REQUIRED = torvarexPINVOKE.TORVAREX_ERROR_CHANNEL_NAME_REQUIRED_get();
  static public readonly int TORVAREX_ERROR_CHANNEL_NAME_NOT_ALLOWED = torvarexPINVOKE.TORVAREX_ERROR_CHANNEL_NAME_NOT_ALLOWED_get();
  static public readonly int TORVAREX_ERROR_MISSING_OPTION_NAME = torvarexPINVOKE.TORVAREX_ERROR_MISSING_OPTION_NAME_get();
  static public readonly int TORVAREX_ERROR_MISSING_OPTION_VALUE = torvarexPINVOKE.TORVAREX_ERROR_MISSING_OPTION_VALUE_get();
  static public readonly int TORVAREX_ERROR_BAD_OPTION_NAME = torvarexPINVOKE.TORVAREX_ERROR_BAD_OPTION_NAME_get();
  static public readonly int TORVAREX_ERROR_BAD_OPTION_VALUE = torvarexPINVOKE.TORVAREX_ERROR_BAD_OPTION_VALUE_get();
  static public readonly int TORVAREX_ERROR_OUT_OF_MEMORY = torvarexPINVOKE.TORVAREX_ERROR_OUT_OF_MEMORY_get();
  static public readonly int TORVAREX_ERROR_OPERATION_PENDING = torvarexPINVOKE.TORVAREX_ERROR_OPERATION_PENDING_get();
  static public readonly int TORVAREX_ERROR_NULL_POINTER = torvarexPINVOKE.TORVAREX_ERROR_NULL_POINTER_get();
  static public readonly int TORVAREX_ERROR_UNEXPECTED_RESPONSE = torvarexPINVOKE.TORVAREX_ERROR_UNEXPECTED_RESPONSE_get();
  static public readonly int TORVAREX_ERROR_FILE_NOT_FOUND = torvarexPINVOKE.TORVAREX_ERROR_FILE_NOT_FOUND_get();
  static public readonly int TORVAREX_ERROR_INVALID_FILE_FORMAT = torvarexPINVOKE.TORVAREX_ERROR_INVALID_FILE_FORMAT_get();
  static public readonly int TORVAREX_ERROR_STATUS_NOT_AVAILABLE = torvarexPINVOKE.TORVAREX_ERROR_STATUS_NOT_AVAILABLE_get();
  static public readonly int TORVAREX_ERROR_ID_QUERY_FAILED = torvarexPINVOKE.TORVAREX_ERROR_ID_QUERY_FAILED_get();
  static public readonly int TORVAREX_ERROR_RESET_FAILED = torvarexPINVOKE.TORVAREX_ERROR_RESET_FAILED_get();
  static public readonly int TORVAREX_ERROR_RESOURCE_UNKNOWN = torvarexPINVOKE.TORVAREX_ERROR_RESOURCE_UNKNOWN_get();
  static public readonly int TORVAREX_ERROR_CANNOT_CHANGE_SIMULATION_STATE = torvarexPINVOKE.TORVAREX_ERROR_CANNOT_CHANGE_SIMULATION_STATE_get();
  static public readonly int TORVAREX_ERROR_INVALID_NUMBER_OF_LEVELS_IN_SELECTOR = torvarexPINVOKE.TORVAREX_ERROR_INVALID_NUMBER_OF_LEVELS_IN_SELECTOR_get();
  static public readonly int TORVAREX_ERROR_INVALID_RANGE_IN_SELECTOR = torvarexPINVOKE.TORVAREX_ERROR_INVALID_RANGE_IN_SELECTOR_get();
  static public readonly int TORVAREX_ERROR_UNKNOWN_NAME_IN_SELECTOR = torvarexPINVOKE.TORVAREX_ERROR_UNKNOWN_NAME_IN_SELECTOR_get();
  static public readonly int TORVAREX_ERROR_BADLY_FORMED_SELECTOR = torvarexPINVOKE.TORVAREX_ERROR_BADLY_FORMED_SELECTOR_get();
  static public readonly int TORVAREX_ERROR_UNKNOWN_PHYSICAL_IDENTIFIER = torvarexPINVOKE.TORVAREX_ERROR_UNKNOWN_PHYSICAL_IDENTIFIER_get();
  static public readonly int TORVAREX_ERROR_INVALID_SESSION_HANDLE = torvarexPINVOKE.TORVAREX_ERROR_INVALID_SESSION_HANDLE_get();
  static public readonly int TORVAREX_ERROR_CANNOT_CREATE_LOCK = torvarexPINVOKE.TORVAREX_ERROR_CANNOT_CREATE_LOCK_get();
  static public readonly int TORVAREX_ERROR_CANNOT_CREATE_THREAD_LOCAL = torvarexPINVOKE.TORVAREX_ERROR_CANNOT_CREATE_THREAD_LOCAL_get();
  /// <summary>
  /// The TORVAREX_WARN_NSUP_* fields are codes, distinct from the success fields, that ret can be
  /// compared against after initialization, self test, error query or revision query.
  /// </summary>
  static public readonly int TORVAREX_WARN_NSUP_ID_QUERY = torvarexPINVOKE.TORVAREX_WARN_NSUP_ID_QUERY_get();
  static public readonly int TORVAREX_WARN_NSUP_RESET = torvarexPINVOKE.TORVAREX_WARN_NSUP_RESET_get();
  static public readonly int TORVAREX_WARN_NSUP_SELF_TEST = torvarexPINVOKE.TORVAREX_WARN_NSUP_SELF_TEST_get();
  static public readonly int TORVAREX_WARN_NSUP_ERROR_QUERY = torvarexPINVOKE.TORVAREX_WARN_NSUP_ERROR_QUERY_get();
  static public readonly int TORVAREX_WARN_NSUP_REV_QUERY = torvarexPINVOKE.TORVAREX_WARN_NSUP_REV_QUERY_get();
  /// <summary>
  /// The attribute base fields are ints like the attribute IDs, and are fetched independently
  /// rather than used here to compute the IDs that follow.
  /// </summary>
  static public readonly int TORVAREX_BASE_ATTR = torvarexPINVOKE.TORVAREX_BASE_ATTR_get();
  static public readonly int TORVAREX_INHERENT_ATTR_BASE = torvarexPINVOKE.TORVAREX_INHERENT_ATTR_BASE_get();
  static public readonly int TORVAREX_INSTR_SPECIFIC_ATTR_BASE = torvarexPINVOKE.TORVAREX_INSTR_SPECIFIC_ATTR_BASE_get();
  static public readonly int TORVAREX_VENDOR_INHERENT_EXT_ATTR_BASE = torvarexPINVOKE.TORVAREX_VENDOR_INHERENT_EXT_ATTR_BASE_get();
  /// <summary>
  /// Every attribute ID field is int but AttributeID is uint. An explicit (uint) cast keeps the bit
  /// pattern in an unchecked context, but inside a checked context it throws OverflowException for
  /// a negative value.
  /// </summary>
  static public readonly int TORVAREX_ATTR_RANGE_CHECK = torvarexPINVOKE.TORVAREX_ATTR_RANGE_CHECK_get();
  static public readonly int TORVAREX_ATTR_QUERY_INSTRUMENT_STATUS = torvarexPINVOKE.TORVAREX_ATTR_QUERY_INSTRUMENT_STATUS_get();
  static public readonly int TORVAREX_ATTR_CACHE = torvarexPINVOKE.TORVAREX_ATTR_CACHE_get();
  static public readonly int TORVAREX_ATTR_SIMULATE = torvarexPINVOKE.TORVAREX_ATTR_SIMULATE_get();
  static public readonly int TORVAREX_ATTR_RECORD_COERCIONS = torvarexPINVOKE.TORVAREX_ATTR_RECORD_COERCIONS_get();
  static public readonly int TORVAREX_ATTR_DRIVER_SETUP = torvarexPINVOKE.TORVAREX_ATTR_DRIVER_SETUP_get();
  static public readonly int TORVAREX_ATTR_INTERCHANGE_CHECK = torvarexPINVOKE.TORVAREX_ATTR_INTERCHANGE_CHECK_get();
  static public readonly int TORVAREX_ATTR_SPECIFIC_DRIVER_PREFIX = torvarexPINVOKE.TORVAREX_ATTR_SPECIFIC_DRIVER_PREFIX_get();
  static public readonly int TORVAREX_ATTR_IO_RESOURCE_DESCRIPTOR = torvarexPINVOKE.TORVAREX_ATTR_IO_RESOURCE_DESCRIPTOR_get();
  static public readonly int TORVAREX_ATTR_LOGICAL_NAME = torvarexPINVOKE.TORVAREX_ATTR_LOGICAL_NAME_get();
  static public readonly int TORVAREX_ATTR_SUPPORTED_INSTRUMENT_MODELS = torvarexPINVOKE.TORVAREX_ATTR_SUPPORTED_INSTRUMENT_MODELS_get();
  static public readonly int TORVAREX_ATTR_GROUP_CAPABILITIES = torvarexPINVOKE.TORVAREX_ATTR_GROUP_CAPABILITIES_get();
  static public readonly int TORVAREX_ATTR_INSTRUMENT_FIRMWARE_REVISION = torvarexPINVOKE.TORVAREX_ATTR_INSTRUMENT_FIRMWARE_REVISION_get();
  static public readonly int TORVAREX_ATTR_INSTRUMENT_MANUFACTURER = torvarexPINVOKE.TORVAREX_ATTR_INSTRUMENT_MANUFACTURER_get();
  static public readonly int TORVAREX_ATTR_INSTRUMENT_MODEL = torvarexPINVOKE.TORVAREX_ATTR_INSTRUMENT_MODEL_get();
  static public readonly int TORVAREX_ATTR_SPECIFIC_DRIVER_VENDOR = torvarexPINVOKE.TORVAREX_ATTR_SPECIFIC_DRIVER_VENDOR_get();
  static public readonly int TORVAREX_ATTR_SPECIFIC_DRIVER_DESCRIPTION = torvarexPINVOKE.TORVAREX_ATTR_SPECIFIC_DRIVER_DESCRIPTION_get();
  static public readonly int TORVAREX_ATTR_SPECIFIC_DRIVER_CLASS_SPEC_MAJOR_VERSION = torvarexPINVOKE.TORVAREX_ATTR_SPECIFIC_DRIVER_CLASS_SPEC_MAJOR_VERSION_get();
  static public readonly int TORVAREX_ATTR_SPECIFIC_DRIVER_CLASS_SPEC_MINOR_VERSION = torvarexPINVOKE.TORVAREX_ATTR_SPECIFIC_DRIVER_CLASS_SPEC_MINOR_VERSION_get();
  static public readonly int TORVAREX_ATTR_SPECIFIC_DRIVER_REVISION = torvarexPINVOKE.TORVAREX_ATTR_SPECIFIC_DRIVER_REVISION_get();
  /// <summary>
  /// These values are meant for the int Timeout of torvarex_WaitForEdgeDetectionEvent and are not
  /// cast there, unlike the attribute IDs.
  /// </summary>
  static public readonly int TORVAREX_VAL_TMO_IMMEDIATE = torvarexPINVOKE.TORVAREX_VAL_TMO_IMMEDIATE_get();
  static public readonly int TORVAREX_VAL_TMO_INFINITE = torvarexPINVOKE.TORVAREX_VAL_TMO_INFINITE_get();
  /// <summary>
  /// The register and sub-register values supply the Register and SubRegister arguments of
  /// torvarex_GetRegister and torvarex_SetRegister.
  /// </summary>
  static public readonly int TORVAREX_VAL_STATUS_REGISTER_STATUS_BYTE = torvarexPINVOKE.TORVAREX_VAL_STATUS_REGISTER_STATUS_BYTE_get();
  static public readonly int TORVAREX_VAL_STATUS_REGISTER_STANDARD_EVENT = torvarexPINVOKE.TORVAREX_VAL_STATUS_REGISTER_STANDARD_EVENT_get();
  static public readonly int TORVAREX_VAL_STATUS_SUB_REGISTER_CONDITION = torvarexPINVOKE.TORVAREX_VAL_STATUS_SUB_REGISTER_CONDITION_get();
  static public readonly int TORVAREX_VAL_STATUS_SUB_REGISTER_EVENT = torvarexPINVOKE.TORVAREX_VAL_STATUS_SUB_REGISTER_EVENT_get();
  static public readonly int TORVAREX_VAL_STATUS_SUB_REGISTER_ENABLE = torvarexPINVOKE.TORVAREX_VAL_STATUS_SUB_REGISTER_ENABLE_get();
  /// <summary>
  /// The reason values supply the Reason argument of torvarex_ConfigureServiceRequest, which passes
  /// whatever int it is given.
  /// </summary>
  static public readonly int TORVAREX_VAL_SRQ_REASON_STB_MAV = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_STB_MAV_get();
  static public readonly int TORVAREX_VAL_SRQ_REASON_STB_EDGE_DETECTION = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_STB_EDGE_DETECTION_get();
  static public readonly int TORVAREX_VAL_SRQ_REASON_ESR_OPC = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_ESR_OPC_get();
  static public readonly int TORVAREX_VAL_SRQ_REASON_ESR_QUERY_ERROR = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_ESR_QUERY_ERROR_get();
  static public readonly int TORVAREX_VAL_SRQ_REASON_ESR_DEVICE_ERROR = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_ESR_DEVICE_ERROR_get();
  static public readonly int TORVAREX_VAL_SRQ_REASON_ESR_EXECUTION_ERROR = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_ESR_EXECUTION_ERROR_get();
  static public readonly int TORVAREX_VAL_SRQ_REASON_ESR_COMMAND_ERROR = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_ESR_COMMAND_ERROR_get();
  static public readonly int TORVAREX_VAL_SRQ_REASON_STB_WATCHDOG_TIMEOUT = torvarexPINVOKE.TORVAREX_VAL_SRQ_REASON_STB_WATCHDOG_TIMEOUT_get();
  /// <summary>
  /// These error codes, like the ones above, are compared with ret using ==; the wrapper methods
  /// never turn them into exceptions.
  /// </summary>
  static public readonly int TORVAREX_ERROR_INPUT_CHANNEL_NAME_REQUIRED = torvarexPINVOKE.TORVAREX_ERROR_INPUT_CHANNEL_NAME_REQUIRED_get();
  static public readonly int TORVAREX_ERROR_OUTPUT_CHANNEL_NAME_REQUIRED = torvarexPINVOKE.TORVAREX_ERROR_OUTPUT_CHANNEL_NAME_REQUIRED_get();
  static public readonly int TORVAREX_ERROR_INPUT_CHANNEL_NAME_NOT_ALLOWED = torvarexPINVOKE.TORVAREX_ERROR_INPUT_CHANNEL_NAME_NOT_ALLOWED_get();
  static public readonly int TORVAREX_ERROR_OUTPUT_CHANNEL_NAME_NOT_ALLOWED = torvarexPINVOKE.TORVAREX_ERROR_OUTPUT_CHANNEL_NAME_NOT_ALLOWED_get();
  static public readonly int TORVAREX_ERROR_INPUT_CHANNEL_NOT_AVAILABLE = torvarexPINVOKE.TORVAREX_ERROR_INPUT_CHANNEL_NOT_AVAILABLE_get();
  static public readonly int TORVAREX_ERROR_OUTPUT_CHANNEL_NOT_AVAILABLE = torvarexPINVOKE.TORVAREX_ERROR_OUTPUT_CHANNEL_NOT_AVAILABLE_get();
  static public readonly int TORVAREX_ERROR_DIGITAL_FILTER_IS_ENABLED = torvarexPINVOKE.TORVAREX_ERROR_DIGITAL_FILTER_IS_ENABLED_get();
  static public readonly int TORVAREX_ERROR_EDGE_DETECTION_IS_ENABLED = torvarexPINVOKE.TORVAREX_ERROR_EDGE_DETECTION_IS_ENABLED_get();
  static public readonly int TORVAREX_ERROR_WATCHDOG_IS_ENABLED = torvarexPINVOKE.TORVAREX_ERROR_WATCHDOG_IS_ENABLED_get();
  static public readonly int TORVAREX_ERROR_WATCHDOG_HAS_TIMEOUTED = torvarexPINVOKE.TORVAREX_ERROR_WATCHDOG_HAS_TIMEOUTED_get();
  static public readonly int TORVAREX_ERROR_EDGE_DETECTION_EVENT_IS_ENABLED = torvarexPINVOKE.TORVAREX_ERROR_EDGE_DETECTION_EVENT_IS_ENABLED_get();
  static public readonly int TORVAREX_ERROR_WAIT_FOR_EDGE_DETECTION_EVENT_FAILED = torvarexPINVOKE.TORVAREX_ERROR_WAIT_FOR_EDGE_DETECTION_EVENT_FAILED_get();
  /// <summary>
  /// A wait that returns TORVAREX_WARN_WAIT_FOR_EDGE_DETECTION_EVENT_TMO is not equal to
  /// TORVAREX_SUCCESS, so code that tests only for success sends it down the failure path unless it
  /// checks this value first.
  /// </summary>
  static public readonly int TORVAREX_WARN_WAIT_FOR_EDGE_DETECTION_EVENT_TMO = torvarexPINVOKE.TORVAREX_WARN_WAIT_FOR_EDGE_DETECTION_EVENT_TMO_get();
  static public readonly int TORVAREX_WARN_UNKNOWN_STATUS_CODE = torvarexPINVOKE.TORVAREX_WARN_UNKNOWN_STATUS_CODE_get();
  /// <summary>
  /// The channel counts are read with torvarex_GetAttributeViInt32, after casting the ID to uint,
  /// and they bound the Index used with the channel-name methods.
  /// </summary>
  static public readonly int TORVAREX_ATTR_INPUT_CHANNEL_COUNT = torvarexPINVOKE.TORVAREX_ATTR_INPUT_CHANNEL_COUNT_get();
  static public readonly int TORVAREX_ATTR_OUTPUT_CHANNEL_COUNT = torvarexPINVOKE.TORVAREX_ATTR_OUTPUT_CHANNEL_COUNT_get();
  static public readonly int TORVAREX_ATTR_DIGITAL_FILTER_INTERVAL = torvarexPINVOKE.TORVAREX_ATTR_DIGITAL_FILTER_INTERVAL_get();
  static public readonly int TORVAREX_ATTR_DIGITAL_FILTER_ENABLED = torvarexPINVOKE.TORVAREX_ATTR_DIGITAL_FILTER_ENABLED_get();
  static public readonly int TORVAREX_ATTR_EDGE_DETECTION_MASK_POSITIVE = torvarexPINVOKE.TORVAREX_ATTR_EDGE_DETECTION_MASK_POSITIVE_get();
  static public readonly int TORVAREX_ATTR_EDGE_DETECTION_MASK_NEGATIVE = torvarexPINVOKE.TORVAREX_ATTR_EDGE_DETECTION_MASK_NEGATIVE_get();
  static public readonly int TORVAREX_ATTR_EDGE_DETECTION_ENABLED = torvarexPINVOKE.TORVAREX_ATTR_EDGE_DETECTION_ENABLED_get();
  static public readonly int TORVAREX_ATTR_POWERUP_STATE = torvarexPINVOKE.TORVAREX_ATTR_POWERUP_STATE_get();
  static public readonly int TORVAREX_ATTR_WATCHDOG_STATE = torvarexPINVOKE.TORVAREX_ATTR_WATCHDOG_STATE_get();
  static public readonly int TORVAREX_ATTR_WATCHDOG_TIMEOUT = torvarexPINVOKE.TORVAREX_ATTR_WATCHDOG_TIMEOUT_get();
  static public readonly int TORVAREX_ATTR_WATCHDOG_ENABLED = torvarexPINVOKE.TORVAREX_ATTR_WATCHDOG_ENABLED_get();
  /// <summary>
  /// These last attribute IDs go through the same typed getters and setters as the others, with the
  /// type of the call chosen by the caller, since the field itself is only an int.
  /// </summary>
  static public readonly int TORVAREX_ATTR_TIMEOUT_MILLISECONDS = torvarexPINVOKE.TORVAREX_ATTR_TIMEOUT_MILLISECONDS_get();
  static public readonly int TORVAREX_ATTR_TRACE_ENABLED = torvarexPINVOKE.TORVAREX_ATTR_TRACE_ENABLED_get();
  static public readonly int TORVAREX_ATTR_ASYNC_EVENTS_ENABLED = torvarexPINVOKE.TORVAREX_ATTR_ASYNC_EVENTS_ENABLED_get();
  static public readonly int TORVAREX_ATTR_SERIAL_NUMBER = torvarexPINVOKE.TORVAREX_ATTR_SERIAL_NUMBER_get();
}
}
