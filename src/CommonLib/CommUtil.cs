/*
 * Small helpers: a non-empty name check, conversion of seconds since the Unix epoch to DateTime,
 * and copying raw 32-bit ARGB pixel bytes into a new bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace CommonLib
{
	public static class CommUtil
	{
		public static bool ChangeTilteEnable(string strName)
		{
			return !string.IsNullOrEmpty(strName);
		}

		public static DateTime ConvertTimeTToDateTime(long timeT, DateTimeKind kind)
		{
			// Example: timeT 3600 gives one hour past the epoch built here, carrying the given
			// kind.
			return new DateTime(1970, 1, 1, 0, 0, 0, kind).AddSeconds(timeT);
		}
	}

	public static class CommonFunction
	{
		public static Bitmap CopyDataToBitmap(int nWidth, int nHeight, byte[] data)
		{
			Bitmap bitmap = new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb);
			BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, nWidth, nHeight), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			// data must hold at least nWidth*nHeight*4 bytes, so a 4x2 image needs 32. The rows go
			// in back to back because a 32-bit row is always nWidth*4 bytes wide.
			Marshal.Copy(data, 0, bitmapData.Scan0, nWidth * nHeight * 4);
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}
	}
}
