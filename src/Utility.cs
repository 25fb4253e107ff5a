using System;
using System.Windows.Forms;

namespace Agilent.TorvaRex.Application
{
	/// <summary>
	/// Runs delegates on the UI thread of a control
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// Runs a delegate without arguments on the control's UI thread
		/// </summary>
		/// <param name="control">control whose thread runs the delegate</param>
		/// <param name="method">delegate to run</param>
		public static void Invoke(Control control, Delegate method)
		{
			Invoke(control, method, null);
		}

		/// <summary>
		/// Runs a delegate on the control's UI thread: called there, it runs at once; called from another
		/// thread, it is posted and the caller doesn't wait (the listener and activation threads are
		/// aborted and joined by the UI thread, which a waiting Invoke would deadlock)
		/// </summary>
		/// <param name="control">control whose thread runs the delegate</param>
		/// <param name="method">delegate to run</param>
		/// <param name="args">arguments of the delegate</param>
		public static void Invoke(Control control, Delegate method, object[] args)
		{
			if (control.InvokeRequired)
			{
				// The delegate must match args. When it runs inline, an exception it throws
				// reaches the caller wrapped in TargetInvocationException.
				control.BeginInvoke(method, args);
			}
			else
			{
				method.DynamicInvoke(args);
			}
		}
	}
}
