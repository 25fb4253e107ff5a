/*
 * Wraps an Instrument so that device operations fail quietly: each guarded call first checks
 * IsConnected and returns 0, false or nothing when disconnected, and any Instrument.Exception is
 * caught, reported through the Error event and replaced by that same default. Exceptions of other
 * types are not caught and reach the caller. Connect, Disconnect, the two edge-detection wait
 * calls, the identity properties and Tag forward directly without this guard. The inner
 * instrument's Connected, Disconnecting and Disconnected events are re-raised with this wrapper as
 * sender, so subscribers see the object they hold.
 */
using System;
using Agilent.TorvaRex.InstrumentDiscovery;
using System.Threading;

namespace Agilent.TorvaRex.Application
{
    public class Instrument_NoThrow : IInstrument, IDisposable
    {
        /// <summary>
        /// Carries the Instrument.Exception caught by the wrapper, so Error handlers can inspect
        /// the cause.
        /// </summary>
        public class EventArgs : System.EventArgs 
        {
            private System.Exception m_exception = null;
            public EventArgs(System.Exception exception) 
            {
                m_exception = exception;
            }
            
            public System.Exception Exception
            {
                get
                {
                    return m_exception;
                }
            }
        }

        public delegate void EventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised inside the catch of a guarded member, before that member returns its default;
        /// with no subscribers the failure is silently dropped.
        /// </summary>
        public event EventHandler Error = null;

        /// <summary>
        /// Owned by this wrapper: created in the constructor, disposed in Dispose and then set to
        /// null.
        /// </summary>
        private Instrument m_instrument = null;
        /// <summary>
        /// The inner events are subscribed here for the wrapper's whole life; exceptions from the
        /// Instrument constructor propagate, and InstrumentManager catches them.
        /// </summary>
        public Instrument_NoThrow(string resourceName)
        {
            m_instrument = new Instrument(resourceName);
            m_instrument.Connected += new System.EventHandler(m_instrument_Connected);
            m_instrument.Disconnecting += new System.EventHandler(m_instrument_Disconnecting);
            m_instrument.Disconnected += new System.EventHandler(m_instrument_Disconnected);
        }
        /// <summary>
        /// Unguarded: exceptions from the inner Connect reach the caller and Error is not raised.
        /// </summary>
        public void Connect()
        {
            m_instrument.Connect();
        }

        /// <summary>
        /// Also unguarded; InstrumentManager calls it from its error handler and before disposing
        /// removed instruments.
        /// </summary>
        public void Disconnect()
        {
            m_instrument.Disconnect();
        }

        public bool IsConnected
        {
            get
            {
                return m_instrument.IsConnected;
            }
        }

        public bool IsRemote
        {
            get
            {
                return m_instrument.IsRemote;
            }
        }

