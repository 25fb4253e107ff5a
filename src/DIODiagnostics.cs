/*
 * Runs the main window of a digital I/O diagnostics tool that connects to one IInstrument and
 * builds tab pages for the channel kinds it has. Two nested state objects take turns on connect
 * and disconnect. Connected asks IOConfigurationFactory for an Input, Output or InputAndOutput
 * configuration, which adds pages, wires toolbar buttons through their Tag delegates and hooks
 * page handlers to ConfigurationLoaded and ConfigurationSaving. Disconnected disposes that
 * configuration, which unhooks and empties everything again. Menu and toolbar actions land in the
 * form's handlers, which call the instrument, resize the window when panels change and re-run the
 * current state's UpdateSelf to resync menus and buttons. Configurations are saved and loaded as
 * SOAP-serialized Configuration objects checked against the instrument's model number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Diagnostics;
using System.Configuration;
using Ivi.EventServer.Interop;
using Agilent.TorvaRex.Win32;
using Agilent.TorvaRex.Application;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// All nested helper types reach into this form's private controls through a back reference
	/// named m_self, so renaming or removing a control here affects them directly.
	/// </summary>
	public class DIODiagnostics : System.Windows.Forms.Form
	{
		#region IIOConfiguration class definition
		/// <summary>
		/// Common contract of the three channel configurations: Connected calls BuildTabPages once
		/// right after construction, Connected.UpdateSelf calls UpdateSelf on every resync, and
		/// Disconnected calls Dispose.
		/// </summary>
		private interface IIOConfiguration : System.IDisposable
		{
			void BuildTabPages();
			void UpdateSelf();
		}
		#endregion

		#region InputAndOutput class definition
		/// <summary>
		/// Used when the instrument has both input and output channels. It owns one Input and one
		/// Output and calls their page builders interleaved, not their own BuildTabPages, so the
		/// main tabs come out as inputs, outputs, edge detection, watchdog, powerup, then the input
		/// miscellaneous page.
		/// </summary>
		private class InputAndOutput : IIOConfiguration
		{
			#region Fields
			private Input	m_input			= null;
			private Output	m_output		= null;
			private	bool	m_isDisposed	= false;
			private	DIODiagnostics	m_self			= null;
			#endregion

			#region Constructors
			public InputAndOutput(DIODiagnostics self)
			{
				m_self = self;
				// Input is created before Output, so edge detection is switched off on the
				// instrument before the watchdog is and before the event sink is connected.
				m_input = new Input(self);
				m_output = new Output(self);
			}
			#endregion

			#region IIOConfiguration interface implementation
			public void BuildTabPages()
			{
				m_input.BuildInputsPage();
				m_output.BuildOutputsPage();
				m_input.BuildEdgeDetectionPage();
				m_output.BuildWatchdogPage();
				m_output.BuildPowerupPage();
				m_input.BuildMiscellaneousPage();
				m_output.BuildMiscellaneousPage();
				// The event log page goes into the separate event log tab control, so its place in
				// this sequence does not change the main tab order.
				m_input.BuildEdgeDetectionEventLogPage();
			}
			public void UpdateSelf()
			{
				m_input.UpdateSelf();
				m_output.UpdateSelf();
				// The second separator sits between the edge detection buttons and the watchdog
				// button, so it is shown only here, where both groups are visible; neither half's
				// UpdateSelf shows it.
				m_self.m_separatorToolBarButton2.Visible = true;
			}
			#endregion

			#region IDisposable interface implentation
			/// <summary>
			/// Explicit implementation, so Dispose is reachable only through the interface, which
			/// is how Disconnected calls it.
			/// </summary>
			void System.IDisposable.Dispose()
			{
				Dispose(true);	
			}
			#endregion

			#region Methods
			/// <summary>
			/// m_isDisposed makes a second call do nothing. Input is disposed first, and its
			/// Dispose already clears both tab controls and both configuration events. Output's own
			/// clearing then finds them empty and mainly adds the event sink disconnect and the
			/// timer disposal.
			/// </summary>
			private void Dispose(bool isDiposing)
			{
				if (!m_isDisposed)
				{
					m_isDisposed = true;

					if (m_input != null)
					{
						m_input.Dispose();
						m_input = null;
					}
					if (m_output != null)
					{
						m_output.Dispose();
						m_output = null;
					}
				}
			}
			#endregion
		}
		#endregion

		#region Input class definition
		/// <summary>
		/// Used alone when the instrument has inputs and no outputs, and as the input half of
		/// InputAndOutput.
		/// </summary>
		private class Input : IIOConfiguration
		{
			#region Constants
			/// <summary>
			/// Image index for the edge detection toolbar button while it is not pushed;
			/// UpdateEdgeDetectionToolBarImageIndex uses index 3 for the pushed image.
			/// </summary>
			private const int EdgeDetectionToolBarButtonImageIndex	= 2;
			#endregion

			#region Fields
			private bool					m_isDisposed					= false;
			private	DIODiagnostics			m_self							= null;
			/// <summary>
			/// Delegates bound to the EdgeDetection page created in BuildEdgeDetectionPage. They
			/// stay null until that method runs, so ToggleEdgeDetectionEnabled and the panel
			/// visibility handler need that page to have been built.
			/// </summary>
			private MethodInvoker			m_toggleEdgeDetectionEnabled	= null;
			private MethodInvoker			m_onEdgeDetectionEventLogVisibleChanged	= null;
			/// <summary>
			/// Kept so Dispose can remove exactly the handler that BuildEdgeDetectionPage added to
			/// the event log panel's VisibleChanged event.
			/// </summary>
			private EventHandler			m_onEdgeDetectionEventLogPanelVisibleChanged = null;
			#endregion

			#region Constructors
			public Input(DIODiagnostics self)
			{
				m_self = self;

				// A new session starts with edge detection off, which matches the unpressed
				// toolbar button and the disabled status text the page builder writes.
				m_self.m_instrument.EdgeDetectionEnabled = false;
			}
			#endregion

			#region IIOConfiguration interface implementation
			public void BuildInputsPage()
		    {
				// Every Build*Page method follows one pattern: a tab titled by a StringTable
				// entry, the page control docked to fill it, the tab added to the form, and the
				// same string used as that tab's help keyword.
				TabPage	tabPage = new TabPage(m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.1"));
				Inputs	inputs	= new Inputs(m_self.m_instrument );
				
			    tabPage.Controls.Add( inputs );
				inputs.Dock = System.Windows.Forms.DockStyle.Fill;

				m_self.m_mainTabControl.TabPages.Add(tabPage);
				m_self.m_helpProvider.SetHelpNavigator(tabPage, System.Windows.Forms.HelpNavigator.Topic);
				m_self.m_helpProvider.SetHelpKeyword(tabPage, m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.1")); 
			}
			public void BuildEdgeDetectionPage()
			{
				TabPage			tabPage	= new TabPage(m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.3"));
				// The EdgeDetection page gets an EdgeDetectionEventLogStatus, so it can read and
				// change the event log panel's visibility without touching the form's fields.
				EdgeDetection	edgeDetection = new EdgeDetection(m_self.m_instrument, new EdgeDetectionEventLogStatus(m_self));
				// The page raises EdgeDetectionEnabled when its own controls change the state.
				// OnEdgeDetectionEnabled then copies the instrument state onto the toolbar button
				// and status bar.
				edgeDetection.EdgeDetectionEnabled += new System.EventHandler(this.OnEdgeDetectionEnabled);

				tabPage.Controls.Add( edgeDetection );
				edgeDetection.Dock = System.Windows.Forms.DockStyle.Fill;

				m_toggleEdgeDetectionEnabled = new MethodInvoker(edgeDetection.ToggleEdgeDetectionEnabled);
				m_onEdgeDetectionEventLogVisibleChanged = new MethodInvoker(edgeDetection.OnEdgeDetectionEventLogVisibleChanged);
				m_onEdgeDetectionEventLogPanelVisibleChanged = new EventHandler(OnEdgeDetectionEventLogPanelVisibleChanged);
				m_self.m_edgeDetectionEventLogPanel.VisibleChanged += m_onEdgeDetectionEventLogPanelVisibleChanged;
				m_self.m_mainTabControl.TabPages.Add(tabPage);
				// The Tag points at this class's wrapper, not at the page method, so a toolbar
				// click toggles through the page and then refreshes the button image and status
				// text.
				m_self.m_edgeDetectionToolBarButton.Tag = new MethodInvoker(ToggleEdgeDetectionEnabled);
				// The page subscribes to both configuration events: loading a file lets it
				// refresh, and saving lets its saving handler run first. Dispose removes these
				// subscriptions by clearing the events entirely.
				m_self.ConfigurationLoaded	+= new MethodInvoker(edgeDetection.OnConfigurationLoaded);
				m_self.ConfigurationSaving += new MethodInvoker(edgeDetection.OnConfigurationSaving);
				m_self.m_helpProvider.SetHelpNavigator(tabPage, System.Windows.Forms.HelpNavigator.Topic);
				m_self.m_helpProvider.SetHelpKeyword(tabPage, m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.3")); 
				// Writes the first status text from the instrument, which the constructor has
				// already set to disabled.
				UpdateEdgeDetectionStatusBarPanel();
			}
			public void BuildMiscellaneousPage()
			{
				TabPage			tabPage	= new TabPage(m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.6"));
				Miscellaneous	miscellaneous = new Miscellaneous(m_self.m_instrument);

				tabPage.Controls.Add( miscellaneous );
				miscellaneous.Dock = System.Windows.Forms.DockStyle.Fill;

				m_self.m_mainTabControl.TabPages.Add(tabPage);
				m_self.ConfigurationLoaded	+= new MethodInvoker(miscellaneous.OnConfigurationLoaded);
				m_self.ConfigurationSaving += new MethodInvoker(miscellaneous.OnConfigurationSaving);
				m_self.m_helpProvider.SetHelpNavigator(tabPage, System.Windows.Forms.HelpNavigator.Topic);
				m_self.m_helpProvider.SetHelpKeyword(tabPage, m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.6")); 
			}
			/// <summary>
			/// Targets the event log tab control below the main tabs. The help keyword is set on
			/// that tab control itself, not on the tab page.
			/// </summary>
			public void BuildEdgeDetectionEventLogPage()
			{
				TabPage				tabPage				= new TabPage(m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.7"));
				EdgeDetectionEventLog	edgeDetectionEventLog	= new EdgeDetectionEventLog(m_self.m_instrument);

				tabPage.Controls.Add(edgeDetectionEventLog);
				edgeDetectionEventLog.Dock = System.Windows.Forms.DockStyle.Fill;

				m_self.m_edgeDetectionEventLogTabControl.TabPages.Add(tabPage);
				m_self.m_helpProvider.SetHelpNavigator(m_self.m_edgeDetectionEventLogTabControl, System.Windows.Forms.HelpNavigator.Topic);
				m_self.m_helpProvider.SetHelpKeyword(m_self.m_edgeDetectionEventLogTabControl, m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.7")); 
			}
			/// <summary>
			/// This order decides the main tab order when the instrument has inputs only; the event
			/// log page goes to its own tab control.
			/// </summary>
			public void BuildTabPages()
			{
				BuildInputsPage();
				BuildEdgeDetectionPage();
				BuildMiscellaneousPage();
				BuildEdgeDetectionEventLogPage();
			}
			/// <summary>
			/// Called from Connected.UpdateSelf after every panel or bar toggle, so it reads the
			/// current panel visibility and instrument state each time instead of caching them.
			/// </summary>
			public void UpdateSelf()
			{
				m_self.m_separatorMenuItem2.Visible = true;
				m_self.m_edgeDetectionEventLogMenuItem.Checked	= m_self.m_edgeDetectionEventLogPanel.Visible;
				m_self.m_edgeDetectionEventLogMenuItem.Enabled	= true;
				m_self.m_edgeDetectionEventLogMenuItem.Visible	= true;
				m_self.m_separatorToolBarButton1.Visible = true;
				// Assigning PushButton and then Separator ends in the Separator style the button
				// already had, while making the toolbar process two style changes for it.
				m_self.m_separatorToolBarButton1.Style = ToolBarButtonStyle.PushButton;
				m_self.m_separatorToolBarButton1.Style = ToolBarButtonStyle.Separator;
				m_self.m_edgeDetectionToolBarButton.Pushed = m_self.m_instrument.EdgeDetectionEnabled;
				m_self.m_edgeDetectionToolBarButton.Enabled = true;
				m_self.m_edgeDetectionToolBarButton.Visible = true;
				m_self.m_edgeDetectionEventLogToolBarButton.Pushed = m_self.m_edgeDetectionEventLogPanel.Visible;
				m_self.m_edgeDetectionEventLogToolBarButton.Enabled = true;
				m_self.m_edgeDetectionEventLogToolBarButton.Visible = true;
				UpdateEdgeDetectionToolBarImageIndex();
			}
			#endregion

			#region IDisposable interface implentation
			public void Dispose()
			{
				Dispose(true);	
			}
			#endregion

			#region Methods
			/// <summary>
			/// Clearing ConfigurationLoaded and ConfigurationSaving drops every subscriber,
			/// including those added by Output pages when both halves exist. Controls are removed
			/// from each tab page before the tab collections are cleared. m_self is set to null
			/// last, so nothing in this object may run after disposal.
			/// </summary>
			private void Dispose(bool isDiposing)
			{
				if (!m_isDisposed)
				{
					m_isDisposed = true;

					m_self.m_edgeDetectionEventLogPanel.VisibleChanged -= m_onEdgeDetectionEventLogPanelVisibleChanged;
					m_toggleEdgeDetectionEnabled = null;
					m_onEdgeDetectionEventLogPanelVisibleChanged = null;
					m_onEdgeDetectionEventLogVisibleChanged = null;
					m_self.ConfigurationLoaded = null;
					m_self.ConfigurationSaving = null;
					m_self.m_edgeDetectionToolBarButton.Tag = null;

					foreach (TabPage tabPage in m_self.m_mainTabControl.TabPages)
							tabPage.Controls.Clear();
					m_self.m_mainTabControl.TabPages.Clear();
					
					foreach (TabPage tabPage in m_self.m_edgeDetectionEventLogTabControl.TabPages)
						tabPage.Controls.Clear();
					m_self.m_edgeDetectionEventLogTabControl.TabPages.Clear();
					m_self = null;
				}
			}
			/// <summary>
			/// Handler for the page's EdgeDetectionEnabled event. It reads the state back from the
			/// instrument rather than from the event, then updates the button image and status text
			/// to match.
			/// </summary>
			private void OnEdgeDetectionEnabled(object sender, EventArgs eventArgs)
			{
				m_self.m_edgeDetectionToolBarButton.Pushed = m_self.m_instrument.EdgeDetectionEnabled;
				UpdateEdgeDetectionToolBarImageIndex();
				UpdateEdgeDetectionStatusBarPanel();
			}
			/// <summary>
			/// Reached from a toolbar click through the Tag set in BuildEdgeDetectionPage. The
			/// image index follows the button's Pushed state, while the status text follows the
			/// instrument, so the two come from different sources.
			/// </summary>
			private void ToggleEdgeDetectionEnabled()
			{
				m_toggleEdgeDetectionEnabled();
				UpdateEdgeDetectionToolBarImageIndex();
				UpdateEdgeDetectionStatusBarPanel();
			}
			/// <summary>
			/// The text is the panel's designer text captured in OnLoad plus the enabled or
			/// disabled suffix from StringTable. Rebuilding it from that fixed prefix means
			/// suffixes never pile up across calls.
			/// </summary>
			private void UpdateEdgeDetectionStatusBarPanel()
			{
			    if(m_self.m_instrument.EdgeDetectionEnabled)
				    m_self.m_edgeDetectionStatusBarPanel.Text = (m_self.m_edgeDetectionStatusBarPanelText + 
																	m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateEdgeDetectionStatusBarPanel.Text.1")); 
				else
					m_self.m_edgeDetectionStatusBarPanel.Text = (m_self.m_edgeDetectionStatusBarPanelText + 
																	m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateEdgeDetectionStatusBarPanel.Text.2")); 
			}
			/// <summary>
			/// Forwards the panel's VisibleChanged to the EdgeDetection page. The page therefore
			/// hears about every visibility change, whether the menu, the toolbar or the page
			/// itself caused it.
			/// </summary>
			private void OnEdgeDetectionEventLogPanelVisibleChanged(object sender, EventArgs e)
			{
				m_onEdgeDetectionEventLogVisibleChanged();
			}
			/// <summary>
			/// Example: Pushed true gives image 3; Pushed false gives
			/// EdgeDetectionToolBarButtonImageIndex, which is 2.
			/// </summary>
			private void UpdateEdgeDetectionToolBarImageIndex()
			{
				m_self.m_edgeDetectionToolBarButton.ImageIndex = m_self.m_edgeDetectionToolBarButton.Pushed ? 3 : EdgeDetectionToolBarButtonImageIndex;
			}
			#endregion
		}
		#endregion

		#region Output class definition
		/// <summary>
		/// Used alone when the instrument has no input channels, and as the output half of
		/// InputAndOutput. Besides its pages it runs a one-second watchdog countdown in the status
		/// bar and registers with the IVI event server for watchdog events.
		/// </summary>
		private class Output : IIOConfiguration
		{
			#region Constants
			/// <summary>
			/// Image index for the unpushed watchdog button; the pushed image is index 6.
			/// </summary>
			private const int WatchdogToolBarButtonImageIndex	= 5;
			#endregion

			#region Fields
			private bool		m_isDisposed				= false;
			private	DIODiagnostics	m_self						= null;
			private MethodInvoker	m_toggleWatchdogEnabled		= null;
			/// <summary>
			/// Multicast delegate that collects the OnWatchdogTimeouted handlers of the Outputs and
			/// Watchdog pages. WatchdogTimeouted invokes it when the instrument reports a timeout.
			/// </summary>
			private MethodInvoker	m_watchdogTimeouted			= null;
			/// <summary>
			/// Created by UpdateWatchdogStatusBarPanel while the watchdog is on and set to null
			/// when it is turned off; OnWatchdogReset and WatchdogTimeouted rely on it.
			/// </summary>
			private Timer			m_watchdogTimer				= null;
			private Timer			m_remoteConnectionProbe		= null;
			/// <summary>
			/// Full timeout in whole seconds as read from the instrument. 0 means it has not been
			/// read yet, which makes the next enabled update fetch it.
			/// </summary>
			private int				m_watchdogTimeout			= 0;
			/// <summary>
			/// Seconds left in the countdown, shown as the first number of the status text.
			/// </summary>
			private int				m_watchdogCurrentTimeout	= 0;
			/// <summary>
			/// Cookie returned by ConnectSink and passed back to DisconnectSink in Dispose.
			/// </summary>
			private int				m_sinkCookie				= 0;
			#endregion

			#region Constructors
			public Output(DIODiagnostics self)
			{
				m_self = self;

				// The probe timer exists only for remote instruments with no input channels, the
				// output-only case.
				if ( (m_self.Instrument.IsRemote==true)&&(m_self.Instrument.InputChannels==0 ) )
				{
					m_remoteConnectionProbe = new Timer();
	 				m_remoteConnectionProbe.Interval = 750;				// default interval: 750ms
					m_remoteConnectionProbe.Tick += new EventHandler( this.m_remoteConnectionProbe_Tick );
					
					try
					{ 
						// A missing key makes AppSettings return null, and Int32.Parse(null)
						// throws ArgumentNullException. An empty string skips parsing and keeps
						// 750. "500" sets 500 ms, while "0" or "-5" keeps 750. "abc" throws
						// FormatException, and a number past the Int32 range throws
						// OverflowException. Every path ends with the timer started at the chosen
						// interval.
						string remoteConnectionProbeInterval = ConfigurationSettings.AppSettings["RemoteConnectionProbeInterval"];

						if (remoteConnectionProbeInterval != "")
						{
							int interval = Int32.Parse(remoteConnectionProbeInterval);
							if (interval > 0)
								m_remoteConnectionProbe.Interval = interval; 
						}

						m_remoteConnectionProbe.Start();
					}
					catch ( System.ArgumentNullException ) { m_remoteConnectionProbe.Start(); }	// no "RemoteConnectionProbeInterval" key
					catch ( System.OverflowException ) { m_remoteConnectionProbe.Start(); }	// .Interval value overflow
					catch ( System.FormatException ) { m_remoteConnectionProbe.Start(); }  // could not convert service string to int
				}

				// A new session starts with the watchdog off, matching the unpressed button and
				// the disabled status text.
				m_self.m_instrument.WatchdogEnabled = false;

				// Register for IVI Event Log.
				Ivi.EventServer.Interop.IviEventEntry[] matchedEvents = null;
				// The callback object holds the form and WatchdogTimeouted and filters events
				// before calling it. The sink is registered under this instrument's resource name,
				// and the cookie is kept for disconnecting later.
				IviEventCallback iviEventCallback = new IviEventCallback( self, new MethodInvoker(WatchdogTimeouted) ) ;
				m_self.m_iviEventServerDLL.ConnectSink( iviEventCallback 
										, null
										, 0
										, m_self.Instrument.ResourceName
										,""
										,""
										, ref matchedEvents
										, ref m_sinkCookie);
			}
			#endregion

			#region IIOConfiguration interface implementation
			public void BuildOutputsPage()
		    {
				// Besides the configuration events, the Outputs page also subscribes to watchdog
				// timeouts through m_watchdogTimeouted.
				TabPage	tabPage	= new TabPage(m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.2"));
				Outputs outputs	= new Outputs(m_self.m_instrument);

			    tabPage.Controls.Add(outputs);
				outputs.Dock = System.Windows.Forms.DockStyle.Fill;

				m_self.m_mainTabControl.TabPages.Add(tabPage);
				m_self.ConfigurationLoaded	+= new MethodInvoker(outputs.OnConfigurationLoaded);
				m_self.ConfigurationSaving	+= new MethodInvoker(outputs.OnConfigurationSaving);
				m_self.m_helpProvider.SetHelpNavigator(tabPage, System.Windows.Forms.HelpNavigator.Topic);
				m_self.m_helpProvider.SetHelpKeyword(tabPage, m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.2")); 
				m_watchdogTimeouted += new MethodInvoker(outputs.OnWatchdogTimeouted);
			}
			public void BuildWatchdogPage()
			{
				TabPage	tabPage	= new TabPage(m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.4"));
				Watchdog	watchdog	= new Watchdog(m_self.m_instrument);
				// The Watchdog page raises WatchdogEnabled when its controls change the state, and
				// WatchdogReset when the countdown should start over.
				watchdog.WatchdogEnabled	+= new System.EventHandler(this.OnWatchdogEnabled);
				watchdog.WatchdogReset		+= new System.EventHandler(this.OnWatchdogReset);

				tabPage.Controls.Add(watchdog);
				watchdog.Dock = System.Windows.Forms.DockStyle.Fill;

				m_toggleWatchdogEnabled = new MethodInvoker(watchdog.ToggleWatchdogEnabled);
				m_self.m_mainTabControl.TabPages.Add(tabPage);
				// As with edge detection, the Tag is a wrapper that toggles through the page and
				// then refreshes the image and status bar.
				m_self.m_watchdogToolBarButton.Tag = new MethodInvoker(ToogleWatchdogEnabled);
				m_self.ConfigurationLoaded	+= new MethodInvoker(watchdog.OnConfigurationLoaded);
				m_self.ConfigurationSaving	+= new MethodInvoker(watchdog.OnConfigurationSaving);
				m_self.m_helpProvider.SetHelpNavigator(tabPage, System.Windows.Forms.HelpNavigator.Topic);
				m_self.m_helpProvider.SetHelpKeyword(tabPage, m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.4")); 
				m_watchdogTimeouted += new MethodInvoker(watchdog.OnWatchdogTimeouted);
				// Writes the first status text. With the watchdog off after construction, this
				// shows the disabled text and creates no timer.
				UpdateWatchdogStatusBarPanel();
			}
			public void BuildPowerupPage()
		    {
				TabPage		tabPage		= new TabPage(m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.5"));
				Powerup		powerup		= new Powerup(m_self.m_instrument);

				tabPage.Controls.Add(powerup);
				powerup.Dock = System.Windows.Forms.DockStyle.Fill;

				m_self.m_mainTabControl.TabPages.Add(tabPage);
				m_self.ConfigurationLoaded	+= new MethodInvoker(powerup.OnConfigurationLoaded);
				m_self.ConfigurationSaving	+= new MethodInvoker(powerup.OnConfigurationSaving);
				m_self.m_helpProvider.SetHelpNavigator(tabPage, System.Windows.Forms.HelpNavigator.Topic);
				m_self.m_helpProvider.SetHelpKeyword(tabPage, m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.BuildTabPages.Text.5")); 
			}
			public void BuildMiscellaneousPage()
			{
			}
			public void BuildTabPages()
			{
				BuildOutputsPage();
				BuildWatchdogPage();
				BuildPowerupPage();
			}
			/// <summary>
			/// Unlike Input.UpdateSelf, this leaves the second separator alone;
			/// InputAndOutput.UpdateSelf shows that one.
			/// </summary>
			public void UpdateSelf()
			{
				m_self.m_separatorToolBarButton1.Visible = true;
				m_self.m_separatorToolBarButton1.Style = ToolBarButtonStyle.PushButton;
				m_self.m_separatorToolBarButton1.Style = ToolBarButtonStyle.Separator;
				m_self.m_watchdogToolBarButton.Pushed = m_self.m_instrument.WatchdogEnabled;
				m_self.m_watchdogToolBarButton.Enabled = true;
				m_self.m_watchdogToolBarButton.Visible = true;
				UpdateWatchdogToolBarImageIndex();
			}
			#endregion

			#region IDisposable interface implentation
			public void Dispose()
			{
				Dispose(true);	
			}
			#endregion

			#region Methods
			/// <summary>
			/// Disconnects the IVI event sink first, then disposes both timers before dropping the
			/// references. The rest mirrors Input's Dispose, including clearing both configuration
			/// events and both tab controls.
			/// </summary>
			private void Dispose(bool isDiposing)
			{
				if (!m_isDisposed)
				{
					m_isDisposed = true;

					m_self.m_iviEventServerDLL.DisconnectSink( m_sinkCookie );

					if(m_remoteConnectionProbe != null)
						m_remoteConnectionProbe.Dispose();
					if(m_watchdogTimer != null)
						m_watchdogTimer.Dispose();
					m_toggleWatchdogEnabled = null;
					m_watchdogTimeouted = null;
					m_remoteConnectionProbe= null;
					m_watchdogTimer	= null;
					m_self.m_watchdogToolBarButton.Tag = null;
					m_self.ConfigurationLoaded = null;
					m_self.ConfigurationSaving = null;

					foreach (TabPage tabPage in m_self.m_mainTabControl.TabPages)
						tabPage.Controls.Clear();
					m_self.m_mainTabControl.TabPages.Clear();
					
					foreach (TabPage tabPage in m_self.m_edgeDetectionEventLogTabControl.TabPages)
						tabPage.Controls.Clear();
					m_self.m_edgeDetectionEventLogTabControl.TabPages.Clear();
					m_self = null;
				}
			}
			/// <summary>
			/// Handler for the page's WatchdogEnabled event. It rereads the instrument state, so
			/// turning the watchdog on starts the countdown and turning it off stops it, both
			/// through UpdateWatchdogStatusBarPanel.
			/// </summary>
			private void OnWatchdogEnabled(object sender, EventArgs eventArgs)
			{
				m_self.m_watchdogToolBarButton.Pushed = m_self.m_instrument.WatchdogEnabled;
				UpdateWatchdogToolBarImageIndex();
				UpdateWatchdogStatusBarPanel();
			}
			/// <summary>
			/// Restarts the countdown from the full timeout without reading the instrument again.
			/// It expects the watchdog to be enabled, since m_watchdogTimer exists only in that
			/// state. Example: with a 10 s timeout and 3 s left, the text returns to 10 / 10 and
			/// the next tick shows 9 / 10.
			/// </summary>
			private void OnWatchdogReset(object sender, EventArgs eventArgs)
			{
				m_watchdogTimer.Stop();
				m_watchdogCurrentTimeout = m_watchdogTimeout;
				// The text is built as " (" + label + " " + remaining + " / " + total + " " + unit
				// + ")", then appended after the base text and the enabled suffix. The same shape
				// is built in UpdateWatchdogStatusBarPanel and in each tick.
				string watchdogPanelText = " (" + m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.4") + " ";
				watchdogPanelText = watchdogPanelText + m_watchdogCurrentTimeout.ToString() + " / ";
				watchdogPanelText = (watchdogPanelText + m_watchdogTimeout.ToString() + " " +
							m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.5")  + ")");
				m_watchdogTimer.Start();
				m_self.m_watchdogStatusBarPanel.Text = (m_self.m_watchdogStatusBarPanelText + 
														m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.1") +
														watchdogPanelText); 
			}
			/// <summary>
			/// Toolbar entry point for the watchdog button, reached through the Tag set in
			/// BuildWatchdogPage.
			/// </summary>
			private void ToogleWatchdogEnabled()
			{
				m_toggleWatchdogEnabled();
				UpdateWatchdogToolBarImageIndex();
				UpdateWatchdogStatusBarPanel();
			}
			/// <summary>
			/// When the watchdog is enabled, the timeout is read only while m_watchdogTimeout is 0,
			/// that is after construction or after a disabled update; a later enabled call keeps
			/// the current counts. Math.Round rounds half to even, so 9.6 s gives 10 and 2.5 s
			/// gives 2. A fresh one-second timer then replaces any earlier one. When disabled, both
			/// counts go back to 0 and the timer is stopped and dropped.
			/// </summary>
			private void UpdateWatchdogStatusBarPanel()
			{
				if(m_self.m_instrument.WatchdogEnabled)
				{
					if(m_watchdogTimeout == 0)
					{
						m_watchdogTimeout = m_watchdogCurrentTimeout = (int)Math.Round(m_self.m_instrument.GetWatchdogTimeout(""));
					}

					string watchdogPanelText = " (" + m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.4") + " ";
					watchdogPanelText = watchdogPanelText + m_watchdogCurrentTimeout.ToString() + " / ";
					watchdogPanelText = (watchdogPanelText + m_watchdogTimeout.ToString() + " " +
											m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.5")  + ")");
					
					if(m_watchdogTimer != null)
						m_watchdogTimer.Stop();
					m_watchdogTimer = new Timer();
					m_watchdogTimer.Interval = 1000;
					m_watchdogTimer.Tick += new EventHandler(this.m_watchdogTimer_Tick);
					m_watchdogTimer.Start();
					
					m_self.m_watchdogStatusBarPanel.Text = (m_self.m_watchdogStatusBarPanelText + 
															m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.1") +
															watchdogPanelText); 
				}
				else
				{
					m_watchdogTimeout = m_watchdogCurrentTimeout = 0;
					if(m_watchdogTimer != null)
					{
						m_watchdogTimer.Stop();
						m_watchdogTimer = null;
					}
					m_self.m_watchdogStatusBarPanel.Text = (m_self.m_watchdogStatusBarPanelText +
															m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.2")); 
				}

			}
			/// <summary>
			/// Runs through the IVI event callback. It acts only while a countdown is running and
			/// the instrument confirms a watchdog timeout; it then freezes the countdown and
			/// notifies the Outputs and Watchdog pages.
			/// </summary>
			private void WatchdogTimeouted()
			{
				if(m_watchdogTimer != null && m_self.Instrument.IsWatchdogTimeout)
				{
					m_watchdogTimer.Stop();

					if(m_watchdogTimeouted != null) m_watchdogTimeouted();
				}
			}
			/// <summary>
			/// Example: Pushed true gives image 6; false gives WatchdogToolBarButtonImageIndex,
			/// which is 5.
			/// </summary>
			private void UpdateWatchdogToolBarImageIndex()
			{
				m_self.m_watchdogToolBarButton.ImageIndex = m_self.m_watchdogToolBarButton.Pushed ? 6 : WatchdogToolBarButtonImageIndex;
			}
			/// <summary>
			/// Counts down once per second. When the count reaches 0 or below, the method returns
			/// before writing, so the panel keeps the last positive value while the timer runs on
			/// and the count keeps decreasing. Example: with 3 s, ticks show 2 / 3 and 1 / 3, and
			/// the third tick leaves 1 / 3 on screen.
			/// </summary>
			private void m_watchdogTimer_Tick(object sender, EventArgs e)
			{
				m_watchdogCurrentTimeout--;
				if(m_watchdogCurrentTimeout <= 0)
					return;

				string watchdogPanelText = " (" + m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.4") + " ";
				watchdogPanelText = watchdogPanelText + m_watchdogCurrentTimeout.ToString() + " / ";
				watchdogPanelText = (watchdogPanelText + m_watchdogTimeout.ToString() + " " +
										m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.5")  + ")");
				m_self.m_watchdogStatusBarPanel.Text = (m_self.m_watchdogStatusBarPanelText + 
														m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.1") +
														watchdogPanelText); 
			}
			private void m_remoteConnectionProbe_Tick(object sender, EventArgs e)
			{
				bool watchdogEnabled = m_self.Instrument.WatchdogEnabled;
			}
			/// <summary>
			/// Receives entries from the IVI event server and forwards only those whose low byte
			/// has bit 1 set.
			/// </summary>
			private class IviEventCallback : Ivi.EventServer.Interop.IIviEventCallback
			{
				private DIODiagnostics m_self		= null;
				private MethodInvoker m_callback	= null;

				public IviEventCallback( DIODiagnostics dioDiagnostics, MethodInvoker callback)
				{
					m_self = dioDiagnostics;
					m_callback				= callback;
				}

				public void EventCallback( Ivi.EventServer.Interop.IviEventEntry EventEntry )
				{
					// Example: EventCode 0x0203 gives subCode 0x03, and 0x03 & 2 is 2, so the
					// callback runs. EventCode 0x0201 gives 0x01, and 0x01 & 2 is 0, so the entry
					// is ignored.
					int	subCode = EventEntry.EventCode & 0xFF;

					if ( (subCode & 2) > 0 )
					{
						// Hands the callback to Utility.Invoke together with the form instead of
						// calling it directly.
						Utility.Invoke( m_self, m_callback );
					}
				}
			}
			#endregion
		}
		#endregion

		#region IOConfigurationFactory class defintion
		/// <summary>
		/// Picks the configuration from channel counts. Example: 0 inputs and 16 outputs gives
		/// Output, 8 inputs and 0 outputs gives Input, and 8 and 8 gives InputAndOutput. An
		/// instrument with 0 inputs always gets Output, whatever its output count.
		/// </summary>
		class IOConfigurationFactory
		{
			#region Static methods
			public	static IIOConfiguration Build(DIODiagnostics dioDiagnostics)
			{
				if(dioDiagnostics.m_instrument.InputChannels == 0)
				{
					return new Output(dioDiagnostics);
				}
				else 
				{
					if(dioDiagnostics.m_instrument.OutputChannels == 0)
					{
						return new Input(dioDiagnostics);      
					}
					else
					{
						return new InputAndOutput(dioDiagnostics); 
					}
				}
			}
			#endregion
		}
		#endregion

		#region IConnectionState class definition
		/// <summary>
		/// State of the window. The form keeps one in m_connectonState and calls UpdateSelf after
		/// any change that affects menus, toolbar or panels.
		/// </summary>
		interface IConnectionState
		{
			void UpdateSelf();
		}
		#endregion

		#region Connected class definition
		class Connected : IConnectionState
		{
			#region Fields
			private DIODiagnostics	m_self;
			#endregion

			#region Constructors
			/// <summary>
			/// Building this state does the connect-time work: it creates the channel
			/// configuration, adds its pages and subscribes to the instrument's Disconnecting
			/// event. It is created right after a successful Connect in OnLoad and in
			/// m_selectInstrument_Closed.
			/// </summary>
			public Connected(DIODiagnostics self)
			{
				m_self = self;
				m_self.m_ioConfiguration = IOConfigurationFactory.Build(self);
				m_self.m_ioConfiguration.BuildTabPages();
				// Uses the single handler instance created in OnLoad, so Disconnected can remove
				// the same delegate.
				m_self.m_instrument.Disconnecting += m_self.m_onInstrumentDisconnecting;
			}
			#endregion

			#region IConnectionState interface implementation
		    /// <summary>
		    /// Title example: serial number ABC123 and a title of Diagnostics give "[ABC123] -
		    /// Diagnostics". The channel configuration's UpdateSelf runs before the separator
		    /// styles are applied again.
		    /// </summary>
		    public void UpdateSelf()
			{
				m_self.Text = "[" + m_self.m_instrument.SerialNumber;
				m_self.Text = m_self.Text + "] - " + m_self.m_title;
				m_self.m_connectedToLabel.Text = (m_self.m_resourceManager.GetString("DIODiagnostics.Connected.UpdateSelf.Text.1") + " " + m_self.m_instrument.ResourceName); 

				m_self.m_openConfigurationMenuItem.Enabled				= true;
				m_self.m_openConfigurationMenuItem.Visible				= true;
				m_self.m_saveConfigurationMenuItem.Enabled				= true;
				m_self.m_saveConfigurationMenuItem.Visible				= true;
				m_self.m_separatorMenuItem1.Visible						= true;
				m_self.m_editMenuItem.Enabled							= true;
				m_self.m_editMenuItem.Visible							= true;
				m_self.m_statusBarMenuItem.Checked						= m_self.m_mainStatusBar.Visible;
				m_self.m_toolBarMenuItem.Checked						= m_self.m_mainToolBar.Visible;
				m_self.m_disconnectInstrumentMenuItem.Enabled			= true;
				m_self.m_disconnectInstrumentToolBarButton.Visible		= true;
				m_self.m_mainTabControl.Visible							= true;
				m_self.m_ioConfiguration.UpdateSelf();
				m_self.m_separatorToolBarButton1.Style = ToolBarButtonStyle.PushButton;
				m_self.m_separatorToolBarButton1.Style = ToolBarButtonStyle.Separator;
				m_self.m_separatorToolBarButton2.Style = ToolBarButtonStyle.PushButton;
				m_self.m_separatorToolBarButton2.Style = ToolBarButtonStyle.Separator;
			}
			#endregion
		}
		#endregion

		#region Disconnected class definition
		class Disconnected : IConnectionState
		{
			#region Fields
			private DIODiagnostics	m_self;
			#endregion
			
			#region Constructors
			/// <summary>
			/// Building this state does the disconnect-time work: it unsubscribes from the
			/// instrument, disposes the channel configuration, which removes all pages and
			/// handlers, and writes the not-connected status text. Both steps check for null, so
			/// the same constructor also serves at startup before anything was built.
			/// </summary>
			public Disconnected(DIODiagnostics self)
			{
				m_self = self;

				if (m_self.m_instrument != null)
					m_self.m_instrument.Disconnecting -= m_self.m_onInstrumentDisconnecting;

				if (m_self.m_ioConfiguration != null)
				{
					m_self.m_ioConfiguration.Dispose();
					m_self.m_ioConfiguration = null;
				}
				UpdateStatusBar();
			}
			#endregion

			#region IConnectionState interface implementation
			/// <summary>
			/// Hides every connection-dependent menu item and toolbar button. If the event log
			/// panel is open, the window shrinks by the panel's height and then the panel is
			/// hidden.
			/// </summary>
			public void UpdateSelf()
			{
				m_self.Text = m_self.m_title;
				m_self.m_connectedToLabel.Text = m_self.m_resourceManager.GetString("DIODiagnostics.Disconnected.UpdateSelf.Text.1"); 
				m_self.m_openConfigurationMenuItem.Enabled				= false;
				m_self.m_openConfigurationMenuItem.Visible				= false;
				m_self.m_saveConfigurationMenuItem.Enabled				= false;
				m_self.m_saveConfigurationMenuItem.Visible				= false;
				m_self.m_separatorMenuItem1.Visible						= false;
				m_self.m_editMenuItem.Enabled							= false;
				m_self.m_editMenuItem.Visible							= false;
				m_self.m_statusBarMenuItem.Checked						= m_self.m_mainStatusBar.Visible;
				m_self.m_toolBarMenuItem.Checked						= m_self.m_mainToolBar.Visible;
				m_self.m_separatorMenuItem2.Visible						= false;
				m_self.m_edgeDetectionEventLogMenuItem.Checked			= false;
				m_self.m_edgeDetectionEventLogMenuItem.Enabled			= false;
				m_self.m_edgeDetectionEventLogMenuItem.Visible			= false;
				m_self.m_disconnectInstrumentMenuItem.Enabled			= false;
				m_self.m_disconnectInstrumentToolBarButton.Visible		= false;
				m_self.m_separatorToolBarButton1.Visible				= false;
				m_self.m_edgeDetectionToolBarButton.Enabled				= false;
				m_self.m_edgeDetectionToolBarButton.Visible				= false;
				m_self.m_edgeDetectionEventLogToolBarButton.Enabled		= false;
				m_self.m_edgeDetectionEventLogToolBarButton.Visible		= false;
				m_self.m_separatorToolBarButton2.Visible				= false;
				m_self.m_watchdogToolBarButton.Enabled					= false;
				m_self.m_watchdogToolBarButton.Visible					= false;
				m_self.m_mainTabControl.Visible							= false;
				if (m_self.m_edgeDetectionEventLogPanel.Visible)
				{
					m_self.Height = m_self.Height - m_self.m_edgeDetectionEventLogPanel.Height;
					m_self.m_edgeDetectionEventLogPanel.Visible	= false;
				}
			}
			#endregion

			#region Private methods
			/// <summary>
			/// Uses the third suffix of each status string, which differs from the enabled and
			/// disabled suffixes used while connected.
			/// </summary>
			private void UpdateStatusBar()
			{
				m_self.m_watchdogStatusBarPanel.Text = m_self.m_watchdogStatusBarPanelText + 
								m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateWatchdogStatusBarPanel.Text.3"); 
				m_self.m_edgeDetectionStatusBarPanel.Text = m_self.m_edgeDetectionStatusBarPanelText + 
								m_self.m_resourceManager.GetString("DIODiagnostics.IIOConfiguration.UpdateEdgeDetectionStatusBarPanel.Text.3"); 
			}
			#endregion
		}
		#endregion

		#region Designer members

		#region Events
		/// <summary>
		/// Raised after a configuration file has been applied to the instrument, and before one is
		/// saved. Subscribers are the pages added by the Build*Page methods; disposal and closing
		/// set both events to null.
		/// </summary>
		public event MethodInvoker	ConfigurationLoaded		= null;
		public event MethodInvoker	ConfigurationSaving		= null;
		#endregion

		#region Fields
		private System.Windows.Forms.MainMenu m_mainMenu;
		private System.Windows.Forms.MenuItem m_fileMenuItem;
		private System.Windows.Forms.MenuItem m_saveConfigurationMenuItem;
		private System.Windows.Forms.MenuItem m_openConfigurationMenuItem;
		private System.Windows.Forms.MenuItem m_exitMenuItem;
		private System.Windows.Forms.MenuItem m_helpMenuItem;
		private System.Windows.Forms.MenuItem m_aboutMenuItem;
		private System.Windows.Forms.MenuItem m_editMenuItem;
		private System.Windows.Forms.MenuItem m_cutMenuItem;
		private System.Windows.Forms.MenuItem m_copyMenuItem;
		private System.Windows.Forms.MenuItem m_pasteMenuItem;
		private System.Windows.Forms.MenuItem m_viewMenuItem; 
		private System.Windows.Forms.MenuItem m_statusBarMenuItem;
		private System.Windows.Forms.MenuItem m_toolsMenuItem; 
		private System.Windows.Forms.MenuItem m_connectInstrumentMenuItem;
		private System.Windows.Forms.MenuItem m_disconnectInstrumentMenuItem;
		private System.Windows.Forms.ToolBarButton m_connectInstrumentToolBarButton;
		private System.Windows.Forms.ToolBarButton m_disconnectInstrumentToolBarButton;
		private System.Windows.Forms.ToolBarButton m_edgeDetectionToolBarButton;
		private System.Windows.Forms.ToolBarButton m_watchdogToolBarButton;
		private System.Windows.Forms.ToolBarButton m_separatorToolBarButton1;
		private System.Windows.Forms.ToolBarButton m_separatorToolBarButton2;
		private System.Windows.Forms.ToolBarButton m_helpToolBarButton;
		private System.Windows.Forms.StatusBarPanel m_watchdogStatusBarPanel;
		private System.Windows.Forms.StatusBarPanel m_edgeDetectionStatusBarPanel;
		private System.Windows.Forms.Label m_connectedToLabel;
		private System.Windows.Forms.Panel m_mainPanel;
		private System.Windows.Forms.MenuItem m_separatorMenuItem1;
		private System.Windows.Forms.MenuItem m_separatorMenuItem2;
		private System.Windows.Forms.MenuItem m_separatorMenuItem3;
		private System.Windows.Forms.TabControl m_mainTabControl;
		private System.Windows.Forms.MenuItem m_toolBarMenuItem;
		private System.Windows.Forms.ToolBar m_mainToolBar;
		private System.Windows.Forms.StatusBar m_mainStatusBar;
		private System.Windows.Forms.Label m_mainTabControlLabel;
		private System.Windows.Forms.ToolBarButton m_seperatorToolBarButton3;
		private System.Windows.Forms.TabControl m_edgeDetectionEventLogTabControl;
		private System.Windows.Forms.MenuItem m_edgeDetectionEventLogMenuItem;
		private System.Windows.Forms.ToolBarButton m_edgeDetectionEventLogToolBarButton;
		private System.Windows.Forms.Panel m_edgeDetectionEventLogPanel;
		private System.Windows.Forms.MenuItem m_checkFirmwareUpdateMenuItem;
		private System.Windows.Forms.HelpProvider m_helpProvider;
		private System.Windows.Forms.ImageList m_toolbarImageList;
		private System.Windows.Forms.MenuItem m_helpTopicsMenuItem;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#endregion
	
		#region Fields
		/// <summary>
		/// Designer texts of the title and both status panels, captured in OnLoad before any code
		/// changes them and then used as fixed prefixes.
		/// </summary>
		private	string				m_title							= "";
		private	string				m_watchdogStatusBarPanelText	= "";
		private	string				m_edgeDetectionStatusBarPanelText = "";
		/// <summary>
		/// Null whenever no instrument is attached; it is set to null after a failed connect, on
		/// the instrument's Disconnecting event and on closing.
		/// </summary>
		private	IInstrument			m_instrument					= null;
		/// <summary>
		/// Current Connected or Disconnected state; each transition replaces the object instead of
		/// changing it.
		/// </summary>
		private	IConnectionState	m_connectonState				= null;
		/// <summary>
		/// Channel configuration created by the Connected state; null while disconnected.
		/// </summary>
		private	IIOConfiguration	m_ioConfiguration				= null;
		/// <summary>
		/// Loaded in OnLoad, so every nested method that reads strings depends on OnLoad having
		/// run.
		/// </summary>
		private	ResourceManager		m_resourceManager				= null;
		private	IviEventServerDLLClass	m_iviEventServerDLL				= null;
		
		/// <summary>
		/// A single delegate instance, so the same handler can be added in Connected and removed in
		/// Disconnected.
		/// </summary>
		private	EventHandler		m_onInstrumentDisconnecting		= null;

		/// <summary>
		/// The instrument selection window while it is open, null otherwise; it keeps
		/// ConnectInstrument from opening a second one.
		/// </summary>
		private	SelectInstrument	m_selectInstrument				= null;
		#endregion

		#region Constructors
		/// <summary>
		/// The instrument may be null, in which case OnLoad starts disconnected. No connection is
		/// attempted before OnLoad.
		/// </summary>
		public DIODiagnostics(IInstrument instrument)
		{
			InitializeComponent();
			m_instrument = instrument;
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DIODiagnostics));
			this.m_mainMenu = new System.Windows.Forms.MainMenu();
			this.m_fileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_openConfigurationMenuItem = new System.Windows.Forms.MenuItem();
			this.m_saveConfigurationMenuItem = new System.Windows.Forms.MenuItem();
			this.m_separatorMenuItem1 = new System.Windows.Forms.MenuItem();
			this.m_exitMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editMenuItem = new System.Windows.Forms.MenuItem();
			this.m_cutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_copyMenuItem = new System.Windows.Forms.MenuItem();
			this.m_pasteMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_statusBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_separatorMenuItem2 = new System.Windows.Forms.MenuItem();
			this.m_edgeDetectionEventLogMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_connectInstrumentMenuItem = new System.Windows.Forms.MenuItem();
			this.m_disconnectInstrumentMenuItem = new System.Windows.Forms.MenuItem();
			this.m_separatorMenuItem3 = new System.Windows.Forms.MenuItem();
			this.m_checkFirmwareUpdateMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpTopicsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_aboutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_mainToolBar = new System.Windows.Forms.ToolBar();
			this.m_connectInstrumentToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.m_disconnectInstrumentToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.m_separatorToolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.m_edgeDetectionToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.m_edgeDetectionEventLogToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.m_separatorToolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.m_watchdogToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.m_seperatorToolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.m_helpToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.m_toolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_mainStatusBar = new System.Windows.Forms.StatusBar();
			this.m_watchdogStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_edgeDetectionStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_mainPanel = new System.Windows.Forms.Panel();
			this.m_mainTabControl = new System.Windows.Forms.TabControl();
			this.m_mainTabControlLabel = new System.Windows.Forms.Label();
			this.m_connectedToLabel = new System.Windows.Forms.Label();
			this.m_edgeDetectionEventLogPanel = new System.Windows.Forms.Panel();
			this.m_edgeDetectionEventLogTabControl = new System.Windows.Forms.TabControl();
			this.m_helpProvider = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.m_watchdogStatusBarPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_edgeDetectionStatusBarPanel)).BeginInit();
			this.m_mainPanel.SuspendLayout();
			this.m_edgeDetectionEventLogPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_mainMenu
			// 
			this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_fileMenuItem,
																					   this.m_editMenuItem,
																					   this.m_viewMenuItem,
																					   this.m_toolsMenuItem,
																					   this.m_helpMenuItem});
			this.m_mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainMenu.RightToLeft")));
			// 
			// m_fileMenuItem
			// 
			this.m_fileMenuItem.Enabled = ((bool)(resources.GetObject("m_fileMenuItem.Enabled")));
			this.m_fileMenuItem.Index = 0;
			this.m_fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_openConfigurationMenuItem,
																							this.m_saveConfigurationMenuItem,
																							this.m_separatorMenuItem1,
																							this.m_exitMenuItem});
			this.m_fileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileMenuItem.Shortcut")));
			this.m_fileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileMenuItem.ShowShortcut")));
			this.m_fileMenuItem.Text = resources.GetString("m_fileMenuItem.Text");
			this.m_fileMenuItem.Visible = ((bool)(resources.GetObject("m_fileMenuItem.Visible")));
			// 
			// m_openConfigurationMenuItem
			// 
			this.m_openConfigurationMenuItem.Enabled = ((bool)(resources.GetObject("m_openConfigurationMenuItem.Enabled")));
			this.m_openConfigurationMenuItem.Index = 0;
			this.m_openConfigurationMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_openConfigurationMenuItem.Shortcut")));
			this.m_openConfigurationMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_openConfigurationMenuItem.ShowShortcut")));
			this.m_openConfigurationMenuItem.Text = resources.GetString("m_openConfigurationMenuItem.Text");
			this.m_openConfigurationMenuItem.Visible = ((bool)(resources.GetObject("m_openConfigurationMenuItem.Visible")));
			this.m_openConfigurationMenuItem.Click += new System.EventHandler(this.m_openConfigurationMenuItem_Click);
			// 
			// m_saveConfigurationMenuItem
			// 
			this.m_saveConfigurationMenuItem.Enabled = ((bool)(resources.GetObject("m_saveConfigurationMenuItem.Enabled")));
			this.m_saveConfigurationMenuItem.Index = 1;
			this.m_saveConfigurationMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_saveConfigurationMenuItem.Shortcut")));
			this.m_saveConfigurationMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_saveConfigurationMenuItem.ShowShortcut")));
			this.m_saveConfigurationMenuItem.Text = resources.GetString("m_saveConfigurationMenuItem.Text");
			this.m_saveConfigurationMenuItem.Visible = ((bool)(resources.GetObject("m_saveConfigurationMenuItem.Visible")));
			this.m_saveConfigurationMenuItem.Click += new System.EventHandler(this.m_saveConfigurationMenuItem_Click);
			// 
			// m_separatorMenuItem1
			// 
			this.m_separatorMenuItem1.Enabled = ((bool)(resources.GetObject("m_separatorMenuItem1.Enabled")));
			this.m_separatorMenuItem1.Index = 2;
			this.m_separatorMenuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_separatorMenuItem1.Shortcut")));
			this.m_separatorMenuItem1.ShowShortcut = ((bool)(resources.GetObject("m_separatorMenuItem1.ShowShortcut")));
			this.m_separatorMenuItem1.Text = resources.GetString("m_separatorMenuItem1.Text");
			this.m_separatorMenuItem1.Visible = ((bool)(resources.GetObject("m_separatorMenuItem1.Visible")));
			// 
			// m_exitMenuItem
			// 
			this.m_exitMenuItem.Enabled = ((bool)(resources.GetObject("m_exitMenuItem.Enabled")));
			this.m_exitMenuItem.Index = 3;
			this.m_exitMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_exitMenuItem.Shortcut")));
			this.m_exitMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_exitMenuItem.ShowShortcut")));
			this.m_exitMenuItem.Text = resources.GetString("m_exitMenuItem.Text");
			this.m_exitMenuItem.Visible = ((bool)(resources.GetObject("m_exitMenuItem.Visible")));
			this.m_exitMenuItem.Click += new System.EventHandler(this.m_exitMenuItem_Click);
			// 
			// m_editMenuItem
			// 
			this.m_editMenuItem.Enabled = ((bool)(resources.GetObject("m_editMenuItem.Enabled")));
			this.m_editMenuItem.Index = 1;
			this.m_editMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_cutMenuItem,
																							this.m_copyMenuItem,
																							this.m_pasteMenuItem});
			this.m_editMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editMenuItem.Shortcut")));
			this.m_editMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editMenuItem.ShowShortcut")));
			this.m_editMenuItem.Text = resources.GetString("m_editMenuItem.Text");
			this.m_editMenuItem.Visible = ((bool)(resources.GetObject("m_editMenuItem.Visible")));
			this.m_editMenuItem.Popup += new System.EventHandler(this.m_editMenuItem_Popup);
			// 
			// m_cutMenuItem
			// 
			this.m_cutMenuItem.Enabled = ((bool)(resources.GetObject("m_cutMenuItem.Enabled")));
			this.m_cutMenuItem.Index = 0;
			this.m_cutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_cutMenuItem.Shortcut")));
			this.m_cutMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_cutMenuItem.ShowShortcut")));
			this.m_cutMenuItem.Text = resources.GetString("m_cutMenuItem.Text");
			this.m_cutMenuItem.Visible = ((bool)(resources.GetObject("m_cutMenuItem.Visible")));
			this.m_cutMenuItem.Click += new System.EventHandler(this.m_cutMenuItem_Click);
			// 
			// m_copyMenuItem
			// 
			this.m_copyMenuItem.Enabled = ((bool)(resources.GetObject("m_copyMenuItem.Enabled")));
			this.m_copyMenuItem.Index = 1;
			this.m_copyMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_copyMenuItem.Shortcut")));
			this.m_copyMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_copyMenuItem.ShowShortcut")));
			this.m_copyMenuItem.Text = resources.GetString("m_copyMenuItem.Text");
			this.m_copyMenuItem.Visible = ((bool)(resources.GetObject("m_copyMenuItem.Visible")));
			this.m_copyMenuItem.Click += new System.EventHandler(this.m_copyMenuItem_Click);
			// 
			// m_pasteMenuItem
			// 
			this.m_pasteMenuItem.Enabled = ((bool)(resources.GetObject("m_pasteMenuItem.Enabled")));
			this.m_pasteMenuItem.Index = 2;
			this.m_pasteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_pasteMenuItem.Shortcut")));
			this.m_pasteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_pasteMenuItem.ShowShortcut")));
			this.m_pasteMenuItem.Text = resources.GetString("m_pasteMenuItem.Text");
			this.m_pasteMenuItem.Visible = ((bool)(resources.GetObject("m_pasteMenuItem.Visible")));
			this.m_pasteMenuItem.Click += new System.EventHandler(this.m_pasteMenuItem_Click);
			// 
			// m_viewMenuItem
			// 
			this.m_viewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewMenuItem.Enabled")));
			this.m_viewMenuItem.Index = 2;
			this.m_viewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_statusBarMenuItem,
																							this.m_toolBarMenuItem,
																							this.m_separatorMenuItem2,
																							this.m_edgeDetectionEventLogMenuItem});
			this.m_viewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewMenuItem.Shortcut")));
			this.m_viewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewMenuItem.ShowShortcut")));
			this.m_viewMenuItem.Text = resources.GetString("m_viewMenuItem.Text");
			this.m_viewMenuItem.Visible = ((bool)(resources.GetObject("m_viewMenuItem.Visible")));
			// 
			// m_statusBarMenuItem
			// 
			this.m_statusBarMenuItem.Enabled = ((bool)(resources.GetObject("m_statusBarMenuItem.Enabled")));
			this.m_statusBarMenuItem.Index = 0;
			this.m_statusBarMenuItem.RadioCheck = true;
			this.m_statusBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_statusBarMenuItem.Shortcut")));
			this.m_statusBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_statusBarMenuItem.ShowShortcut")));
			this.m_statusBarMenuItem.Text = resources.GetString("m_statusBarMenuItem.Text");
			this.m_statusBarMenuItem.Visible = ((bool)(resources.GetObject("m_statusBarMenuItem.Visible")));
			this.m_statusBarMenuItem.Click += new System.EventHandler(this.m_statusBarMenuItem_Click);
			// 
			// m_toolBarMenuItem
			// 
			this.m_toolBarMenuItem.Enabled = ((bool)(resources.GetObject("m_toolBarMenuItem.Enabled")));
			this.m_toolBarMenuItem.Index = 1;
			this.m_toolBarMenuItem.RadioCheck = true;
			this.m_toolBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolBarMenuItem.Shortcut")));
			this.m_toolBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolBarMenuItem.ShowShortcut")));
			this.m_toolBarMenuItem.Text = resources.GetString("m_toolBarMenuItem.Text");
			this.m_toolBarMenuItem.Visible = ((bool)(resources.GetObject("m_toolBarMenuItem.Visible")));
			this.m_toolBarMenuItem.Click += new System.EventHandler(this.m_toolBarMenuItem_Click);
			// 
			// m_separatorMenuItem2
			// 
			this.m_separatorMenuItem2.Enabled = ((bool)(resources.GetObject("m_separatorMenuItem2.Enabled")));
			this.m_separatorMenuItem2.Index = 2;
			this.m_separatorMenuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_separatorMenuItem2.Shortcut")));
			this.m_separatorMenuItem2.ShowShortcut = ((bool)(resources.GetObject("m_separatorMenuItem2.ShowShortcut")));
			this.m_separatorMenuItem2.Text = resources.GetString("m_separatorMenuItem2.Text");
			this.m_separatorMenuItem2.Visible = ((bool)(resources.GetObject("m_separatorMenuItem2.Visible")));
			// 
			// m_edgeDetectionEventLogMenuItem
			// 
			this.m_edgeDetectionEventLogMenuItem.Enabled = ((bool)(resources.GetObject("m_edgeDetectionEventLogMenuItem.Enabled")));
			this.m_edgeDetectionEventLogMenuItem.Index = 3;
			this.m_edgeDetectionEventLogMenuItem.RadioCheck = true;
			this.m_edgeDetectionEventLogMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_edgeDetectionEventLogMenuItem.Shortcut")));
			this.m_edgeDetectionEventLogMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_edgeDetectionEventLogMenuItem.ShowShortcut")));
			this.m_edgeDetectionEventLogMenuItem.Text = resources.GetString("m_edgeDetectionEventLogMenuItem.Text");
			this.m_edgeDetectionEventLogMenuItem.Visible = ((bool)(resources.GetObject("m_edgeDetectionEventLogMenuItem.Visible")));
			this.m_edgeDetectionEventLogMenuItem.Click += new System.EventHandler(this.m_edgeDetectionEventLogMenuItem_Click);
			// 
			// m_toolsMenuItem
			// 
			this.m_toolsMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsMenuItem.Enabled")));
			this.m_toolsMenuItem.Index = 3;
			this.m_toolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_connectInstrumentMenuItem,
																							 this.m_disconnectInstrumentMenuItem,
																							 this.m_separatorMenuItem3,
																							 this.m_checkFirmwareUpdateMenuItem});
			this.m_toolsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsMenuItem.Shortcut")));
			this.m_toolsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsMenuItem.ShowShortcut")));
			this.m_toolsMenuItem.Text = resources.GetString("m_toolsMenuItem.Text");
			this.m_toolsMenuItem.Visible = ((bool)(resources.GetObject("m_toolsMenuItem.Visible")));
			// 
			// m_connectInstrumentMenuItem
			// 
			this.m_connectInstrumentMenuItem.Enabled = ((bool)(resources.GetObject("m_connectInstrumentMenuItem.Enabled")));
			this.m_connectInstrumentMenuItem.Index = 0;
			this.m_connectInstrumentMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_connectInstrumentMenuItem.Shortcut")));
			this.m_connectInstrumentMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_connectInstrumentMenuItem.ShowShortcut")));
			this.m_connectInstrumentMenuItem.Text = resources.GetString("m_connectInstrumentMenuItem.Text");
			this.m_connectInstrumentMenuItem.Visible = ((bool)(resources.GetObject("m_connectInstrumentMenuItem.Visible")));
			this.m_connectInstrumentMenuItem.Click += new System.EventHandler(this.m_connectInstrumentMenuItem_Click);
			// 
			// m_disconnectInstrumentMenuItem
			// 
			this.m_disconnectInstrumentMenuItem.Enabled = ((bool)(resources.GetObject("m_disconnectInstrumentMenuItem.Enabled")));
			this.m_disconnectInstrumentMenuItem.Index = 1;
			this.m_disconnectInstrumentMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_disconnectInstrumentMenuItem.Shortcut")));
			this.m_disconnectInstrumentMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_disconnectInstrumentMenuItem.ShowShortcut")));
			this.m_disconnectInstrumentMenuItem.Text = resources.GetString("m_disconnectInstrumentMenuItem.Text");
			this.m_disconnectInstrumentMenuItem.Visible = ((bool)(resources.GetObject("m_disconnectInstrumentMenuItem.Visible")));
			this.m_disconnectInstrumentMenuItem.Click += new System.EventHandler(this.m_disconnectInstrumentMenuItem_Click);
			// 
			// m_separatorMenuItem3
			// 
			this.m_separatorMenuItem3.Enabled = ((bool)(resources.GetObject("m_separatorMenuItem3.Enabled")));
			this.m_separatorMenuItem3.Index = 2;
			this.m_separatorMenuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_separatorMenuItem3.Shortcut")));
			this.m_separatorMenuItem3.ShowShortcut = ((bool)(resources.GetObject("m_separatorMenuItem3.ShowShortcut")));
			this.m_separatorMenuItem3.Text = resources.GetString("m_separatorMenuItem3.Text");
			this.m_separatorMenuItem3.Visible = ((bool)(resources.GetObject("m_separatorMenuItem3.Visible")));
			// 
			// m_checkFirmwareUpdateMenuItem
			// 
			this.m_checkFirmwareUpdateMenuItem.Enabled = ((bool)(resources.GetObject("m_checkFirmwareUpdateMenuItem.Enabled")));
			this.m_checkFirmwareUpdateMenuItem.Index = 3;
			this.m_checkFirmwareUpdateMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_checkFirmwareUpdateMenuItem.Shortcut")));
			this.m_checkFirmwareUpdateMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_checkFirmwareUpdateMenuItem.ShowShortcut")));
			this.m_checkFirmwareUpdateMenuItem.Text = resources.GetString("m_checkFirmwareUpdateMenuItem.Text");
			this.m_checkFirmwareUpdateMenuItem.Visible = ((bool)(resources.GetObject("m_checkFirmwareUpdateMenuItem.Visible")));
			this.m_checkFirmwareUpdateMenuItem.Click += new System.EventHandler(this.m_checkFirmwareUpdateMenuItem_Click);
			// 
			// m_helpMenuItem
			// 
			this.m_helpMenuItem.Enabled = ((bool)(resources.GetObject("m_helpMenuItem.Enabled")));
			this.m_helpMenuItem.Index = 4;
			this.m_helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.m_helpTopicsMenuItem,
																							this.m_aboutMenuItem});
			this.m_helpMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpMenuItem.Shortcut")));
			this.m_helpMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpMenuItem.ShowShortcut")));
			this.m_helpMenuItem.Text = resources.GetString("m_helpMenuItem.Text");
			this.m_helpMenuItem.Visible = ((bool)(resources.GetObject("m_helpMenuItem.Visible")));
			// 
			// m_helpTopicsMenuItem
			// 
			this.m_helpTopicsMenuItem.Enabled = ((bool)(resources.GetObject("m_helpTopicsMenuItem.Enabled")));
			this.m_helpTopicsMenuItem.Index = 0;
			this.m_helpTopicsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpTopicsMenuItem.Shortcut")));
			this.m_helpTopicsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpTopicsMenuItem.ShowShortcut")));
			this.m_helpTopicsMenuItem.Text = resources.GetString("m_helpTopicsMenuItem.Text");
			this.m_helpTopicsMenuItem.Visible = ((bool)(resources.GetObject("m_helpTopicsMenuItem.Visible")));
			this.m_helpTopicsMenuItem.Click += new System.EventHandler(this.m_helpTopicsMenuItem_Click);
			// 
			// m_aboutMenuItem
			// 
			this.m_aboutMenuItem.Enabled = ((bool)(resources.GetObject("m_aboutMenuItem.Enabled")));
			this.m_aboutMenuItem.Index = 1;
			this.m_aboutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_aboutMenuItem.Shortcut")));
			this.m_aboutMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_aboutMenuItem.ShowShortcut")));
			this.m_aboutMenuItem.Text = resources.GetString("m_aboutMenuItem.Text");
			this.m_aboutMenuItem.Visible = ((bool)(resources.GetObject("m_aboutMenuItem.Visible")));
			this.m_aboutMenuItem.Click += new System.EventHandler(this.m_aboutMenuItem_Click);
			// 
			// m_mainToolBar
			// 
			this.m_mainToolBar.AccessibleDescription = resources.GetString("m_mainToolBar.AccessibleDescription");
			this.m_mainToolBar.AccessibleName = resources.GetString("m_mainToolBar.AccessibleName");
			this.m_mainToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainToolBar.Anchor")));
			this.m_mainToolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("m_mainToolBar.Appearance")));
			this.m_mainToolBar.AutoSize = ((bool)(resources.GetObject("m_mainToolBar.AutoSize")));
			this.m_mainToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainToolBar.BackgroundImage")));
			this.m_mainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							  this.m_connectInstrumentToolBarButton,
																							  this.m_disconnectInstrumentToolBarButton,
																							  this.m_separatorToolBarButton1,
																							  this.m_edgeDetectionToolBarButton,
																							  this.m_edgeDetectionEventLogToolBarButton,
																							  this.m_separatorToolBarButton2,
																							  this.m_watchdogToolBarButton,
																							  this.m_seperatorToolBarButton3,
																							  this.m_helpToolBarButton});
			this.m_mainToolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.ButtonSize")));
			this.m_mainToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainToolBar.Dock")));
			this.m_mainToolBar.DropDownArrows = ((bool)(resources.GetObject("m_mainToolBar.DropDownArrows")));
			this.m_mainToolBar.Enabled = ((bool)(resources.GetObject("m_mainToolBar.Enabled")));
			this.m_mainToolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_mainToolBar.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_mainToolBar, resources.GetString("m_mainToolBar.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_mainToolBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mainToolBar.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_mainToolBar, resources.GetString("m_mainToolBar.HelpString"));
			this.m_mainToolBar.ImageList = this.m_toolbarImageList;
			this.m_mainToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainToolBar.ImeMode")));
			this.m_mainToolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_mainToolBar.Location")));
			this.m_mainToolBar.Name = "m_mainToolBar";
			this.m_mainToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainToolBar.RightToLeft")));
			this.m_helpProvider.SetShowHelp(this.m_mainToolBar, ((bool)(resources.GetObject("m_mainToolBar.ShowHelp"))));
			this.m_mainToolBar.ShowToolTips = ((bool)(resources.GetObject("m_mainToolBar.ShowToolTips")));
			this.m_mainToolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.Size")));
			this.m_mainToolBar.TabIndex = ((int)(resources.GetObject("m_mainToolBar.TabIndex")));
			this.m_mainToolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("m_mainToolBar.TextAlign")));
			this.m_mainToolBar.Visible = ((bool)(resources.GetObject("m_mainToolBar.Visible")));
			this.m_mainToolBar.Wrappable = ((bool)(resources.GetObject("m_mainToolBar.Wrappable")));
			this.m_mainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.m_mainToolBar_ButtonClick);
			// 
			// m_connectInstrumentToolBarButton
			// 
			this.m_connectInstrumentToolBarButton.Enabled = ((bool)(resources.GetObject("m_connectInstrumentToolBarButton.Enabled")));
			this.m_connectInstrumentToolBarButton.ImageIndex = ((int)(resources.GetObject("m_connectInstrumentToolBarButton.ImageIndex")));
			this.m_connectInstrumentToolBarButton.Text = resources.GetString("m_connectInstrumentToolBarButton.Text");
			this.m_connectInstrumentToolBarButton.ToolTipText = resources.GetString("m_connectInstrumentToolBarButton.ToolTipText");
			this.m_connectInstrumentToolBarButton.Visible = ((bool)(resources.GetObject("m_connectInstrumentToolBarButton.Visible")));
			// 
			// m_disconnectInstrumentToolBarButton
			// 
			this.m_disconnectInstrumentToolBarButton.Enabled = ((bool)(resources.GetObject("m_disconnectInstrumentToolBarButton.Enabled")));
			this.m_disconnectInstrumentToolBarButton.ImageIndex = ((int)(resources.GetObject("m_disconnectInstrumentToolBarButton.ImageIndex")));
			this.m_disconnectInstrumentToolBarButton.Text = resources.GetString("m_disconnectInstrumentToolBarButton.Text");
			this.m_disconnectInstrumentToolBarButton.ToolTipText = resources.GetString("m_disconnectInstrumentToolBarButton.ToolTipText");
			this.m_disconnectInstrumentToolBarButton.Visible = ((bool)(resources.GetObject("m_disconnectInstrumentToolBarButton.Visible")));
			// 
			// m_separatorToolBarButton1
			// 
			this.m_separatorToolBarButton1.Enabled = ((bool)(resources.GetObject("m_separatorToolBarButton1.Enabled")));
			this.m_separatorToolBarButton1.ImageIndex = ((int)(resources.GetObject("m_separatorToolBarButton1.ImageIndex")));
			this.m_separatorToolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_separatorToolBarButton1.Text = resources.GetString("m_separatorToolBarButton1.Text");
			this.m_separatorToolBarButton1.ToolTipText = resources.GetString("m_separatorToolBarButton1.ToolTipText");
			this.m_separatorToolBarButton1.Visible = ((bool)(resources.GetObject("m_separatorToolBarButton1.Visible")));
			// 
			// m_edgeDetectionToolBarButton
			// 
			this.m_edgeDetectionToolBarButton.Enabled = ((bool)(resources.GetObject("m_edgeDetectionToolBarButton.Enabled")));
			this.m_edgeDetectionToolBarButton.ImageIndex = ((int)(resources.GetObject("m_edgeDetectionToolBarButton.ImageIndex")));
			this.m_edgeDetectionToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.m_edgeDetectionToolBarButton.Text = resources.GetString("m_edgeDetectionToolBarButton.Text");
			this.m_edgeDetectionToolBarButton.ToolTipText = resources.GetString("m_edgeDetectionToolBarButton.ToolTipText");
			this.m_edgeDetectionToolBarButton.Visible = ((bool)(resources.GetObject("m_edgeDetectionToolBarButton.Visible")));
			// 
			// m_edgeDetectionEventLogToolBarButton
			// 
			this.m_edgeDetectionEventLogToolBarButton.Enabled = ((bool)(resources.GetObject("m_edgeDetectionEventLogToolBarButton.Enabled")));
			this.m_edgeDetectionEventLogToolBarButton.ImageIndex = ((int)(resources.GetObject("m_edgeDetectionEventLogToolBarButton.ImageIndex")));
			this.m_edgeDetectionEventLogToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.m_edgeDetectionEventLogToolBarButton.Text = resources.GetString("m_edgeDetectionEventLogToolBarButton.Text");
			this.m_edgeDetectionEventLogToolBarButton.ToolTipText = resources.GetString("m_edgeDetectionEventLogToolBarButton.ToolTipText");
			this.m_edgeDetectionEventLogToolBarButton.Visible = ((bool)(resources.GetObject("m_edgeDetectionEventLogToolBarButton.Visible")));
			// 
			// m_separatorToolBarButton2
			// 
			this.m_separatorToolBarButton2.Enabled = ((bool)(resources.GetObject("m_separatorToolBarButton2.Enabled")));
			this.m_separatorToolBarButton2.ImageIndex = ((int)(resources.GetObject("m_separatorToolBarButton2.ImageIndex")));
			this.m_separatorToolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_separatorToolBarButton2.Text = resources.GetString("m_separatorToolBarButton2.Text");
			this.m_separatorToolBarButton2.ToolTipText = resources.GetString("m_separatorToolBarButton2.ToolTipText");
			this.m_separatorToolBarButton2.Visible = ((bool)(resources.GetObject("m_separatorToolBarButton2.Visible")));
			// 
			// m_watchdogToolBarButton
			// 
			this.m_watchdogToolBarButton.Enabled = ((bool)(resources.GetObject("m_watchdogToolBarButton.Enabled")));
			this.m_watchdogToolBarButton.ImageIndex = ((int)(resources.GetObject("m_watchdogToolBarButton.ImageIndex")));
			this.m_watchdogToolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.m_watchdogToolBarButton.Text = resources.GetString("m_watchdogToolBarButton.Text");
			this.m_watchdogToolBarButton.ToolTipText = resources.GetString("m_watchdogToolBarButton.ToolTipText");
			this.m_watchdogToolBarButton.Visible = ((bool)(resources.GetObject("m_watchdogToolBarButton.Visible")));
			// 
			// m_seperatorToolBarButton3
			// 
			this.m_seperatorToolBarButton3.Enabled = ((bool)(resources.GetObject("m_seperatorToolBarButton3.Enabled")));
			this.m_seperatorToolBarButton3.ImageIndex = ((int)(resources.GetObject("m_seperatorToolBarButton3.ImageIndex")));
			this.m_seperatorToolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.m_seperatorToolBarButton3.Text = resources.GetString("m_seperatorToolBarButton3.Text");
			this.m_seperatorToolBarButton3.ToolTipText = resources.GetString("m_seperatorToolBarButton3.ToolTipText");
			this.m_seperatorToolBarButton3.Visible = ((bool)(resources.GetObject("m_seperatorToolBarButton3.Visible")));
			// 
			// m_helpToolBarButton
			// 
			this.m_helpToolBarButton.Enabled = ((bool)(resources.GetObject("m_helpToolBarButton.Enabled")));
			this.m_helpToolBarButton.ImageIndex = ((int)(resources.GetObject("m_helpToolBarButton.ImageIndex")));
			this.m_helpToolBarButton.Text = resources.GetString("m_helpToolBarButton.Text");
			this.m_helpToolBarButton.ToolTipText = resources.GetString("m_helpToolBarButton.ToolTipText");
			this.m_helpToolBarButton.Visible = ((bool)(resources.GetObject("m_helpToolBarButton.Visible")));
			// 
			// m_toolbarImageList
			// 
			this.m_toolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_toolbarImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_toolbarImageList.ImageSize")));
			this.m_toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_toolbarImageList.ImageStream")));
			this.m_toolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_mainStatusBar
			// 
			this.m_mainStatusBar.AccessibleDescription = resources.GetString("m_mainStatusBar.AccessibleDescription");
			this.m_mainStatusBar.AccessibleName = resources.GetString("m_mainStatusBar.AccessibleName");
			this.m_mainStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainStatusBar.Anchor")));
			this.m_mainStatusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainStatusBar.BackgroundImage")));
			this.m_mainStatusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainStatusBar.Dock")));
			this.m_mainStatusBar.Enabled = ((bool)(resources.GetObject("m_mainStatusBar.Enabled")));
			this.m_mainStatusBar.Font = ((System.Drawing.Font)(resources.GetObject("m_mainStatusBar.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_mainStatusBar, resources.GetString("m_mainStatusBar.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_mainStatusBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mainStatusBar.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_mainStatusBar, resources.GetString("m_mainStatusBar.HelpString"));
			this.m_mainStatusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainStatusBar.ImeMode")));
			this.m_mainStatusBar.Location = ((System.Drawing.Point)(resources.GetObject("m_mainStatusBar.Location")));
			this.m_mainStatusBar.Name = "m_mainStatusBar";
			this.m_mainStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							   this.m_watchdogStatusBarPanel,
																							   this.m_edgeDetectionStatusBarPanel});
			this.m_mainStatusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainStatusBar.RightToLeft")));
			this.m_helpProvider.SetShowHelp(this.m_mainStatusBar, ((bool)(resources.GetObject("m_mainStatusBar.ShowHelp"))));
			this.m_mainStatusBar.ShowPanels = true;
			this.m_mainStatusBar.Size = ((System.Drawing.Size)(resources.GetObject("m_mainStatusBar.Size")));
			this.m_mainStatusBar.TabIndex = ((int)(resources.GetObject("m_mainStatusBar.TabIndex")));
			this.m_mainStatusBar.Text = resources.GetString("m_mainStatusBar.Text");
			this.m_mainStatusBar.Visible = ((bool)(resources.GetObject("m_mainStatusBar.Visible")));
			// 
			// m_watchdogStatusBarPanel
			// 
			this.m_watchdogStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_watchdogStatusBarPanel.Alignment")));
			this.m_watchdogStatusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_watchdogStatusBarPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.m_watchdogStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_watchdogStatusBarPanel.Icon")));
			this.m_watchdogStatusBarPanel.MinWidth = ((int)(resources.GetObject("m_watchdogStatusBarPanel.MinWidth")));
			this.m_watchdogStatusBarPanel.Text = resources.GetString("m_watchdogStatusBarPanel.Text");
			this.m_watchdogStatusBarPanel.ToolTipText = resources.GetString("m_watchdogStatusBarPanel.ToolTipText");
			this.m_watchdogStatusBarPanel.Width = ((int)(resources.GetObject("m_watchdogStatusBarPanel.Width")));
			// 
			// m_edgeDetectionStatusBarPanel
			// 
			this.m_edgeDetectionStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_edgeDetectionStatusBarPanel.Alignment")));
			this.m_edgeDetectionStatusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_edgeDetectionStatusBarPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.m_edgeDetectionStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_edgeDetectionStatusBarPanel.Icon")));
			this.m_edgeDetectionStatusBarPanel.MinWidth = ((int)(resources.GetObject("m_edgeDetectionStatusBarPanel.MinWidth")));
			this.m_edgeDetectionStatusBarPanel.Text = resources.GetString("m_edgeDetectionStatusBarPanel.Text");
			this.m_edgeDetectionStatusBarPanel.ToolTipText = resources.GetString("m_edgeDetectionStatusBarPanel.ToolTipText");
			this.m_edgeDetectionStatusBarPanel.Width = ((int)(resources.GetObject("m_edgeDetectionStatusBarPanel.Width")));
			// 
			// m_mainPanel
			// 
			this.m_mainPanel.AccessibleDescription = resources.GetString("m_mainPanel.AccessibleDescription");
			this.m_mainPanel.AccessibleName = resources.GetString("m_mainPanel.AccessibleName");
			this.m_mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainPanel.Anchor")));
			this.m_mainPanel.AutoScroll = ((bool)(resources.GetObject("m_mainPanel.AutoScroll")));
			this.m_mainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_mainPanel.AutoScrollMargin")));
			this.m_mainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_mainPanel.AutoScrollMinSize")));
			this.m_mainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainPanel.BackgroundImage")));
			this.m_mainPanel.Controls.Add(this.m_mainTabControl);
			this.m_mainPanel.Controls.Add(this.m_mainTabControlLabel);
			this.m_mainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainPanel.Dock")));
			this.m_mainPanel.Enabled = ((bool)(resources.GetObject("m_mainPanel.Enabled")));
			this.m_mainPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_mainPanel.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_mainPanel, resources.GetString("m_mainPanel.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_mainPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mainPanel.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_mainPanel, resources.GetString("m_mainPanel.HelpString"));
			this.m_mainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainPanel.ImeMode")));
			this.m_mainPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_mainPanel.Location")));
			this.m_mainPanel.Name = "m_mainPanel";
			this.m_mainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainPanel.RightToLeft")));
			this.m_helpProvider.SetShowHelp(this.m_mainPanel, ((bool)(resources.GetObject("m_mainPanel.ShowHelp"))));
			this.m_mainPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_mainPanel.Size")));
			this.m_mainPanel.TabIndex = ((int)(resources.GetObject("m_mainPanel.TabIndex")));
			this.m_mainPanel.Text = resources.GetString("m_mainPanel.Text");
			this.m_mainPanel.Visible = ((bool)(resources.GetObject("m_mainPanel.Visible")));
			// 
			// m_mainTabControl
			// 
			this.m_mainTabControl.AccessibleDescription = resources.GetString("m_mainTabControl.AccessibleDescription");
			this.m_mainTabControl.AccessibleName = resources.GetString("m_mainTabControl.AccessibleName");
			this.m_mainTabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("m_mainTabControl.Alignment")));
			this.m_mainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainTabControl.Anchor")));
			this.m_mainTabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("m_mainTabControl.Appearance")));
			this.m_mainTabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainTabControl.BackgroundImage")));
			this.m_mainTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainTabControl.Dock")));
			this.m_mainTabControl.Enabled = ((bool)(resources.GetObject("m_mainTabControl.Enabled")));
			this.m_mainTabControl.Font = ((System.Drawing.Font)(resources.GetObject("m_mainTabControl.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_mainTabControl, resources.GetString("m_mainTabControl.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_mainTabControl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mainTabControl.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_mainTabControl, resources.GetString("m_mainTabControl.HelpString"));
			this.m_mainTabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainTabControl.ImeMode")));
			this.m_mainTabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("m_mainTabControl.ItemSize")));
			this.m_mainTabControl.Location = ((System.Drawing.Point)(resources.GetObject("m_mainTabControl.Location")));
			this.m_mainTabControl.Name = "m_mainTabControl";
			this.m_mainTabControl.Padding = ((System.Drawing.Point)(resources.GetObject("m_mainTabControl.Padding")));
			this.m_mainTabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainTabControl.RightToLeft")));
			this.m_mainTabControl.SelectedIndex = 0;
			this.m_helpProvider.SetShowHelp(this.m_mainTabControl, ((bool)(resources.GetObject("m_mainTabControl.ShowHelp"))));
			this.m_mainTabControl.ShowToolTips = ((bool)(resources.GetObject("m_mainTabControl.ShowToolTips")));
			this.m_mainTabControl.Size = ((System.Drawing.Size)(resources.GetObject("m_mainTabControl.Size")));
			this.m_mainTabControl.TabIndex = ((int)(resources.GetObject("m_mainTabControl.TabIndex")));
			this.m_mainTabControl.Text = resources.GetString("m_mainTabControl.Text");
			this.m_mainTabControl.Visible = ((bool)(resources.GetObject("m_mainTabControl.Visible")));
			// 
			// m_mainTabControlLabel
			// 
			this.m_mainTabControlLabel.AccessibleDescription = resources.GetString("m_mainTabControlLabel.AccessibleDescription");
			this.m_mainTabControlLabel.AccessibleName = resources.GetString("m_mainTabControlLabel.AccessibleName");
			this.m_mainTabControlLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainTabControlLabel.Anchor")));
			this.m_mainTabControlLabel.AutoSize = ((bool)(resources.GetObject("m_mainTabControlLabel.AutoSize")));
			this.m_mainTabControlLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainTabControlLabel.Dock")));
			this.m_mainTabControlLabel.Enabled = ((bool)(resources.GetObject("m_mainTabControlLabel.Enabled")));
			this.m_mainTabControlLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_mainTabControlLabel.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_mainTabControlLabel, resources.GetString("m_mainTabControlLabel.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_mainTabControlLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mainTabControlLabel.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_mainTabControlLabel, resources.GetString("m_mainTabControlLabel.HelpString"));
			this.m_mainTabControlLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_mainTabControlLabel.Image")));
			this.m_mainTabControlLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mainTabControlLabel.ImageAlign")));
			this.m_mainTabControlLabel.ImageIndex = ((int)(resources.GetObject("m_mainTabControlLabel.ImageIndex")));
			this.m_mainTabControlLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainTabControlLabel.ImeMode")));
			this.m_mainTabControlLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_mainTabControlLabel.Location")));
			this.m_mainTabControlLabel.Name = "m_mainTabControlLabel";
			this.m_mainTabControlLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainTabControlLabel.RightToLeft")));
			this.m_helpProvider.SetShowHelp(this.m_mainTabControlLabel, ((bool)(resources.GetObject("m_mainTabControlLabel.ShowHelp"))));
			this.m_mainTabControlLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_mainTabControlLabel.Size")));
			this.m_mainTabControlLabel.TabIndex = ((int)(resources.GetObject("m_mainTabControlLabel.TabIndex")));
			this.m_mainTabControlLabel.Text = resources.GetString("m_mainTabControlLabel.Text");
			this.m_mainTabControlLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mainTabControlLabel.TextAlign")));
			this.m_mainTabControlLabel.Visible = ((bool)(resources.GetObject("m_mainTabControlLabel.Visible")));
			// 
			// m_connectedToLabel
			// 
			this.m_connectedToLabel.AccessibleDescription = resources.GetString("m_connectedToLabel.AccessibleDescription");
			this.m_connectedToLabel.AccessibleName = resources.GetString("m_connectedToLabel.AccessibleName");
			this.m_connectedToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_connectedToLabel.Anchor")));
			this.m_connectedToLabel.AutoSize = ((bool)(resources.GetObject("m_connectedToLabel.AutoSize")));
			this.m_connectedToLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_connectedToLabel.Dock")));
			this.m_connectedToLabel.Enabled = ((bool)(resources.GetObject("m_connectedToLabel.Enabled")));
			this.m_connectedToLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_connectedToLabel.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_connectedToLabel, resources.GetString("m_connectedToLabel.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_connectedToLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_connectedToLabel.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_connectedToLabel, resources.GetString("m_connectedToLabel.HelpString"));
			this.m_connectedToLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_connectedToLabel.Image")));
			this.m_connectedToLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_connectedToLabel.ImageAlign")));
			this.m_connectedToLabel.ImageIndex = ((int)(resources.GetObject("m_connectedToLabel.ImageIndex")));
			this.m_connectedToLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_connectedToLabel.ImeMode")));
			this.m_connectedToLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_connectedToLabel.Location")));
			this.m_connectedToLabel.Name = "m_connectedToLabel";
			this.m_connectedToLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_connectedToLabel.RightToLeft")));
			this.m_helpProvider.SetShowHelp(this.m_connectedToLabel, ((bool)(resources.GetObject("m_connectedToLabel.ShowHelp"))));
			this.m_connectedToLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_connectedToLabel.Size")));
			this.m_connectedToLabel.TabIndex = ((int)(resources.GetObject("m_connectedToLabel.TabIndex")));
			this.m_connectedToLabel.Text = resources.GetString("m_connectedToLabel.Text");
			this.m_connectedToLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_connectedToLabel.TextAlign")));
			this.m_connectedToLabel.Visible = ((bool)(resources.GetObject("m_connectedToLabel.Visible")));
			// 
			// m_edgeDetectionEventLogPanel
			// 
			this.m_edgeDetectionEventLogPanel.AccessibleDescription = resources.GetString("m_edgeDetectionEventLogPanel.AccessibleDescription");
			this.m_edgeDetectionEventLogPanel.AccessibleName = resources.GetString("m_edgeDetectionEventLogPanel.AccessibleName");
			this.m_edgeDetectionEventLogPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_edgeDetectionEventLogPanel.Anchor")));
			this.m_edgeDetectionEventLogPanel.AutoScroll = ((bool)(resources.GetObject("m_edgeDetectionEventLogPanel.AutoScroll")));
			this.m_edgeDetectionEventLogPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_edgeDetectionEventLogPanel.AutoScrollMargin")));
			this.m_edgeDetectionEventLogPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_edgeDetectionEventLogPanel.AutoScrollMinSize")));
			this.m_edgeDetectionEventLogPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_edgeDetectionEventLogPanel.BackgroundImage")));
			this.m_edgeDetectionEventLogPanel.Controls.Add(this.m_edgeDetectionEventLogTabControl);
			this.m_edgeDetectionEventLogPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_edgeDetectionEventLogPanel.Dock")));
			this.m_edgeDetectionEventLogPanel.Enabled = ((bool)(resources.GetObject("m_edgeDetectionEventLogPanel.Enabled")));
			this.m_edgeDetectionEventLogPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_edgeDetectionEventLogPanel.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_edgeDetectionEventLogPanel, resources.GetString("m_edgeDetectionEventLogPanel.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_edgeDetectionEventLogPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_edgeDetectionEventLogPanel.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_edgeDetectionEventLogPanel, resources.GetString("m_edgeDetectionEventLogPanel.HelpString"));
			this.m_edgeDetectionEventLogPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_edgeDetectionEventLogPanel.ImeMode")));
			this.m_edgeDetectionEventLogPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_edgeDetectionEventLogPanel.Location")));
			this.m_edgeDetectionEventLogPanel.Name = "m_edgeDetectionEventLogPanel";
			this.m_edgeDetectionEventLogPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_edgeDetectionEventLogPanel.RightToLeft")));
			this.m_helpProvider.SetShowHelp(this.m_edgeDetectionEventLogPanel, ((bool)(resources.GetObject("m_edgeDetectionEventLogPanel.ShowHelp"))));
			this.m_edgeDetectionEventLogPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_edgeDetectionEventLogPanel.Size")));
			this.m_edgeDetectionEventLogPanel.TabIndex = ((int)(resources.GetObject("m_edgeDetectionEventLogPanel.TabIndex")));
			this.m_edgeDetectionEventLogPanel.Text = resources.GetString("m_edgeDetectionEventLogPanel.Text");
			this.m_edgeDetectionEventLogPanel.Visible = ((bool)(resources.GetObject("m_edgeDetectionEventLogPanel.Visible")));
			// 
			// m_edgeDetectionEventLogTabControl
			// 
			this.m_edgeDetectionEventLogTabControl.AccessibleDescription = resources.GetString("m_edgeDetectionEventLogTabControl.AccessibleDescription");
			this.m_edgeDetectionEventLogTabControl.AccessibleName = resources.GetString("m_edgeDetectionEventLogTabControl.AccessibleName");
			this.m_edgeDetectionEventLogTabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("m_edgeDetectionEventLogTabControl.Alignment")));
			this.m_edgeDetectionEventLogTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_edgeDetectionEventLogTabControl.Anchor")));
			this.m_edgeDetectionEventLogTabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("m_edgeDetectionEventLogTabControl.Appearance")));
			this.m_edgeDetectionEventLogTabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_edgeDetectionEventLogTabControl.BackgroundImage")));
			this.m_edgeDetectionEventLogTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_edgeDetectionEventLogTabControl.Dock")));
			this.m_edgeDetectionEventLogTabControl.Enabled = ((bool)(resources.GetObject("m_edgeDetectionEventLogTabControl.Enabled")));
			this.m_edgeDetectionEventLogTabControl.Font = ((System.Drawing.Font)(resources.GetObject("m_edgeDetectionEventLogTabControl.Font")));
			this.m_helpProvider.SetHelpKeyword(this.m_edgeDetectionEventLogTabControl, resources.GetString("m_edgeDetectionEventLogTabControl.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this.m_edgeDetectionEventLogTabControl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_edgeDetectionEventLogTabControl.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this.m_edgeDetectionEventLogTabControl, resources.GetString("m_edgeDetectionEventLogTabControl.HelpString"));
			this.m_edgeDetectionEventLogTabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_edgeDetectionEventLogTabControl.ImeMode")));
			this.m_edgeDetectionEventLogTabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("m_edgeDetectionEventLogTabControl.ItemSize")));
			this.m_edgeDetectionEventLogTabControl.Location = ((System.Drawing.Point)(resources.GetObject("m_edgeDetectionEventLogTabControl.Location")));
			this.m_edgeDetectionEventLogTabControl.Name = "m_edgeDetectionEventLogTabControl";
			this.m_edgeDetectionEventLogTabControl.Padding = ((System.Drawing.Point)(resources.GetObject("m_edgeDetectionEventLogTabControl.Padding")));
			this.m_edgeDetectionEventLogTabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_edgeDetectionEventLogTabControl.RightToLeft")));
			this.m_edgeDetectionEventLogTabControl.SelectedIndex = 0;
			this.m_helpProvider.SetShowHelp(this.m_edgeDetectionEventLogTabControl, ((bool)(resources.GetObject("m_edgeDetectionEventLogTabControl.ShowHelp"))));
			this.m_edgeDetectionEventLogTabControl.ShowToolTips = ((bool)(resources.GetObject("m_edgeDetectionEventLogTabControl.ShowToolTips")));
			this.m_edgeDetectionEventLogTabControl.Size = ((System.Drawing.Size)(resources.GetObject("m_edgeDetectionEventLogTabControl.Size")));
			this.m_edgeDetectionEventLogTabControl.TabIndex = ((int)(resources.GetObject("m_edgeDetectionEventLogTabControl.TabIndex")));
			this.m_edgeDetectionEventLogTabControl.Text = resources.GetString("m_edgeDetectionEventLogTabControl.Text");
			this.m_edgeDetectionEventLogTabControl.Visible = ((bool)(resources.GetObject("m_edgeDetectionEventLogTabControl.Visible")));
			// 
			// m_helpProvider
			// 
			this.m_helpProvider.HelpNamespace = resources.GetString("m_helpProvider.HelpNamespace");
			// 
			// DIODiagnostics
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_mainPanel);
			this.Controls.Add(this.m_edgeDetectionEventLogPanel);
			this.Controls.Add(this.m_mainStatusBar);
			this.Controls.Add(this.m_connectedToLabel);
			this.Controls.Add(this.m_mainToolBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.m_helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.m_helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.m_helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.m_mainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DIODiagnostics";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.m_helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.m_watchdogStatusBarPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_edgeDetectionStatusBarPanel)).EndInit();
			this.m_mainPanel.ResumeLayout(false);
			this.m_edgeDetectionEventLogPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	
		#region Properties
		/// <summary>
		/// Setting this neither connects nor changes state. However, m_selectInstrument_Closed
		/// connects a non-null, unconnected instrument when the selection window closes.
		/// </summary>
		public IInstrument Instrument
		{
			get
			{
				return m_instrument;
			}
			set
			{
				m_instrument = value;
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Order matters. The designer texts are captured before any state writes to them, and the
		/// resource manager and disconnect handler exist before any state object uses them. The
		/// disconnected UI is shown before Connect is tried. If Connect throws
		/// Instrument.Exception, the instrument is dropped and the Disconnected state stays.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			m_title	= this.Text;
			m_watchdogStatusBarPanelText = m_watchdogStatusBarPanel.Text;
			m_edgeDetectionStatusBarPanelText = m_edgeDetectionStatusBarPanel.Text;

			m_iviEventServerDLL = new Ivi.EventServer.Interop.IviEventServerDLLClass();
			m_resourceManager = new ResourceManager( "Agilent.TorvaRex.Application.StringTable" , this.GetType().Assembly );
			m_onInstrumentDisconnecting	= new EventHandler(OnInstrumentDisconnecting);
			// The minimum size assumes the event log panel is closed: a 600-pixel-high window with
			// a 150-pixel panel gets a minimum height of 450.
			this.MinimumSize = new System.Drawing.Size(this.Width,this.Height - this.m_edgeDetectionEventLogPanel.Height);

			if(null != m_instrument)
			{
				m_connectonState = new DIODiagnostics.Disconnected(this);
				m_connectonState.UpdateSelf();
				try
				{
					m_instrument.Connect();
					m_connectonState = new DIODiagnostics.Connected(this);
				}
				catch(Instrument.Exception)
				{
					m_instrument = null;
				}
			}
			else
			{
				m_connectonState = new DIODiagnostics.Disconnected(this);
			}

			// m_mainToolBar_ButtonClick dispatches toolbar clicks through these Tag delegates; the
			// edge detection and watchdog buttons get theirs from the page builders.
			m_connectInstrumentToolBarButton.Tag					= new MethodInvoker(ConnectInstrument);
			m_disconnectInstrumentToolBarButton.Tag					= new MethodInvoker(DisconnectInstrument);
		    m_edgeDetectionEventLogToolBarButton.Tag				= new MethodInvoker(DisplayHideEdgeDetectionEventLog);
			m_helpToolBarButton.Tag									= new MethodInvoker(DisplayHelp);
			// Toogle state update
			m_connectonState.UpdateSelf();
		}
		/// <summary>
		/// When the instrument has inputs, edge detection is switched off before disconnecting, the
		/// same sequence as DisconnectInstrument. The configuration events, the event server object
		/// and the disconnect handler are then released before the base class closes the form.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if(null != m_instrument)
			{
				if(m_instrument.IsConnected)
				{
					if(m_instrument.InputChannels > 0)
					{
						m_instrument.EdgeDetectionEnabled = false;
					}
					m_instrument.Disconnect();
				}
				m_instrument = null;
			}

			ConfigurationLoaded			= null;
			ConfigurationSaving			= null;
			m_iviEventServerDLL			= null;
			m_onInstrumentDisconnecting = null;

			base.OnClosing (e);
		}

		/// <summary>
		/// The sender's resource name must match the current instrument, so events from any other
		/// instrument object are ignored. The state switch disposes the channel configuration,
		/// which also disconnects the IVI event sink when Output is part of it.
		/// </summary>
		private void OnInstrumentDisconnecting(object sender, EventArgs e)
		{
			IInstrument instrument = (IInstrument)sender;
			if(null != m_instrument && instrument.ResourceName == m_instrument.ResourceName)
			{
				m_connectonState = new DIODiagnostics.Disconnected(this);
				m_connectonState.UpdateSelf();
				m_instrument = null;
			}
		}

		/// <summary>
		/// Runs while the open dialog is still up, and setting e.Cancel keeps the dialog open for
		/// another choice. A model mismatch and an invalid configuration are checked separately, so
		/// a file failing both shows two messages. Any exception from deserializing or checking
		/// falls into the general invalid-file message.
		/// </summary>
		private void OnOpenFileDialogFileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OpenFileDialog	openFileDialog = (OpenFileDialog)sender;
			using(FileStream fileStream = new FileStream(openFileDialog.FileName,FileMode.Open))
			{
				string	errorMessage = "";

				try
				{
					System.Runtime.Serialization.Formatters.Soap.SoapFormatter	soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
					soapFormatter.Binder = new Configuration.Binder();
					Configuration	configuration = (Configuration)soapFormatter.Deserialize(fileStream);
					
					if(configuration.ModelNumber != m_instrument.ModelNumber)
					{
						errorMessage = m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.2") + " ";
						errorMessage = errorMessage + configuration.ModelNumber + ".\n";
						errorMessage = errorMessage + m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.3") + " ";
						errorMessage = errorMessage + m_instrument.ModelNumber + ".\n";
						errorMessage = errorMessage + m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.4");
						
						MessageBox.Show(this,errorMessage,m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.1"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.Cancel = true;
					}
					if (configuration.Valid() == false)
					{
						errorMessage = m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.5") + "\n";
						errorMessage = errorMessage + m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.4");

						MessageBox.Show(this,errorMessage,m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.1"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.Cancel = true;
					}
				}
				catch
				{
					errorMessage = m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.5") + "\n";
					errorMessage = errorMessage + m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.4");

					MessageBox.Show(this,errorMessage,m_resourceManager.GetString("DIODiagnostics.OpenFileDialogFileOpen.Text.1"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Opens the selection window once; a second request brings it to the front. A context is
		/// passed only when no instrument is attached. The window is centered over the form: a
		/// 600x400 form at (100,100) and a 300x200 window give (250,200).
		/// </summary>
		private	void ConnectInstrument()
		{
			if(null == m_selectInstrument)
			{
				SelectInstrument.Context context = null;

				if(null==m_instrument) context = new SelectInstrument.Context(this);

				m_selectInstrument = new SelectInstrument(context);
				m_selectInstrument.Closed += new System.EventHandler(this.m_selectInstrument_Closed);
				m_selectInstrument.Location = new System.Drawing.Point(this.Location.X+(this.Width-m_selectInstrument.Width)/2, this.Location.Y+(this.Height-m_selectInstrument.Height)/2);
				m_selectInstrument.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				this.AddOwnedForm(m_selectInstrument);
				m_selectInstrument.Show();
			}
			else
			{
				m_selectInstrument.Activate();
			}
		}
		/// <summary>
		/// Expects a connected instrument. The switch to the Disconnected state happens in
		/// OnInstrumentDisconnecting, through the instrument's Disconnecting event, not here.
		/// </summary>
		private	void DisconnectInstrument()
		{
			if(m_instrument.InputChannels > 0)
			{
				m_instrument.EdgeDetectionEnabled = false;
			}
			m_instrument.Disconnect();
		}
		/// <summary>
		/// Changing Visible raises the panel's VisibleChanged, which Input forwards to the
		/// EdgeDetection page. The form height then changes by the panel's height, and UpdateSelf
		/// syncs the menu check mark and toolbar button.
		/// </summary>
		private void DisplayHideEdgeDetectionEventLog()
		{
			if(m_edgeDetectionEventLogPanel.Visible)
			{
				m_edgeDetectionEventLogPanel.Visible = false;
				this.Height = this.Height - m_edgeDetectionEventLogPanel.Height;
			}
			else
			{
				m_edgeDetectionEventLogPanel.Visible = true;
				this.Height = this.Height + m_edgeDetectionEventLogPanel.Height;
			}
			m_connectonState.UpdateSelf();
		}
		/// <summary>
		/// The help file path is the application startup folder joined with the help provider's
		/// namespace.
		/// </summary>
		private void DisplayHelp()
		{
			Help.ShowHelp(this,System.Windows.Forms.Application.StartupPath + "\\" + m_helpProvider.HelpNamespace);
		}

		/// <summary>
		/// Maps a window handle to its WinForms control by walking up parent windows until one
		/// maps. Example: the edit box inside a drop-down ComboBox has no Control of its own, so
		/// its parent, the ComboBox, is returned. A zero handle ends the walk with null.
		/// </summary>
		private Control GetControl(IntPtr hControl)
		{
			Control control = null;

			if (hControl.ToInt32() != 0)
			{
				control = Control.FromHandle(hControl);
				if (control == null)
				{
					control = this.GetControl(API.GetParent(hControl));
				}
			}
			return control;
		}
	
		/// <summary>
		/// Bit flags combined by the edit-state helpers; for example, CutEnabled | CopyEnabled is
		/// 0x3.
		/// </summary>
		[Flags]
		private enum EditState 
		{
			None	= 0x0,
			CutEnabled	= 0x1,
			CopyEnabled	= 0x2,
			PasteEnabled	= 0x4
		}

		/// <summary>
		/// Copy needs only a selection. Cut and paste also need the box to be writable and enabled,
		/// and paste needs text on the clipboard. Example: a read-only box with selected text gives
		/// CopyEnabled only.
		/// </summary>
		private EditState GetTextBoxEditState(TextBoxBase textbox)
		{
			bool		editable = (!textbox.ReadOnly && textbox.Enabled);
			bool		canCopy = (textbox.SelectionLength > 0);
			EditState	editState = EditState.None;

			if (canCopy)
			{
				editState |= EditState.CopyEnabled;
			}
			if (editable)
			{
				if (canCopy)
				{
					editState |= EditState.CutEnabled;
				}
				if (Clipboard.ContainsData(DataFormats.Text))
				{
					editState |= EditState.PasteEnabled;
				}
			}
			return editState;
		}

		/// <summary>
		/// Same rules as for text boxes, except that editability depends on the Enabled flag alone.
		/// </summary>
		private EditState GetComboBoxEditState(IntPtr hEdit,ComboBox combobox)
		{
			bool		editable	= combobox.Enabled;
			bool		canCopy		= (combobox.SelectionLength > 0);
			EditState	editState	= EditState.None;

			if (editable)
			{
				if (canCopy)
				{
					editState |= EditState.CutEnabled;
				}
				if (Clipboard.ContainsData(DataFormats.Text))
				{
					editState |= EditState.PasteEnabled;
				}
			}
			if (canCopy)
			{
				editState |= EditState.CopyEnabled;
			}
			return editState;
		}
		
		/// <summary>
		/// The window height changes by the status bar's height when the bar is hidden or shown;
		/// UpdateSelf then refreshes the menu check mark.
		/// </summary>
		private void m_statusBarMenuItem_Click(object sender, System.EventArgs e)
		{
		    if(m_mainStatusBar.Visible)
			{
				m_mainStatusBar.Visible = false;
				this.Height = this.Height - m_mainStatusBar.Height;
			}
			else
			{
				m_mainStatusBar.Visible = true;
				this.Height = this.Height + m_mainStatusBar.Height;
			}
			m_connectonState.UpdateSelf();
		}
		/// <summary>
		/// Same pattern as the status bar toggle, using the toolbar's height.
		/// </summary>
		private void m_toolBarMenuItem_Click(object sender, System.EventArgs e)
		{
		    if(m_mainToolBar.Visible)
			{
				m_mainToolBar.Visible = false;
				this.Height = this.Height - m_mainToolBar.Height;
			}
			else
			{
				m_mainToolBar.Visible = true;
				this.Height = this.Height + m_mainToolBar.Height;
			}
			m_connectonState.UpdateSelf();
		}
		private void m_edgeDetectionEventLogMenuItem_Click(object sender, System.EventArgs e)
		{
			DisplayHideEdgeDetectionEventLog();
		}
		private void m_exitMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void m_connectInstrumentMenuItem_Click(object sender, System.EventArgs e)
		{
			ConnectInstrument();
		}
		private void m_disconnectInstrumentMenuItem_Click(object sender, System.EventArgs e)
		{
   			DisconnectInstrument();
		}
		/// <summary>
		/// Every clickable button's Tag must hold a MethodInvoker. The Tags are set in OnLoad and
		/// by the page builders, and disposal clears them while those buttons are hidden.
		/// </summary>
		private void m_mainToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			MethodInvoker methodInvoker = (MethodInvoker)e.Button.Tag;
			methodInvoker();
		}
		/// <summary>
		/// Finds the focused window and its control. Only drop-down ComboBoxes count, since their
		/// edit part can be typed in; any other control leaves all three items disabled.
		/// </summary>
		private void m_editMenuItem_Popup(object sender, System.EventArgs e)
		{
			IntPtr		hEdit		= API.GetFocus();
			Control		control		= GetControl(hEdit);
			EditState	editState	= EditState.None;

			if (control is TextBoxBase)
			{
				editState = GetTextBoxEditState((TextBoxBase)control);
			}
			if ((control is System.Windows.Forms.ComboBox) && ((System.Windows.Forms.ComboBox)control).DropDownStyle==ComboBoxStyle.DropDown)
			{
				editState = GetComboBoxEditState(hEdit,(ComboBox)control);
			}

			m_cutMenuItem.Enabled = (editState & EditState.CutEnabled) != 0;
			m_copyMenuItem.Enabled = (editState & EditState.CopyEnabled) != 0;
			m_pasteMenuItem.Enabled = (editState & EditState.PasteEnabled) != 0;
		}

		/// <summary>
		/// Text boxes use their own Cut. For a drop-down ComboBox, EM_CUT goes to the focused edit
		/// window handle, not to the ComboBox; copy and paste below work the same way.
		/// </summary>
		private void m_cutMenuItem_Click(object sender, System.EventArgs e)
		{
			IntPtr	hEdit		=	API.GetFocus();
			Control	control		=	GetControl(hEdit);

			if (control is TextBoxBase)
			{
				TextBoxBase textbox = (TextBoxBase)control;
				
				textbox.Cut();
			}
			if ((control is System.Windows.Forms.ComboBox)&&((System.Windows.Forms.ComboBox)control).DropDownStyle==ComboBoxStyle.DropDown)
			{
				API.SendMessage(hEdit, API.EM_CUT, 0, 0);
			}
		}
		private void m_copyMenuItem_Click(object sender, System.EventArgs e)
		{
			IntPtr	hEdit		=	API.GetFocus();
			Control	control		=	GetControl(hEdit);

			if (control is TextBoxBase)
			{
				TextBoxBase textbox = (TextBoxBase)control;

				textbox.Copy();
			}
			if ((control is System.Windows.Forms.ComboBox)&&((System.Windows.Forms.ComboBox)control).DropDownStyle==ComboBoxStyle.DropDown)
			{
				API.SendMessage(hEdit, API.EM_COPY, 0, 0);
			}
		}
		private void m_pasteMenuItem_Click(object sender, System.EventArgs e)
		{
			IntPtr	hEdit		=	API.GetFocus();
			Control	control		=	GetControl(hEdit);

			if (control is TextBoxBase)
			{
				TextBoxBase textbox = (TextBoxBase)control;
				
				textbox.Paste();
			}
			if ((control is System.Windows.Forms.ComboBox)&&((System.Windows.Forms.ComboBox)control).DropDownStyle==ComboBoxStyle.DropDown)
			{
				API.SendMessage(hEdit, API.EM_PASTE, 0, 0);
			}
		}

		/// <summary>
		/// The default name is a StringTable prefix, an underscore and the model number. The file
		/// is created or overwritten first. ConfigurationSaving then fires, so each page's saving
		/// handler runs before Configuration.Extract reads the instrument.
		/// </summary>
		private void m_saveConfigurationMenuItem_Click(object sender, System.EventArgs e)
		{
			string			defaultFileName	= m_resourceManager.GetString("DIODiagnostics.m_openConfigurationMenuItem_Click.Text.1");
							defaultFileName	= defaultFileName + "_" + m_instrument.ModelNumber;
            SaveFileDialog	saveFileDialog	= new SaveFileDialog();
			saveFileDialog.OverwritePrompt = true;
			saveFileDialog.FileName = defaultFileName;
			saveFileDialog.Filter = m_resourceManager.GetString("DIODiagnostics.m_saveConfigurationMenuItem_Click.Text.2");

            DialogResult dialogResult		= saveFileDialog.ShowDialog(this);
		
			if(DialogResult.OK == dialogResult)
			{
				using(FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
				{
					if(null != ConfigurationSaving) ConfigurationSaving();
					System.Runtime.Serialization.Formatters.Soap.SoapFormatter	soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
					Configuration	configuration = new Configuration();
					configuration.Extract(m_instrument);
					soapFormatter.Serialize(fileStream,configuration);
				}
			}
		}

		/// <summary>
		/// The file is checked in OnOpenFileDialogFileOk while the dialog is open, then read again
		/// here after OK. Update applies it to the instrument, and ConfigurationLoaded then lets
		/// each page refresh.
		/// </summary>
		private void m_openConfigurationMenuItem_Click(object sender, System.EventArgs e)
		{
			string			defaultFileName	= m_resourceManager.GetString("DIODiagnostics.m_openConfigurationMenuItem_Click.Text.1");
							defaultFileName	= defaultFileName + "_" + m_instrument.ModelNumber;
			OpenFileDialog	openFileDialog = new OpenFileDialog();
			openFileDialog.Multiselect = false;
			openFileDialog.FileName = defaultFileName;
			openFileDialog.Filter = m_resourceManager.GetString("DIODiagnostics.m_openConfigurationMenuItem_Click.Text.2");
			openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnOpenFileDialogFileOk);
						
			DialogResult dialogResult = openFileDialog.ShowDialog(this);

			if(DialogResult.OK == dialogResult)
			{
				using(FileStream fileStream = new FileStream(openFileDialog.FileName,FileMode.Open))
				{
					System.Runtime.Serialization.Formatters.Soap.SoapFormatter	soapFormatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
					soapFormatter.Binder = new Configuration.Binder();
					Configuration	configuration = (Configuration)soapFormatter.Deserialize(fileStream);
					configuration.Update(m_instrument);
					if(null != ConfigurationLoaded) ConfigurationLoaded();
				}
			}
		}
		
		private void m_aboutMenuItem_Click(object sender, System.EventArgs e)
		{
			About	about = new About();
			
			about.ShowDialog(this);
		}

		private void m_helpTopicsMenuItem_Click(object sender, System.EventArgs e)
		{
			DisplayHelp();
		}

		/// <summary>
		/// Opens the address from StringTable through the shell; the process object is disposed
		/// right after starting, without waiting for it.
		/// </summary>
		private void m_checkFirmwareUpdateMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
      
			p.StartInfo.UseShellExecute = true;
			p.StartInfo.FileName = "xdg-open";	// Mono 6.8 no longer hands a URL to xdg-open itself (mono/mono#19836)
			p.StartInfo.Arguments = m_resourceManager.GetString("DIODiagnostics.m_checkFirmwareUpdateMenuItem_Click.Text.1");
      
			p.Start();
			p.Dispose();
		}

		/// <summary>
		/// The selection window is released first, so ConnectInstrument can open a new one. If an
		/// unconnected instrument is now set, it is connected and the form moves to Connected; an
		/// Instrument.Exception drops the instrument and leaves the current state in place.
		/// </summary>
		private void m_selectInstrument_Closed(object sender, System.EventArgs e)
		{
			this.RemoveOwnedForm(m_selectInstrument);
			m_selectInstrument.Dispose();
			m_selectInstrument = null;
			try
			{
				if(null != m_instrument && false==m_instrument.IsConnected)
				{
					m_instrument.Connect();
					m_connectonState = new DIODiagnostics.Connected(this);
					m_connectonState.UpdateSelf();
				}
			}
			catch(Instrument.Exception)
			{
				m_instrument = null;
			}
		}
		#endregion

		#region Edge Detection Log Status class definition
		/// <summary>
		/// Lets the EdgeDetection page read and set the event log panel's visibility. Setting the
		/// value it already has does nothing; otherwise the change goes through
		/// DisplayHideEdgeDetectionEventLog, so the window size and toolbar stay in sync.
		/// </summary>
		private class EdgeDetectionEventLogStatus : EdgeDetection.IEdgeDetectionEventLogStatus
		{
			private	DIODiagnostics	m_self;
			
			public EdgeDetectionEventLogStatus(DIODiagnostics self)
			{
				m_self = self;
			}
			public bool Visible
			{
				get
				{
					return m_self.m_edgeDetectionEventLogPanel.Visible;
				}
				set
				{
					if(value != m_self.m_edgeDetectionEventLogPanel.Visible)
						m_self.DisplayHideEdgeDetectionEventLog();
				}
			}
		}
		#endregion
	}
}
