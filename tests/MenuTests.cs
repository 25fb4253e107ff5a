using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using NUnit.Framework;
using Agilent.TorvaRex.Application;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// The menus and the toolbar of the DIO Diagnostics window: File, Edit, View, Tools and Help.
	/// </summary>
	[TestFixture]
	public class MenuTests
	{
		/// <summary>
		/// Each test gets serials of its own: the first test's bench is MY6400011 and MY6400012.
		/// </summary>
		private static int s_benchNumber = 0;
		private string m_serial = null;
		private string m_folder = null;
		private InstrumentManager m_manager = null;
		private IInstrument m_instrument = null;
		private DIODiagnostics m_window = null;
		private SelectInstrument m_selectInstrument = null;

		[SetUp]
		public void SetUp()
		{
			// A fresh folder per test, deleted with everything in it in TearDown.
			m_folder = Path.Combine(Path.GetTempPath(), "dio-menus-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_folder);
			m_serial = "MY6400" + (++s_benchNumber).ToString("D2");
			InstrumentTests.Bench("USB0::0x0957::0x0918::" + m_serial + "1::0::INSTR", "USB0::0x0957::0x0A18::" + m_serial + "2::0::INSTR");
			m_manager = new InstrumentManager();
			m_manager.EnumerateInstrument(m_manager.GetInstrumentResourceNames());
			// The first bench line, whose serial ends in 1.
			m_instrument = (IInstrument)m_manager.Instruments[0];
			m_window = new DIODiagnostics(m_instrument);
			m_window.Show();
			Gui.Pump(50);
		}

		[TearDown]
		public void TearDown()
		{
			m_window.Close();
			m_window.Dispose();
			// Only the connect test makes a SelectInstrument. Its static manager is disposed with
			// it.
			if (m_selectInstrument != null)
			{
				m_selectInstrument.Dispose();
				m_selectInstrument = null;
				Gui.Get<InstrumentManager>(typeof(SelectInstrument), "TheInstrumentManager").Dispose();
			}
			m_manager.Dispose();
			Directory.Delete(m_folder, true);
		}

		[Test]
		public void ASavedConfigurationOpensBackIntoEveryTab()
		{
			string file = Path.Combine(m_folder, "saved.dio");
			Set(0x5A, 0x3C, 0x81, 42, 0x0F, 7);
			Gui.FileDialog(() => Gui.Click(m_window, "m_saveConfigurationMenuItem"), file);
			Assert.IsTrue(File.Exists(file));
			// Every value is overwritten, so Open must bring each back.
			Set(0, 0, 0, 10, 0, 1);
			Gui.FileDialog(() => Gui.Click(m_window, "m_openConfigurationMenuItem"), file);
			// Channel n is shown on port n − 1: output "1" on port 0, power-up "2" on port 1, and
			// so on.
			Assert.AreEqual(new int[] {0x5A, 0x3C, 0x81, 0x0F}, new int[] {Shown<Outputs>(0), Shown<Powerup>(1), Shown<Watchdog>(2), Shown<EdgeDetection>(3)});
			Assert.AreEqual("42", Gui.Get<TextBox>(Gui.Find<Watchdog>(m_window), "m_timeoutTextBox").Text);
			Assert.AreEqual("7", Gui.Get<TextBox>(Gui.Find<Miscellaneous>(m_window), "m_digitalFilterIntervalTextBox").Text);
			Assert.AreEqual(0x5A, m_instrument.QueryOutput("1"));

			file = Path.Combine(m_folder, "running.dio");
			// Saved with the watchdog running. Reopening it must leave the watchdog on and start
			// no second countdown.
			Gui.Press(m_window, "m_watchdogToolBarButton");
			Timer countdown = Gui.Get<Timer>(Gui.Get<object>(Gui.Get<object>(m_window, "m_ioConfiguration"), "m_output"), "m_watchdogTimer");
			Gui.FileDialog(() => Gui.Click(m_window, "m_saveConfigurationMenuItem"), file);
			Gui.FileDialog(() => Gui.Click(m_window, "m_openConfigurationMenuItem"), file);
			Assert.IsTrue(m_instrument.WatchdogEnabled);
			Assert.IsFalse(countdown.Enabled, "the status bar counts down with one timer");
		}

		[Test]
		public void AConfigurationOfAnotherModelOrNotAConfigurationOrOutOfRangeIsRefusedAndNothingApplied()
		{
			// 0x5A is 90, the item that the out-of-range file turns into 256.
			m_instrument.SetOutput("1", 0x5A);
			Configuration configuration = new Configuration();
			configuration.Extract(m_instrument);
			MemoryStream stream = new MemoryStream();
			new SoapFormatter().Serialize(stream, configuration);
			string saved = System.Text.Encoding.UTF8.GetString(stream.ToArray());
			MemoryStream other = new MemoryStream();
			new SoapFormatter().Serialize(other, new NotAConfiguration());
			// A changed model, plain text, a value above a byte, and another serialized type.
			string[] files = {saved.Replace(">U2651A<", ">U2652A<"), "not a configuration", saved.Replace("<item>90</item>", "<item>256</item>"),
				System.Text.Encoding.UTF8.GetString(other.ToArray())};
			string[] messages = {"This configuration file is for model U2652A.\nThe connected instrument is model U2651A.\n",
				"The file is not a valid DIO configuration file.\n", "The file is not a valid DIO configuration file.\n",
				"The file is not a valid DIO configuration file.\n"};
			// Cleared so that any file that was applied would show on output 1.
			m_instrument.SetOutput("1", 0x00);
			for (int i = 0; i < files.Length; i++)
			{
				string file = Path.Combine(m_folder, i + ".dio");
				File.WriteAllText(file, files[i]);
				StringAssert.StartsWith(messages[i], Refusal(file));
			}
			Assert.AreEqual(0x00, m_instrument.QueryOutput("1"), "nothing is applied");
			// Made counts calls to the deserialization constructor. 0 means the other type was
			// refused before any object was built.
			Assert.AreEqual(0, NotAConfiguration.Made, "a configuration file makes no object of another type");
		}

		[Test]
		public void DisconnectDropsTheInstrumentAndConnectTakesTheOnePickedInSelectInstrument()
		{
			// Select Instrument as Main makes it (its splash answered): the state Connect instrument works from.
			Gui.Answer(() => m_selectInstrument = (SelectInstrument)Activator.CreateInstance(typeof(SelectInstrument), true), splash => splash.Close());
			Gui.Press(m_window, "m_disconnectInstrumentToolBarButton");
			Assert.IsNull(m_window.Instrument);
			Assert.IsFalse(m_instrument.IsConnected);
			// Reads the event's backing field; null means no handler is left.
			Assert.IsNull(Gui.Get<EventHandler>(m_instrument, "Disconnecting"), "the window's handler is removed");
			Label connectedTo = Gui.Get<Label>(m_window, "m_connectedToLabel");
			Assert.AreEqual("Disconnected", connectedTo.Text);
			Gui.Click(m_window, "m_connectInstrumentMenuItem");
			SelectInstrument select = Gui.Get<SelectInstrument>(m_window, "m_selectInstrument");
			ListView list = Gui.Get<ListView>(select, "m_instrumentListListView");
			// Waits for both instruments to be listed and the window to take input again.
			Gui.Until(() => list.Items.Count == 2 && select.Enabled);
			list.Items[1].Selected = true;
			Gui.Click(select, "m_connectButton");
			Assert.AreEqual("[" + m_serial + "2] - DIO Diagnostics", m_window.Text);
			Assert.AreEqual("Connected to USB0::0x0957::0x0A18::" + m_serial + "2::0::INSTR", connectedTo.Text);
			Assert.IsTrue(m_window.Instrument.IsConnected);
			IInstrument picked = m_window.Instrument;
			Gui.Press(m_window, "m_disconnectInstrumentToolBarButton");
			Assert.IsNull(Gui.Get<EventHandler>(picked, "Disconnected"), "Select Instrument's handler is removed");
		}

		[Test]
		public void ViewShowsAndHidesTheStatusBarToolbarAndEventLog()
		{
			string[] items = {"m_statusBarMenuItem", "m_toolBarMenuItem", "m_edgeDetectionEventLogMenuItem"};
			string[] parts = {"m_mainStatusBar", "m_mainToolBar", "m_edgeDetectionEventLogPanel"};
			for (int i = 0; i < items.Length; i++)
			{
				Control part = Gui.Get<Control>(m_window, parts[i]);
				MenuItem item = Gui.Get<MenuItem>(m_window, items[i]);
				// The status bar and toolbar start shown and the event log starts hidden. Three
				// clicks check each state and the toggle back.
				bool shown = i < 2;
				for (int click = 0; click < 3; click++, shown = !shown)
				{
					Assert.AreEqual(shown, part.Visible, parts[i]);
					Assert.AreEqual(shown, item.Checked, items[i]);
					Gui.Click(m_window, items[i]);
				}
			}
		}

		[Test]
		public void EditCutsCopiesAndPastesInTheFocusedTimeoutBox()
		{
			TextBox box = Gui.Get<TextBox>(Gui.Forward(Gui.Find<Watchdog>(m_window)), "m_timeoutTextBox");
			box.Focus();
			MenuItem edit = Gui.Get<MenuItem>(m_window, "m_editMenuItem"), cut = Gui.Get<MenuItem>(m_window, "m_cutMenuItem");
			MenuItem copy = Gui.Get<MenuItem>(m_window, "m_copyMenuItem"), paste = Gui.Get<MenuItem>(m_window, "m_pasteMenuItem");
			// A caret with no selection; the box holds "10", so pasting it after itself gives
			// "1010".
			box.Select(2, 0);
			Gui.Call(edit, "OnPopup", EventArgs.Empty);
			Assert.IsFalse(cut.Enabled || copy.Enabled, "nothing selected");
			box.SelectAll();
			Gui.Call(edit, "OnPopup", EventArgs.Empty);
			Assert.IsTrue(cut.Enabled && copy.Enabled);
			Gui.Click(m_window, "m_copyMenuItem");
			box.Select(2, 0);
			Gui.Call(edit, "OnPopup", EventArgs.Empty);
			Assert.IsTrue(paste.Enabled);
			Gui.Click(m_window, "m_pasteMenuItem");
			Assert.AreEqual("1010", box.Text);
			box.SelectAll();
			Gui.Click(m_window, "m_cutMenuItem");
			Assert.AreEqual("", box.Text);
			Gui.Click(m_window, "m_pasteMenuItem");
			Assert.AreEqual("1010", box.Text);
		}

		[Test]
		public void HelpShowsTheVersionReachesTheHelpViewerAndOpensTheUpdatePage()
		{
			string calls = Path.Combine(m_folder, "calls.txt"), handler = Path.Combine(m_folder, "xdg-open");
			// Appends its arguments to calls.txt. As xdg-open first on PATH, and as the help
			// viewer, it records every open.
			File.WriteAllText(handler, "#!/bin/sh\necho \"$@\" >> " + calls + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + handler).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", m_folder + ":" + path);
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", handler);
			try
			{
				string version = null;
				Gui.Answer(() => Gui.Click(m_window, "m_aboutMenuItem"), delegate(Form about)
				{
					version = Gui.Get<Label>(about, "m_versionLabel").Text;
					about.Close();
				});
				StringAssert.EndsWith("version " + typeof(DIODiagnostics).Assembly.GetName().Version, version);
				Gui.Click(m_window, "m_helpTopicsMenuItem");
				Gui.Press(m_window, "m_helpToolBarButton");
				TextBox box = Gui.Get<TextBox>(Gui.Forward(Gui.Find<Watchdog>(m_window)), "m_timeoutTextBox");
				box.Focus();
				// 0x100 is WM_KEYDOWN, so F1 goes through the box's own key handling.
				Message key = Message.Create(box.Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero);
				box.PreProcessMessage(ref key);
				Gui.Click(m_window, "m_checkFirmwareUpdateMenuItem");
				// Four lines: Help topics, the help button, F1 and the update page.
				Gui.Until(() => File.Exists(calls) && File.ReadAllLines(calls).Length == 4);
				int help = 0;
				foreach (string line in File.ReadAllLines(calls))
				{
					help += line.EndsWith("/DIODiagnostics.chm") ? 1 : 0;
				}
				Assert.AreEqual(3, help, "Help topics, the help button and F1");
				CollectionAssert.Contains(File.ReadAllLines(calls), new System.Resources.ResourceManager("Agilent.TorvaRex.Application.StringTable",
					typeof(DIODiagnostics).Assembly).GetString("DIODiagnostics.m_checkFirmwareUpdateMenuItem_Click.Text.1"));
			}
			finally
			{
				// Restored in finally so later tests see the real PATH and no viewer.
				Environment.SetEnvironmentVariable("PATH", path);
				Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
			}
		}

		/// <summary>
		/// Another serializable type; counts the objects of it that a formatter makes from a file.
		/// </summary>
		[Serializable]
		public class NotAConfiguration : System.Runtime.Serialization.ISerializable
		{
			public static int Made = 0;

			public NotAConfiguration()
			{
			}

			protected NotAConfiguration(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			{
				Made++;
			}

			public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			{
			}
		}

		/// <summary>
		/// Sets output 1, power-up state 2, watchdog state 3 and timeout, positive edge mask 4 and filter interval.
		/// </summary>
		private void Set(int output, int powerup, int watchdog, double timeout, int edges, double interval)
		{
			m_instrument.SetOutput("1", output);
			m_instrument.SetPowerupState("2", powerup);
			m_instrument.SetWatchdogState("3", watchdog);
			m_instrument.SetWatchdogTimeout("", timeout);
			m_instrument.SetEdgeDetectionState("4", EdgeDetectionPolarity.Positive, edges);
			m_instrument.SetDigitalFilterInterval(interval);
		}

		/// <summary>
		/// Opens the file in File -> Open configuration and returns the message that refuses it; the file
		/// dialog stays open after a refusal (Gui.FileDialog waits for it to close), so it is cancelled here.
		/// </summary>
		private string Refusal(string file)
		{
			string text = null;
			Gui.Answer(() => Gui.Click(m_window, "m_openConfigurationMenuItem"), delegate(Form dialog)
			{
				// The outer Answer has stopped its timer by now, so MessageOf's own timer takes
				// the message box.
				text = Gui.MessageOf(() => Gui.EnterFileName(dialog, file).PerformClick());
				Gui.ButtonOf(dialog, "Cancel").PerformClick();
			});
			return text;
		}

		/// <summary>
		/// The port value an OutputDisplay of the window's tab of that type shows (port from 0).
		/// </summary>
		private int Shown<T>(int port) where T : Control
		{
			return Gui.Get<OutputDisplay>(Gui.Find<T>(m_window), "m_outputDisplay")[port];
		}
	}
}
