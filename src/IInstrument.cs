using System;
using System.Windows.Forms;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// The polarity of the edge detection.
	/// </summary>
	public enum EdgeDetectionPolarity
	{
		/// <summary>
		/// The Edge Detection system is set to trigger on the rising edge.
		/// </summary>
		Positive,
		/// <summary>
		/// The Edge Detection system is set to trigger on the falling edge.
		/// </summary>
		Negative,
	}

	/// <summary>
	/// The interface definition for an instrument.
	/// </summary>
	public interface IInstrument : IDisposable
	{
		/// <summary>
		/// The event raised after a connection to a device is made.
		/// </summary>
		event System.EventHandler Connected;
		/// <summary>
		/// The event raised before a disconnection is made.
		/// </summary>
		event System.EventHandler Disconnecting;
		/// <summary>
		/// The event raised after a disconnection is made.
		/// </summary>
		event System.EventHandler Disconnected;

		/// <summary>
		/// Connects to the instrument.
		/// </summary>
		void Connect();
		/// <summary>
		/// Disconnects from the instrument.
		/// </summary>
		void Disconnect();
		/// <summary>
		/// Determines if the instrument is connected.
		/// </summary>
		bool IsConnected {get;}
		/// <summary>
		/// Determines if the instrument is remote.
		/// </summary>
		bool IsRemote {get;}

		/// <summary>
		/// Sets the output.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <param name="output">The output.</param>
		void SetOutput(string repCapIdentifer, int output);
		/// <summary>
		/// Reads the output.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <returns>The output.</returns>
		int QueryOutput(string repCapIdentifer);
		/// <summary>
		/// Gets the input.
		/// </summary>
		/// <param name="repCapIdentifer">The input channel.</param>
		/// <returns>The input.</returns>
		int GetInput(string repCapIdentifer);
		/// <summary>
		/// Sets the edge detection state.
		/// </summary>
		/// <param name="repCapIdentifer">The input channel.</param>
		/// <param name="polarity">The polarity to set.</param>
		/// <param name="state">The edge detection state.</param>
		void SetEdgeDetectionState(string repCapIdentifer, EdgeDetectionPolarity polarity, int state);
		/// <summary>
		/// Gets the edge detection state.
		/// </summary>
		/// <param name="repCapIdentifer">The input channel.</param>
		/// <param name="polarity">The polarity to read.</param>
		/// <returns>The edge detection state.</returns>
		int GetEdgeDetectionState(string repCapIdentifer, EdgeDetectionPolarity polarity);
		/// <summary>
		/// Sets the edge detection enabled property.
		/// </summary>
		bool EdgeDetectionEnabled {get; set;}
		/// <summary>
		/// Sets the power on state.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <param name="state">The power on state.</param>
		void SetPowerupState(string repCapIdentifer, int state);
		/// <summary>
		/// Gets the power on state.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <returns>The power on state.</returns>
		int GetPowerupState(string repCapIdentifer);
		/// <summary>
		/// Sets the watchdog state.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <param name="state">The watchdog state.</param>
		void SetWatchdogState(string repCapIdentifer, int state);
		/// <summary>
		/// Gets the watchdog state.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <returns>The watchdog state.</returns>
		int GetWatchdogState(string repCapIdentifer);
		/// <summary>
		/// Sets the watchdog timeout.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <param name="timeout">The watchdog timeout in seconds.</param>
		void SetWatchdogTimeout(string repCapIdentifer, double timeout);
		/// <summary>
		/// Gets the watchdog timeout.
		/// </summary>
		/// <param name="repCapIdentifer">The output channel.</param>
		/// <returns>The watchdog timeout in seconds.</returns>
		double GetWatchdogTimeout(string repCapIdentifer);
		/// <summary>
		/// Sets the watchdog enabled property.
		/// </summary>
		bool WatchdogEnabled {get; set;}
		/// <summary>
		/// Resets the watchdog.
		/// </summary>
		void ResetWatchdog();
		/// <summary>
		/// Gets if the watchdog timeout has occured.
		/// </summary>
		/// <returns>true if the watchdog timeout has occurred, false otherwise.</returns>
		bool IsWatchdogTimeout {get;}
		/// <summary>
		/// Sets the interval for the digital filter.
		/// </summary>
		/// <param name="interval">The digital filter interval in seconds.</param>
		void SetDigitalFilterInterval(double interval);
		/// <summary>
		/// Gets the interval for the digital filter.
		/// </summary>
		/// <returns>The digital filter interval in seconds.</returns>
		double GetDigitalFilterInterval();
		/// <summary>
		/// Sets the digital filter enabled property.
		/// </summary>
		bool DigitalFilterEnabled {get; set;}
		/// <summary>
		/// Waits for an edge detection event.
		/// </summary>
		/// <param name="timeout">The time in milliseconds to wait before giving up.</param>
		/// <param name="inputStates">Array initalized with the input states.</param>
		/// <returns>True if an event was captured. False on a timeout.</returns>
		bool WaitForEdgeDetectionEvent(int timeout, out int [] inputStates);
		/// <summary>
		/// Aborts the wait for an edge detection event.
		/// </summary>
		void AbortWaitForEdgeDetectionEvent();
		/// <summary>
		/// Gets the VISA resource name the instrument is connected to.
		/// </summary>
		string ResourceName {get;}
		/// <summary>
		/// Gets the model number of the instrument.
		/// </summary>
		string ModelNumber {get;}
		/// <summary>
		/// Gets the serial number of the instrument.
		/// </summary>
		string SerialNumber {get;}
		/// <summary>
		/// Gets the number of input channels.
		/// </summary>
		int InputChannels {get;}
		/// <summary>
		/// Gets the number of output channels.
		/// </summary>
		int OutputChannels {get;}
		/// <summary>
		/// Gets or sets a generic user defines object.
		/// </summary>
		object Tag {get; set;}
	}
} // namespace Agilent.TorvaRex.Application
