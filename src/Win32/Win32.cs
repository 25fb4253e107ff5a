using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Agilent.TorvaRex.Win32
{
	public struct SECURITY_ATTRIBUTES 
	{
		public int nLength; 
		public IntPtr lpSecurityDescriptor;
		public byte bInheritHandle;
	}

	/// <summary>
	/// Field order follows the native layout, and cbSize must be set to Marshal.SizeOf of this
	/// struct before FlashWindowEx is called.
	/// </summary>
	public struct FLASHWINFO
	{
		public UInt32 cbSize;	
		public IntPtr hwnd;		
		public FLASHWINFOflags dwFlags;	
		public UInt32 uCount;		
		public Int32 dwTimeout;	
	}

	/// <summary>
	/// FLASHW_TIMERNOFG is 12, which is 8 | FLASHW_TIMER, so a test for the FLASHW_TIMER bit also
	/// matches FLASHW_TIMERNOFG.
	/// </summary>
	[Flags]
	public enum FLASHWINFOflags : uint
	{
		/// <summary>
		/// Stop flashing. The system restores the window to its original state. 
		/// </summary>
		FLASHW_STOP = 0,
		/// <summary>
		/// Flash the window caption. 
		/// </summary>
		FLASHW_CAPTION = 1,
		/// <summary>
		/// Flash the taskbar button. 
		/// </summary>
		FLASHW_TRAY = 2,
		/// <summary>
		/// Flash both the window caption and taskbar button. 
		/// This is equivalent to setting the FLASHW_CAPTION | FLASHW_TRAY flags. 
		/// </summary>
		FLASHW_ALL = 3,
		/// <summary>
		/// Flash continuously, until the FLASHW_STOP flag is set. 
		/// </summary>
		FLASHW_TIMER = 4,
		/// <summary>
		/// Flash continuously until the window comes to the foreground. 
		/// </summary>
		FLASHW_TIMERNOFG = 12, 
	}

	/// <summary>
	/// This class provides helper functions for the Win32 API.
	/// </summary>
	public class API
	{

		[DllImport("User32.dll")]
		public static extern bool FlashWindowEx(ref FLASHWINFO flashInfo);

		[DllImport("User32.dll")]
		public static extern Int32 GetSystemMetrics(Int32 index);

		public static Int32 SM_CXVSCROLL = 2;
		public static Int32 SM_CYHSCROLL = 3;

		[DllImport("user32.dll")]
		public static extern IntPtr GetFocus();

		[DllImport("user32", SetLastError=true)]
		public static extern IntPtr GetParent(IntPtr hwnd);

		public static Int32 EM_CUT = 768;
		public static Int32 EM_COPY = 769;
		public static Int32 EM_PASTE = 770;

		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern Int32 SendMessage(IntPtr hWnd,    // handle to destination window
			Int32 msg,          // message
			Int32 wParam,      // first message parameter
			Int32 lParam      // second message parameter
			);
	
		[DllImport("Kernel32.dll")]
		public static extern IntPtr CreateEvent([In, Out] ref SECURITY_ATTRIBUTES lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

		[DllImport("Kernel32.dll")]
		public static extern bool CloseHandle(IntPtr hEvent);

		[DllImport("Kernel32.dll")]
		public static extern bool SetEvent(IntPtr hEvent);

		[DllImport("Kernel32.dll")]
		public static extern bool ResetEvent(IntPtr hEvent);

		[DllImport("Kernel32.dll")]
		public static extern Int32 WaitForSingleObject(IntPtr hEvent, Int32 dwMilliseconds);
	}

	public class Event : IDisposable
	{
		private IntPtr m_eventHandle;
		/// <summary>
		/// A null name gives an unnamed event. Because bInheritHandle is 1, the handle is
		/// inheritable by child processes. A failed CreateEvent throws a plain Exception.
		/// </summary>
		public Event(bool manualReset, bool initialState, string name)
		{
			SECURITY_ATTRIBUTES secAttributes = new SECURITY_ATTRIBUTES(); 
			// nLength must hold the size of this struct before the call.
			secAttributes.nLength = Marshal.SizeOf(secAttributes); 
			secAttributes.bInheritHandle = 1; 
			m_eventHandle = API.CreateEvent(ref secAttributes, manualReset, initialState, name);
			if (m_eventHandle.ToInt32() == 0)
			{
				throw new Exception();
			}
		}
		
		/// <summary>
		/// unchecked is needed because 0xFFFFFFFF exceeds Int32.MaxValue; the result is -1, which
		/// WaitForSingleObject takes as "wait forever".
		/// </summary>
		public static Int32 INFINITE = unchecked((Int32)0xFFFFFFFF);
		public bool Set()
		{
			return API.SetEvent(m_eventHandle);
		}
		public bool Reset()
		{
			return API.ResetEvent(m_eventHandle);
		}
		public bool WaitOne()
		{
			// Only a return of 0 (the event was signalled) gives true; a timeout or a failure
			// gives false.
			return (API.WaitForSingleObject(m_eventHandle, Event.INFINITE) == 0);
		}
		public bool WaitOne(Int32 millisecondsTimeout)
		{
			return (API.WaitForSingleObject(m_eventHandle, millisecondsTimeout) == 0);
		}
		public bool WaitOne(TimeSpan timeout)
		{
			// The cast truncates, so a timeout of 1.9 ms waits 1 ms.
			return (API.WaitForSingleObject(m_eventHandle, (Int32)timeout.TotalMilliseconds) == 0);
		}

		//
		// Provide the IDisposable pattern to make the class clean up after itself
		// when called by the client.
		//
		public void Dispose() // Implementing the IDisposable Interface that can be called by the client
		{
			Dispose(true);
		}

		bool m_disposed = false; // to catch dangling internal calls to dispose after client has called dispose

		private void Dispose( bool disposing ) 
		{
			if(!m_disposed)
			{
				// The flag is set before CloseHandle, so a second Dispose never closes the handle
				// again.
				m_disposed = true;
				API.CloseHandle(m_eventHandle);
			}
		} // Dispose(bool)
	}
} // namespace Win32
