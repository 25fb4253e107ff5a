// Stand-in for the IVI event server (Ivi.EventServer.Interop), which can't be had here: it keeps event sinks
// per resource name and passes them the events the device stand-in posts (the watchdog timeout).
// It is not the vendor's code.
using System;
using System.Collections.Generic;

namespace Ivi.EventServer.Interop
{
	/// <summary>
	/// An event of an instrument.
	/// </summary>
	public class IviEventEntry
	{
		private int m_eventCode;

		/// <summary>
		/// Constructor for IviEventEntry
		/// </summary>
		/// <param name="eventCode">the instrument's status byte</param>
		public IviEventEntry(int eventCode)
		{
			m_eventCode = eventCode;
		}

		/// <summary>
		/// The event's code: the instrument's status byte when the event happened.
		/// </summary>
		public int EventCode
		{
			get
			{
				return m_eventCode;
			}
		}
	}

	/// <summary>
	/// A sink for the events of an instrument; called on a thread of the event server, not the UI thread.
	/// </summary>
	public interface IIviEventCallback
	{
		/// <summary>
		/// Receives one event.
		/// </summary>
		/// <param name="EventEntry">the event</param>
		void EventCallback(IviEventEntry EventEntry);
	}

	/// <summary>
	/// The event server: sinks connected per resource name, shared by all its instances.
	/// </summary>
	public class IviEventServerDLLClass
	{
		private static readonly object m_lock = new object();
		private static Dictionary<int, KeyValuePair<string, IIviEventCallback>> m_sinks = new Dictionary<int, KeyValuePair<string, IIviEventCallback>>();
		private static int m_lastCookie = 0;

		/// <summary>
		/// Connects a sink for the events of one resource; Cookie receives what DisconnectSink takes.
		/// </summary>
		/// <param name="Sink">the sink</param>
		/// <param name="Filter">unused</param>
		/// <param name="Flags">unused</param>
		/// <param name="ResourceName">the instrument's VISA resource name</param>
		/// <param name="Source">unused</param>
		/// <param name="EventName">unused</param>
		/// <param name="MatchedEvents">events already logged: none</param>
		/// <param name="Cookie">the connection's cookie</param>
		public void ConnectSink(IIviEventCallback Sink, object Filter, int Flags, string ResourceName, string Source, string EventName, ref IviEventEntry[] MatchedEvents, ref int Cookie)
		{
			lock (m_lock)
			{
				Cookie = ++m_lastCookie;
				m_sinks[Cookie] = new KeyValuePair<string, IIviEventCallback>(ResourceName, Sink);
			}
			MatchedEvents = new IviEventEntry[0];
		}

		/// <summary>
		/// Disconnects a sink.
		/// </summary>
		/// <param name="Cookie">the cookie ConnectSink gave</param>
		public void DisconnectSink(int Cookie)
		{
			lock (m_lock)
			{
				m_sinks.Remove(Cookie);
			}
		}

		/// <summary>
		/// Passes an event to the sinks connected for the resource, on the caller's thread.
		/// </summary>
		/// <param name="resourceName">the instrument's VISA resource name</param>
		/// <param name="eventCode">the event's code</param>
		internal static void Post(string resourceName, int eventCode)
		{
			List<IIviEventCallback> sinks = new List<IIviEventCallback>();
			lock (m_lock)
			{
				foreach (KeyValuePair<string, IIviEventCallback> sink in m_sinks.Values)
				{
					if (String.Equals(sink.Key, resourceName, StringComparison.OrdinalIgnoreCase))
					{
						sinks.Add(sink.Value);
					}
				}
			}
			foreach (IIviEventCallback sink in sinks)
			{
				sink.EventCallback(new IviEventEntry(eventCode));
			}
		}
	}
}
