/*
 * Keeps the application's list of USB instruments in step with what the discovery layer reports,
 * and tells listeners about changes through events. A window passes each Windows message to
 * ProcessMessage; a true result means the device count settled at a new value, after which names
 * from GetInstrumentResourceNames can be handed to EnumerateInstrument. EnumerateInstrument
 * compares those names with m_instruments using the uuid group of one shared regex, raises
 * removal, addition and change events, then disposes removed entries. Errors from any wrapped
 * instrument reach OnInstrumentError, which disconnects it and raises InstrumentErrorDetected. The
 * constructor starts ManagedWrapper and Dispose ends it.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using Agilent.TorvaRex.InstrumentDiscovery;
using System.Diagnostics;
using System.Threading;

namespace Agilent.TorvaRex.Application
{
    public class InstrumentManager:IDisposable
    {
        /// <summary>
        /// Carries the instrument an event is about; InstrumentChanged passes null here, so its
        /// handlers cannot rely on Instrument.
        /// </summary>
        public class EventArgs : System.EventArgs 
        {
            private IInstrument m_instrument = null;
            public EventArgs(IInstrument instrument) 
            {
                m_instrument = instrument;
            }

            public IInstrument Instrument
            {
                get
                {
                    return m_instrument;
                }
            }
        }

        public delegate void EventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised once per instrument EnumerateInstrument finds new, after the list already holds
        /// it.
        /// </summary>
        public event EventHandler InstrumentAdded = null;
        
        /// <summary>
        /// Raised once per vanished instrument, after it has left the list but before it is
        /// disconnected and disposed.
        /// </summary>
        public event EventHandler InstrumentRemoved = null;
        
        /// <summary>
        /// Raised at most once per EnumerateInstrument call, only when something was added or
        /// removed, and always with a null instrument.
        /// </summary>
        public event EventHandler InstrumentChanged = null;

        /// <summary>
        /// Raised from OnInstrumentError after the failing instrument has been disconnected.
        /// </summary>
        public event EventHandler InstrumentErrorDetected = null;

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Device count at the last accepted change; ProcessMessage compares each new count against
        /// it.
        /// </summary>
        private int m_noOfInstruments= 0;
        /// <summary>
        /// True while the next count increase should be held back; an increase is only accepted on
        /// its second notification.
        /// </summary>
        private bool m_ignoreMessage = true;
        private bool m_isDisposed = false;
        private System.Collections.ArrayList m_instruments = null;
        /// <summary>
        /// Pause in milliseconds after an accepted count change, so names are not read while a
        /// device is still configuring.
        /// </summary>
        private static int ProcessMessageDelay = 200;
        
        public InstrumentManager()
        {
            // Must run before any discovery call, including the count read below; Dispose pairs it
            // with mterminate.
            ManagedWrapper.minitialize();
            m_instruments = new System.Collections.ArrayList();
            // Seeds the baseline so only devices arriving or leaving after start-up count as
            // changes.
            m_noOfInstruments = InstrumentDiscovery.InstrumentDiscovery.GetNoOfInstruments(null);
        }

        /// <summary>
        /// Returns true only when the discovery layer handled the message and the count moved to a
        /// new value. Example: with a baseline of 1, the first message showing 2 devices returns
        /// false and clears m_ignoreMessage; the next one showing 2 moves the baseline to 2, sleeps
        /// and returns true. A drop, say from 2 to 1, is accepted on its first message.
        /// </summary>
        public bool ProcessMessage(ref Message m)
        {
            if (InstrumentDiscovery.InstrumentDiscovery.ProcessMessage(ref m))
            {
                int numInstruments = InstrumentDiscovery.InstrumentDiscovery.GetNoOfInstruments(null);
                bool instrumentAdded = (numInstruments > m_noOfInstruments);
                if (instrumentAdded)
                {
                    // The first notice of an increase is swallowed without moving the baseline, so
                    // the same increase is seen again on the next message.
                    if (m_ignoreMessage == true)
                    {
                        m_ignoreMessage = false;
                        return false;
                    }
                    // Re-arms the hold-back for the following increase.
                    m_ignoreMessage = true;                
                    m_noOfInstruments = numInstruments;

                    // Small delay for the Enumeration
                    // *** Waiting for a longer period so GetInstrumentResourceNames does not pickup incomplete configuration ***
                    Thread.Sleep(ProcessMessageDelay);                                        
                    return true;
                }
                else
                {
                    // Any non-increase re-arms the hold-back, so a pending increase must be seen
                    // twice again.
                    m_ignoreMessage = true;
                    if(numInstruments == m_noOfInstruments)
                    {
                        return false;
                    }
                    m_noOfInstruments = numInstruments;
                    Thread.Sleep(ProcessMessageDelay);
                    return true;
                }
            }
            return false;
        }

        public StringCollection GetInstrumentResourceNames()
        {
            Regex regex = new Regex(GetInstrumentResourceNamesRegex());
            StringCollection instrumentResourceNames = null;

            // The path is relative, so both the check and the launch use the current working
            // directory; without the file the discovery layer is queried directly.
            if (File.Exists("rf.exe") == false)
            {
                instrumentResourceNames = InstrumentDiscovery.InstrumentDiscovery.GetInstrumentResourceNames("USB?*INSTR");
            }
            else
            {
                // The pattern goes in on standard input and the reply is read as one ';'-separated
                // list.
                ProcessStartInfo psi = new ProcessStartInfo("rf.exe");
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                psi.ErrorDialog = false;
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;

                Process process = new Process();
                process.StartInfo = psi;
                process.Start();
                process.StandardInput.WriteLine("USB?*INSTR");

                // Reading all output before WaitForExit keeps the child from blocking on a full
                // output pipe.
                string strInstruments = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                string[] strResourceNames = strInstruments.Split(';');
                instrumentResourceNames = new StringCollection();
                foreach(string s in strResourceNames)
                {
                    instrumentResourceNames.Add(s);
                }
            }
            // Pieces that do not fit the regex are dropped here, so every returned name has the
            // uuid group EnumerateInstrument matches on.
            StringCollection filteredResourceNames = new StringCollection();
            foreach(string resourceName in instrumentResourceNames)
            {
                if (regex.Match(resourceName).Success)
                {
                    filteredResourceNames.Add(resourceName);
                }
            }
            return filteredResourceNames;
        }

        /// <summary>
        /// Compares by the regex's uuid group rather than the full name, so a tracked device
        /// reported under a differently suffixed name still counts as present. New names get an
        /// Instrument_NoThrow whose Error event feeds OnInstrumentError.
        /// </summary>
        public void EnumerateInstrument(StringCollection resourceNames)
        {
            System.Collections.ArrayList newInstruments = new System.Collections.ArrayList();
            System.Collections.ArrayList deletedInstruments = new System.Collections.ArrayList();
            Regex regex = new Regex(GetInstrumentResourceNamesRegex());
            foreach (string resourceName in resourceNames)
            {
                bool newInstrumentFound = true;
                Match matchResourceName = regex.Match(resourceName);
                foreach (IInstrument instrument in m_instruments)
                {
                    // An existing full name that starts with the new name's uuid part means the
                    // device is already tracked.
                    if (instrument.ResourceName.StartsWith(matchResourceName.Groups["uuid"].Value))
                    {
                        newInstrumentFound = false;
                        break;
                    }
                }

                // A constructor failure leaves the name out of the list, so a later enumeration
                // tries it again.
                try
                {
                    if (newInstrumentFound == true)
                    {
                        Instrument_NoThrow instrument = new Instrument_NoThrow(resourceName);
                        instrument.Error += new Instrument_NoThrow.EventHandler(OnInstrumentError);
                        newInstruments.Add(instrument);
                    }
                }
                catch (Exception)
                {
                }
            }
            // Second pass finds tracked instruments whose uuid no longer appears among the given
            // names.
            foreach (IInstrument instrument in m_instruments)
            {
                bool deletedInstrumentFound = true;
                foreach (string resourceName in resourceNames)
                {
                    Match matchResourceName = regex.Match(resourceName);
                    if (instrument.ResourceName.StartsWith(matchResourceName.Groups["uuid"].Value))
                    {
                        deletedInstrumentFound = false;
                        break;
                    }
                }
                if (deletedInstrumentFound == true)
                {
                    deletedInstruments.Add(instrument);
                }
            }
            // Changes are collected first and applied here because m_instruments cannot be
            // modified while the loops above enumerate it.
            m_instruments.AddRange(newInstruments);
            foreach (object deletedInstrument in deletedInstruments)
            {
                m_instruments.Remove(deletedInstrument);
            }

            // Events fire only after the list is updated, so handlers reading Instruments see the
            // new state.
            if (InstrumentRemoved != null)
            {
                foreach (IInstrument instrument in deletedInstruments)
                {
                    InstrumentRemoved(this, new EventArgs(instrument));
                }
            }

            if (InstrumentAdded != null)
            {
                foreach (IInstrument instrument in newInstruments)
                {
                    InstrumentAdded(this, new EventArgs(instrument));
                }
            }

            if (InstrumentChanged != null)
            {
                if (newInstruments.Count != 0 || deletedInstruments.Count != 0)
                {
                    InstrumentChanged(this, new EventArgs(null));
                }
            }

            // Cleanup comes last so InstrumentRemoved handlers still receive an undisposed
            // instrument.
            foreach (IInstrument deletedInstrument in deletedInstruments)
            {
                deletedInstrument.Disconnect();
                deletedInstrument.Dispose();
            }
        }

        /// <summary>
        /// Hands out the live list itself, so callers see later changes; it is null after Dispose.
        /// </summary>
        public System.Collections.ArrayList Instruments
        {
            get
            {
                return m_instruments;
            }
        }

        /// <summary>
        /// Regex to be used for Visa resource name
        /// </summary>
        /// <returns></returns>
        private string GetInstrumentResourceNamesRegex()
        {
            // Group uuid captures up to the '::' after the fourth field, e.g. from
            // 'USB0::2391::2328::X1::0::INSTR' it takes 'USB0::2391::2328::X1'. Each id is
            // accepted in decimal or hex form, such as 2391 and 0x0957.
            return @"(?<uuid>USB[0-9]*?::(2391|0x0957)::(2328|0x0918|2584|0x0A18|2840|0x0B18)::.*?)::.*?INSTR";
        }

        /// <summary>
        /// m_isDisposed makes repeat calls do nothing. With isDisposing true each instrument is
        /// disposed and the list dropped; subscribers are cleared and mterminate called either way.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (m_isDisposed == false)
            {
                m_isDisposed = true;
                if (isDisposing == true)
                {
                    foreach (IInstrument instrument in m_instruments)
                    {
                        instrument.Dispose();
                    }
                    m_instruments.Clear();
                    m_instruments = null;
                }
                InstrumentErrorDetected = null;
                InstrumentChanged = null;
                InstrumentRemoved = null;
                InstrumentAdded = null;
                ManagedWrapper.mterminate();
            }
        }

        /// <summary>
        /// sender is the Instrument_NoThrow that raised Error. It is disconnected before listeners
        /// hear of it and stays in m_instruments until an enumeration no longer reports it.
        /// </summary>
        private void OnInstrumentError(object sender, Instrument_NoThrow.EventArgs e)
        {
            IInstrument instrument = (IInstrument)sender;
            instrument.Disconnect();
            if (InstrumentErrorDetected != null)
            {
                InstrumentErrorDetected(this, new EventArgs(instrument));
            }
        }
    }
}
