// Stand-in for the XScreen live-video control, a renderer that is not rebuilt here: a tile whose media is
// open draws its camera id in place of video.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonLib;
using CommonLib.IManager;

namespace XScreenCtrl
{
	public class TileStatus
	{
		public bool m_bMediaOpen;
	}

	public static class XTile
	{
		public class Tile : Control
		{
			public Guid m_CamUID;

			public bool m_bMediaOpen;

			public bool m_bSelected;

			public bool m_bVideoWall;

			public Log m_AlarmLog;

			public Rectangle m_rcPTZArea;

			public Tile()
			{
				base.ResizeRedraw = true;
			}

			public void GetCaptureImage(ref int nWidth, ref int nHeight, ref byte[] data)
			{
				data = null;
				if (m_bMediaOpen)
				{
					using (Bitmap bitmap = new Bitmap(base.Width, base.Height))
					{
						using (Graphics graphics = Graphics.FromImage(bitmap))
						{
							DrawVideo(graphics);
						}
						data = GetBGRA(bitmap);
					}
					nWidth = base.Width;
					nHeight = base.Height;
				}
			}

			internal static byte[] GetBGRA(Bitmap bitmap)
			{
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				byte[] data = new byte[bitmap.Width * bitmap.Height * 4];
				Marshal.Copy(bitmapData.Scan0, data, 0, data.Length);
				bitmap.UnlockBits(bitmapData);
				return data;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				DrawVideo(e.Graphics);
				if (m_bVideoWall)
				{
					e.Graphics.DrawString("WALL", Font, Brushes.DeepSkyBlue, 4, base.Height - 20);
				}
				e.Graphics.DrawRectangle(Pens.Yellow, m_rcPTZArea);
				e.Graphics.DrawRectangle((m_AlarmLog != null) ? Pens.Red : (m_bSelected ? Pens.White : Pens.DimGray), 0, 0, base.Width - 1, base.Height - 1);
			}

			private void DrawVideo(Graphics graphics)
			{
				graphics.Clear(Color.Black);
				if (m_bMediaOpen)
				{
					graphics.DrawString(m_CamUID.ToString(), Font, Brushes.LightGreen, 4, 4);
				}
			}
		}
	}

	public class XScreen : UserControl
	{
		public Func<Guid, USER_CAP> DeleGetUserCap;

		public bool bParentFormClosing;

		private uint m_nScreenID;

		private int m_nMaxTileNum;

		private Func<string, DialogResult> m_ShowMessage;

		private Layout m_Layout;

		private XTile.Tile m_SelectedTile;

		private bool m_bSequence;

		private bool m_bHold;

		public event Action<object, Guid, bool> OnNotifyAlarmInClick;

		public uint nScreenID => m_nScreenID;

		public void Initialize(uint nScreenID, uint nParentID, DeleRequest delRequest, int nMaxTileNum, SCREEN_TYPE nScreenType, MAN_TYPE nManType, Func<string, DialogResult> ShowMessage)
		{
			m_nScreenID = nScreenID;
			m_nMaxTileNum = nMaxTileNum;
			m_ShowMessage = ShowMessage;
		}

		public void SetLayout(Layout layout, bool bRefresh)
		{
			m_Layout = layout;
			m_SelectedTile = null;
			while (base.Controls.Count > 0)
			{
				base.Controls[0].Dispose();
			}
			int nTileNum = layout.m_lstCamGUID.Length;
			if (nTileNum > m_nMaxTileNum)
			{
				nTileNum = m_nMaxTileNum;
				m_ShowMessage($"Only the first {m_nMaxTileNum} tiles of the layout can be shown.");
			}
			for (int i = 0; i < nTileNum; i++)
			{
				XTile.Tile tile = new XTile.Tile();
				tile.m_CamUID = layout.m_lstCamGUID[i];
				tile.m_bMediaOpen = tile.m_CamUID != Guid.Empty && (DeleGetUserCap(tile.m_CamUID) & USER_CAP.LIVE) != 0;
				tile.Click += Tile_Click;
				tile.DoubleClick += Tile_DoubleClick;
				base.Controls.Add(tile);
			}
		}

