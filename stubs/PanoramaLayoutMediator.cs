// Stand-in for the panorama calibration library: angles map linearly on the panorama image, pan 0-360 degrees
// across its width and tilt 0-90 degrees down its height; at zoom z the PTZ view covers width/(4z) by height/(2z).
// A rectangle is given by its centre and its size.
using System;
using System.Drawing;
using CommonLib;
using XScreenCtrl;

namespace PanoramaLayout
{
	public class PTZInfo
	{
		public float horAngle;

		public float verAngle;

		public float zoomRatio;
	}

	public class PanoImage
	{
		public byte[] m_btFrame;

		public int m_nBufferSize;

		public int m_nWidth;

		public int m_nHeight;
	}

	public class PanoramaLayoutMediator
	{
		private Guid m_nLayoutUID;

		private Layout m_CurrentLayout;

		private PTZInfo m_CurrentPtzInfo;

		private Size m_ImageSize = new Size(360, 90);

		private bool m_bImageSizeKnown;

		public void SetPanoramaInfo(Guid nLayoutUID)
		{
			m_nLayoutUID = nLayoutUID;
			m_CurrentPtzInfo = new PTZInfo();
		}

		public void SetCurrentLayout(Layout layout)
		{
			m_CurrentLayout = layout;
			m_CurrentPtzInfo = new PTZInfo();
		}

		public PTZInfo GetCurrentPtzInfo()
		{
			return m_CurrentPtzInfo;
		}

		public void SetCurrentPtzInfo(PTZInfo ptzInfo)
		{
			m_CurrentPtzInfo = ptzInfo;
		}

		public byte[] ConvertBGRAImage(Bitmap bitmap)
		{
			return XTile.Tile.GetBGRA(bitmap);
		}

		public bool GetRectByPTZInfo(PanoImage image, float fPan, float fTilt, float fZoom, ref Rectangle rect)
		{
			Size imageSize = new Size(image.m_nWidth, image.m_nHeight);
			bool bChanged = !m_bImageSizeKnown || imageSize != m_ImageSize;
			m_ImageSize = imageSize;
			m_bImageSizeKnown = true;
			rect = new Rectangle((int)(fPan * imageSize.Width / 360f), (int)(fTilt * imageSize.Height / 90f), (int)(imageSize.Width / (4f * fZoom)), (int)(imageSize.Height / (2f * fZoom)));
			return bChanged;
		}

		public PTZInfo GetPTZInfoByRect(Rectangle rect)
		{
			return new PTZInfo
			{
				horAngle = rect.X * 360f / m_ImageSize.Width,
				verAngle = rect.Y * 90f / m_ImageSize.Height,
				zoomRatio = m_ImageSize.Width / (4f * rect.Width)
			};
		}
	}
}
