using System;
using System.IO;
using NUnit.Framework;
using Agilent.TorvaRex.Application;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// Enumeration through InstrumentManager, and the bench helpers the other test files use.
	/// </summary>
	[TestFixture]
	public class InstrumentTests
	{
		/// <summary>
		/// Points the device and discovery stand-ins at a bench file of the test's own and writes its lines.
		/// </summary>
		public static void Bench(params string[] lines)
		{
			// One file per process, so concurrent runs do not share a bench.
			string file = Path.Combine(Path.GetTempPath(), "dio-bench-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");
			// Set on every call, so the bench file is found whichever test writes first.
			Environment.SetEnvironmentVariable("TORVAREX_INSTRUMENTS", file);
			// Written beside it and renamed over it, so that the bench is never read half written.
			File.WriteAllLines(file + ".new", lines);
			// File.Replace needs an existing target, so the first write moves the file instead.
			if (File.Exists(file))
			{
				File.Replace(file + ".new", file, null);
			}
			else
			{
				File.Move(file + ".new", file);
			}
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
			// Only the middle line's second field differs from the first line's, and the expected
			// list leaves it out.
			Bench("USB0::0x0957::0x0918::MY10000001::0::INSTR", "USB0::0x1234::0x0918::MY10000009::0::INSTR",
				"USB1::0x0957::0x0B18::MY10000003::0::INSTR");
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
	}
}
