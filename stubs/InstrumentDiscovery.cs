// Stand-in for the VISA instrument discovery library and Windows' device-change (plug and play) messages,
// which can't be had here: the attached instruments are those of the device stand-in's bench file, and a
// change of them is delivered to the open forms as WM_DEVICECHANGE. It is not the vendor's code.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Agilent.TorvaRex.DriverWrapper;

namespace Agilent.TorvaRex.InstrumentDiscovery
{
	/// <summary>
	/// Starts and stops the watch on the bench that sends the device-change messages.
	/// </summary>
	public class ManagedWrapper
	{
		private static readonly object m_lock = new object();
		private static int m_users = 0;
		private static string m_attached = null;

		/// <summary>
		/// Starts watching the bench (calls nest with mterminate).
		/// </summary>
		public static void minitialize()
		{
			lock (m_lock)
			{
				if (m_users++ == 0)
				{
					m_attached = Attached();
					Bench.Changed += OnBenchChanged;
				}
			}
		}

		/// <summary>
		/// Stops watching the bench when the last user terminates.
		/// </summary>
		public static void mterminate()
		{
			lock (m_lock)
			{
				if (m_users > 0 && --m_users == 0)
				{
					Bench.Changed -= OnBenchChanged;
				}
			}
		}

		/// <summary>
		/// The set of attached instruments as one string.
		/// </summary>
		private static string Attached()
		{
			string[] names = Bench.Names;
			Array.Sort(names, StringComparer.OrdinalIgnoreCase);
			return String.Join("\n", names);
		}

		/// <summary>
		/// When the set of instruments changed, delivers WM_DEVICECHANGE twice to every open form with a
		/// handle, on its UI thread, through its WndProc.
		/// </summary>
		private static void OnBenchChanged()
		{
			Form[] forms;
			string attached = Attached();
			lock (m_lock)
			{
				if (m_users == 0 || attached == m_attached)
				{
					return;
				}
				try
				{
					forms = new Form[System.Windows.Forms.Application.OpenForms.Count];
					((System.Collections.ICollection)System.Windows.Forms.Application.OpenForms).CopyTo(forms, 0);
				}
				catch (ArgumentException)
				{
					return;
				}
				m_attached = attached;
			}
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (Form form in forms)
			{
				Form target = form;
				try
				{
					if (target != null && target.IsHandleCreated)
					{
						target.BeginInvoke((MethodInvoker)delegate
						{
							for (int i = 0; i < 2; i++)
							{
								wndProc.Invoke(target, new object[] { Message.Create(target.Handle, InstrumentDiscovery.WM_DEVICECHANGE, IntPtr.Zero, IntPtr.Zero) });
							}
						});
					}
				}
				catch (InvalidOperationException)
				{
				}
			}
		}
	}

	/// <summary>
	/// Finds the attached instruments and recognizes the device-change message.
	/// </summary>
	public class InstrumentDiscovery
	{
		/// <summary>
		/// Windows' device-change message.
		/// </summary>
		internal const int WM_DEVICECHANGE = 0x0219;

		/// <summary>
		/// The number of attached instruments (pattern null: all) matching a VISA pattern.
		/// </summary>
		/// <param name="pattern">VISA resource pattern or null</param>
		/// <returns>how many are attached</returns>
		public static int GetNoOfInstruments(string pattern)
		{
			return pattern == null ? Bench.Names.Length : GetInstrumentResourceNames(pattern).Count;
		}

		/// <summary>
		/// The resource names of the attached instruments matching a VISA pattern ('?' one character, '*' any run).
		/// </summary>
		/// <param name="pattern">VISA resource pattern, e.g. "USB?*INSTR"</param>
		/// <returns>the matching resource names</returns>
		public static StringCollection GetInstrumentResourceNames(string pattern)
		{
			Regex regex = new Regex("^" + Regex.Escape(pattern).Replace(@"\?", ".").Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			StringCollection names = new StringCollection();
			foreach (string name in Bench.Names)
			{
				if (regex.IsMatch(name))
				{
					names.Add(name);
				}
			}
			return names;
		}

		/// <summary>
		/// True for a device-change message.
		/// </summary>
		/// <param name="m">the message</param>
		/// <returns>true if m is WM_DEVICECHANGE</returns>
		public static bool ProcessMessage(ref Message m)
		{
			return m.Msg == WM_DEVICECHANGE;
		}
	}
}
