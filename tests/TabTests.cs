using System;
using System.Windows.Forms;
using NUnit.Framework;
using Agilent.TorvaRex.Application;
using Agilent.TorvaRex.UiControls;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// The tabs on an instrument of the bench.
	/// </summary>
	[TestFixture]
	public class TabTests
	{
		private InstrumentManager m_manager = null;
		private IInstrument m_instrument = null;
		private Form m_form = null;

		[SetUp]
		public void SetUp()
		{
			InstrumentTests.Bench("USB0::0x0957::0x0918::MY20000001::0::INSTR");
			m_manager = new InstrumentManager();
			m_instrument = InstrumentTests.Connect(m_manager, "USB0::0x0957::0x0918::MY20000001::0::INSTR");
			m_form = new Form();
			m_form.Show();
		}

		[TearDown]
		public void TearDown()
		{
			m_form.Dispose();
			m_manager.Dispose();
		}

		private T Show<T>(T tab) where T : Control
		{
			m_form.Controls.Add(tab);
			Gui.Pump(50);
			return tab;
		}

		[Test]
		public void ApplyOnOutputsWritesThePortsAndInputsShowsThem()
		{
			m_instrument.SetOutput("1", 0x00);
			Outputs outputs = Show(new Outputs(m_instrument));
			Inputs inputs = Show(new Inputs(m_instrument));
			Button apply = Gui.Get<Button>(outputs, "m_applyButton");
			Assert.IsFalse(apply.Enabled);
			Gui.ClickBit(Gui.Find<OutputDisplay>(outputs), 0, 7);
			Assert.IsTrue(apply.Enabled);
			Assert.IsTrue(Gui.Get<Button>(outputs, "m_undoChangesButton").Enabled);
			Assert.AreEqual(0x00, m_instrument.QueryOutput("1"), "nothing is written before Apply");
			apply.PerformClick();
			Assert.AreEqual(0x80, m_instrument.QueryOutput("1"));
			InputDisplay display = Gui.Find<InputDisplay>(inputs);
			Gui.Until(() => display[0] == 0x80);
		}
	}
}
