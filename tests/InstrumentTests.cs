using System;
using System.IO;
using System.Threading;
using NUnit.Framework;
using Agilent.TorvaRex.Application;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// The instrument jobs through InstrumentManager and Instrument_NoThrow, on a bench file each test writes.
	/// </summary>
	[TestFixture]
	public class InstrumentTests
	{
		/// <summary>
		/// Points the device and discovery stand-ins at a bench file of the test's own and writes its lines.
		/// </summary>
		public static void Bench(params string[] lines)
		{
			string file = Path.Combine(Path.GetTempPath(), "dio-bench-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");
			Environment.SetEnvironmentVariable("TORVAREX_INSTRUMENTS", file);
			File.WriteAllLines(file, lines);
		}

		/// <summary>
		/// Enumerates the bench and returns the connected instrument of that resource name.
		/// </summary>
		public static IInstrument Connect(InstrumentManager manager, string resourceName)
		{
			manager.EnumerateInstrument(manager.GetInstrumentResourceNames());
			foreach (IInstrument instrument in manager.Instruments)
			{
				if (instrument.ResourceName == resourceName)
				{
					instrument.Connect();
					return instrument;
				}
			}
			throw new Exception(resourceName + " not enumerated");
		}

		[Test]
		public void EnumerationListsTheBenchInstrumentsThePatternAccepts()
		{
			Bench("USB0::0x0957::0x0918::MY10000001::0::INSTR", "USB0::0x1234::0x0918::MY10000009::0::INSTR",
				"GPIB0::7::INSTR", "USB1::0x0957::0x0B18::MY10000003::0::INSTR");
			using (InstrumentManager manager = new InstrumentManager())
			{
				Assert.AreEqual(new string[] {"USB0::0x0957::0x0918::MY10000001::0::INSTR", "USB1::0x0957::0x0B18::MY10000003::0::INSTR"},
					new System.Collections.ArrayList(manager.GetInstrumentResourceNames()).ToArray());
				manager.EnumerateInstrument(manager.GetInstrumentResourceNames());
				IInstrument u2651a = (IInstrument)manager.Instruments[0], u2653a = (IInstrument)manager.Instruments[1];
				Assert.AreEqual("U2651A/MY10000001/4/4/False", u2651a.ModelNumber + "/" + u2651a.SerialNumber + "/" + u2651a.InputChannels + "/" + u2651a.OutputChannels + "/" + u2651a.IsRemote);
				Assert.AreEqual("U2653A/0/8/True", u2653a.ModelNumber + "/" + u2653a.InputChannels + "/" + u2653a.OutputChannels + "/" + u2653a.IsRemote);
			}
		}

		[Test]
		public void OutputsDriveTheInputsThroughTheLoopback()
		{
			Bench("USB0::0x0957::0x0918::MY10000011::0::INSTR 00 ff");
			using (InstrumentManager manager = new InstrumentManager())
			{
				IInstrument instrument = Connect(manager, "USB0::0x0957::0x0918::MY10000011::0::INSTR");
				instrument.SetOutput("3", 0x5A);
				Assert.AreEqual(0x5A, instrument.QueryOutput("3"));
				Assert.AreEqual(0x5A, instrument.GetInput("3"));
				Assert.AreEqual(0xFF, instrument.GetInput("2"), "a level on the bench line wins over the loopback");
			}
		}

		[Test]
		public void EdgeDetectionLatchesTheMaskedEdgesOnly()
		{
			Bench("USB0::0x0957::0x0918::MY10000021::0::INSTR");
			using (InstrumentManager manager = new InstrumentManager())
			{
				IInstrument instrument = Connect(manager, "USB0::0x0957::0x0918::MY10000021::0::INSTR");
				instrument.SetOutput("1", 0x02);
				instrument.SetEdgeDetectionState("1", EdgeDetectionPolarity.Positive, 0x01);
				instrument.SetEdgeDetectionState("1", EdgeDetectionPolarity.Negative, 0x00);
				instrument.EdgeDetectionEnabled = true;
				int [] states;
				instrument.SetOutput("1", 0x01);
				Assert.IsTrue(instrument.WaitForEdgeDetectionEvent(1000, out states));
				Assert.AreEqual(0x01, states[0], "bit 0 rose; bit 1 fell without a negative mask");
				Assert.AreEqual(0x01, instrument.GetEdgeDetectionState("1", EdgeDetectionPolarity.Positive));
				Assert.IsFalse(instrument.WaitForEdgeDetectionEvent(200, out states), "the latch is cleared");
				instrument.EdgeDetectionEnabled = false;
			}
		}

		/// <summary>
		/// An IVI event sink that records the event codes it gets.
		/// </summary>
		private class Sink : Ivi.EventServer.Interop.IIviEventCallback
		{
			public int Code = 0;
			public void EventCallback(Ivi.EventServer.Interop.IviEventEntry entry)
			{
				Code = entry.EventCode;
			}
		}

		[Test]
		public void WatchdogLeftAloneSetsTheWatchdogStatesAndPostsTheEvent()
		{
			Bench("USB0::0x0957::0x0918::MY10000031::0::INSTR");
			using (InstrumentManager manager = new InstrumentManager())
			{
				IInstrument instrument = Connect(manager, "USB0::0x0957::0x0918::MY10000031::0::INSTR");
				Ivi.EventServer.Interop.IviEventServerDLLClass server = new Ivi.EventServer.Interop.IviEventServerDLLClass();
				Ivi.EventServer.Interop.IviEventEntry[] matched = null;
				int cookie = 0;
				Sink sink = new Sink();
				server.ConnectSink(sink, null, 0, instrument.ResourceName, "", "", ref matched, ref cookie);
				instrument.SetOutput("1", 0x00);
				instrument.SetWatchdogState("1", 0xC3);
				instrument.SetWatchdogTimeout("", 1);
				instrument.WatchdogEnabled = true;
				Assert.IsFalse(instrument.IsWatchdogTimeout);
				Thread.Sleep(1600);
				server.DisconnectSink(cookie);
				Assert.IsTrue(instrument.IsWatchdogTimeout);
				Assert.AreEqual(0xC3, instrument.QueryOutput("1"));
				Assert.AreEqual(0x02, sink.Code & 0x02);
			}
		}

		[Test]
		public void AnInstrumentThatLeavesTheBenchIsDisconnectedAndRemoved()
		{
			Bench("USB0::0x0957::0x0A18::MY10000041::0::INSTR", "USB0::0x0957::0x0918::MY10000042::0::INSTR");
			using (InstrumentManager manager = new InstrumentManager())
			{
				IInstrument instrument = Connect(manager, "USB0::0x0957::0x0A18::MY10000041::0::INSTR");
				IInstrument errored = null, removed = null;
				manager.InstrumentErrorDetected += delegate(object sender, InstrumentManager.EventArgs e) { errored = e.Instrument; };
				manager.InstrumentRemoved += delegate(object sender, InstrumentManager.EventArgs e) { removed = e.Instrument; };
				Bench("USB0::0x0957::0x0918::MY10000042::0::INSTR");
				instrument.GetInput("1");
				Assert.AreSame(instrument, errored);
				Assert.IsFalse(instrument.IsConnected);
				manager.EnumerateInstrument(manager.GetInstrumentResourceNames());
				Assert.AreSame(instrument, removed);
				Assert.AreEqual(1, manager.Instruments.Count);
			}
		}
	}
}