		public Layout GetLayout()
		{
			return m_Layout;
		}

		public void SetSequence(bool bSeq)
		{
			m_bSequence = bSeq;
		}

		public void HoldXScreenDisplay()
		{
			m_bHold = true;
		}

		public TileStatus GetSelectedTileStatus()
		{
			return new TileStatus
			{
				m_bMediaOpen = m_SelectedTile != null && m_SelectedTile.m_bMediaOpen
			};
		}

		public void MediaClose_SelectedTile()
		{
			m_SelectedTile.m_bMediaOpen = false;
			m_SelectedTile.Invalidate();
		}

		public void MediaClose_AllTiles(bool bNotify)
		{
			foreach (XTile.Tile tile in base.Controls)
			{
				tile.m_bMediaOpen = false;
			}
			Invalidate(true);
		}

		public XTile.Tile GetTileFromCamUID(Guid nCamUID)
		{
			return base.Controls.Cast<XTile.Tile>().FirstOrDefault((XTile.Tile tile) => tile.m_CamUID == nCamUID);
		}

		public void SetPanoramaLayoutPTZArea(Rectangle rect, bool bTileSizeChanged)
		{
			XTile.Tile tile = GetTileFromCamUID(m_Layout.m_PanoramaInfo.m_nPanoramaCamGUID);
			if (tile != null)
			{
				tile.m_rcPTZArea = rect;
				tile.Invalidate();
			}
		}

		public void OnEvent(EventObj EvtObj)
		{
			if (EvtObj.m_nCommand == EVENT_TYPE.ALARM_IN)
			{
				foreach (Log log in EvtObj.m_lstData.OfType<Log>())
				{
					XTile.Tile tile = GetTileFromCamUID(log.Uuid);
					if (tile != null)
					{
						tile.m_AlarmLog = log;
						tile.Invalidate();
					}
				}
			}
		}

		public void OnResponse(RequestObj ResObj)
		{
			if (ResObj.m_nCommand == REQ_TYPE.VIDEO_WALL_STATUS)
			{
				foreach (XTile.Tile tile in base.Controls)
				{
					tile.m_bVideoWall = ResObj.m_lstData.Contains(tile.m_CamUID);
				}
				Invalidate(true);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			m_bHold = false;
			base.OnSizeChanged(e);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (m_bHold || base.Controls.Count == 0)
			{
				return;
			}
			int nColumns = (int)Math.Ceiling(Math.Sqrt(base.Controls.Count));
			int nRows = (base.Controls.Count + nColumns - 1) / nColumns;
			for (int i = 0; i < base.Controls.Count; i++)
			{
				base.Controls[i].SetBounds(i % nColumns * base.Width / nColumns, i / nColumns * base.Height / nRows, base.Width / nColumns, base.Height / nRows);
			}
		}

		private void Tile_Click(object sender, EventArgs e)
		{
			if (m_SelectedTile != null)
			{
				m_SelectedTile.m_bSelected = false;
			}
			m_SelectedTile = (XTile.Tile)sender;
			m_SelectedTile.m_bSelected = true;
			Invalidate(true);
			NotifyAlarmInClick(m_SelectedTile, false);
		}

		private void Tile_DoubleClick(object sender, EventArgs e)
		{
			NotifyAlarmInClick((XTile.Tile)sender, true);
		}

		private void NotifyAlarmInClick(XTile.Tile tile, bool bInstantPlayer)
		{
			if (tile.m_AlarmLog != null && OnNotifyAlarmInClick != null)
			{
				OnNotifyAlarmInClick(tile.m_AlarmLog, tile.m_AlarmLog.Uuid, bInstantPlayer);
			}
		}
	}
}
