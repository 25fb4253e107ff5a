/*
 * Drives DIO Diagnostics windows against a simulated instrument bench and checks what the windows
 * show and write. Open writes the bench lines, enumerates the instruments, shows one window per
 * instrument and keeps each window in m_windows. TearDown then closes and disposes those windows
 * and the manager Open created, so every test must call Open first. Tabs are reached through Gui
 * helpers, by type or by private member name, and the tests then read back from the instrument
 * what each action wrote.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NUnit.Framework;
using Agilent.TorvaRex.Application;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// The DIO Diagnostics window and its Inputs, Outputs, Power-up and Miscellaneous tabs, opened on
	/// instruments of the bench as Select Instrument opens them.
	/// </summary>
	[TestFixture]
	public class WindowTests
	{
		private InstrumentManager m_manager = null;
		/// <summary>
		/// Holds every window Open creates, so TearDown can close and dispose all of them even
		/// after a failed assertion.
		/// </summary>
		private ArrayList m_windows = new ArrayList();

		[TearDown]
		public void TearDown()
		{
			foreach (DIODiagnostics window in m_windows)
			{
				window.Close();
				window.Dispose();
			}
			m_windows.Clear();
			m_manager.Dispose();
		}

		/// <summary>
		/// Writes the bench and opens a window on the instrument of each line, as OpenDIODiagnostics does.
		/// </summary>
		private DIODiagnostics[] Open(params string[] lines)
		{
			InstrumentTests.Bench(lines);
			m_manager = new InstrumentManager();
			// Windows are created in the order of m_manager.Instruments, and the tests index the
			// returned array as if that order matched the order of the bench lines.
			m_manager.EnumerateInstrument(m_manager.GetInstrumentResourceNames());
			foreach (IInstrument instrument in m_manager.Instruments)
			{
				DIODiagnostics window = new DIODiagnostics(instrument);
				m_windows.Add(window);
				window.Show();
			}
			// Pumps messages so the shown windows finish loading before the test reads them.
			Gui.Pump(50);
			return (DIODiagnostics[])m_windows.ToArray(typeof(DIODiagnostics));
		}

		[Test]
		public void TheWindowShowsTheInstrumentAndTheTabsOfItsModel()
		{
			DIODiagnostics[] windows = Open("USB0::0x0957::0x0918::MY62000401::0::INSTR",
				"USB0::0x0957::0x0A18::MY62000402::0::INSTR", "USB1::0x0957::0x0B18::MY62000403::0::INSTR");
			// Each expected string ends with a space because the loop below appends a space after
			// every tab name; product 0x0918 has all six tabs, 0x0A18 only the input side, and
			// 0x0B18 only the output side.
			string[] tabs = {"Inputs Outputs Edge Detection Watchdog Power-up Miscellaneous ",
				"Inputs Edge Detection Miscellaneous ", "Outputs Watchdog Power-up "};
			for (int i = 0; i < 3; i++)
			{
				Assert.AreEqual("[MY6200040" + (i + 1) + "] - DIO Diagnostics", windows[i].Text);
				Assert.AreEqual("Connected to " + windows[i].Instrument.ResourceName, Gui.Get<Label>(windows[i], "m_connectedToLabel").Text);
				string names = "";
				foreach (TabPage page in Gui.Get<TabControl>(windows[i], "m_mainTabControl").TabPages)
				{
					names += page.Text + " ";
				}
				Assert.AreEqual(tabs[i], names);
			}
			// Only the third window's instrument is on USB1, and its configuration timer is
			// expected to be running.
			Assert.IsTrue(Gui.Get<Timer>(Gui.Get<object>(windows[2], "m_ioConfiguration"), "m_remoteConnectionProbe").Enabled, "the remote instrument is probed");
		}

		[Test]
		public void InputsShowTheBenchLevelsReadEveryScanInterval()
		{
			// The hex pairs after the resource name are the levels of ports 0 and 1, so display[0]
			// should read 0x5A and display[1] 0xA5.
			DIODiagnostics window = Open("USB0::0x0957::0x0A18::MY62000501::0::INSTR 5A A5")[0];
			Inputs inputs = Gui.Find<Inputs>(window);
			Timer timer = Gui.Get<Timer>(inputs, "m_timer");
			Assert.AreEqual(350, timer.Interval);
			Assert.IsTrue(timer.Enabled);
			InputDisplay display = Gui.Find<InputDisplay>(inputs);
			Gui.Until(() => display[0] == 0x5A && display[1] == 0xA5);
			// Rewriting the bench with one level leaves port 1 unset, and the display then reads
			// it as 0x00.
			InstrumentTests.Bench("USB0::0x0957::0x0A18::MY62000501::0::INSTR 3C");
			Gui.Until(() => display[0] == 0x3C && display[1] == 0x00);
		}

		[Test]
		public void ApplyOnOutputsWritesThePortsAndPendingChangesAreAskedAboutBeforeSaving()
		{
			DIODiagnostics window = Open("USB0::0x0957::0x0918::MY62000601::0::INSTR")[0];
			IInstrument instrument = window.Instrument;
			Outputs outputs = Gui.Forward(Gui.Find<Outputs>(window));
			OutputDisplay display = Gui.Find<OutputDisplay>(outputs);
			// Display ports count from 0, but instrument ports count from "1", so bit 7 of port 0
			// becomes 0x80 on port "1".
			Gui.ClickBit(display, 0, 7);
			Assert.AreEqual(0x00, instrument.QueryOutput("1"), "nothing is written before Apply");
			Gui.Click(outputs, "m_applyButton");
			Assert.AreEqual(0x80, instrument.QueryOutput("1"));
			InputDisplay inputs = Gui.Find<InputDisplay>(Gui.Find<Inputs>(window));
			// Waits until the written output shows up on the inputs display.
			Gui.Until(() => inputs[0] == 0x80);
			Gui.ClickBit(display, 1, 0);
			// The change to port 2 is left pending, so saving the configuration raises a question;
			// the captured question is answered Yes, which applies the change and disables Apply.
			string question = Gui.MessageOf(() => Gui.Get<MethodInvoker>(window, "ConfigurationSaving")());
			StringAssert.StartsWith("The outputs have changes that have not been applied.", question);
			Assert.AreEqual(0x01, instrument.QueryOutput("2"), "Yes applies the pending change");
			Assert.IsFalse(Gui.Get<Button>(outputs, "m_applyButton").Enabled);
		}

		[Test]
		public void ApplyOnPowerupWritesThePowerupStates()
		{
			DIODiagnostics window = Open("USB1::0x0957::0x0B18::MY62001001::0::INSTR")[0];
			Powerup powerup = Gui.Forward(Gui.Find<Powerup>(window));
			// Bit 1 of display port 7 is 0x02 on power-up port "8".
			Gui.ClickBit(Gui.Find<OutputDisplay>(powerup), 7, 1);
			Assert.AreEqual(0x00, window.Instrument.GetPowerupState("8"), "nothing is written before Apply");
			Gui.Click(powerup, "m_applyButton");
			Assert.AreEqual(0x02, window.Instrument.GetPowerupState("8"));
		}

		[Test]
		public void MiscellaneousEnablesTheDigitalFilterWithTheInterval()
		{
			DIODiagnostics window = Open("USB0::0x0957::0x0A18::MY62001101::0::INSTR")[0];
			Miscellaneous miscellaneous = Gui.Find<Miscellaneous>(window);
			TextBox interval = Gui.Get<TextBox>(miscellaneous, "m_digitalFilterIntervalTextBox");
			interval.Text = "42";
			// Raises OnClick directly, which runs the checkbox handler with the interval typed
			// above.
			Gui.Call(Gui.Get<CheckBox>(miscellaneous, "m_enableDigitalFilterCheckBox"), "OnClick", EventArgs.Empty);
			Assert.IsTrue(window.Instrument.DigitalFilterEnabled);
			Assert.AreEqual(42.0, window.Instrument.GetDigitalFilterInterval());
			Assert.IsFalse(interval.Enabled, "the interval is fixed while the filter is on");
		}

		[Test]
		public void ApplyAndUndoAreEnabledOnlyWithPendingChangesAndUndoRestores()
		{
			DIODiagnostics window = Open("USB0::0x0957::0x0918::MY62007001::0::INSTR")[0];
			foreach (Control tab in new Control[] {Gui.Find<Outputs>(window), Gui.Find<Powerup>(window)})
			{
				Gui.Forward(tab);
				OutputDisplay display = Gui.Find<OutputDisplay>(tab);
				Button apply = Gui.Get<Button>(tab, "m_applyButton"), undo = Gui.Get<Button>(tab, "m_undoChangesButton");
				Assert.IsFalse(apply.Enabled || undo.Enabled, tab.Name);
				// Bit 3 of display port 2 is port "3", which the final asserts check was never
				// written by either tab.
				Gui.ClickBit(display, 2, 3);
				Assert.IsTrue(apply.Enabled && undo.Enabled, tab.Name);
				Gui.ClickBit(display, 2, 3);
				Assert.IsFalse(apply.Enabled || undo.Enabled, tab.Name + ": the bit clicked back is no change");
				Gui.ClickBit(display, 2, 3);
				Gui.Click(tab, "m_undoChangesButton");
				Assert.AreEqual(0x00, display[2], tab.Name);
				Assert.IsFalse(apply.Enabled || undo.Enabled, tab.Name);
			}
			Assert.AreEqual(0x00, window.Instrument.QueryOutput("3"));
			Assert.AreEqual(0x00, window.Instrument.GetPowerupState("3"));
		}

		[Test]
		public void AFilterIntervalOutOfRangeOrNotANumberIsCorrected()
		{
			DIODiagnostics window = Open("USB0::0x0957::0x0A18::MY62007101::0::INSTR")[0];
			Miscellaneous miscellaneous = Gui.Find<Miscellaneous>(window);
			TextBox interval = Gui.Get<TextBox>(miscellaneous, "m_digitalFilterIntervalTextBox");
			// Inputs of 1 and 300 are kept as typed, while 12.6, 0, 301, text and an empty box all
			// end as "13". The cases run in order on the same box, so each one starts from the
			// text the previous one left.
			string[,] cases = {{"12.6", "13"}, {"0", "13"}, {"301", "13"}, {"abc", "13"}, {"", "13"}, {"300", "300"}, {"1", "1"}};
			for (int i = 0; i < cases.GetLength(0); i++)
			{
				interval.Text = cases[i, 0];
				Gui.Call(interval, "OnValidating", new CancelEventArgs());
				Assert.AreEqual(cases[i, 1], interval.Text, "typed " + cases[i, 0]);
				// The instrument interval must match the corrected text, not the typed one.
				Assert.AreEqual(double.Parse(cases[i, 1]), window.Instrument.GetDigitalFilterInterval(), "typed " + cases[i, 0]);
			}
		}
	}
}
