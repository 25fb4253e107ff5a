/*
 * Tests the DIO Diagnostics window's Edge Detection tab, edge detection event log and Watchdog
 * tab. Each test opens the window on a single bench instrument, drives the window's private
 * controls through the Gui helpers, and checks the instrument's state and the window's status
 * panels. Mask changes on a tab reach the instrument only when Apply is clicked. Each test must
 * call Open first, because TearDown dereferences the window and the manager that Open sets.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using Agilent.TorvaRex.Application;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// The Edge Detection tab, the edge detection event log and the Watchdog tab of the DIO Diagnostics
	/// window, opened on an instrument of the bench as Select Instrument opens it.
	/// </summary>
	[TestFixture]
	public class EdgeWatchdogTests
	{
		private InstrumentManager m_manager = null;
		private DIODiagnostics m_window = null;

		[TearDown]
		public void TearDown()
		{
			// Both fields are set only in Open, so a test that never calls Open fails here with a
			// null reference.
			m_window.Close();
			m_window.Dispose();
			m_manager.Dispose();
		}

		/// <summary>
		/// Writes the bench line and opens the window on its instrument, as OpenDIODiagnostics does.
		/// </summary>
		private DIODiagnostics Open(string line)
		{
			InstrumentTests.Bench(line);
			m_manager = new InstrumentManager();
			// Each test's bench holds a single line, so the instrument that line describes is the
			// one at index 0.
			m_manager.EnumerateInstrument(m_manager.GetInstrumentResourceNames());
			m_window = new DIODiagnostics((IInstrument)m_manager.Instruments[0]);
			m_window.Show();
			// Lets the window finish showing before the tests look up its controls.
			Gui.Pump(50);
			return m_window;
		}

		/// <summary>
		/// Clicks a check box held in a private field: it toggles, then raises Click.
		/// </summary>
		private static CheckBox Check(Control owner, string name)
		{
			CheckBox box = Gui.Get<CheckBox>(owner, name);
			Gui.Call(box, "OnClick", EventArgs.Empty);
			Gui.Pump(20);
			return box;
		}

		[Test]
		public void EdgeDetectionTabAppliesUndoesEnablesAndShowsTheLog()
		{
			IInstrument instrument = Open("USB0::0x0957::0x0918::MY63000071::0::INSTR").Instrument;
			EdgeDetection tab = Gui.Forward(Gui.Find<EdgeDetection>(m_window));
			OutputDisplay display = Gui.Find<OutputDisplay>(tab);
			// Port 1, bit 3 selects indicator 1*8+3=11, so Apply later writes mask 0x08 to module
			// "2", because modules are numbered from "1".
			Gui.ClickBit(display, 1, 3);
			Assert.AreEqual(0, instrument.GetEdgeDetectionState("2", EdgeDetectionPolarity.Positive), "nothing is written before Apply");
			Gui.Click(tab, "m_applyButton");
			Assert.AreEqual(0x08, instrument.GetEdgeDetectionState("2", EdgeDetectionPolarity.Positive));
			Gui.ClickBit(display, 1, 0);
			// Undo drops the pending bit 0 and returns port 1 to the applied 0x08, which leaves
			// nothing to apply.
			Gui.Click(tab, "m_undoChangesButton");
			Assert.AreEqual(0x08, display[1]);
			Assert.IsFalse(Gui.Get<Button>(tab, "m_applyButton").Enabled);

			StatusBarPanel status = Gui.Get<StatusBarPanel>(m_window, "m_edgeDetectionStatusBarPanel");
			CheckBox enable = Check(tab, "m_enableEdgeDetectionCheckBox");
			Assert.IsTrue(instrument.EdgeDetectionEnabled);
			Assert.AreEqual("Edge detection: enabled", status.Text);
			Assert.IsTrue(Gui.Get<ToolBarButton>(m_window, "m_edgeDetectionToolBarButton").Pushed);
			// Turning edge detection off from the toolbar must also clear the tab's check box and
			// update the status panel.
			Gui.Press(m_window, "m_edgeDetectionToolBarButton");
			Assert.IsFalse(instrument.EdgeDetectionEnabled);
			Assert.IsFalse(enable.Checked);
			Assert.AreEqual("Edge detection: disabled", status.Text);

			Check(tab, "m_showEdgeDetectionEventLogCheckBox");
			Assert.IsTrue(Gui.Get<Panel>(m_window, "m_edgeDetectionEventLogPanel").Visible);
		}

		[Test]
		public void EventLogListsEachEdgeAndItsMenuCopiesSavesClearsAndOpens()
		{
			string bench = "USB0::0x0957::0x0918::MY63000081::0::INSTR";
			IInstrument instrument = Open(bench).Instrument;
			EdgeDetectionEventLog log = Gui.Find<EdgeDetectionEventLog>(m_window);
			ListView list = Gui.Get<ListView>(log, "m_edgeDetectionEventLogListView");
			instrument.SetEdgeDetectionState("1", EdgeDetectionPolarity.Positive, 0x01);
			instrument.SetEdgeDetectionState("2", EdgeDetectionPolarity.Positive, 0x04);
			instrument.EdgeDetectionEnabled = true;
			// The two bytes after the resource name report edges: 01 on module 1 and 04 on module
			// 2. The log shows this as one heading row followed by one row per module, three rows
			// in all.
			InstrumentTests.Bench(bench + " 01 04");
			Gui.Until(() => list.Items.Count == 3, 3000);
			StringAssert.IsMatch(@"^\[.+\] Edge detection event$", list.Items[0].Text);
			StringAssert.IsMatch(@"^\[.+\] Module 1 Channel 0$", list.Items[1].Text, "one event's modules are listed in order");
			StringAssert.IsMatch(@"^\[.+\] Module 2 Channel 2$", list.Items[2].Text);
			string[] lines = {list.Items[0].Text, list.Items[1].Text, list.Items[2].Text};

			list.Items[1].Selected = true;
			Gui.Call(list.ContextMenu, "OnPopup", EventArgs.Empty);
			Assert.IsTrue(Gui.Get<MenuItem>(log, "m_copyEventLogMenuItem").Enabled);
			Gui.Click(log, "m_copyEventLogMenuItem");
			Assert.AreEqual(lines[1], Clipboard.GetText());
			Gui.Click(log, "m_copyAllEventLogMenuItem");
			// Copy All ends every line, including the last, with a bare "\n".
			Assert.AreEqual(lines[0] + "\n" + lines[1] + "\n" + lines[2] + "\n", Clipboard.GetText());

			// The process id in the file name keeps test runs in separate processes from sharing
			// the file.
			string file = Path.Combine(Path.GetTempPath(), "dio-log-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");
			Gui.FileDialog(() => Gui.Click(log, "m_saveAsEventLogMenuItem"), file);
			Assert.AreEqual(lines, File.ReadAllLines(file));
			Gui.Click(log, "m_clearEventLogMenuItem");
			Assert.AreEqual(0, list.Items.Count);
			Gui.FileDialog(() => Gui.Click(log, "m_openEventLogMenuItem"), file);
			// The file is deleted before the asserts run, so a failed assert leaves no file
			// behind.
			File.Delete(file);
			Assert.AreEqual(3, list.Items.Count);
			Assert.AreEqual(lines[2], list.Items[2].Text);

			InstrumentTests.Bench(bench + " 00 00");
			// Gives the window time to see the bench with no edges before the log is cleared, so
			// the next 01 counts as a new edge.
			Gui.Pump(700);
			Gui.Click(log, "m_clearEventLogMenuItem");
			InstrumentTests.Bench(bench + " 01 00");
			// Sleep, unlike Pump, keeps the UI thread from showing the first event before the
			// bench changes again. The asserts below then check that the two events are still
			// listed apart, each with only its own channel.
			System.Threading.Thread.Sleep(700);
			InstrumentTests.Bench(bench + " 01 04");
			Gui.Until(() => list.Items.Count == 4, 3000);
			StringAssert.EndsWith("Module 2 Channel 2", list.Items[1].Text);
			StringAssert.EndsWith("Module 1 Channel 0", list.Items[3].Text, "an event not yet shown keeps its own channels");
		}

		[Test]
		public void WatchdogLeftAloneSetsTheOutputsToItsStatesAndTurnsOff()
		{
			IInstrument instrument = Open("USB0::0x0957::0x0918::MY63000091::0::INSTR").Instrument;
			Watchdog tab = Gui.Forward(Gui.Find<Watchdog>(m_window));
			OutputDisplay display = Gui.Find<OutputDisplay>(tab);
			Gui.ClickBit(display, 0, 1);
			Gui.Click(tab, "m_undoChangesButton");
			// Undo restores port 0 to its applied value of 0.
			Assert.AreEqual(0, display[0]);
			// Port 2, bit 6 becomes mask 0x40 on module "3".
			Gui.ClickBit(display, 2, 6);
			Gui.Click(tab, "m_applyButton");
			Assert.AreEqual(0x40, instrument.GetWatchdogState("3"));

			StatusBarPanel status = Gui.Get<StatusBarPanel>(m_window, "m_watchdogStatusBarPanel");
			Gui.Get<TextBox>(tab, "m_timeoutTextBox").Text = "1";
			Gui.Click(tab, "m_enableButton");
			Assert.IsTrue(instrument.WatchdogEnabled);
			// With a timeout of 1, the panel reads "1 / 1 s" right after Enable.
			Assert.AreEqual("Watchdog: enabled (time left: 1 / 1 s)", status.Text);
			Gui.Click(tab, "m_disableButton");
			Assert.IsFalse(instrument.WatchdogEnabled);
			Assert.AreEqual("Watchdog: disabled", status.Text);

			DateTime enabled = DateTime.Now;
			Gui.Click(tab, "m_enableButton");
			Gui.Pump(500);
			Gui.Click(tab, "m_resetButton");
			OutputDisplay outputs = Gui.Find<OutputDisplay>(Gui.Find<Outputs>(m_window));
			Gui.Until(() => outputs[2] == 0x40, 5000);
			// Enable is followed by about 50 ms plus 500 ms of pumping, then Reset and another 50
			// ms. Without a restart, the 1 s timeout would set the outputs at about 1000 ms; with
			// the restart they change at about 1600 ms. The 1300 ms threshold lies between the
			// two.
			Assert.Greater((DateTime.Now - enabled).TotalMilliseconds, 1300, "Reset restarted the timeout");
			Assert.AreEqual(0x40, instrument.QueryOutput("3"));
			Assert.IsFalse(instrument.WatchdogEnabled);
			Assert.AreEqual("Watchdog: disabled", status.Text);
			Assert.IsTrue(Gui.Get<Button>(tab, "m_enableButton").Visible);

			Instrument session = new Instrument(instrument.ResourceName);
			session.Connect();
			InstrumentTests.Bench();
			// The property is read into a local because a lambda body must be a statement. The
			// read throws once the bench has been emptied.
			Assert.Throws<Instrument.Exception>(() => { bool timeout = session.IsWatchdogTimeout; }, "an unplugged instrument's status is an error");
			session.Dispose();
		}

		[Test]
		public void EdgePolaritySelectsTheMaskThatTheDisplayShowsAndApplyWrites()
		{
			IInstrument instrument = Open("USB0::0x0957::0x0A18::MY63000072::0::INSTR").Instrument;
			EdgeDetection tab = Gui.Forward(Gui.Find<EdgeDetection>(m_window));
			OutputDisplay display = Gui.Find<OutputDisplay>(tab);
			ComboBox polarity = Gui.Get<ComboBox>(tab, "m_polarityComboBox");
			Gui.ClickBit(display, 0, 0);
			Gui.Click(tab, "m_applyButton");
			// Index 1 is the negative polarity, as the asserts below show.
			polarity.SelectedIndex = 1;
			Assert.AreEqual(0, display[0], "the negative mask is shown");
			Gui.ClickBit(display, 7, 7);
			Gui.Click(tab, "m_applyButton");
			// Indicator port 7 maps to module "8", and applying to the negative mask leaves the
			// positive mask at 0.
			Assert.AreEqual(0x80, instrument.GetEdgeDetectionState("8", EdgeDetectionPolarity.Negative));
			Assert.AreEqual(0x00, instrument.GetEdgeDetectionState("8", EdgeDetectionPolarity.Positive));

			Gui.ClickBit(display, 0, 1);
			// Changing polarity with a change pending opens a message box. MessageOf presses its
			// first button, which applies the pending negative mask before the positive mask is
			// shown.
			StringAssert.StartsWith("The edge detection mask has changes", Gui.MessageOf(() => polarity.SelectedIndex = 0));
			Assert.AreEqual(0x02, instrument.GetEdgeDetectionState("1", EdgeDetectionPolarity.Negative), "Yes applied the pending negative mask");
			Assert.AreEqual(0x01, instrument.GetEdgeDetectionState("1", EdgeDetectionPolarity.Positive));
			Assert.AreEqual(0x01, display[0], "the positive mask is shown");
			EdgeDetectionState state = new EdgeDetectionState(instrument, EdgeDetectionPolarity.Negative);
			state[0] = 0x10;
			Assert.AreEqual(0x10, state.Clone()[0], "a clone holds the changes not yet written");
		}

		[Test]
		public void WatchdogTimeoutOutOfRangeOrNotANumberIsCorrected()
		{
			IInstrument instrument = Open("USB1::0x0957::0x0B18::MY63000092::0::INSTR").Instrument;
			TextBox timeout = Gui.Get<TextBox>(Gui.Forward(Gui.Find<Watchdog>(m_window)), "m_timeoutTextBox");
			// The array holds pairs of typed text and expected text. 2.6 becomes 3; 0, 301, "abc"
			// and the empty text keep the previous value; 300 and 1 are kept as typed.
			string[] cases = {"2.6", "3", "0", "3", "301", "3", "abc", "3", "300", "300", "", "300", "1", "1"};
			for (int i = 0; i < cases.Length; i += 2)
			{
				timeout.Text = cases[i];
				// Calls the validation directly, as it would run when focus leaves the box.
				Gui.Call(timeout, "OnValidating", new CancelEventArgs());
				Assert.AreEqual(cases[i + 1], timeout.Text, "typed " + cases[i]);
				Assert.AreEqual(double.Parse(cases[i + 1]), instrument.GetWatchdogTimeout(""), "typed " + cases[i]);
			}
		}
	}
}
