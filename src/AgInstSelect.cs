/*
 * Runs a single-instance desktop program whose main window lists discovered instruments and opens
 * a diagnostics window for each chosen instrument. Main takes a named mutex. A second process only
 * signals a named event, and a background thread in the first process turns that signal into
 * re-showing and flashing the list window. One form class plays two roles through IImplementation:
 * the main list created by Main (WithoutContext), which lasts as long as the application, and
 * short-lived pickers created with a Context (WithContext) that hand their choice back to an
 * existing diagnostics window. Both roles share static state: the instrument manager, the list of
 * open diagnostics windows and the enumeration progress dialog, all created by the main form
 * first.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Configuration;
using Agilent.TorvaRex.UiControls;
using Agilent.TorvaRex.Win32;
using Agilent.TorvaRex.DriverWrapper;
using Agilent.TorvaRex.InstrumentDiscovery;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// The constructor fixes which role an instance plays: the parameterless one gives the main
	/// list, the Context one a picker. Every overridden event and button handler forwards to
	/// m_implementation.
	/// </summary>
	public class SelectInstrument : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_connectButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.ListView m_instrumentListListView;
		private System.Windows.Forms.ColumnHeader m_modelNumberColumnHeader;
		private System.Windows.Forms.ColumnHeader m_serialNumberColumnHeader;
		private System.Windows.Forms.Panel m_buttonsPanel;
		private System.Windows.Forms.Panel m_listViewPanel;
		private System.Windows.Forms.Panel m_spacerPanel1;
		private System.Windows.Forms.Button m_refreshButton;
		private System.Windows.Forms.Panel m_spacerPanel2;
		private System.Windows.Forms.ColumnHeader m_statusColumnHeader;
		private System.Windows.Forms.HelpProvider m_helpProvider;
		/// <summary>
		/// OnLoad starts this timer once, and its first tick stops it and starts an enumeration, so
		/// discovery begins only after the form has loaded.
		/// </summary>
		private System.Windows.Forms.Timer m_enumerateInstrumentTimer;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Both names are shared by every process that opens the same name, and Main uses them to
        /// keep one running instance and to wake it.
        /// </summary>
        private static System.Threading.Mutex SingleInstanceMutex = null;
        private static string SingleInstanceMutexName = "DFFF3335-CCD1-4510-AA02-847800BFFDBF";
        private static Event ActivateEvent = null;
        private static string ActivateEventName = "745A3353-B798-46E7-A2DE-1B2067107285";

		/// <summary>
		/// At most one picker is tracked. WithContext closes any previous picker before storing a
		/// new one, and clears this slot when the picker closes. Code that must reach the form the
		/// user sees prefers this one when it is non-null.
		/// </summary>
		private static SelectInstrument SelectInstrumentWithContext = null;
		private static SelectInstrument SelectInstrumentWithoutContext = null;

        /// <summary>
        /// Carries a diagnostics window that a picker should retarget to the chosen instrument
        /// instead of opening a new window.
        /// </summary>
        public class Context
		{
			private DIODiagnostics m_dioDiagnostics = null;

			public Context(DIODiagnostics dioDiagnostics)
			{
				m_dioDiagnostics = dioDiagnostics;
			}

			public DIODiagnostics DIODiagnosticsForInstrumentUpdate
			{
				get
				{
					return m_dioDiagnostics;
				}
			}
		}
		/// <summary>
		/// Used only by Main for the main form. It must run before any Context picker is made,
		/// because WithoutContext.Initialize creates the shared manager and window list.
		/// </summary>
		private SelectInstrument()
		{
            InitializeComponent();
            m_implementation = new WithoutContext(this);
            m_implementation.Initialize();
		}

		private Context m_context = null;
        private interface IImplementation
        {
            void Initialize();
            void Dispose();
            void OnLoad(EventArgs e);
            void WndProc(ref Message m, out bool callBaseWndProc);
            void OnClosing(CancelEventArgs e, out bool callBaseOnClosing);
            void OnCancelButtonClick(object sender, EventArgs e);
            void OnRefreshButtonClick(object sender, EventArgs e);
            void OpenDIODiagnostics(IInstrument instrument);
        }
        /// <summary>
        /// Role of the main form: it owns the activation thread and checks the driver on load.
        /// While any diagnostics window is open, it hides instead of closing, which keeps the
        /// process alive.
        /// </summary>
        private class WithoutContext : IImplementation
        {
            static private System.Version MinDriverVersion = new System.Version(1, 0, 0, 0);
            static private System.Version MaxDriverVersion = null;
            /// <summary>
            /// Polls the named event with a 1 ms timeout and passes each signal to Utility.Invoke
            /// with the form and ActivateSelf. It then resets the event so the next Set from
            /// another process is seen again. The loop has no exit condition: it ends only when an
            /// exception leaves it, such as the abort issued by Dispose, and the empty catch lets
            /// the thread finish quietly.
            /// </summary>
            private class ActivateRunner
            {
                private Event      m_activateEvent = null;
                private SelectInstrument m_self          = null;
                private MethodInvoker       m_activate = null;
                public ActivateRunner(Event        activateEvent, 
                                      SelectInstrument   self,
                                      MethodInvoker     activate)
                {
                    m_activateEvent = activateEvent;
                    m_self                  = self;
                    m_activate       = activate;
                }
                public void Run()
                {
                    try
                    {
                        while (true)
                        {
                            if (m_activateEvent.WaitOne(1))
                            {
                                Utility.Invoke(m_self, m_activate);
                                m_activateEvent.Reset();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            /// <summary>
            /// Created and started in OnLoad, then aborted and joined in Dispose.
            /// </summary>
            private System.Threading.Thread m_activateThread = null;
            /// <summary>
            /// Kept as one delegate instance so that OnInstrumentDisconnected can remove exactly
            /// the handler that ConnectInstrumentEvent added.
            /// </summary>
            private EventHandler            m_onInstrumentDisconnected = null;

            public WithoutContext(SelectInstrument selectInstrument)
            {
                SelectInstrumentWithoutContext = selectInstrument;
            }

            /// <summary>
            /// Creates the shared manager and window list before the splash screen is shown,
            /// because every later handler and any picker reads them.
            /// </summary>
            public void Initialize()
            {
                DIODiagnosticsWindows = new ArrayList();
                TheInstrumentManager = new InstrumentManager();
                TheInstrumentManager.InstrumentErrorDetected += new InstrumentManager.EventHandler(OnInstrumentErrorDetected);
                m_onInstrumentDisconnected = new EventHandler(OnInstrumentDisconnected);
                SplashScreen splashScreen = new SplashScreen();
                splashScreen.Interval = 2000;
                splashScreen.Display(SelectInstrumentWithoutContext);
            }

            public void Dispose()
            {
                if (m_activateThread != null)
                {
                    m_activateThread.Abort();
                    m_activateThread.Join();
                }
                if (DIODiagnosticsWindows != null)
                {
                    DIODiagnosticsWindows.Clear();
                }
            }

            /// <summary>
            /// The activation thread starts before the driver check. If the driver is unsupported
            /// the form closes, which ends Application.Run; otherwise the timer triggers the first
            /// enumeration.
            /// </summary>
            public void OnLoad(EventArgs e)
            {
                ActivateRunner runner = new ActivateRunner(ActivateEvent, SelectInstrumentWithoutContext, new MethodInvoker(ActivateSelf));
                m_activateThread = new System.Threading.Thread(new System.Threading.ThreadStart(runner.Run));
                m_activateThread.Priority = System.Threading.ThreadPriority.Lowest;
                m_activateThread.Start();
                if (CheckDriver())
                {
                    SelectInstrumentWithoutContext.m_enumerateInstrumentTimer.Start();
                }
                else
                {
                    SelectInstrumentWithoutContext.Close();
                }
            }

            /// <summary>
            /// When the instrument manager claims a window message, a re-enumeration starts on
            /// whichever form is current, and the message is not passed to the base form.
            /// </summary>
            public void WndProc(ref Message m, out bool callBase)
            {
                if (TheInstrumentManager.ProcessMessage(ref m))
                {
                    EnumerateInstrument();
                    callBase = false;
                }
                else
                {
                    callBase = true;
                }
            }

            /// <summary>
            /// While diagnostics windows are open, closing is cancelled and the form is only
            /// hidden, so the process and its shared state stay alive. OnDIODiagnosticsClosed later
            /// closes the form once the last window goes.
            /// </summary>
            public void OnClosing(CancelEventArgs e, out bool callBase)
            {
                if (CanClose())
                {
                    callBase = true;
                }
                else
                {
                    e.Cancel = true;
                    SelectInstrumentWithoutContext.Visible = false;
                    callBase = false;
                }
            }

            /// <summary>
            /// With no diagnostics windows open, Cancel calls OpenDIODiagnostics(null). The search
            /// loop then has nothing to scan, ConnectInstrumentEvent ignores null, and a
            /// diagnostics window with no instrument is opened. With windows open, the list is just
            /// hidden.
            /// </summary>
            public void OnCancelButtonClick(object sender, EventArgs e)
            {
                if (CanClose())
                {
                    OpenDIODiagnostics(null);
                }
                else
                {
                    SelectInstrumentWithoutContext.Visible = false;
                }
            }
            public void OnRefreshButtonClick(object sender, EventArgs e)
            {
                SelectInstrumentWithoutContext.EnumerateInstrument();
            }

            /// <summary>
            /// Matches open windows by ResourceName, so picking an instrument that already has a
            /// window reuses that window. A match is brought to front; otherwise a new window is
            /// subscribed, tracked and shown. Either way the list hides and the wait cursor set by
            /// the caller goes back to an arrow.
            /// </summary>
            public void OpenDIODiagnostics(IInstrument instrument)
            {
                DIODiagnostics alreadyOpenDIODiagnostics = null;
                foreach (DIODiagnostics dioDiagnostics in DIODiagnosticsWindows)
                {
                    if (dioDiagnostics.Instrument != null && dioDiagnostics.Instrument.ResourceName == instrument.ResourceName)
                    {
                        alreadyOpenDIODiagnostics = dioDiagnostics;
                        break;
                    }
                }
                if (alreadyOpenDIODiagnostics != null)
                {
                    alreadyOpenDIODiagnostics.BringToFront();
                }
                else
                {
                    ConnectInstrumentEvent(instrument);
                    DIODiagnostics dioDiagnostics = new DIODiagnostics(instrument);
                    DIODiagnosticsWindows.Add(dioDiagnostics);
                    // Registered so that a closed window leaves DIODiagnosticsWindows, which is
                    // what lets CanClose become true.
                    dioDiagnostics.Closed += new EventHandler(OnDIODiagnosticsClosed);
                    dioDiagnostics.Show();
                }
                SelectInstrumentWithoutContext.Visible = false;
                SelectInstrumentWithoutContext.Cursor = Cursors.Arrow;
            }

            public void ConnectInstrumentEvent(IInstrument instrument)
            {
                if (instrument != null)
                {
                    instrument.Disconnected += m_onInstrumentDisconnected;
                }
            }
            private bool CheckDriver()
            {
                // Make sure that the driver is supported.
                try
                {
                    char[] buf = new char[256];
                    int rc = torvarex.torvarex_GetAttributeViString(0, "", (uint)torvarex.TORVAREX_ATTR_SPECIFIC_DRIVER_REVISION, buf.Length, buf);
                    if (rc < 0)
                    {
                        ResourceManager rm = new ResourceManager("Agilent.TorvaRex.Application.StringTable", GetType().Assembly);
                        System.Version version = new System.Version(0, 0, 0, 0);
                        string text = rm.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.3") + " " + version.ToString();
                        text = rm.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.2") + "\n\n" + text;
                        MessageBox.Show(SelectInstrumentWithoutContext, text, rm.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.1"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    bool okay = true;
                    ResourceManager resourceManager = new ResourceManager("Agilent.TorvaRex.Application.StringTable", GetType().Assembly);
			        System.Version driverVersion = new System.Version(new String(buf));
			        string message = resourceManager.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.3") + " " + driverVersion.ToString();
        			
			        if (MinDriverVersion != null && driverVersion < MinDriverVersion)
			        {
				        message += "\n";
				        message = message + resourceManager.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.4") + " " + MinDriverVersion.ToString();
				        okay = false;
			        }
			        if (MaxDriverVersion != null && driverVersion > MaxDriverVersion)
			        {
				        message += "\n";
				        message = message + resourceManager.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.5") + " " + MaxDriverVersion.ToString();
				        okay = false;
			        }
			        if (!okay)
			        {
				        message = resourceManager.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.2") + "\n\n" + message;
				        MessageBox.Show(SelectInstrumentWithoutContext, message, resourceManager.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.1"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
			        }
			        return okay;
                }
                catch
                {
					ResourceManager rm = new ResourceManager("Agilent.TorvaRex.Application.StringTable", GetType().Assembly);
					System.Version version = new System.Version(0, 0, 0, 0);
					string text = rm.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.3") + " " + version.ToString();
					text = rm.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.2") + "\n\n" + text;
					MessageBox.Show(SelectInstrumentWithoutContext, text, rm.GetString("SelectInstrument.WithoutContext.CheckDriver.Text.1"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
                }
            }

            /// <summary>
            /// Sends the request to the picker when one exists, since that is the form in view;
            /// otherwise to the main form.
            /// </summary>
            private void EnumerateInstrument()
            {
                if (SelectInstrumentWithContext != null)
                {
                    SelectInstrumentWithContext.EnumerateInstrument();
                }
                else
                {
                    SelectInstrumentWithoutContext.EnumerateInstrument();
                }
            }

			/// <summary>
			/// Called when another process signals. A hidden form is shown, raised and refreshed,
			/// and then its window flashes. With FLASHW_ALL | FLASHW_TIMERNOFG and uCount 0,
			/// Windows flashes the caption and taskbar button until the window comes to the
			/// foreground.
			/// </summary>
			private void ActivateSelf()
			{
                SelectInstrument form = SelectInstrumentWithContext != null ? SelectInstrumentWithContext : SelectInstrumentWithoutContext;
                if (form.Visible == false)
                {
					form.Visible = true;
					form.BringToFront();
                    form.UpdateInstrumentList();
				}
                Win32.FLASHWINFO flashWinInfo = new Win32.FLASHWINFO();
			    // FlashWindowEx requires cbSize to hold the marshalled size of the structure.
			    flashWinInfo.cbSize = (UInt32)Marshal.SizeOf(flashWinInfo);
			    flashWinInfo.hwnd = form.Handle;
			    flashWinInfo.dwFlags = Win32.FLASHWINFOflags.FLASHW_ALL | Win32.FLASHWINFOflags.FLASHW_TIMERNOFG;
			    flashWinInfo.uCount = 0;
			    flashWinInfo.dwTimeout = 0;
			    Win32.API.FlashWindowEx(ref flashWinInfo);
			}

			/// <summary>
			/// Closing the last diagnostics window while the list is hidden closes the main form,
			/// which ends Application.Run.
			/// </summary>
			private void OnDIODiagnosticsClosed(object sender, EventArgs e)
			{
				DIODiagnosticsWindows.Remove(sender);
				if (!SelectInstrumentWithoutContext.Visible)
				{
                    if (CanClose())
                    {
                        SelectInstrumentWithoutContext.Close();
                    }
				}
			}

            /// <summary>
            /// Fires once per subscription: the handler removes itself, and the instrument is
            /// subscribed again only when it is opened again.
            /// </summary>
            private void OnInstrumentDisconnected(object sender, EventArgs e)
            {
                IInstrument instrument = (IInstrument)sender;
                instrument.Disconnected -= m_onInstrumentDisconnected;
                if (SelectInstrumentWithContext != null)
                {
                    SelectInstrumentWithContext.UpdateInstrumentList();
                }
                else
                {
                    SelectInstrumentWithoutContext.UpdateInstrumentList();
                }
            }
            /// <summary>
            /// Only errors from remote instruments cause a re-enumeration here.
            /// </summary>
            private void OnInstrumentErrorDetected(object sender, InstrumentManager.EventArgs e)
            {
                if (e.Instrument.IsRemote)
                {
                    EnumerateInstrument();
                }
            }

            /// <summary>
            /// The main form may close only when no diagnostics windows remain.
            /// </summary>
            private bool CanClose()
			{
				return (DIODiagnosticsWindows.Count == 0);
			}
        }
        /// <summary>
        /// Role of a picker opened for an existing diagnostics window. It never owns the activation
        /// thread or the driver check, and its chosen action runs only when it is disposed, after
        /// it has closed.
        /// </summary>
        private class WithContext : IImplementation
        {
            /// <summary>
            /// Deferred action chosen by OpenDIODiagnostics and run from Dispose. It stays null
            /// when the choice was handed to the main form.
            /// </summary>
            private MethodInvoker m_onDispose = null;
            private DIODiagnostics m_openedDIODiagnostics = null;
            private IInstrument m_instrument = null;

            /// <summary>
            /// Replacing any earlier picker keeps at most one in SelectInstrumentWithContext.
            /// </summary>
            public WithContext(SelectInstrument selectInstrument)
            {
                if (SelectInstrumentWithContext != null)
                {
                    SelectInstrumentWithContext.Close();
                }
                SelectInstrumentWithContext = selectInstrument;
            }

            /// <summary>
            /// Hides the main list so that only the picker shows. This needs the main form to exist
            /// already.
            /// </summary>
            public void Initialize()
            {
                if (SelectInstrumentWithoutContext.Visible)
                {
                    SelectInstrumentWithoutContext.Visible = false;
                }
            }

            public void Dispose()
            {
                if (m_onDispose != null)
                {
                    m_onDispose();
                }
            }

            public void OnLoad(EventArgs e)
            {
                SelectInstrumentWithContext.m_enumerateInstrumentTimer.Start();
            }

            public void WndProc(ref Message m, out bool callBase)
            {
                callBase = true;
            }

            /// <summary>
            /// Clears the static slot before closing, so that EnumerateInstrument, ActivateSelf and
            /// OnInstrumentDisconnected fall back to the main form.
            /// </summary>
            public void OnClosing(CancelEventArgs e, out bool callBase)
            {
                SelectInstrumentWithContext = null;
                callBase = true;
            }
            public void OnCancelButtonClick(object sender, EventArgs e)
            {
                SelectInstrumentWithContext.Close();
            }
            public void OnRefreshButtonClick(object sender, EventArgs e)
            {
                SelectInstrumentWithContext.EnumerateInstrument();
            }
            /// <summary>
            /// Has three outcomes. If the instrument already has a window, that window is brought
            /// forward. Otherwise, if a Context was given, its diagnostics window is retargeted to
            /// the instrument. Otherwise a new window is opened through the main form's
            /// implementation. The first two outcomes run later from Dispose, and the picker closes
            /// in every case.
            /// </summary>
            public void OpenDIODiagnostics(IInstrument instrument)
            {
                m_instrument = instrument;
                foreach (DIODiagnostics dioDiagnostics in DIODiagnosticsWindows)
                {
                    if (dioDiagnostics.Instrument != null && dioDiagnostics.Instrument.ResourceName == instrument.ResourceName)
                    {
                        m_openedDIODiagnostics = dioDiagnostics;
                        break;
                    }
                }
                if (m_openedDIODiagnostics != null)
                {
                    m_onDispose = new MethodInvoker(BringToFront);
                }
                else if (SelectInstrumentWithContext.m_context != null)
                {
                    m_openedDIODiagnostics = SelectInstrumentWithContext.m_context.DIODiagnosticsForInstrumentUpdate;
                    m_onDispose = new MethodInvoker(UpdateInstrument);
                }
                else
                {
                    SelectInstrumentWithoutContext.m_implementation.OpenDIODiagnostics(instrument);
                }
                SelectInstrumentWithContext.Close();
            }

            private void BringToFront()
            {
                m_openedDIODiagnostics.BringToFront();
            }

            /// <summary>
            /// Retargets the window, then subscribes the main form's disconnect handler, which
            /// needs the cast to WithoutContext.
            /// </summary>
            private void UpdateInstrument()
            {
                m_openedDIODiagnostics.Instrument = m_instrument;
                SelectInstrument.WithoutContext withoutContext = (SelectInstrument.WithoutContext)SelectInstrumentWithoutContext.m_implementation;
                withoutContext.ConnectInstrumentEvent(m_instrument);
            }

        }

		/// <summary>
		/// Creates a picker; Initialize then hides the main list.
		/// </summary>
		public SelectInstrument(Context context)
		{
            InitializeComponent();
            m_context = context;
            m_implementation = new WithContext(this);
            m_implementation.Initialize();
		}

        /// <summary>
        /// The implementation is disposed after the components, so for a picker the deferred action
        /// runs as part of disposing the closed form.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
				m_implementation.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectInstrument));
            this.m_connectButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_instrumentListListView = new System.Windows.Forms.ListView();
            this.m_modelNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_serialNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_statusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_buttonsPanel = new System.Windows.Forms.Panel();
            this.m_refreshButton = new System.Windows.Forms.Button();
            this.m_spacerPanel2 = new System.Windows.Forms.Panel();
            this.m_spacerPanel1 = new System.Windows.Forms.Panel();
            this.m_listViewPanel = new System.Windows.Forms.Panel();
            this.m_helpProvider = new System.Windows.Forms.HelpProvider();
            this.m_enumerateInstrumentTimer = new System.Windows.Forms.Timer(this.components);
            this.m_buttonsPanel.SuspendLayout();
            this.m_listViewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_connectButton
            // 
            this.m_connectButton.AccessibleDescription = resources.GetString("m_connectButton.AccessibleDescription");
            this.m_connectButton.AccessibleName = resources.GetString("m_connectButton.AccessibleName");
            this.m_connectButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_connectButton.Anchor")));
            this.m_connectButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_connectButton.BackgroundImage")));
            this.m_connectButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_connectButton.Dock")));
            this.m_connectButton.Enabled = ((bool)(resources.GetObject("m_connectButton.Enabled")));
            this.m_connectButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_connectButton.FlatStyle")));
            this.m_connectButton.Font = ((System.Drawing.Font)(resources.GetObject("m_connectButton.Font")));
            this.m_helpProvider.SetHelpKeyword(this.m_connectButton, resources.GetString("m_connectButton.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_connectButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_connectButton.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_connectButton, resources.GetString("m_connectButton.HelpString"));
            this.m_connectButton.Image = ((System.Drawing.Image)(resources.GetObject("m_connectButton.Image")));
            this.m_connectButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_connectButton.ImageAlign")));
            this.m_connectButton.ImageIndex = ((int)(resources.GetObject("m_connectButton.ImageIndex")));
            this.m_connectButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_connectButton.ImeMode")));
            this.m_connectButton.Location = ((System.Drawing.Point)(resources.GetObject("m_connectButton.Location")));
            this.m_connectButton.Name = "m_connectButton";
            this.m_connectButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_connectButton.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_connectButton, ((bool)(resources.GetObject("m_connectButton.ShowHelp"))));
            this.m_connectButton.Size = ((System.Drawing.Size)(resources.GetObject("m_connectButton.Size")));
            this.m_connectButton.TabIndex = ((int)(resources.GetObject("m_connectButton.TabIndex")));
            this.m_connectButton.Text = resources.GetString("m_connectButton.Text");
            this.m_connectButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_connectButton.TextAlign")));
            this.m_connectButton.Visible = ((bool)(resources.GetObject("m_connectButton.Visible")));
            this.m_connectButton.Click += new System.EventHandler(this.m_connectButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.AccessibleDescription = resources.GetString("m_cancelButton.AccessibleDescription");
            this.m_cancelButton.AccessibleName = resources.GetString("m_cancelButton.AccessibleName");
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancelButton.Anchor")));
            this.m_cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.BackgroundImage")));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancelButton.Dock")));
            this.m_cancelButton.Enabled = ((bool)(resources.GetObject("m_cancelButton.Enabled")));
            this.m_cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancelButton.FlatStyle")));
            this.m_cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("m_cancelButton.Font")));
            this.m_helpProvider.SetHelpKeyword(this.m_cancelButton, resources.GetString("m_cancelButton.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_cancelButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_cancelButton.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_cancelButton, resources.GetString("m_cancelButton.HelpString"));
            this.m_cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.Image")));
            this.m_cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.ImageAlign")));
            this.m_cancelButton.ImageIndex = ((int)(resources.GetObject("m_cancelButton.ImageIndex")));
            this.m_cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancelButton.ImeMode")));
            this.m_cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("m_cancelButton.Location")));
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancelButton.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            this.m_cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("m_cancelButton.Size")));
            this.m_cancelButton.TabIndex = ((int)(resources.GetObject("m_cancelButton.TabIndex")));
            this.m_cancelButton.Text = resources.GetString("m_cancelButton.Text");
            this.m_cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.TextAlign")));
            this.m_cancelButton.Visible = ((bool)(resources.GetObject("m_cancelButton.Visible")));
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_instrumentListListView
            // 
            this.m_instrumentListListView.AccessibleDescription = resources.GetString("m_instrumentListListView.AccessibleDescription");
            this.m_instrumentListListView.AccessibleName = resources.GetString("m_instrumentListListView.AccessibleName");
            this.m_instrumentListListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_instrumentListListView.Alignment")));
            this.m_instrumentListListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_instrumentListListView.Anchor")));
            this.m_instrumentListListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_instrumentListListView.BackgroundImage")));
            this.m_instrumentListListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_modelNumberColumnHeader,
            this.m_serialNumberColumnHeader,
            this.m_statusColumnHeader});
            this.m_instrumentListListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_instrumentListListView.Dock")));
            this.m_instrumentListListView.Enabled = ((bool)(resources.GetObject("m_instrumentListListView.Enabled")));
            this.m_instrumentListListView.Font = ((System.Drawing.Font)(resources.GetObject("m_instrumentListListView.Font")));
            this.m_instrumentListListView.FullRowSelect = true;
            this.m_instrumentListListView.GridLines = true;
            this.m_helpProvider.SetHelpKeyword(this.m_instrumentListListView, resources.GetString("m_instrumentListListView.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_instrumentListListView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_instrumentListListView.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_instrumentListListView, resources.GetString("m_instrumentListListView.HelpString"));
            this.m_instrumentListListView.HideSelection = false;
            this.m_instrumentListListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_instrumentListListView.ImeMode")));
            this.m_instrumentListListView.LabelWrap = ((bool)(resources.GetObject("m_instrumentListListView.LabelWrap")));
            this.m_instrumentListListView.Location = ((System.Drawing.Point)(resources.GetObject("m_instrumentListListView.Location")));
            this.m_instrumentListListView.MultiSelect = false;
            this.m_instrumentListListView.Name = "m_instrumentListListView";
            this.m_instrumentListListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_instrumentListListView.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_instrumentListListView, ((bool)(resources.GetObject("m_instrumentListListView.ShowHelp"))));
            this.m_instrumentListListView.Size = ((System.Drawing.Size)(resources.GetObject("m_instrumentListListView.Size")));
            this.m_instrumentListListView.TabIndex = ((int)(resources.GetObject("m_instrumentListListView.TabIndex")));
            this.m_instrumentListListView.Text = resources.GetString("m_instrumentListListView.Text");
            this.m_instrumentListListView.View = System.Windows.Forms.View.Details;
            this.m_instrumentListListView.Visible = ((bool)(resources.GetObject("m_instrumentListListView.Visible")));
            this.m_instrumentListListView.DoubleClick += new System.EventHandler(this.m_instrumentListListView_DoubleClick);
            this.m_instrumentListListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_instrumentListListView_ColumnClick);
            this.m_instrumentListListView.SelectedIndexChanged += new System.EventHandler(this.m_instrumentListListView_SelectedIndexChanged);
            // 
            // m_modelNumberColumnHeader
            // 
            this.m_modelNumberColumnHeader.Text = resources.GetString("m_modelNumberColumnHeader.Text");
            this.m_modelNumberColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_modelNumberColumnHeader.TextAlign")));
            this.m_modelNumberColumnHeader.Width = ((int)(resources.GetObject("m_modelNumberColumnHeader.Width")));
            // 
            // m_serialNumberColumnHeader
            // 
            this.m_serialNumberColumnHeader.Text = resources.GetString("m_serialNumberColumnHeader.Text");
            this.m_serialNumberColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_serialNumberColumnHeader.TextAlign")));
            this.m_serialNumberColumnHeader.Width = ((int)(resources.GetObject("m_serialNumberColumnHeader.Width")));
            // 
            // m_statusColumnHeader
            // 
            this.m_statusColumnHeader.Text = resources.GetString("m_statusColumnHeader.Text");
            this.m_statusColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_statusColumnHeader.TextAlign")));
            this.m_statusColumnHeader.Width = ((int)(resources.GetObject("m_statusColumnHeader.Width")));
            // 
            // m_buttonsPanel
            // 
            this.m_buttonsPanel.AccessibleDescription = resources.GetString("m_buttonsPanel.AccessibleDescription");
            this.m_buttonsPanel.AccessibleName = resources.GetString("m_buttonsPanel.AccessibleName");
            this.m_buttonsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonsPanel.Anchor")));
            this.m_buttonsPanel.AutoScroll = ((bool)(resources.GetObject("m_buttonsPanel.AutoScroll")));
            this.m_buttonsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_buttonsPanel.AutoScrollMargin")));
            this.m_buttonsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_buttonsPanel.AutoScrollMinSize")));
            this.m_buttonsPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_buttonsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonsPanel.BackgroundImage")));
            this.m_buttonsPanel.Controls.Add(this.m_refreshButton);
            this.m_buttonsPanel.Controls.Add(this.m_spacerPanel2);
            this.m_buttonsPanel.Controls.Add(this.m_connectButton);
            this.m_buttonsPanel.Controls.Add(this.m_spacerPanel1);
            this.m_buttonsPanel.Controls.Add(this.m_cancelButton);
            this.m_buttonsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonsPanel.Dock")));
            this.m_buttonsPanel.DockPadding.Bottom = 10;
            this.m_buttonsPanel.DockPadding.Left = 15;
            this.m_buttonsPanel.DockPadding.Right = 15;
            this.m_buttonsPanel.DockPadding.Top = 13;
            this.m_buttonsPanel.Enabled = ((bool)(resources.GetObject("m_buttonsPanel.Enabled")));
            this.m_buttonsPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonsPanel.Font")));
            this.m_helpProvider.SetHelpKeyword(this.m_buttonsPanel, resources.GetString("m_buttonsPanel.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_buttonsPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_buttonsPanel.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_buttonsPanel, resources.GetString("m_buttonsPanel.HelpString"));
            this.m_buttonsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonsPanel.ImeMode")));
            this.m_buttonsPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonsPanel.Location")));
            this.m_buttonsPanel.Name = "m_buttonsPanel";
            this.m_buttonsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonsPanel.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_buttonsPanel, ((bool)(resources.GetObject("m_buttonsPanel.ShowHelp"))));
            this.m_buttonsPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonsPanel.Size")));
            this.m_buttonsPanel.TabIndex = ((int)(resources.GetObject("m_buttonsPanel.TabIndex")));
            this.m_buttonsPanel.Text = resources.GetString("m_buttonsPanel.Text");
            this.m_buttonsPanel.Visible = ((bool)(resources.GetObject("m_buttonsPanel.Visible")));
            // 
            // m_refreshButton
            // 
            this.m_refreshButton.AccessibleDescription = resources.GetString("m_refreshButton.AccessibleDescription");
            this.m_refreshButton.AccessibleName = resources.GetString("m_refreshButton.AccessibleName");
            this.m_refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_refreshButton.Anchor")));
            this.m_refreshButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_refreshButton.BackgroundImage")));
            this.m_refreshButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_refreshButton.Dock")));
            this.m_refreshButton.Enabled = ((bool)(resources.GetObject("m_refreshButton.Enabled")));
            this.m_refreshButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_refreshButton.FlatStyle")));
            this.m_refreshButton.Font = ((System.Drawing.Font)(resources.GetObject("m_refreshButton.Font")));
            this.m_helpProvider.SetHelpKeyword(this.m_refreshButton, resources.GetString("m_refreshButton.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_refreshButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_refreshButton.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_refreshButton, resources.GetString("m_refreshButton.HelpString"));
            this.m_refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("m_refreshButton.Image")));
            this.m_refreshButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_refreshButton.ImageAlign")));
            this.m_refreshButton.ImageIndex = ((int)(resources.GetObject("m_refreshButton.ImageIndex")));
            this.m_refreshButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_refreshButton.ImeMode")));
            this.m_refreshButton.Location = ((System.Drawing.Point)(resources.GetObject("m_refreshButton.Location")));
            this.m_refreshButton.Name = "m_refreshButton";
            this.m_refreshButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_refreshButton.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_refreshButton, ((bool)(resources.GetObject("m_refreshButton.ShowHelp"))));
            this.m_refreshButton.Size = ((System.Drawing.Size)(resources.GetObject("m_refreshButton.Size")));
            this.m_refreshButton.TabIndex = ((int)(resources.GetObject("m_refreshButton.TabIndex")));
            this.m_refreshButton.Text = resources.GetString("m_refreshButton.Text");
            this.m_refreshButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_refreshButton.TextAlign")));
            this.m_refreshButton.Visible = ((bool)(resources.GetObject("m_refreshButton.Visible")));
            this.m_refreshButton.Click += new System.EventHandler(this.m_refreshButton_Click);
            // 
            // m_spacerPanel2
            // 
            this.m_spacerPanel2.AccessibleDescription = resources.GetString("m_spacerPanel2.AccessibleDescription");
            this.m_spacerPanel2.AccessibleName = resources.GetString("m_spacerPanel2.AccessibleName");
            this.m_spacerPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_spacerPanel2.Anchor")));
            this.m_spacerPanel2.AutoScroll = ((bool)(resources.GetObject("m_spacerPanel2.AutoScroll")));
            this.m_spacerPanel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_spacerPanel2.AutoScrollMargin")));
            this.m_spacerPanel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_spacerPanel2.AutoScrollMinSize")));
            this.m_spacerPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_spacerPanel2.BackgroundImage")));
            this.m_spacerPanel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_spacerPanel2.Dock")));
            this.m_spacerPanel2.Enabled = ((bool)(resources.GetObject("m_spacerPanel2.Enabled")));
            this.m_spacerPanel2.Font = ((System.Drawing.Font)(resources.GetObject("m_spacerPanel2.Font")));
            this.m_helpProvider.SetHelpKeyword(this.m_spacerPanel2, resources.GetString("m_spacerPanel2.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_spacerPanel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_spacerPanel2.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_spacerPanel2, resources.GetString("m_spacerPanel2.HelpString"));
            this.m_spacerPanel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_spacerPanel2.ImeMode")));
            this.m_spacerPanel2.Location = ((System.Drawing.Point)(resources.GetObject("m_spacerPanel2.Location")));
            this.m_spacerPanel2.Name = "m_spacerPanel2";
            this.m_spacerPanel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_spacerPanel2.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_spacerPanel2, ((bool)(resources.GetObject("m_spacerPanel2.ShowHelp"))));
            this.m_spacerPanel2.Size = ((System.Drawing.Size)(resources.GetObject("m_spacerPanel2.Size")));
            this.m_spacerPanel2.TabIndex = ((int)(resources.GetObject("m_spacerPanel2.TabIndex")));
            this.m_spacerPanel2.Text = resources.GetString("m_spacerPanel2.Text");
            this.m_spacerPanel2.Visible = ((bool)(resources.GetObject("m_spacerPanel2.Visible")));
            // 
            // m_spacerPanel1
            // 
            this.m_spacerPanel1.AccessibleDescription = resources.GetString("m_spacerPanel1.AccessibleDescription");
            this.m_spacerPanel1.AccessibleName = resources.GetString("m_spacerPanel1.AccessibleName");
            this.m_spacerPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_spacerPanel1.Anchor")));
            this.m_spacerPanel1.AutoScroll = ((bool)(resources.GetObject("m_spacerPanel1.AutoScroll")));
            this.m_spacerPanel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_spacerPanel1.AutoScrollMargin")));
            this.m_spacerPanel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_spacerPanel1.AutoScrollMinSize")));
            this.m_spacerPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_spacerPanel1.BackgroundImage")));
            this.m_spacerPanel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_spacerPanel1.Dock")));
            this.m_spacerPanel1.Enabled = ((bool)(resources.GetObject("m_spacerPanel1.Enabled")));
            this.m_spacerPanel1.Font = ((System.Drawing.Font)(resources.GetObject("m_spacerPanel1.Font")));
            this.m_helpProvider.SetHelpKeyword(this.m_spacerPanel1, resources.GetString("m_spacerPanel1.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_spacerPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_spacerPanel1.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_spacerPanel1, resources.GetString("m_spacerPanel1.HelpString"));
            this.m_spacerPanel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_spacerPanel1.ImeMode")));
            this.m_spacerPanel1.Location = ((System.Drawing.Point)(resources.GetObject("m_spacerPanel1.Location")));
            this.m_spacerPanel1.Name = "m_spacerPanel1";
            this.m_spacerPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_spacerPanel1.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_spacerPanel1, ((bool)(resources.GetObject("m_spacerPanel1.ShowHelp"))));
            this.m_spacerPanel1.Size = ((System.Drawing.Size)(resources.GetObject("m_spacerPanel1.Size")));
            this.m_spacerPanel1.TabIndex = ((int)(resources.GetObject("m_spacerPanel1.TabIndex")));
            this.m_spacerPanel1.Text = resources.GetString("m_spacerPanel1.Text");
            this.m_spacerPanel1.Visible = ((bool)(resources.GetObject("m_spacerPanel1.Visible")));
            // 
            // m_listViewPanel
            // 
            this.m_listViewPanel.AccessibleDescription = resources.GetString("m_listViewPanel.AccessibleDescription");
            this.m_listViewPanel.AccessibleName = resources.GetString("m_listViewPanel.AccessibleName");
            this.m_listViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_listViewPanel.Anchor")));
            this.m_listViewPanel.AutoScroll = ((bool)(resources.GetObject("m_listViewPanel.AutoScroll")));
            this.m_listViewPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_listViewPanel.AutoScrollMargin")));
            this.m_listViewPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_listViewPanel.AutoScrollMinSize")));
            this.m_listViewPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_listViewPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_listViewPanel.BackgroundImage")));
            this.m_listViewPanel.Controls.Add(this.m_instrumentListListView);
            this.m_listViewPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_listViewPanel.Dock")));
            this.m_listViewPanel.DockPadding.Left = 10;
            this.m_listViewPanel.DockPadding.Right = 10;
            this.m_listViewPanel.DockPadding.Top = 10;
            this.m_listViewPanel.Enabled = ((bool)(resources.GetObject("m_listViewPanel.Enabled")));
            this.m_listViewPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_listViewPanel.Font")));
            this.m_helpProvider.SetHelpKeyword(this.m_listViewPanel, resources.GetString("m_listViewPanel.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this.m_listViewPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_listViewPanel.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this.m_listViewPanel, resources.GetString("m_listViewPanel.HelpString"));
            this.m_listViewPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_listViewPanel.ImeMode")));
            this.m_listViewPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_listViewPanel.Location")));
            this.m_listViewPanel.Name = "m_listViewPanel";
            this.m_listViewPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_listViewPanel.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this.m_listViewPanel, ((bool)(resources.GetObject("m_listViewPanel.ShowHelp"))));
            this.m_listViewPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_listViewPanel.Size")));
            this.m_listViewPanel.TabIndex = ((int)(resources.GetObject("m_listViewPanel.TabIndex")));
            this.m_listViewPanel.Text = resources.GetString("m_listViewPanel.Text");
            this.m_listViewPanel.Visible = ((bool)(resources.GetObject("m_listViewPanel.Visible")));
            // 
            // m_helpProvider
            // 
            this.m_helpProvider.HelpNamespace = resources.GetString("m_helpProvider.HelpNamespace");
            // 
            // m_enumerateInstrumentTimer
            // 
            this.m_enumerateInstrumentTimer.Tick += new System.EventHandler(this.m_enumerateInstrumentTimer_Tick);
            // 
            // SelectInstrument
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_listViewPanel);
            this.Controls.Add(this.m_buttonsPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.m_helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.m_helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SelectInstrument";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.m_helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.m_buttonsPanel.ResumeLayout(false);
            this.m_listViewPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Shared by both roles and assigned by WithoutContext.Initialize.
        /// TheEnumerateInstrumentProgress is non-null only while an enumeration dialog is open.
        /// </summary>
        private static InstrumentManager TheInstrumentManager = null;
		private static EnumerateInstrumentProgress TheEnumerateInstrumentProgress = null;
		private static ArrayList DIODiagnosticsWindows = null;
        /// <summary>
        /// Set by the constructor and never replaced.
        /// </summary>
        private IImplementation m_implementation = null;

		[STAThread]
		static void Main()
		{
            // The first process to own the mutex runs the UI. Any later process only sets the
            // event so the running instance shows itself, then returns.
            SingleInstanceMutex = new System.Threading.Mutex(false, SingleInstanceMutexName);
            ActivateEvent = new Event(true, false, ActivateEventName);
            // WaitOne(0, true) does not wait: it returns at once, telling whether this process
            // obtained ownership.
            if (SingleInstanceMutex.WaitOne(0, true))
            {
        		// Schedule process on single processor to avoid any thread running on different processor.
				Process currentProcess = Process.GetCurrentProcess();
				IntPtr processorMask = currentProcess.ProcessorAffinity;
				// Any mask above 1 is replaced with 1, which pins the process to the first
				// processor. For example, a mask of 3 (processors 0 and 1) becomes 1.
				if (processorMask.ToInt32() > 1)
				{
					processorMask = new IntPtr(1);
         			currentProcess.ProcessorAffinity = processorMask;
				}
				// Set CurrentUICulture with CurrentCulture if not explicitly set in the configuration file.
				System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
				try
				{
					// A missing key yields null, which passes the empty-string test. new
					// CultureInfo(null) then throws ArgumentNullException, which is caught below
					// and leaves the culture taken from CurrentCulture. An unknown name throws
					// ArgumentException and is ignored the same way.
					string culture = ConfigurationSettings.AppSettings["Culture"];
					if (culture != "")
					{
						System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
					}
				}
				catch (ArgumentNullException)
				{
				}
				catch (ArgumentException)
				{
				}
				System.Windows.Forms.Application.Run(new SelectInstrument());
			}
            else
            {
                ActivateEvent.Set();
            }
		}

		/// <summary>
		/// Base processing is skipped only when the implementation reports that the message was
		/// consumed.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
            bool callBase;
            m_implementation.WndProc(ref m, out callBase);
			if (callBase)
            {
                base.WndProc(ref m);
            }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
            m_implementation.OnLoad(e);
		}

		/// <summary>
		/// Base OnClosing is skipped when the main form cancels its close and hides instead.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
            bool callBase;
            m_implementation.OnClosing(e, out callBase);
			if (callBase)
            {
				base.OnClosing(e);
			}
		}

		/// <summary>
		/// Only one enumeration dialog runs at a time, so a request made while one is open does
		/// nothing. The form stays disabled until the dialog's Closed handler enables it again. The
		/// dialog is set to 113 pixels tall and centred on this form: for a 400-wide form and a
		/// 300-wide dialog, its X is the form's X plus 50.
		/// </summary>
		private void EnumerateInstrument()
		{
			if (TheEnumerateInstrumentProgress == null)
			{
				TheEnumerateInstrumentProgress = new EnumerateInstrumentProgress(TheInstrumentManager);
				TheEnumerateInstrumentProgress.Closed += new EventHandler(TheEnumerateInstrumentProgress_Closed);
				Enabled = false;
				
				Size size = TheEnumerateInstrumentProgress.Size;
				size.Height = 113;
				TheEnumerateInstrumentProgress.Size = size;
				TheEnumerateInstrumentProgress.Location = new Point(Location.X + (Width - TheEnumerateInstrumentProgress.Width) / 2, Location.Y + (Height - TheEnumerateInstrumentProgress.Height) / 2);
				TheEnumerateInstrumentProgress.StartPosition = FormStartPosition.Manual;
				AddOwnedForm(TheEnumerateInstrumentProgress);
				TheEnumerateInstrumentProgress.Show();
			}
		}

		/// <summary>
		/// Rebuilds the list from the manager. Instruments that already have a diagnostics window
		/// (same ResourceName) are shown in light green with a different status string. The sorter
		/// is cleared first, so items keep the manager's order and the next column click starts a
		/// fresh sort. When the list is not empty, the first item is selected and Connect is
		/// enabled.
		/// </summary>
		private void UpdateInstrumentList()
		{
			ResourceManager resourceManager = new ResourceManager("Agilent.TorvaRex.Application.StringTable", this.GetType().Assembly);
			m_instrumentListListView.ListViewItemSorter = null;
			m_instrumentListListView.Items.Clear();
			foreach (IInstrument instrument in TheInstrumentManager.Instruments)
			{
				ListViewItem item = m_instrumentListListView.Items.Add(instrument.ModelNumber);
				item.Tag = instrument;
				item.SubItems.Add(instrument.SerialNumber);
				bool dioDiagnosticsIsAlreadyOpen = false;
				foreach (DIODiagnostics dioDiagnostics in DIODiagnosticsWindows)
				{
					if (dioDiagnostics.Instrument != null && dioDiagnostics.Instrument.ResourceName == instrument.ResourceName)
					{
						dioDiagnosticsIsAlreadyOpen = true;
						break;
					}
				}
				if (dioDiagnosticsIsAlreadyOpen)
				{
					item.BackColor = Color.LightGreen;
					item.SubItems.Add(resourceManager.GetString("SelectInstrument.UpdateInstrumentList.Text.1"));
				}
				else
				{
					item.SubItems.Add(resourceManager.GetString("SelectInstrument.UpdateInstrumentList.Text.2"));
				}
			}
			if (m_instrumentListListView.Items.Count > 0)
			{
				m_instrumentListListView.Items[0].Selected = true;
				m_connectButton.Enabled = true;
			}
			else
			{
				m_connectButton.Enabled = false;
			}
		}

		/// <summary>
		/// Called when enumeration ends. The list is refreshed before the form is enabled again,
		/// and the static slot is cleared so the next EnumerateInstrument call opens a new dialog.
		/// </summary>
		private void TheEnumerateInstrumentProgress_Closed(object sender, EventArgs e)
		{
			UpdateInstrumentList();
			Enabled = true;
			RemoveOwnedForm(TheEnumerateInstrumentProgress);
			TheEnumerateInstrumentProgress.Dispose();
			TheEnumerateInstrumentProgress = null;
		}

		/// <summary>
		/// Clicking the column already sorted flips IsInverse. Clicking another column, or the
		/// first click after a refresh, installs a new comparer for that column.
		/// </summary>
		private void m_instrumentListListView_ColumnClick(object o, ColumnClickEventArgs e)
		{
			if (m_instrumentListListView.ListViewItemSorter != null)
			{
				ListViewItemComparer comparer = (ListViewItemComparer)m_instrumentListListView.ListViewItemSorter;
				if (comparer.Column == e.Column)
				{
					comparer.IsInverse = !comparer.IsInverse;
				}
				else
				{
					m_instrumentListListView.ListViewItemSorter = new ListViewItemComparer(e.Column);
				}
			}
			else
			{
				m_instrumentListListView.ListViewItemSorter = new ListViewItemComparer(e.Column);
			}
			m_instrumentListListView.Sort();
		}

		/// <summary>
		/// Keeps Connect enabled only while a row is selected, which m_connectButton_Click relies
		/// on when it reads SelectedItems[0].
		/// </summary>
		private void m_instrumentListListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_connectButton.Enabled = (m_instrumentListListView.SelectedIndices.Count > 0);
			m_instrumentListListView.HideSelection = (m_instrumentListListView.SelectedIndices.Count == 0);
		}

		/// <summary>
		/// The wait cursor is set back to an arrow by the main form's OpenDIODiagnostics, or the
		/// picker simply closes.
		/// </summary>
		private void m_instrumentListListView_DoubleClick(object sender, EventArgs e)
        {
	        if (m_instrumentListListView.SelectedItems.Count > 0)
	        {
		        IInstrument instrument = (IInstrument)m_instrumentListListView.SelectedItems[0].Tag;
		        Cursor = Cursors.WaitCursor;
		        m_implementation.OpenDIODiagnostics(instrument);
	        }
        }

		private void m_connectButton_Click(object sender, System.EventArgs e)
		{
			IInstrument instrument = (IInstrument)m_instrumentListListView.SelectedItems[0].Tag;
			Cursor = Cursors.WaitCursor;
			m_implementation.OpenDIODiagnostics(instrument);
		}

		private void m_cancelButton_Click(object sender, System.EventArgs e)
		{
            m_implementation.OnCancelButtonClick(sender, e);
		}

		private void m_refreshButton_Click(object sender, System.EventArgs e)
		{
            m_implementation.OnRefreshButtonClick(sender, e);
		}

		/// <summary>
		/// Stopped before enumerating, so each Start gives exactly one tick.
		/// </summary>
		private void m_enumerateInstrumentTimer_Tick(object sender, System.EventArgs e)
		{
			m_enumerateInstrumentTimer.Stop();
			EnumerateInstrument();
		}
    }
}
