// Stand-in for the Windows calls (user32, kernel32) that the form makes, written for Mono.
using System;

namespace CommonLib
{
	public static class Win32API
	{
		public static readonly IntPtr HWND_TOP = IntPtr.Zero;

		public static uint GetTickCount()
		{
			return (uint)Environment.TickCount;
		}

		public static bool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni)
		{
			if (uiAction == 114u)
			{
				pvParam = 0;
			}
			return true;
		}

		public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
		{
			System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(hWnd);
			control.SetBounds(X, Y, cx, cy);
			control.BringToFront();
			return true;
		}
	}
}
