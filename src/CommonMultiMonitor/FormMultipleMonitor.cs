/*
 * Hosts one tile screen and its menu in a bordered window tied to one entry of Screen.AllScreens
 * (nMonitorIndex), and fits the window to that monitor at creation, on display changes and when
 * full screen is toggled. Outgoing work goes through the DeleRequest delegate given to SetRequest.
 * Incoming events arrive through OnEvent, which passes them to the menu and then to the tile
 * screen. A WinForms timer, guarded by the static m_SeqLock, cycles through the layouts of a
 * SequenceInfo. For panorama layouts, NotifyPtz sends a camera move for a drawn rectangle,
 * Evt_PtzControl maps reported camera positions back to a rectangle, and bNotify and RequiredZoom
 * coordinate the two. SetRequest, SetDataCenter and the keep-last settings must be set before the
 * control is created, because OnCreateControl uses them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;
using CommonMenuControlLib;
using CommonMessageForms;
using LogLib;
using Microsoft.Win32;
using PanoramaLayout;
using XScreenCtrl;

namespace CommonMultiMonitor
{
	public class FormMultipleMonitor : CustomForm
	{
		/// <summary>
		/// Describes one layout rotation. nSequence is the index of the next layout to show, and
		/// nSequenceDuration is in seconds because the tick multiplies it by 1000 for the timer
		/// interval. A disabled or empty sequence is never started.
		/// </summary>
		public class SequenceInfo
		{
			public int nMonitorNumber;

			public int nSequence;

			public int nSequenceDuration;

			public bool bEnable = true;

			public List<Layout> lstLayout = new List<Layout>();
		}

		private delegate void DeleInitLanguage();

		/// <summary>
		/// Static, so every instance of the form shares one lock for reading and replacing sequence
		/// timer tags.
		/// </summary>
		private static object m_SeqLock = new object();

		private uint m_nScreenID;

		/// <summary>
		/// Every outgoing request goes through this delegate, and OnCreateControl already hands it
		/// to the tile screen.
		/// </summary>
		private DeleRequest delRequest;

		private int m_nMaxTileNum;

		private int m_nMonitorIndex;

		/// <summary>
		/// Captured in OnCreateControl after any clamping, and applied again as the final size when
		/// the form leaves full screen.
		/// </summary>
		private int m_InitWidth;

		private int m_InitHeight;

		private bool m_bKeepLast;

		private USER_CAP m_UserCap;

		/// <summary>
		/// Form bounds saved when the form enters full screen and restored when it leaves.
		/// </summary>
		private int m_InitFormWidth;

		private int m_InitFormHeight;

		private Point m_InitFormPoint;

		/// <summary>
		/// True when the form was maximized before entering full screen, so leaving full screen
		/// maximizes it again.
		/// </summary>
		private bool m_bIsMax;

		private Timer m_FormSeqTimer;

		private int m_nMonitorNumber;

		private UserGroup m_CurrentUserGroup;

		private bool m_bRunningSeq;

		private DataCenter m_DataCenter;

		public XScreen m_xScreen;

		private Language CommonLanguage;

		private List<BaseObj> m_lstLayoutInfo;

		private PanoramaLayoutMediator m_PanoramaLayoutMediator;

		private bool m_bWait = false;

		private object waitLocker = new object();

		/// <summary>
		/// Set when a panorama layout is loaded, so the next PTZ event redraws the area even if the
		/// camera did not move. Cleared once the mediator reports a tile height change.
		/// </summary>
		private bool bFirstLoadLayout = false;

		/// <summary>
		/// True from a NotifyPtz request until a PTZ event shows the camera within one degree of
		/// RequiredPtzCtrl. While it is set, Evt_PtzControl does not redraw the area.
		/// </summary>
		private bool bNotify = false;

		private Rectangle RequiredRect = default(Rectangle);

		private PtzCtrl RequiredPtzCtrl = null;

		/// <summary>
		/// A value of -1 means no zoom request is pending. NotifyPtz stores the requested zoom here
		/// and Evt_PtzControl resets it.
		/// </summary>
		private float RequiredZoom = -1f;

		private Guid m_CurrentPanoramaCamUID = Guid.Empty;

		/// <summary>
		/// Limits RequestClose to sending its delete request once.
		/// </summary>
		private bool m_bClosed = false;

		/// <summary>
		/// Set by CloseByRequest so that FormClosing does not send a delete request back for a
		/// close the owner already asked for.
		/// </summary>
		private bool m_bCloseByRequest = false;

		private System.ComponentModel.IContainer components = null;

		private Panel MultiMonTitle;

		public CommonViewMenu MonitorMenu;

		private Label MultiMonTitle2;

		public bool bRunningSeq
		{
			get
			{
				return m_bRunningSeq;
			}
			set
			{
				m_bRunningSeq = value;
			}
		}

		public int MonitorNumber
		{
			get
			{
				return m_nMonitorNumber;
			}
			set
			{
				m_nMonitorNumber = value;
			}
		}

		public bool bIsMax
		{
			get
			{
				return m_bIsMax;
			}
			set
			{
				m_bIsMax = value;
			}
		}

		public int InitFormWidth
		{
			get
			{
				return m_InitFormWidth;
			}
			set
			{
				m_InitFormWidth = value;
			}
		}

		public int InitFormHeight
		{
			get
			{
				return m_InitFormHeight;
			}
			set
			{
				m_InitFormHeight = value;
			}
		}

		public Point InitFormPoint
		{
			get
			{
				return m_InitFormPoint;
			}
			set
			{
				m_InitFormPoint = value;
			}
		}

		public USER_CAP xScreenUserCap
		{
			set
			{
				m_UserCap = value;
			}
		}

		public int InitWidth
		{
			get
			{
				return m_InitWidth;
			}
			set
			{
				m_InitWidth = value;
			}
		}

		public int InitHeight
		{
			get
			{
				return m_InitHeight;
			}
			set
			{
				m_InitHeight = value;
			}
		}

		public int nMonitorIndex
		{
			get
			{
				return m_nMonitorIndex;
			}
			set
			{
				m_nMonitorIndex = value;
			}
		}

		public uint ReqeustCamUID { get; set; }

		public uint ReqeustTileUID { get; set; }

		public event EventHandler UnDoFullScreenEvent;

		public event EventHandler ActiveKeyEventHandler;

		public void SetLastLayoutInfo(List<BaseObj> _Layout)
		{
			m_lstLayoutInfo = _Layout;
		}

		public void IsKeepLastSetting(bool _keeplast)
		{
			m_bKeepLast = _keeplast;
		}

		[DllImport("user32.dll", EntryPoint = "SetWindowText")]
		public static extern bool SetWindowText(IntPtr hWnd, string lpString);

		public void SetDataCenter(DataCenter dataCenter)
		{
			m_DataCenter = dataCenter;
			MonitorMenu.SetDataCenter(dataCenter);
		}

		public void SetRequest(DeleRequest Del_Request)
		{
			delRequest = Del_Request;
		}

		/// <summary>
		/// Switches the header and button images between the active and inactive sets. The restore
		/// button uses the maximize image in both sets.
		/// </summary>
		public void SetFormHeaderImage(bool bActivate)
		{
			if (bActivate)
			{
				base.FormHeader.BackgroundImage = Properties.Resources.top_window_bg_active;
				base.CloseButtonImageSet = Properties.Resources.window_close;
				base.MinimizeButtonImageSet = Properties.Resources.window_mini;
				base.MaximizeButtonImageSet = Properties.Resources.window_max;
				base.RestoreButtonImageSet = Properties.Resources.window_max;
			}
			else
			{
				base.FormHeader.BackgroundImage = Properties.Resources.top_window_bg_disactive;
				base.CloseButtonImageSet = Properties.Resources.window_close_dis;
				base.MinimizeButtonImageSet = Properties.Resources.window_mini_dis;
				base.MaximizeButtonImageSet = Properties.Resources.window_max_dis;
				base.RestoreButtonImageSet = Properties.Resources.window_max_dis;
			}
		}

		/// <summary>
		/// Dims or lights the header as the window loses or gains activation, and raises
		/// ActiveKeyEventHandler each time. Every message is then passed on to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			case 6:
			{
				// For message 6, a WParam of 0 means deactivation and LParam holds the other
				// window's handle. The header dims only when that handle maps to a control in this
				// process whose name CommUtil.ChangeTilteEnable accepts.
				if ((int)m.WParam == 0)
				{
					if (m.LParam != IntPtr.Zero)
					{
						Control control = Control.FromChildHandle(m.LParam);
						if (control != null && CommUtil.ChangeTilteEnable(control.Name))
						{
							SetFormHeaderImage(bActivate: false);
							if (ActiveKeyEventHandler != null)
							{
								ActiveKeyEventHandler("", EventArgs.Empty);
							}
						}
					}
				}
				else if ((int)m.WParam == 1 || (int)m.WParam == 2)
				{
					SetFormHeaderImage(bActivate: true);
					if (ActiveKeyEventHandler != null)
					{
						ActiveKeyEventHandler("", EventArgs.Empty);
					}
				}
				break;
			}
			// For message 28, a zero WParam dims the header no matter which window takes over.
			case 28:
				if (m.WParam == IntPtr.Zero)
				{
					SetFormHeaderImage(bActivate: false);
					if (ActiveKeyEventHandler != null)
					{
						ActiveKeyEventHandler("", EventArgs.Empty);
					}
				}
				break;
			}
			base.WndProc(ref m);
		}

		public void SetUserGroup(UserGroup CurrentUserGroup)
		{
			if (m_CurrentUserGroup != null)
			{
				lock (m_CurrentUserGroup)
				{
					m_CurrentUserGroup = CurrentUserGroup;
				}
			}
		}

		/// <summary>
		/// userGroup is null at the check, so the layout passed in is returned unchanged as the
		/// same object. The sequence tick passes each layout through here before showing it.
		/// </summary>
		public Layout GetAssignedDevcieLayout(Layout orgLayout)
		{
			Layout AssignedDeviceLayout = orgLayout;
			List<Guid> lstCamGUID = new List<Guid>();
			UserGroup userGroup = null;
			if (userGroup == null)
			{
				return AssignedDeviceLayout;
			}
			List<BaseConfig> configList = m_DataCenter.GetConfigList(CONFIGURATION_TYPE.Integration);
			if (configList == null || configList.Count == 0)
			{
				return null;
			}
			LayoutTable layoutList = m_DataCenter.GetLayoutList(configList[0].Uuid);
			LayoutTable.LayoutNode foundNode = layoutList.List.Find((LayoutTable.LayoutNode layoutNode) => layoutNode.m_Uuid == AssignedDeviceLayout.Uuid);
			if (foundNode != null)
			{
				Layout layout = m_DataCenter.GetConfig(foundNode.m_Uuid) as Layout;
				for (int i = 0; i < AssignedDeviceLayout.m_lstCamGUID.Length; i++)
				{
					if (AssignedDeviceLayout.m_lstCamGUID[i] != Guid.Empty)
					{
						BaseUnit channel = m_DataCenter.GetChannel(AssignedDeviceLayout.m_lstCamGUID[i]);
						Camera camera = channel as Camera;
						if (layout.m_lstCamGUID.Contains(camera.Uuid))
						{
							lstCamGUID.Add(camera.Uuid);
						}
					}
					else
					{
						lstCamGUID.Add(Guid.Empty);
					}
				}
			}
			AssignedDeviceLayout.m_lstCamGUID = lstCamGUID.ToArray();
			return AssignedDeviceLayout;
		}

		/// <summary>
		/// The screen ID picks the title suffix in InitLanguage and is sent with the close request.
		/// The maximum tile count goes to the tile screen when it is initialized.
		/// </summary>
		public FormMultipleMonitor(uint nScreenID, int nMaxTileNum)
		{
			m_nScreenID = nScreenID;
			m_nMaxTileNum = nMaxTileNum;
			CommonLanguage = Language.GetInstance();
			m_PanoramaLayoutMediator = new PanoramaLayoutMediator();
			InitializeComponent();
			bFirstLoadLayout = false;
			// The event is static, so FormClosing unsubscribes to stop it from keeping the form
			// reachable.
			SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
			// Runs after InitializeComponent because it writes to MultiMonTitle2.
			InitLanguage();
		}

		public void SetMonitorNumber(int nNumber)
		{
			m_nMonitorNumber = nNumber;
		}

		/// <summary>
		/// Only ever shrinks the form to fit monitor nMonitorIndex. Width is checked against the
		/// full bounds and height against the working area, which leaves out taskbars. MinimumSize
		/// is lowered first because Size cannot go below it. For example, with a 1040-high working
		/// area, a 1152x1100 form becomes 1152x1040 and its body becomes 1011 high.
		/// </summary>
		private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
		{
			bool bResize = false;
			int newWidth = 0;
			int newHeight = 0;
			if (base.Width > Screen.AllScreens[nMonitorIndex].Bounds.Width)
			{
				newWidth = Screen.AllScreens[nMonitorIndex].Bounds.Width;
				bResize = true;
			}
			else
			{
				newWidth = base.Width;
			}
			if (base.Height > Screen.AllScreens[nMonitorIndex].WorkingArea.Height)
			{
				newHeight = Screen.AllScreens[nMonitorIndex].WorkingArea.Height;
				bResize = true;
			}
			else
			{
				newHeight = base.Height;
			}
			if (bResize)
			{
				base.MinimumSize = new Size(newWidth, newHeight);
				base.Size = new Size(newWidth, newHeight);
				base.FormHeader.Size = new Size(base.Width, 29);
				base.FormBody.Size = new Size(base.Width, base.Height - 29);
				// Centres the form on the monitor. For example, a 1024-wide form on a 1280-wide
				// monitor at X 1920 lands at 1920 + 128 = 2048.
				base.Location = new Point(Screen.AllScreens[nMonitorIndex].Bounds.X + (Screen.AllScreens[nMonitorIndex].Bounds.Width - base.Width) / 2, Screen.AllScreens[nMonitorIndex].Bounds.Y + (Screen.AllScreens[nMonitorIndex].Bounds.Height - base.Height) / 2);
			}
		}

		/// <summary>
		/// Runs once, when the control is first created. It initializes the tile screen with the
		/// screen ID, request delegate and tile limit, then hooks the permission lookup and alarm
		/// clicks. It shows the first saved Layout when keep-last is on, then clamps the form to
		/// the monitor bounds and centres it.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			Trace.WriteLine("[CONSOLE]MULTIMONITOR OnCreateControl");
			m_InitWidth = base.Width;
			m_InitHeight = base.Height;
			bool bResized = false;
			m_xScreen.Initialize(m_nScreenID, 0u, delRequest, m_nMaxTileNum, SCREEN_TYPE.MULTI_MONITOR, MAN_TYPE.MULTI_MON, CommonFuncLib.ShowMessageForXscreen);
			Trace.WriteLine("[CONSOLE]MULTIMONITOR m_xScreen.Initialized");
			m_xScreen.DeleGetUserCap = GetUserCap;
			m_xScreen.OnNotifyAlarmInClick += m_xScreen_OnNotifyAlarmInClick;
			if (m_bKeepLast)
			{
				// Uses the first Layout in m_lstLayoutInfo, and First throws when there is none.
				m_xScreen.SetLayout(m_lstLayoutInfo.OfType<Layout>().First(), false);
			}
			Trace.WriteLine("[CONSOLE]MULTIMONITOR m_xScreen SetLayoutPattern Ended");
			if (base.Width > Screen.AllScreens[nMonitorIndex].Bounds.Width)
			{
				base.MinimumSize = new Size(Screen.AllScreens[nMonitorIndex].Bounds.Width, base.Height);
				base.Width = base.MinimumSize.Width;
				m_InitWidth = base.Width;
				bResized = true;
			}
			if (base.Height > Screen.AllScreens[nMonitorIndex].Bounds.Height)
			{
				base.MinimumSize = new Size(base.Width, Screen.AllScreens[nMonitorIndex].Bounds.Height);
				base.Height = base.MinimumSize.Height;
				m_InitHeight = base.Height;
				bResized = true;
			}
			if (bResized)
			{
				base.FormHeader.Size = new Size(base.Width, 29);
				base.FormBody.Size = new Size(base.Width, base.Height - 29);
				// The tile screen stays 21 px narrower and 74 px shorter than the form, which
				// matches the designer's 1131x790 inside 1152x864.
				m_xScreen.Size = new Size(base.Width - 21, base.Height - 74);
				base.Location = new Point(Screen.AllScreens[nMonitorIndex].Bounds.X + (Screen.AllScreens[nMonitorIndex].Bounds.Width - base.Width) / 2, Screen.AllScreens[nMonitorIndex].Bounds.Y + (Screen.AllScreens[nMonitorIndex].Bounds.Height - base.Height) / 2);
			}
		}

		/// <summary>
		/// Succeeds only when the channel itself has the exact type Recorder, because subclasses
		/// fail the GetType comparison. The other overload checks the channel's parent instead.
		/// </summary>
		public bool Search_DeviceInfo(Guid devid, ref Recorder tmpDevice)
		{
			BaseUnit channel = m_DataCenter.GetChannel(devid);
			if (channel != null && channel.GetType() == typeof(Recorder))
			{
				tmpDevice = (Recorder)channel;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only video wall status responses are forwarded to the tile screen, and the method
		/// returns 0 for every response.
		/// </summary>
		public override int OnResponse(RequestObj ResObj)
		{
			REQ_TYPE nCommand = ResObj.m_nCommand;
			if (nCommand == REQ_TYPE.VIDEO_WALL_STATUS)
			{
				xScreen.OnResponse(ResObj);
			}
			return 0;
		}

		private USER_CAP GetUserCap(Guid nUID)
		{
			return m_DataCenter.FindParentUserPermission(nUID);
		}

		/// <summary>
		/// The first tick fires after one second, and each tick then sets the interval from the
		/// sequence duration. The SequenceInfo is carried in the timer's Tag, so UpdateSeqTag can
		/// swap it without restarting the timer.
		/// </summary>
		public void StartSequence(SequenceInfo Sequence)
		{
			if (Sequence.bEnable && Sequence.lstLayout.Count > 0)
			{
				m_xScreen.SetSequence(bSeq: true);
				m_FormSeqTimer = new Timer();
				m_FormSeqTimer.Interval = 1000;
				m_FormSeqTimer.Tick += m_FormSeqTimer_Tick;
				m_FormSeqTimer.Tag = Sequence;
				m_FormSeqTimer.Start();
			}
		}

		public void MediaAllClose()
		{
			m_xScreen.MediaClose_AllTiles(false);
		}

		/// <summary>
		/// Can be called when nothing is running, because both steps check for null first.
		/// </summary>
		public void StopSequence()
		{
			if (m_xScreen != null)
			{
				m_xScreen.SetSequence(bSeq: false);
			}
			if (m_FormSeqTimer != null)
			{
				m_FormSeqTimer.Stop();
				m_FormSeqTimer.Dispose();
				m_FormSeqTimer = null;
			}
		}

		/// <summary>
		/// Runs under m_SeqLock so a tick never reads the Tag while it is being swapped. An empty
		/// layout list stops the sequence instead of being stored. Nothing happens when no timer
		/// exists.
		/// </summary>
		public void UpdateSeqTag(SequenceInfo UpdateSequence)
		{
			lock (m_SeqLock)
			{
				if (m_FormSeqTimer != null)
				{
					if (UpdateSequence.lstLayout.Count == 0)
					{
						StopSequence();
					}
					else
					{
						m_FormSeqTimer.Tag = UpdateSequence;
					}
				}
			}
		}

		/// <summary>
		/// Disables the timer while working so ticks cannot pile up, and shows the next layout. It
		/// then re-arms the timer so the next switch lands one duration after this tick began.
		/// </summary>
		private void m_FormSeqTimer_Tick(object sender, EventArgs e)
		{
			Timer timer = (Timer)sender;
			SequenceInfo sequenceInfo = null;
			uint startTick = Win32API.GetTickCount();
			int nScreenSaverRunning = -1;
			try
			{
				lock (m_SeqLock)
				{
					sequenceInfo = (SequenceInfo)timer.Tag;
					m_FormSeqTimer.Enabled = false;
					// Fills nScreenSaverRunning. When it reads nonzero, the current layout stays
					// and only the timer is re-armed.
					Win32API.SystemParametersInfo(114u, 0u, ref nScreenSaverRunning, 0u);
					if (nScreenSaverRunning == 0)
					{
						// Wraps the index. With 3 layouts and nSequence at 3, layout 0 is shown
						// and nSequence becomes 1.
						sequenceInfo.nSequence = ((sequenceInfo.nSequence < sequenceInfo.lstLayout.Count) ? sequenceInfo.nSequence : 0);
						xScreen.SetLayout(GetAssignedDevcieLayout(sequenceInfo.lstLayout[sequenceInfo.nSequence]), false);
						sequenceInfo.nSequence++;
					}
					uint endTick = Win32API.GetTickCount();
					// Subtracts the work time from the interval, so a 10 s duration and a 300 ms
					// switch give an Interval of 9700. A switch longer than the duration falls
					// back to the full duration and writes a trace line. The 1000L keeps this
					// comparison in long arithmetic.
					if (sequenceInfo.nSequenceDuration * 1000L > endTick - startTick)
					{
						m_FormSeqTimer.Interval = sequenceInfo.nSequenceDuration * 1000 - (int)(endTick - startTick);
						m_FormSeqTimer.Enabled = true;
					}
					else
					{
						m_FormSeqTimer.Interval = sequenceInfo.nSequenceDuration * 1000;
						m_FormSeqTimer.Enabled = true;
						Trace.WriteLine("LiveViwerTimer_Tick 시간 초과");
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine($"[Seqenune Info error] : {ex}");
			}
		}

		public void SetStatus(SERVICE_STATUS stat)
		{
			base.m_nStatus = stat;
		}

		/// <summary>
		/// Returns at once while the form is being disposed. The menu sees the event first, but
		/// only after its handle exists, and its exceptions are logged rather than rethrown. The
		/// form then handles language, close-all and PTZ events itself, and the event finally
		/// reaches the tile screen.
		/// </summary>
		public override int OnEvent(EventObj EvtObj)
		{
			if (base.Disposing || base.IsDisposed)
			{
				return 0;
			}
			try
			{
				if (MonitorMenu.IsHandleCreated)
				{
					MonitorMenu.OnEvent(EvtObj);
				}
			}
			catch (Exception ex)
			{
				LogManager.OutputDebugString(1, this, $"[EXCEPTION] MonitorMenu OnEvent : {ex.Message} ", SUB_LOG_TYPE.EXOBJECT);
			}
			switch (EvtObj.m_nCommand)
			{
			case EVENT_TYPE.LANG_CHANGED:
				InitLanguage();
				break;
			case EVENT_TYPE.PLAY_CHANGED:
				// On close-all, stops the sequence, closes media in all tiles and resets the state
				// of the menu's sequence button.
				if (EvtObj.m_nSubCommand == SUB_EVENT_TYPE.PLAY_CHANGED_CLOSE_ALL)
				{
					StopSequence();
					m_xScreen.MediaClose_AllTiles(false);
					StopSequence();
					MediaAllClose();
					MonitorMenu.SetStateSequenceBt(bStop: false);
				}
				break;
			case EVENT_TYPE.PTZ_CONTROL:
				Evt_PtzControl(EvtObj);
				break;
			}
			m_xScreen.OnEvent(EvtObj);
			return 0;
		}

		/// <summary>
		/// Builds a CAMERA_CONTROL request that starts or stops PTZ polling for one camera.
		/// FormClosing uses it to stop polling for the panorama camera.
		/// </summary>
		public void ReqStartAbsPTZ(Guid nCamUID, bool bStart)
		{
			RequestObj requestObj = new RequestObj(REQ_TYPE.CAMERA_CONTROL);
			PtzCtrl ptzCtrl = new PtzCtrl();
			ptzCtrl.m_nCommand = PTZ_COMMAND.PTZ;
			ptzCtrl.Uuid = nCamUID;
			if (bStart)
			{
				ptzCtrl.m_nAction = PTZ_ACTION.PTZ_POLLING_START;
			}
			else
			{
				ptzCtrl.m_nAction = PTZ_ACTION.PTZ_POLLING_STOP;
			}
			requestObj.m_lstData.Add(ptzCtrl);
			delRequest(ref requestObj);
		}

		/// <summary>
		/// Copies the current frame of the tile showing the camera into a Bitmap and converts it to
		/// BGRA bytes through the mediator. The buffer size is 4 bytes per pixel, so 1920x1080
		/// gives 8,294,400. Returns null when no tile shows the camera or no frame data comes back.
		/// </summary>
		public PanoImage GetCaptureImage(Guid nCamUID)
		{
			int width = 0;
			int height = 0;
			byte[] data = null;
			XTile.Tile tilefromCamUID = m_xScreen.GetTileFromCamUID(nCamUID);
			if (tilefromCamUID != null)
			{
				tilefromCamUID.GetCaptureImage(ref width, ref height, ref data);
				if (data != null)
				{
					Bitmap bitmap = CommonFunction.CopyDataToBitmap(width, height, data);
					byte[] frame = m_PanoramaLayoutMediator.ConvertBGRAImage(bitmap);
					return new PanoImage
					{
						m_btFrame = frame,
						m_nBufferSize = bitmap.Width * bitmap.Height * 4,
						m_nHeight = height,
						m_nWidth = width
					};
				}
			}
			return null;
		}

		/// <summary>
		/// Treats the camera as arrived when rounded pan and tilt are each within 1 of the
		/// requested values. For example, a required 45.4 rounds to 45 and a reported 46.2 rounds
		/// to 46, which matches, while 47.6 rounds to 48 and does not. Returns true when no request
		/// is stored. Math.Round sends halves to the even neighbour.
		/// </summary>
		private bool CheckMovePos(PtzCtrl ptz)
		{
			bool bPanMatch = false;
			bool bTiltMatch = false;
			if (RequiredPtzCtrl == null)
			{
				return true;
			}
			if (Math.Round(RequiredPtzCtrl.m_fPan) == Math.Round(ptz.m_fPan) || Math.Round(RequiredPtzCtrl.m_fPan) == Math.Round(ptz.m_fPan) + 1.0 || Math.Round(RequiredPtzCtrl.m_fPan) == Math.Round(ptz.m_fPan) - 1.0)
			{
				bPanMatch = true;
			}
			if (Math.Round(RequiredPtzCtrl.m_fTilt) == Math.Round(ptz.m_fTilt) || Math.Round(RequiredPtzCtrl.m_fTilt) == Math.Round(ptz.m_fTilt) + 1.0 || Math.Round(RequiredPtzCtrl.m_fTilt) == Math.Round(ptz.m_fTilt) - 1.0)
			{
				bTiltMatch = true;
			}
			if (bPanMatch && bTiltMatch)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The rectangle arrives with its top-left corner and is turned into a centre point for the
		/// mediator, so (100,50,40,20) becomes (120,60,40,20). The resulting pan, tilt and zoom are
		/// sent as a centring request to the current layout's panorama camera and stored as the
		/// pending request. Returns without sending if the current layout is not in the data
		/// center.
		/// </summary>
		public void NotifyPtz(Rectangle rect)
		{
			Rectangle requiredRect = default(Rectangle);
			requiredRect.X = rect.X + rect.Width / 2;
			requiredRect.Y = rect.Y + rect.Height / 2;
			requiredRect.Width = rect.Width;
			requiredRect.Height = rect.Height;
			RequiredRect = requiredRect;
			PTZInfo ptzInfo = m_PanoramaLayoutMediator.GetPTZInfoByRect(requiredRect);
			Layout currentLayout = xScreen.GetLayout();
			Layout configLayout = m_DataCenter.GetConfig(currentLayout.Uuid) as Layout;
			if (configLayout == null)
			{
				return;
			}
			RequestObj requestObj = new RequestObj(REQ_TYPE.CAMERA_CONTROL);
			PtzCtrl ptzCtrl = new PtzCtrl();
			ptzCtrl.m_nCommand = PTZ_COMMAND.PTZ;
			ptzCtrl.m_nAction = PTZ_ACTION.PTZ_CENTER;
			ptzCtrl.Uuid = configLayout.m_PanoramaInfo.m_nPanoramaCamGUID;
			ptzCtrl.m_fPan = ptzInfo.horAngle;
			// A negative tilt from the mediator is sent as 0.
			if (ptzInfo.verAngle < 0f)
			{
				ptzCtrl.m_fTilt = 0f;
			}
			else
			{
				ptzCtrl.m_fTilt = ptzInfo.verAngle;
			}
			ptzCtrl.m_fZoom = ptzInfo.zoomRatio;
			RequiredZoom = ptzInfo.zoomRatio;
			RequiredPtzCtrl = ptzCtrl;
			requestObj.m_lstData.Add(ptzCtrl);
			bNotify = true;
			delRequest(ref requestObj);
			// Blocks the calling thread for one second after the request is sent.
			System.Threading.Thread.Sleep(1000);
		}

		/// <summary>
		/// Records the layout's panorama camera for the mediator, the menu and the polling stop at
		/// close. Sets bFirstLoadLayout so the next PTZ event redraws the area. An unknown layout
		/// ID changes nothing.
		/// </summary>
		public void SetPanoramaInfo(Guid nLayoutUID)
		{
			Layout layout = m_DataCenter.GetConfig(nLayoutUID) as Layout;
			if (layout != null)
			{
				m_CurrentPanoramaCamUID = layout.m_PanoramaInfo.m_nPanoramaCamGUID;
				m_PanoramaLayoutMediator.SetPanoramaInfo(nLayoutUID);
				m_PanoramaLayoutMediator.SetCurrentLayout(layout);
				bFirstLoadLayout = true;
				MonitorMenu.PanoramaLayoutCamUID = m_CurrentPanoramaCamUID;
			}
		}

		/// <summary>
		/// Handles a reported camera position. The mediator's centred rectangle is turned back into
		/// top-left form, so centre (120,60) with size 40x20 becomes (100,50). A position within
		/// one degree of the request clears bNotify. The reported position is always stored as the
		/// current one at the end.
		/// </summary>
		public void Evt_PtzControl(EventObj EvtObj)
		{
			if (EvtObj.m_lstData.Count == 0)
			{
				return;
			}
			PtzCtrl ptzCtrl = EvtObj.m_lstData[0] as PtzCtrl;
			if (ptzCtrl == null)
			{
				return;
			}
			PTZInfo currentPtzInfo = m_PanoramaLayoutMediator.GetCurrentPtzInfo();
			// Redraws only when no NotifyPtz move and no zoom request are pending, and the
			// position changed or a layout was just loaded. Rounding RequiredZoom to -1 is the
			// test for no pending zoom.
			if (currentPtzInfo != null && !bNotify && (currentPtzInfo.horAngle != ptzCtrl.m_fPan || currentPtzInfo.verAngle != ptzCtrl.m_fTilt || currentPtzInfo.zoomRatio != ptzCtrl.m_fZoom || bFirstLoadLayout) && Math.Round(RequiredZoom, 1) == -1.0)
			{
				Layout currentLayout = xScreen.GetLayout();
				Layout configLayout = m_DataCenter.GetConfig(currentLayout.Uuid) as Layout;
				if (configLayout == null)
				{
					return;
				}
				PanoImage captureImage = GetCaptureImage(configLayout.m_PanoramaInfo.m_nPanoramaCamGUID);
				if (captureImage != null)
				{
					Rectangle out_rect = default(Rectangle);
					bool isTileHeightChange = m_PanoramaLayoutMediator.GetRectByPTZInfo(captureImage, ptzCtrl.m_fPan, ptzCtrl.m_fTilt, ptzCtrl.m_fZoom, ref out_rect);
					Rectangle rect = default(Rectangle);
					rect.X = out_rect.X - out_rect.Width / 2;
					rect.Y = out_rect.Y - out_rect.Height / 2;
					rect.Width = out_rect.Width;
					rect.Height = out_rect.Height;
					m_xScreen.SetPanoramaLayoutPTZArea(rect, isTileHeightChange);
					if (isTileHeightChange)
					{
						bFirstLoadLayout = false;
					}
				}
				RequiredZoom = -1f;
			}
			if (CheckMovePos(ptzCtrl))
			{
				bNotify = false;
				RequiredZoom = -1f;
			}
			m_PanoramaLayoutMediator.SetCurrentPtzInfo(new PTZInfo
			{
				horAngle = ptzCtrl.m_fPan,
				verAngle = ptzCtrl.m_fTilt,
				zoomRatio = ptzCtrl.m_fZoom
			});
		}

		/// <summary>
		/// Marshals to the UI thread when needed, because OnEvent can call it from another thread.
		/// Screen ID 2 gets suffix "1", ID 3 gets "2" and any other ID gets "3". The text goes to
		/// both the native caption and the header label.
		/// </summary>
		private void InitLanguage()
		{
			if (base.InvokeRequired)
			{
				Invoke(new DeleInitLanguage(InitLanguage));
				return;
			}
			string text = ((m_nScreenID != 2) ? ((m_nScreenID != 3) ? (CommonLanguage.GetText("IDS_CMS_MULTIMONITOR") + " 3") : (CommonLanguage.GetText("IDS_CMS_MULTIMONITOR") + " 2")) : (CommonLanguage.GetText("IDS_CMS_MULTIMONITOR") + " 1"));
			SetWindowText(base.Handle, text);
			MultiMonTitle2.Text = text;
		}

		/// <summary>
		/// The sender is the alarm's Log. Without the instant player, the log and uid go out in a
		/// GOTO_EVENT_VIEWER request. With it, the log is converted to a tag object that carries
		/// this window's monitor bounds.
		/// </summary>
		private void m_xScreen_OnNotifyAlarmInClick(object sender, Guid uid, bool bInstantPlayer)
		{
			Trace.WriteLine(" !! ********************** MultiMon    m_xScreen_OnNotifyAlarmInClick   ***************************************** !! ");
			if (!bInstantPlayer)
			{
				RequestObj requestObj = new RequestObj();
				requestObj.m_lstData.Add((Log)sender);
				requestObj.m_nCommand = REQ_TYPE.GOTO_EVENT_VIEWER;
				requestObj.m_nParam = 0;
				requestObj.m_nNodeUuid = uid;
				delRequest(ref requestObj);
			}
			else
			{
				RequestObj requestObj = new RequestObj();
				requestObj.m_lstData.Add(ConvertLog((Log)sender));
				requestObj.m_nCommand = REQ_TYPE.INSTANT_PLAY_EVENT_VIEWER;
				delRequest(ref requestObj);
			}
		}

		/// <summary>
		/// Builds the display object for one event log. The device time is read as UTC and
		/// converted into the device's time zone when GetDeviceTzi finds one. Statuses and keywords
		/// outside the listed values leave their text fields unset.
		/// </summary>
		public CommonCustomControlLib.CustomControls.Event.EventLogTagObj ConvertLog(Log log)
		{
			CommonCustomControlLib.CustomControls.Event.EventLogTagObj eventLogTagObj = new CommonCustomControlLib.CustomControls.Event.EventLogTagObj();
			Screen screen = Screen.FromControl(this);
			eventLogTagObj.MonitorRect = screen.Bounds;
			eventLogTagObj.m_nUID = log.Uuid;
			eventLogTagObj.m_nLogUid = log.m_nLogID;
			// A user equal to this literal is shown as "-".
			if (log.m_strUser != "MediaGateway1")
			{
				eventLogTagObj.m_strUser = log.m_strUser;
			}
			else
			{
				eventLogTagObj.m_strUser = "-";
			}
			eventLogTagObj.DtConfirmTime = log.m_tConfirmTime;
			eventLogTagObj.m_strConFirmDescription = log.m_strDescription;
			eventLogTagObj.m_DeviceTick = log.m_nDeviceTime;
			eventLogTagObj.m_nType = log.m_nType;
			TimeZoneInfo2 deviceTzi = GetDeviceTzi(log.Uuid);
			DateTime dateTime = default(DateTime);
			if (deviceTzi != null)
			{
				DateTime date = CommUtil.ConvertTimeTToDateTime((uint)log.m_nDeviceTime, DateTimeKind.Utc);
				TimeZoneInfo timeZoneInfo = deviceTzi.GetTimeZoneInfo();
				dateTime = TimeZoneInfo.ConvertTime(date, timeZoneInfo);
				eventLogTagObj.DtOccurrenceDeviceTime = dateTime;
			}
			else
			{
				DateTime utcTime = CommUtil.ConvertTimeTToDateTime((uint)log.m_nDeviceTime, DateTimeKind.Utc);
				eventLogTagObj.DtOccurrenceDeviceTime = utcTime;
				SYSTEM_TIME deviceTime = new SYSTEM_TIME(utcTime.Year, utcTime.Month, utcTime.Day, utcTime.Hour, utcTime.Minute, utcTime.Second, 0);
				eventLogTagObj.DeviceTime = deviceTime;
			}
			// When the parent recorder has a time zone, DeviceTime is rebuilt from the converted
			// time, with bDST taken from that zone. This replaces the UTC value set above.
			Recorder recorder = Search_DeviceInfo(log.Uuid);
			if (recorder != null && recorder.m_TimeZone != null)
			{
				SYSTEM_TIME localDeviceTime = new SYSTEM_TIME(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, 0);
				if (recorder.m_TimeZone.IsDaylightSavingTime(dateTime))
				{
					localDeviceTime.bDST = 1;
				}
				else
				{
					localDeviceTime.bDST = 0;
				}
				eventLogTagObj.DeviceTime = localDeviceTime;
			}
			if (log.m_nStatus == CONFIRM_STATUS.CONFIRMED)
			{
				eventLogTagObj.m_strStatus = Language.GetInstance().GetText("IDS_CMS_EVENT_CONFIRMED");
			}
			else if (log.m_nStatus == CONFIRM_STATUS.LOG)
			{
				eventLogTagObj.m_strStatus = Language.GetInstance().GetText("IDS_CMS_LOG");
			}
			else if (log.m_nStatus == CONFIRM_STATUS.NEW)
			{
				eventLogTagObj.m_strStatus = Language.GetInstance().GetText("IDS_CMS_NEW");
			}
			// Keywords "1", "2" and "4" map to localized normal, abnormal and other text.
			if (log.m_strKeyword == "1")
			{
				eventLogTagObj.m_strKeyword = Language.GetInstance().GetText("IDS_CMS_EVENT_NORMAL");
			}
			else if (log.m_strKeyword == "2")
			{
				eventLogTagObj.m_strKeyword = Language.GetInstance().GetText("IDS_CMS_EVENT_ABNORMAL");
			}
			else if (log.m_strKeyword == "4")
			{
				eventLogTagObj.m_strKeyword = Language.GetInstance().GetText("IDS_CMS_EVENT_ETC");
			}
			return eventLogTagObj;
		}

		/// <summary>
		/// Returns the channel's parent when that parent has the exact type Recorder. Returns null
		/// otherwise, including for unknown IDs.
		/// </summary>
		public Recorder Search_DeviceInfo(Guid nUID)
		{
			Recorder result = null;
			BaseUnit channel = m_DataCenter.GetChannel(nUID);
			if (channel != null)
			{
				BaseUnit parentUnit = m_DataCenter.GetChannel(channel.ParentUuid);
				if (parentUnit != null && parentUnit.GetType() == typeof(Recorder))
				{
					result = (Recorder)parentUnit;
				}
			}
			return result;
		}

		/// <summary>
		/// A DEVICE channel is checked itself, while any other channel is checked through its
		/// parent. Only an exact Recorder yields a time zone.
		/// </summary>
		public TimeZoneInfo2 GetDeviceTzi(Guid nUID)
		{
			TimeZoneInfo2 result = null;
			BaseUnit channel = m_DataCenter.GetChannel(nUID);
			if (channel != null)
			{
				BaseUnit baseUnit = ((channel.ChannelType != CHANNEL_TYPE.DEVICE) ? m_DataCenter.GetChannel(channel.ParentUuid) : channel);
				if (baseUnit != null && baseUnit.GetType() == typeof(Recorder))
				{
					result = ((Recorder)baseUnit).m_TimeZone;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the ID from the tile screen, not from m_nScreenID.
		/// </summary>
		public uint nScreenID => m_xScreen.nScreenID;

		public XScreen xScreen => m_xScreen;

		private void CloseButton_Click(object sender, EventArgs e)
		{
			RequestClose();
		}

		/// <summary>
		/// Marks the tile screen as closing, closes all tile media and asks the owner to delete
		/// this multi-monitor window, passing m_nParam -1 and this screen's ID. m_bClosed keeps
		/// this to one request even when the close button and FormClosing both arrive here.
		/// </summary>
		private void RequestClose()
		{
			if (!m_bClosed)
			{
				m_xScreen.bParentFormClosing = true;
				m_xScreen.MediaClose_AllTiles(false);
				m_bClosed = true;
				RequestObj requestObj = new RequestObj(REQ_TYPE.DELETE_WINDOW, SUB_REQ_TYPE.MULTI_MONITOR);
				requestObj.m_nParam = -1;
				requestObj.m_nScreenID = m_nScreenID;
				delRequest(ref requestObj);
			}
		}

		/// <summary>
		/// Used when the owner closes the window. The flag is set before Close so that FormClosing
		/// does not send a delete request back.
		/// </summary>
		public void CloseByRequest()
		{
			m_xScreen.bParentFormClosing = true;
			m_xScreen.MediaClose_AllTiles(false);
			m_bCloseByRequest = true;
			Close();
		}

		/// <summary>
		/// Unhooks the static display event and the alarm handler, stops PTZ polling for any
		/// panorama camera and clears the running-sequence flag. Only closes not started by
		/// CloseByRequest send the delete request.
		/// </summary>
		private void FormMultipleMonitor_FormClosing(object sender, FormClosingEventArgs e)
		{
			SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
			m_xScreen.OnNotifyAlarmInClick -= m_xScreen_OnNotifyAlarmInClick;
			if (m_CurrentPanoramaCamUID != Guid.Empty)
			{
				ReqStartAbsPTZ(m_CurrentPanoramaCamUID, bStart: false);
			}
			m_bRunningSeq = false;
			if (!m_bCloseByRequest)
			{
				RequestClose();
			}
		}

		/// <summary>
		/// Keeps the tile screen 21 px narrower and 74 px shorter than the form. The guard skips
		/// form sizes that would leave it zero or negative.
		/// </summary>
		private void FormMultipleMonitor_SizeChanged(object sender, EventArgs e)
		{
			if (base.Width > 21 && base.Height > 74)
			{
				m_xScreen.HoldXScreenDisplay();
				m_xScreen.Size = new Size(base.Width - 21, base.Height - 74);
			}
		}

		/// <summary>
		/// KeyPreview is on, so the form sees keys before its child controls. Keys are ignored
		/// while the status is UNUSABLE. Delete closes the selected tile only when it has open
		/// media. Escape leaves full screen only while in full screen, and raises
		/// UnDoFullScreenEvent first.
		/// </summary>
		private void FormMultipleMonitor_KeyDown(object sender, KeyEventArgs e)
		{
			if (base.m_nStatus == SERVICE_STATUS.UNUSABLE)
			{
				return;
			}
			if (e.KeyCode == Keys.Delete)
			{
				TileStatus selectedTileStatus = m_xScreen.GetSelectedTileStatus();
				if (selectedTileStatus.m_bMediaOpen)
				{
					m_xScreen.MediaClose_SelectedTile();
				}
			}
			else if (e.KeyCode == Keys.Escape && base.bFullScreen)
			{
				if (UnDoFullScreenEvent != null)
				{
					UnDoFullScreenEvent(this, e);
				}
				FullScreenChange(beFull: false);
			}
		}

		/// <summary>
		/// The menu's button toggles between full screen and normal.
		/// </summary>
		private void MonitorMenu_UnDoFullScreenEvent(object sender, EventArgs e)
		{
			if (base.bFullScreen)
			{
				FullScreenChange(beFull: false);
			}
			else
			{
				FullScreenChange(beFull: true);
			}
		}

		/// <summary>
		/// Entering saves the bounds, restoring a maximized form to Normal first so the saved
		/// values are the restored ones, and covers the monitor with the menu hidden. Leaving
		/// reapplies the saved bounds and re-maximizes through Normal then Maximized when bIsMax is
		/// set. It then shows the menu, puts the tile screen back at (10,34) and finally sets the
		/// size to InitWidth by InitHeight.
		/// </summary>
		public void FullScreenChange(bool beFull)
		{
			if (!beFull)
			{
				MonitorMenu.FullScreenBt.ButtonToggled = false;
				base.bFullScreen = false;
				base.Location = InitFormPoint;
				base.Size = new Size(InitFormWidth, InitFormHeight);
				if (bIsMax)
				{
					Win32API.SetWindowPos(base.Handle, Win32API.HWND_TOP, base.Location.X, base.Location.Y, base.Width, base.Height, 64u);
					base.WindowState = FormWindowState.Normal;
					base.WindowState = FormWindowState.Maximized;
				}
				else
				{
					Win32API.SetWindowPos(base.Handle, Win32API.HWND_TOP, base.Location.X, base.Location.Y, base.Width, base.Height, 64u);
				}
				MonitorMenu.Visible = true;
				xScreen.Location = new Point(10, 34);
				base.Size = new Size(InitWidth, InitHeight);
				return;
			}
			MonitorMenu.FullScreenBt.ButtonToggled = true;
			base.bFullScreen = true;
			InitFormWidth = base.Width;
			InitFormHeight = base.Height;
			InitFormPoint = base.Location;
			if (base.WindowState == FormWindowState.Maximized)
			{
				base.WindowState = FormWindowState.Normal;
				InitFormWidth = base.Width;
				InitFormHeight = base.Height;
				InitFormPoint = base.Location;
				bIsMax = true;
			}
			else
			{
				bIsMax = false;
			}
			Win32API.SetWindowPos(base.Handle, Win32API.HWND_TOP, Screen.AllScreens[nMonitorIndex].Bounds.X, Screen.AllScreens[nMonitorIndex].Bounds.Y, Screen.AllScreens[nMonitorIndex].Bounds.Width, Screen.AllScreens[nMonitorIndex].Bounds.Height, 64u);
			MonitorMenu.Visible = false;
			base.FormBody.SetBounds(0, 0, Screen.AllScreens[nMonitorIndex].Bounds.Width, Screen.AllScreens[nMonitorIndex].Bounds.Height);
			xScreen.SetBounds(0, 0, Screen.AllScreens[nMonitorIndex].Bounds.Width, Screen.AllScreens[nMonitorIndex].Bounds.Height);
		}

		/// <summary>
		/// Keeps the auto-sized title label 75 px from the form's right edge whenever its width
		/// changes.
		/// </summary>
		private void MultiMonTitle2_Resize(object sender, EventArgs e)
		{
			MultiMonTitle2.Location = new Point(base.Width - MultiMonTitle2.Width - 75, MultiMonTitle2.Location.Y);
		}

		/// <summary>
		/// StopSequence runs after base disposal, so any sequence timer is stopped and disposed as
		/// well.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			StopSequence();
		}

		/// <summary>
		/// Lays out a 1152x864 client area: a 29 px header with the window buttons and titles, then
		/// a body at (1,30) with the menu at (10,0) and the tile screen at (10,34). The 21 and 74
		/// px margins used elsewhere follow from these sizes. Also wires the close, full screen,
		/// FormClosing, KeyDown and SizeChanged handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonMultiMonitor.FormMultipleMonitor));
			this.MultiMonTitle = new System.Windows.Forms.Panel();
			this.MonitorMenu = new CommonMenuControlLib.CommonViewMenu();
			this.MultiMonTitle2 = new System.Windows.Forms.Label();
			this.m_xScreen = new XScreenCtrl.XScreen();
			base.FormHeader.SuspendLayout();
			base.FormBody.SuspendLayout();
			this.SuspendLayout();
			base.FormHeader.BackColor = System.Drawing.Color.Transparent;
			base.FormHeader.BackgroundImage = CommonMultiMonitor.Properties.Resources.top_window_bg;
			base.FormHeader.Controls.Add(this.MultiMonTitle2);
			base.FormHeader.Controls.Add(this.MultiMonTitle);
			base.FormHeader.Location = new System.Drawing.Point(1, 1);
			base.FormHeader.Size = new System.Drawing.Size(1150, 29);
			base.FormHeader.Controls.SetChildIndex(this.MinimizeButton, 0);
			base.FormHeader.Controls.SetChildIndex(this.MaximizeButton, 0);
			base.FormHeader.Controls.SetChildIndex(this.CloseButton, 0);
			base.FormHeader.Controls.SetChildIndex(this.RestoreButton, 0);
			base.FormHeader.Controls.SetChildIndex(this.MultiMonTitle, 0);
			base.FormHeader.Controls.SetChildIndex(this.MultiMonTitle2, 0);
			base.FormBody.BackColor = System.Drawing.Color.Transparent;
			base.FormBody.Controls.Add(this.MonitorMenu);
			base.FormBody.Controls.Add(this.m_xScreen);
			base.FormBody.Location = new System.Drawing.Point(1, 30);
			base.FormBody.Size = new System.Drawing.Size(1150, 833);
			this.CloseButton.Location = new System.Drawing.Point(1123, 5);
			this.MaximizeButton.Location = new System.Drawing.Point(1102, 5);
			this.RestoreButton.Location = new System.Drawing.Point(1102, 5);
			this.MinimizeButton.Location = new System.Drawing.Point(1081, 5);
			this.CloseButton.Click += new System.EventHandler(CloseButton_Click);
			this.MultiMonTitle.BackgroundImage = CommonMultiMonitor.Properties.Resources.window_title_cm;
			this.MultiMonTitle.Location = new System.Drawing.Point(15, 10);
			this.MultiMonTitle.Name = "MultiMonTitle";
			this.MultiMonTitle.Size = new System.Drawing.Size(118, 10);
			this.MultiMonTitle.TabIndex = 0;
			this.MonitorMenu.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
			this.MonitorMenu.bPosMode = false;
			this.MonitorMenu.bSearch = false;
			this.MonitorMenu.Location = new System.Drawing.Point(10, 0);
			this.MonitorMenu.Name = "MonitorMenu";
			this.MonitorMenu.Size = new System.Drawing.Size(696, 33);
			this.MonitorMenu.TabIndex = 0;
			this.MonitorMenu.UnDoFullScreenEvent += new System.EventHandler(MonitorMenu_UnDoFullScreenEvent);
			this.m_xScreen.Location = new System.Drawing.Point(10, 34);
			this.m_xScreen.Name = "m_xScreen";
			this.m_xScreen.Size = new System.Drawing.Size(1131, 790);
			this.m_xScreen.TabIndex = 1;
			this.MultiMonTitle2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.MultiMonTitle2.AutoSize = true;
			this.MultiMonTitle2.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.MultiMonTitle2.ForeColor = System.Drawing.Color.White;
			this.MultiMonTitle2.Location = new System.Drawing.Point(998, 8);
			this.MultiMonTitle2.Name = "MultiMonTitle2";
			this.MultiMonTitle2.Size = new System.Drawing.Size(75, 13);
			this.MultiMonTitle2.TabIndex = 2;
			this.MultiMonTitle2.Text = "멀티 모니터";
			this.MultiMonTitle2.Resize += new System.EventHandler(MultiMonTitle2_Resize);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
			base.BorderSize = 1;
			base.ClientSize = new System.Drawing.Size(1152, 864);
			base.CloseButtonImageSet = CommonMultiMonitor.Properties.Resources.window_close;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.KeyPreview = true;
			base.MaximizeButtonImageSet = CommonMultiMonitor.Properties.Resources.window_max;
			base.MinimizeButtonImageSet = CommonMultiMonitor.Properties.Resources.window_mini;
			this.MinimumSize = new System.Drawing.Size(1024, 768);
			base.Name = "FormMultipleMonitor";
			base.RestoreButtonImageSet = CommonMultiMonitor.Properties.Resources.window_max;
			base.SizeChangeMode = true;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SSM [ Monitor ]";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormMultipleMonitor_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(FormMultipleMonitor_KeyDown);
			this.SizeChanged += new System.EventHandler(FormMultipleMonitor_SizeChanged);
			base.FormHeader.ResumeLayout(false);
			base.FormHeader.PerformLayout();
			base.FormBody.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
