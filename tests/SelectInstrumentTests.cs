using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using Agilent.TorvaRex.Application;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// Start, Select Instrument, plug and unplug, closing: through SelectInstrument.Main on a thread of its
	/// own, or through SelectInstrument made on the test thread as Main makes it.
	/// </summary>
	[TestFixture]
	public class SelectInstrumentTests
	{
		/// <summary>
		/// Serial numbers are these prefixes plus four digits, so "MY6100" + "0012" gives
		/// MY61000012 as the list shows it. End closes the resource name.
		/// </summary>
		private const string U2651A = "USB0::0x0957::0x0918::MY6100", U2653A = "USB0::0x0957::0x0B18::MY6100", End = "::0::INSTR";
		private IntPtr m_affinity;
		private Thread m_main;
		private SelectInstrument m_select;

		[SetUp]
		public void SetUp()
		{
			// TearDown puts this affinity back, so a change made by the program under test does
			// not carry into the next test.
			m_affinity = Process.GetCurrentProcess().ProcessorAffinity;
			m_main = null;
			m_select = null;
		}

		[TearDown]
		public void TearDown()
		{
			if (m_main != null)
			{
				if (m_main.IsAlive && m_select != null)
				{
					// ExitThread must run on the window's own thread. BeginInvoke does not wait,
					// so TearDown does not block if that thread is busy or ending.
					m_select.BeginInvoke((MethodInvoker)System.Windows.Forms.Application.ExitThread);
				}
				// The timeout keeps a hung program thread from stopping the whole run.
				m_main.Join(5000);
			}
			else if (m_select != null)
			{
				// The DIO Diagnostics windows are closed before Select Instrument is disposed.
				foreach (Form window in Forms<DIODiagnostics>())
				{
					window.Close();
				}
				m_select.Dispose();
			}
			// The manager is kept in a static field of SelectInstrument, so it outlives the
			// window. Disposing it here keeps one test's connections out of the next.
			Gui.Get<InstrumentManager>(typeof(SelectInstrument), "TheInstrumentManager").Dispose();
			Process.GetCurrentProcess().ProcessorAffinity = m_affinity;
		}

		/// <summary>
		/// Runs Main on an STA thread (releasing its single-instance mutex when it returns, so Main runs again
		/// in this process) and waits for the Select Instrument window with its list.
		/// </summary>
		private void RunMain()
		{
			m_main = new Thread(delegate()
			{
				try
				{
					Gui.Call(typeof(SelectInstrument), "Main");
				}
				finally
				{
					// A mutex can only be released by the thread that owns it, so this runs on
					// Main's thread, even when Main throws.
					Gui.Get<Mutex>(typeof(SelectInstrument), "SingleInstanceMutex").ReleaseMutex();
				}
			});
			// Windows Forms needs an STA thread.
			m_main.SetApartmentState(ApartmentState.STA);
			m_main.Start();
			// The splash screen comes before Select Instrument, so each wait depends on the one
			// before it.
			Gui.Until(() => Forms<SplashScreen>().Count > 0);
			// m_select is set inside the condition, so the wait ends as soon as the window is
			// found.
			Gui.Until(() => (m_select = Forms<SelectInstrument>().Count > 0 ? (SelectInstrument)Forms<SelectInstrument>()[0] : null) != null);
			// The first enumeration can take longer than the default wait.
			Gui.Until(() => Ready(), 15000);
		}

		/// <summary>
		/// Makes Select Instrument on the test thread as Main does (its splash screen closed at once), shows it and waits for its list.
		/// </summary>
		private void Open()
		{
			// The constructor is not public. Its splash screen is closed when it appears, which
			// lets construction go on.
			Gui.Answer(() => m_select = (SelectInstrument)Activator.CreateInstance(typeof(SelectInstrument), true), splash => splash.Close());
			m_select.Show();
			Gui.Until(() => Ready());
		}

		/// <summary>
		/// Runs the action on the Select Instrument window's thread.
		/// </summary>
		private object OnUi(Func<object> action)
		{
			// After RunMain the window lives on Main's thread. After Open it lives on this thread
			// and is called directly.
			return m_select.InvokeRequired ? m_select.Invoke(action) : action();
		}

		/// <summary>
		/// True when the enumeration is over and the list is filled.
		/// </summary>
		private bool Ready()
		{
			// The static progress field is null only once the enumeration is over.
			return (bool)OnUi(() => m_select.IsHandleCreated && Gui.Get<object>(typeof(SelectInstrument), "TheEnumerateInstrumentProgress") == null && List().Items.Count > 0);
		}

		/// <summary>
		/// The list of instruments.
		/// </summary>
		private ListView List()
		{
			return Gui.Get<ListView>(m_select, "m_instrumentListListView");
		}

		/// <summary>
		/// The list's rows as "model serial status".
		/// </summary>
		private string Rows()
		{
			return (string)OnUi(delegate
			{
				string rows = "";
				foreach (ListViewItem item in List().Items)
				{
					// Sub-item 1 is the serial number and sub-item 2 is the status.
					rows += (rows == "" ? "" : ", ") + item.Text + " " + item.SubItems[1].Text + " " + item.SubItems[2].Text;
				}
				return rows;
			});
		}

		/// <summary>
		/// The open forms of that type (an empty list while another thread changes them).
		/// </summary>
		private static ArrayList Forms<T>()
		{
			ArrayList forms = new ArrayList();
			try
			{
				// OpenForms is copied, because another thread may open or close forms during the
				// copy. The copy then throws ArgumentException, and the empty list is returned.
				foreach (Form form in new ArrayList(System.Windows.Forms.Application.OpenForms))
				{
					if (form is T)
					{
						forms.Add(form);
					}
				}
			}
			catch (ArgumentException)
			{
			}
			return forms;
		}

		/// <summary>
		/// Selects the row of that serial number and shows Select Instrument again (as ActivateSelf does).
		/// </summary>
		private void Select(string serial)
		{
			m_select.Visible = true;
			foreach (ListViewItem item in List().Items)
			{
				item.Selected = item.SubItems[1].Text == serial;
			}
		}

		/// <summary>
		/// The serial number of the instrument of each DIO Diagnostics window ("-" for none).
		/// </summary>
		private static string WindowSerials()
		{
			string serials = "";
			foreach (DIODiagnostics window in Forms<DIODiagnostics>())
			{
				// A window opened by Cancel has no instrument.
				serials += (window.Instrument == null ? "-" : window.Instrument.SerialNumber) + " ";
			}
			return serials.Trim();
		}

		[Test]
		public void StartShowsTheSplashScreenThenListsTheBenchInstruments()
		{
			InstrumentTests.Bench(U2653A + "0012" + End, U2651A + "0011" + End);
			RunMain();
			Assert.AreEqual("U2653A MY61000012 Available, U2651A MY61000011 Available", Rows());
			Assert.IsTrue((bool)OnUi(() => m_select.Visible && m_select.Enabled && Gui.Get<Button>(m_select, "m_connectButton").Enabled));
			OnUi(() => { m_select.Close(); return null; });
			Assert.IsTrue(m_main.Join(5000), "closing Select Instrument ends the program");
		}

		[Test]
		public void ColumnsSortRefreshEnumeratesConnectDoubleClickAndCancelOpenWindows()
		{
			InstrumentTests.Bench(U2651A + "0022" + End, U2653A + "0021" + End, U2651A + "0023" + End);
			Open();
			ListView list = List();
			// The first click on the serial column sorts ascending, and a second click sorts
			// descending.
			Gui.Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
			Assert.AreEqual("U2653A MY61000021 Available, U2651A MY61000022 Available, U2651A MY61000023 Available", Rows());
			Gui.Call(list, "OnColumnClick", new ColumnClickEventArgs(1));
			Assert.AreEqual("U2651A MY61000023 Available, U2651A MY61000022 Available, U2653A MY61000021 Available", Rows());
			Gui.Get<Button>(m_select, "m_refreshButton").PerformClick();
			Assert.IsFalse(m_select.Enabled, "the enumeration progress dialog is up");
			Gui.Until(() => Ready());
			// Refresh lists the instruments again in bench order and drops the sort.
			Assert.AreEqual("U2651A MY61000022 Available, U2653A MY61000021 Available, U2651A MY61000023 Available", Rows());
			Gui.Click(m_select, "m_cancelButton");
			// Cancel opens one window with no instrument.
			Assert.AreEqual("-", WindowSerials());
			Assert.IsFalse(m_select.Visible);
			Select("MY61000021");
			Gui.Click(m_select, "m_connectButton");
			Select("MY61000023");
			Gui.Call(list, "OnDoubleClick", EventArgs.Empty);
			Assert.AreEqual("- MY61000021 MY61000023", WindowSerials());
			Assert.IsFalse(m_select.Visible);
		}

		[Test]
		public void TheListFollowsTheBenchAndAWindowWhoseInstrumentLeavesTurnsDisconnected()
		{
			InstrumentTests.Bench(U2651A + "0031" + End, U2653A + "0032" + End);
			Open();
			Select("MY61000031");
			Gui.Click(m_select, "m_connectButton");
			DIODiagnostics window = (DIODiagnostics)Forms<DIODiagnostics>()[0];
			InstrumentTests.Bench(U2651A + "0031" + End, U2653A + "0032" + End, U2651A + "0033" + End);
			// The bench change is picked up in the background, so the wait is for the new count,
			// not only for Ready.
			Gui.Until(() => Ready() && List().Items.Count == 3);
			Assert.AreEqual("U2651A MY61000031 Connected, U2653A MY61000032 Available, U2651A MY61000033 Available", Rows());
			InstrumentTests.Bench(U2653A + "0032" + End, U2651A + "0033" + End);
			Gui.Until(() => Ready() && List().Items.Count == 2);
			Assert.AreEqual("U2653A MY61000032 Available, U2651A MY61000033 Available", Rows());
			Assert.AreEqual("Disconnected", Gui.Get<Label>(window, "m_connectedToLabel").Text);
			Assert.AreEqual("Edge detection: disconnected", Gui.Get<StatusBarPanel>(window, "m_edgeDetectionStatusBarPanel").Text);
			Assert.IsNull(window.Instrument);
		}

		[Test]
		public void ClosingTheLastWindowEndsTheProgramAndTurnsEdgeDetectionOffAndDisconnects()
		{
			string name = U2651A + "0041" + End;
			InstrumentTests.Bench(name);
			RunMain();
			IInstrument instrument = (IInstrument)OnUi(delegate
			{
				// Connect makes its window on the UI thread, so the window is read in the same
				// call.
				Gui.Get<Button>(m_select, "m_connectButton").PerformClick();
				DIODiagnostics window = (DIODiagnostics)Forms<DIODiagnostics>()[0];
				window.Instrument.EdgeDetectionEnabled = true;
				return window.Instrument;
			});
			Assert.IsTrue(instrument.IsConnected && instrument.EdgeDetectionEnabled && !(bool)OnUi(() => m_select.Visible));
			OnUi(() => { ((Form)Forms<DIODiagnostics>()[0]).Close(); return null; });
			Assert.IsTrue(m_main.Join(5000), "the program ends");
			Assert.IsFalse(instrument.IsConnected);
			// A new manager reads the instrument state again, which shows whether closing turned
			// edge detection off.
			using (InstrumentManager manager = new InstrumentManager())
			{
				Assert.IsFalse(InstrumentTests.Connect(manager, name).EdgeDetectionEnabled);
			}
		}
	}
}
