using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Agilent.TorvaRex.Tests
{
	/// <summary>
	/// Drives the program's windows from a test: pumps their messages, reaches their private members
	/// and answers the modal dialogs they open.
	/// </summary>
	public static class Gui
	{
		/// <summary>
		/// Static is included so Get and Call also work on a Type for its static members.
		/// </summary>
		private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// Pumps the message loop until the condition holds; fails after the timeout.
		/// </summary>
		public static void Until(Func<bool> condition, int timeout = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeout);
			// A condition already true returns without pumping.
			while (!condition())
			{
				if (DateTime.Now > end)
				{
					throw new TimeoutException("condition not met within " + timeout + " ms");
				}
				Pump(20);
			}
		}

		/// <summary>
		/// Pumps the message loop for a while.
		/// </summary>
		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			// do-while, so even 0 ms pumps once.
			do
			{
				System.Windows.Forms.Application.DoEvents();
				// Keeps the loop from spinning between DoEvents calls.
				Thread.Sleep(5);
			}
			while (DateTime.Now < end);
		}

		/// <summary>
		/// Reads a private field (of the object, or static of the type).
		/// </summary>
		public static T Get<T>(object owner, string name)
		{
			// A Type means a static member. Base types are walked because GetField does not return
			// a base class's private fields.
			Type type = owner as Type ?? owner.GetType();
			for (; type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, Members);
				if (field != null)
				{
					return (T)field.GetValue(owner is Type ? null : owner);
				}
			}
			throw new MissingFieldException(name);
		}

		/// <summary>
		/// Calls a private method (of the object, or static of the type).
		/// </summary>
		public static object Call(object owner, string name, params object[] args)
		{
			Type type = owner as Type ?? owner.GetType();
			for (; type != null; type = type.BaseType)
			{
				// DeclaredOnly makes the most derived declaration win. Overloads within one type
				// still throw AmbiguousMatchException.
				MethodInfo method = type.GetMethod(name, Members | BindingFlags.DeclaredOnly);
				if (method != null)
				{
					return method.Invoke(owner is Type ? null : owner, args);
				}
			}
			throw new MissingMethodException(name);
		}

		/// <summary>
		/// Clicks a menu item or button held in a private field.
		/// </summary>
		public static void Click(object owner, string name)
		{
			object control = Get<object>(owner, name);
			// Anything that is not a MenuItem is cast to Button; other controls throw
			// InvalidCastException.
			if (control is MenuItem)
			{
				((MenuItem)control).PerformClick();
			}
			else
			{
				((Button)control).PerformClick();
			}
			Pump(50);
		}

		/// <summary>
		/// Clicks one bit indicator of a bit display (port and bit numbered from 0).
		/// </summary>
		public static void ClickBit(Control display, int port, int bit)
		{
			Control[] bits = Get<Control[]>(display, "m_bits");
			// Port 1 bit 3 is m_bits[11]. A left mouse-down is what the indicator reacts to.
			Call(bits[port * 8 + bit], "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Pump(20);
		}

		/// <summary>
		/// The first control of that type in the window or control.
		/// </summary>
		public static T Find<T>(Control parent) where T : Control
		{
			foreach (Control control in All(parent))
			{
				if (control is T)
				{
					return (T)control;
				}
			}
			return null;
		}

		/// <summary>
		/// The text of a message box that the action opens; the box is closed with its first button.
		/// </summary>
		public static string MessageOf(Action action)
		{
			string text = null;
			Answer(action, delegate(Form box)
			{
				text = Get<string>(box, "msgbox_text");
				// The first button is the one that agrees, such as Yes.
				Get<Button[]>(box, "buttons")[0].PerformClick();
			});
			return text;
		}

		/// <summary>
		/// Runs the action; the file dialog it opens is answered with the file name.
		/// </summary>
		public static void FileDialog(Action action, string fileName)
		{
			Answer(action, dialog => EnterFileName(dialog, fileName).PerformClick());
		}

		/// <summary>
		/// Types the file name into a file dialog and returns its Save or Open button.
		/// </summary>
		public static Button EnterFileName(Form dialog, string fileName)
		{
			foreach (Control control in All(dialog))
			{
				// Only a plain ComboBox in DropDown style takes the name, and every such box gets
				// it.
				if (control.GetType() == typeof(ComboBox) && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
				{
					control.Text = fileName;
				}
			}
			// Save is preferred to Open. With neither, null is returned and the caller's
			// PerformClick throws.
			return ButtonOf(dialog, "Save") ?? ButtonOf(dialog, "Open");
		}

		/// <summary>
		/// The button with that caption (its & left out) in the form, or null.
		/// </summary>
		public static Button ButtonOf(Control parent, string caption)
		{
			foreach (Control control in All(parent))
			{
				if (control is Button && control.Text.Replace("&", "") == caption)
				{
					return (Button)control;
				}
			}
			return null;
		}

		/// <summary>
		/// Brings the tab's page forward, as the user does before clicking its controls.
		/// </summary>
		public static T Forward<T>(T tab) where T : Control
		{
			((TabControl)tab.Parent.Parent).SelectedTab = (TabPage)tab.Parent;
			Pump(20);
			return tab;
		}

		/// <summary>
		/// Clicks a toolbar button held in a private field of the window.
		/// </summary>
		public static void Press(Control window, string name)
		{
			ToolBarButton button = Get<ToolBarButton>(window, name);
			Call(button.Parent, "OnButtonClick", new ToolBarButtonClickEventArgs(button));
			Pump(50);
		}

		/// <summary>
		/// Runs the action and, from inside the modal loop it starts, hands the new modal form to the answer.
		/// </summary>
		public static void Answer(Action action, Action<Form> answer)
		{
			// Forms open before the action are never answered; only the new one is.
			ArrayList before = new ArrayList(System.Windows.Forms.Application.OpenForms);
			bool answered = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			// The action blocks in its dialog's modal loop. This UI-thread timer still ticks
			// there, and that is where the dialog is answered.
			timer.Tick += delegate
			{
				foreach (Form form in new ArrayList(System.Windows.Forms.Application.OpenForms))
				{
					if (!before.Contains(form) && form.Modal && form.Visible && !answered)
					{
						// Set and the timer stopped before answer runs, because answer may itself
						// open a modal form with its own Answer.
						answered = true;
						timer.Stop();
						answer(form);
						return;
					}
				}
			};
			timer.Start();
			try
			{
				action();
				// Returns at once when the action already waited out its dialog. It fails after 5
				// s if no modal form appeared.
				Until(() => answered, 5000);
			}
			finally
			{
				// Disposed even on failure, so the timer cannot answer a later test's dialog.
				timer.Dispose();
			}
		}

		/// <summary>
		/// The control and all its descendants.
		/// </summary>
		public static ArrayList All(Control parent)
		{
			ArrayList all = new ArrayList();
			all.Add(parent);
			foreach (Control child in parent.Controls)
			{
				// Parent first, then children depth first; Find returns the first match in this
				// order.
				all.AddRange(All(child));
			}
			return all;
		}
	}
}