        /// <summary>
        /// Does nothing while disconnected; a failure raises Error and is otherwise swallowed, so
        /// the caller cannot tell a failed write from a successful one.
        /// </summary>
        public void SetOutput(string repCapIdentifer, int output)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return;
                }
                m_instrument.SetOutput(repCapIdentifer, output);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
        }

        /// <summary>
        /// Returns 0 both when disconnected and when the query fails, so 0 alone does not prove the
        /// output reads 0; a failed query also raises Error.
        /// </summary>
        public int QueryOutput(string repCapIdentifer)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return 0;
                }
                return m_instrument.QueryOutput(repCapIdentifer);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
            return 0;
        }

        /// <summary>
        /// Same guard as QueryOutput: 0 means the input read 0, the device was disconnected, or the
        /// read failed and Error was raised.
        /// </summary>
        public int GetInput(string repCapIdentifer)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return 0;
                }
                return m_instrument.GetInput(repCapIdentifer);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
            return 0;
        }

        /// <summary>
        /// Skipped while disconnected; failures go to Error.
        /// </summary>
        public void SetEdgeDetectionState(string repCapIdentifer, EdgeDetectionPolarity polarity, int state)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return;
                }
                m_instrument.SetEdgeDetectionState(repCapIdentifer, polarity, state);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
        }

        /// <summary>
        /// 0 is returned for disconnected and failed reads as well as for a genuine 0 state.
        /// </summary>
        public int GetEdgeDetectionState(string repCapIdentifer, EdgeDetectionPolarity polarity)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return 0;
                }
                return m_instrument.GetEdgeDetectionState(repCapIdentifer, polarity);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
            return 0;
        }

        /// <summary>
        /// Both accessors share the guard: the getter reports false when disconnected or on
        /// failure, and the setter is dropped in those cases.
        /// </summary>
        public bool EdgeDetectionEnabled
        {
            get
            {
                try
                {
                    if (m_instrument.IsConnected == false)
                    {
                        return false;
                    }
                    return m_instrument.EdgeDetectionEnabled;
                }
                catch (Instrument.Exception e)
                {
                    if (Error != null)
                    {
                        Error(this, new EventArgs(e));
                    }
                }
                return false;
            }

            set
            {
                try
                {
                    if (m_instrument.IsConnected == false)
                    {
                        return;
                    }
                    m_instrument.EdgeDetectionEnabled = value;
                }
                catch (Instrument.Exception e)
                {
                    if (Error != null)
                    {
                        Error(this, new EventArgs(e));
                    }
                }
            }
        }
    
        /// <summary>
        /// Skipped while disconnected; a failed write raises Error.
        /// </summary>
        public void SetPowerupState(string repCapIdentifer, int state)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return;
                }
                m_instrument.SetPowerupState(repCapIdentifer, state);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
        }

        /// <summary>
        /// 0 stands for disconnected, failed or a real 0 state.
        /// </summary>
        public int GetPowerupState(string repCapIdentifer)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return 0;
                }
                return m_instrument.GetPowerupState(repCapIdentifer);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
            return 0;
        }

        /// <summary>
        /// Skipped while disconnected; a failed write raises Error.
        /// </summary>
        public void SetWatchdogState(string repCapIdentifer, int state)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return;
                }
                m_instrument.SetWatchdogState(repCapIdentifer, state);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
        }

        /// <summary>
        /// 0 stands for disconnected, failed or a real 0 state.
        /// </summary>
        public int GetWatchdogState(string repCapIdentifer)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return 0;
                }
                return m_instrument.GetWatchdogState(repCapIdentifer);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
            return 0;
        }

        /// <summary>
        /// The timeout is passed through unchanged; skipped while disconnected, failures go to
        /// Error.
        /// </summary>
        public void SetWatchdogTimeout(string repCapIdentifer, double timeout)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return;
                }
                m_instrument.SetWatchdogTimeout(repCapIdentifer, timeout);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
        }

        /// <summary>
        /// 0 is also the answer when disconnected or when the read fails, so it cannot be told
        /// apart from a real 0 timeout.
        /// </summary>
        public double GetWatchdogTimeout(string repCapIdentifer)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return 0;
                }
                return m_instrument.GetWatchdogTimeout(repCapIdentifer);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
            return 0;
        }

        /// <summary>
        /// Getter reports false when disconnected or on failure; the setter is dropped in those
        /// cases.
        /// </summary>
        public bool WatchdogEnabled
        {
            get
            {
                try
                {
                    if (m_instrument.IsConnected == false)
                    {
                        return false;
                    }
                    return m_instrument.WatchdogEnabled;
                }
                catch (Instrument.Exception e)
                {
                    if (Error != null)
                    {
                        Error(this, new EventArgs(e));
                    }
                }
                return false;
            }

            set
            {
                try
                {
                    if (m_instrument.IsConnected == false)
                    {
                        return;
                    }
                    m_instrument.WatchdogEnabled = value;
                }
                catch (Instrument.Exception e)
                {
                    if (Error != null)
                    {
                        Error(this, new EventArgs(e));
                    }
                }
            }
        }

        /// <summary>
        /// No reset is sent while disconnected; a failed reset raises Error.
        /// </summary>
        public void ResetWatchdog()
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return;
                }
                m_instrument.ResetWatchdog();
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
        }

        /// <summary>
        /// false is returned when disconnected or when the read fails, so a device that cannot be
        /// reached reports no timeout.
        /// </summary>
        public bool IsWatchdogTimeout
        {
            get
            {
                try
                {
                    if (m_instrument.IsConnected == false)
                    {
                        return false;
                    }
                    return m_instrument.IsWatchdogTimeout;
                }
                catch (Instrument.Exception e)
                {
                    if (Error != null)
                    {
                        Error(this, new EventArgs(e));
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Skipped while disconnected; a failed write raises Error.
        /// </summary>
        public void SetDigitalFilterInterval(double interval)
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return;
                }
                m_instrument.SetDigitalFilterInterval(interval);
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
        }

        /// <summary>
        /// 0 is returned when disconnected or on failure as well as for a real 0 interval.
        /// </summary>
        public double GetDigitalFilterInterval()
        {
            try
            {
                if (m_instrument.IsConnected == false)
                {
                    return 0;
                }
                return m_instrument.GetDigitalFilterInterval();
            }
            catch (Instrument.Exception e)
            {
                if (Error != null)
                {
                    Error(this, new EventArgs(e));
                }
            }
            return 0;
        }

        /// <summary>
        /// Getter reports false when disconnected or on failure; the setter is dropped in those
        /// cases.
        /// </summary>
        public bool DigitalFilterEnabled
        {
            get
            {
                try
                {
                    if (m_instrument.IsConnected == false)
                    {
                        return false;
                    }
                    return m_instrument.DigitalFilterEnabled;
                }
                catch (Instrument.Exception e)
                {
                    if (Error != null)
                    {
                        Error(this, new EventArgs(e));
                    }
                }
                return false;
            }

            set
            {
                try
                {
                    if (m_instrument.IsConnected == false)
                    {
                        return;
                    }
                    m_instrument.DigitalFilterEnabled = value;
                }
                catch (Instrument.Exception e)
                {
                    if (Error != null)
                    {
                        Error(this, new EventArgs(e));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the guarded members, it neither checks IsConnected nor catches
        /// Instrument.Exception, so both the result and any failure come straight from the inner
        /// instrument.
        /// </summary>
        public bool WaitForEdgeDetectionEvent(
            int timeout, out int[] inputStates)
        {
            return m_instrument.WaitForEdgeDetectionEvent(timeout, out inputStates);
        }

        /// <summary>
        /// Also unguarded; forwards straight to the inner instrument.
        /// </summary>
        public void AbortWaitForEdgeDetectionEvent()
        {
            m_instrument.AbortWaitForEdgeDetectionEvent();
        }

        /// <summary>
        /// Identity properties forward without the guard, so they are read even while disconnected;
        /// InstrumentManager matches instruments through ResourceName.
        /// </summary>
        public string ResourceName
        {
            get
            {
                return m_instrument.ResourceName;
            }
        }

        public string ModelNumber
        {
            get
            {
                return m_instrument.ModelNumber;
            }
        }
        public string SerialNumber
        {
            get
            {
                return m_instrument.SerialNumber;
            }
        }
        public int InputChannels
        {
            get
            {
                return m_instrument.InputChannels;
            }
        }
        public int OutputChannels
        {
            get
            {
                return m_instrument.OutputChannels;
            }
        }

        /// <summary>
        /// Stored on the inner instrument, not on the wrapper.
        /// </summary>
        public object Tag
        {
            get
            {
                return m_instrument.Tag;
            }

            set
            {
                m_instrument.Tag = value;
            }
        }
        /// <summary>
        /// The null check makes repeat calls do nothing. Subscribers to all four events are
        /// cleared, so the wrapper no longer holds references to them.
        /// </summary>
        public void Dispose()
        {
            if (m_instrument != null)
            {
                m_instrument.Dispose();
                m_instrument = null;
                Error = null;
                Disconnected = null;
                Disconnecting = null;
                Connected = null;
            }
        }

        /// <summary>
        /// Fed by the inner instrument through the handlers below.
        /// </summary>
        public event System.EventHandler Connected = null;

        public event System.EventHandler Disconnecting = null;

        public event System.EventHandler Disconnected = null;

        /// <summary>
        /// Forwards with this as sender so handlers receive the wrapper rather than the inner
        /// Instrument; the event args pass through unchanged.
        /// </summary>
        private void m_instrument_Connected(object sender, System.EventArgs e)
        {
            if (Connected != null)
            {
                Connected(this, e);
            }
        }

        /// <summary>
        /// Same forwarding as m_instrument_Connected, for the moment before a disconnect.
        /// </summary>
        private void m_instrument_Disconnecting(object sender, System.EventArgs e)
        {
            if (Disconnecting != null)
            {
                Disconnecting(this, e);
            }
        }

        /// <summary>
        /// Same forwarding, for the moment after a disconnect.
        /// </summary>
        private void m_instrument_Disconnected(object sender, System.EventArgs e)
        {
            if (Disconnected != null)
            {
                Disconnected(this, e);
            }
        }
    }
}
