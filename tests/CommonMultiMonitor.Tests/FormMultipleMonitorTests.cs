/*
 * Runs a real FormMultipleMonitor, built from the site in site.xml, under xUnit and checks it
 * through the stubbed XScreen tiles and the requests the form sends out. OpenForm routes every
 * outgoing RequestObj into m_lstRequest, where tests count and inspect them. Clicks, keys, window
 * messages and the display-settings handler have no public entry point, so Call invokes them by
 * reflection. Behaviour driven by timers only advances while PumpUntil runs the message loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomControls.Event;
using Xunit;
using XScreenCtrl;

namespace CommonMultiMonitor.Tests
{
	public class FormMultipleMonitorTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this site is reloaded every time and tests
		/// may edit its channels, as CameraWithoutLiveStaysClosed and ConvertLogRules do, without
		/// touching other tests.
		/// </summary>
		private DataCenter m_Site = Program.LoadSite(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site.xml"));

		private List<RequestObj> m_lstRequest = new List<RequestObj>();

		/// <summary>
		/// The request hook is installed before Show, so requests raised while the form opens are
		/// recorded too. It answers 0 to every request, so the form's handling of other return
		/// codes is never reached here.
		/// </summary>
		private FormMultipleMonitor OpenForm()
		{
			FormMultipleMonitor form = Program.CreateForm(m_Site);
			form.SetRequest(delegate (ref RequestObj ReqObj)
			{
				m_lstRequest.Add(ReqObj);
				return 0;
			});
			form.Show();
			return form;
		}

		private Layout SiteLayout(int nIndex)
		{
			return (Layout)m_Site.GetConfigList(CONFIGURATION_TYPE.Layout)[nIndex];
		}

		/// <summary>
		/// Finds only non-public instance methods, including protected ones inherited from Control
		/// such as OnClick, OnKeyDown and WndProc. It throws if the name is missing or public.
		/// </summary>
		private static void Call(object target, string strMethod, params object[] args)
		{
			target.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}

		/// <summary>
		/// Runs Application.DoEvents about every 10 ms so WinForms timers can fire on the test
		/// thread. It returns the condition's value after the deadline, so a false result means the
		/// state never arrived. With a condition that is always false, it simply pumps for the full
		/// time.
		/// </summary>
		private static bool PumpUntil(Func<bool> condition, int nMilliseconds)
		{
			for (DateTime end = DateTime.Now.AddMilliseconds(nMilliseconds); DateTime.Now < end && !condition(); Thread.Sleep(10))
			{
				Application.DoEvents();
			}
			return condition();
		}

		private static IEnumerable<XTile.Tile> Tiles(FormMultipleMonitor form)
		{
			return form.xScreen.Controls.Cast<XTile.Tile>();
		}

		/// <summary>
		/// The device time is noon UTC as Unix seconds on the first camera of layout 0.
		/// AlarmTileClickOpensEventViewer expects the form to turn this into 8:00 with DST set.
		/// ConvertLogRules expects 12:00 with no DST once the channel's parent is cleared.
		/// </summary>
		private Log AlarmLog()
		{
			return new Log { Uuid = SiteLayout(0).m_lstCamGUID[0], m_strUser = "MediaGateway1", m_nDeviceTime = (int)new DateTimeOffset(2026, 7, 1, 12, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds(), m_nStatus = CONFIRM_STATUS.CONFIRMED, m_strKeyword = "2" };
		}

		/// <summary>
		/// Samples one corner pixel, which is enough to tell the active header image from the
		/// inactive one.
		/// </summary>
		private static int HeaderColor(FormMultipleMonitor form)
		{
			return ((Bitmap)form.Controls["FormHeader"].BackgroundImage).GetPixel(0, 0).ToArgb();
		}

		[Fact]
		public void OpensWithScreenAndTitle()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				Assert.Equal(2u, form.nScreenID);
				Assert.Equal("Multi Monitor 1", form.Controls["FormHeader"].Controls["MultiMonTitle2"].Text);
				Assert.True(Screen.PrimaryScreen.Bounds.Contains(form.Bounds));
			}
		}

		[Fact]
		public void ActivationSwitchesHeaderImages()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				int nActive = Color.FromArgb(0x3c, 0x78, 0xb4).ToArgb();
				int nInactive = Color.FromArgb(0x50, 0x50, 0x50).ToArgb();
				// Message 6 is WM_ACTIVATE, with wParam 1 meaning active and 2 meaning activated
				// by a click.
				Call(form, "WndProc", Message.Create(form.Handle, 6, (IntPtr)1, IntPtr.Zero));
				Assert.Equal(nActive, HeaderColor(form));
				// Deactivation in favour of the form's own menu still switches the header to the
				// inactive image.
				Call(form, "WndProc", Message.Create(form.Handle, 6, IntPtr.Zero, form.MonitorMenu.Handle));
				Assert.Equal(nInactive, HeaderColor(form));
				Call(form, "WndProc", Message.Create(form.Handle, 6, (IntPtr)2, IntPtr.Zero));
				Assert.Equal(nActive, HeaderColor(form));
				// Message 28 is WM_ACTIVATEAPP. A wParam of zero means the application lost focus,
				// and the header turns inactive again.
				Call(form, "WndProc", Message.Create(form.Handle, 28, IntPtr.Zero, IntPtr.Zero));
				Assert.Equal(nInactive, HeaderColor(form));
			}
		}

		[Fact]
		public void ScreenFollowsWindowAndMonitor()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				form.Size = new Size(1100, 800);
				// At 1100 by 800 the screen area is 1079 by 726, leaving 21 pixels of frame across
				// and 74 pixels down. The check after the resize below expects the same margins.
				Assert.Equal(new Size(1079, 726), form.xScreen.Size);
				Rectangle monitor = Screen.PrimaryScreen.Bounds;
				form.Size = new Size(monitor.Width + 100, monitor.Height + 100);
				// The form is oversized beyond the monitor first, so the display-settings handler
				// has to clamp it to the monitor's width and the working area's height.
				Call(form, "SystemEvents_DisplaySettingsChanged", form, EventArgs.Empty);
				Assert.Equal(new Size(monitor.Width, Screen.PrimaryScreen.WorkingArea.Height), form.Size);
				Assert.Equal(new Size(form.Width - 21, form.Height - 74), form.xScreen.Size);
			}
		}

		[Fact]
		public void FullScreenButtonAndEscape()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				// The size is taken before going full screen, because Escape must bring back
				// exactly this size along with the menu.
				Size size = form.Size;
				form.MonitorMenu.FullScreenBt.PerformClick();
				Assert.Equal(Screen.PrimaryScreen.Bounds, form.Bounds);
				Assert.False(form.MonitorMenu.Visible);
				Call(form, "OnKeyDown", new KeyEventArgs(Keys.Escape));
				Assert.Equal(size, form.Size);
				Assert.True(form.MonitorMenu.Visible);
			}
		}

		[Fact]
		public void DeleteClosesSelectedTileUnlessUnusable()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				// Tile 0 is selected before Delete, so the first Delete closes its media.
				Call(form.xScreen.Controls[0], "OnClick", EventArgs.Empty);
				Call(form, "OnKeyDown", new KeyEventArgs(Keys.Delete));
				// Once the status is UNUSABLE, Delete on the newly selected tile 1 must leave its
				// media open.
				form.SetStatus(SERVICE_STATUS.UNUSABLE);
				Call(form.xScreen.Controls[1], "OnClick", EventArgs.Empty);
				Call(form, "OnKeyDown", new KeyEventArgs(Keys.Delete));
				Assert.False(((XTile.Tile)form.xScreen.Controls[0]).m_bMediaOpen);
				Assert.True(((XTile.Tile)form.xScreen.Controls[1]).m_bMediaOpen);
			}
		}

		[Fact]
		public void CloseSendsDeleteWindowOnce()
		{
			// The form is not in a using block because the close button must dispose it by itself.
			FormMultipleMonitor form = OpenForm();
			((Button)form.Controls["FormHeader"].Controls["CloseButton"]).PerformClick();
			Assert.True(form.IsDisposed);
			RequestObj request = Assert.Single(m_lstRequest);
			Assert.Equal(REQ_TYPE.DELETE_WINDOW, request.m_nCommand);
			Assert.Equal(SUB_REQ_TYPE.MULTI_MONITOR, request.m_nSubCommand);
			Assert.Equal(2u, request.m_nScreenID);
			m_lstRequest.Clear();
			// CloseByRequest is the path for closes started from elsewhere, and it must not echo a
			// DELETE_WINDOW request back.
			form = OpenForm();
			form.CloseByRequest();
			Assert.True(form.IsDisposed);
			Assert.Empty(m_lstRequest);
		}

		[Fact]
		public void SequenceShowsLayoutsInTurn()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				Assert.Same(SiteLayout(0), form.xScreen.GetLayout());
				// A duration of 1 must switch layouts within each 1.5 s wait. Seeing layout 1 a
				// second time shows the sequence wraps around after its last layout.
				form.StartSequence(new FormMultipleMonitor.SequenceInfo { nSequenceDuration = 1, lstLayout = { SiteLayout(1), SiteLayout(2) } });
				Assert.True(PumpUntil(() => form.xScreen.GetLayout() == SiteLayout(1), 1500));
				Assert.True(PumpUntil(() => form.xScreen.GetLayout() == SiteLayout(2), 1500));
				Assert.True(PumpUntil(() => form.xScreen.GetLayout() == SiteLayout(1), 1500));
				form.UpdateSeqTag(new FormMultipleMonitor.SequenceInfo { nSequenceDuration = 1, lstLayout = { SiteLayout(0) } });
				Assert.True(PumpUntil(() => form.xScreen.GetLayout() == SiteLayout(0), 1500));
				// An empty SequenceInfo stops the sequence, so PumpUntil must time out with layout
				// 0 still shown.
				form.UpdateSeqTag(new FormMultipleMonitor.SequenceInfo());
				Assert.False(PumpUntil(() => form.xScreen.GetLayout() != SiteLayout(0), 1500));
			}
		}

		[Fact]
		public void CloseAllStopsSequenceAndClosesTiles()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				Assert.All(Tiles(form), (XTile.Tile tile) => Assert.True(tile.m_bMediaOpen));
				form.StartSequence(new FormMultipleMonitor.SequenceInfo { nSequenceDuration = 1, lstLayout = { SiteLayout(0) } });
				form.MonitorMenu.SetStateSequenceBt(bStop: true);
				form.OnEvent(new EventObj { m_nCommand = EVENT_TYPE.PLAY_CHANGED, m_nSubCommand = SUB_EVENT_TYPE.PLAY_CHANGED_CLOSE_ALL });
				// In the stub, SetLayout rebuilds the tiles with their media open. If the sequence
				// kept switching back to layout 0 during this 1.5 s pump, the closed tiles would
				// reopen and the assertion below would fail.
				PumpUntil(() => false, 1500);
				Assert.All(Tiles(form), (XTile.Tile tile) => Assert.False(tile.m_bMediaOpen));
				Assert.False(((ToggleButton)form.MonitorMenu.Controls["SequenceBt"]).ButtonToggled);
			}
		}

		[Fact]
		public void VideoWallStatusMarksTiles()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				Guid[] cams = SiteLayout(0).m_lstCamGUID;
				// Layout 0 has four cameras, and only cameras 1 and 3 are reported on the wall,
				// which gives the pattern false, true, false, true.
				form.OnResponse(new RequestObj(REQ_TYPE.VIDEO_WALL_STATUS) { m_lstData = { cams[1], cams[3] } });
				Assert.Equal(new[] { false, true, false, true }, Tiles(form).Select((XTile.Tile tile) => tile.m_bVideoWall));
			}
		}

		[Fact]
		public void CameraWithoutLiveStaysClosed()
		{
			// The LIVE capability is cleared on the parent of the first camera, not on the camera
			// itself. The test then expects all four tiles of layout 0 to stay closed.
			m_Site.GetChannel(m_Site.GetChannel(SiteLayout(0).m_lstCamGUID[0]).ParentUuid).m_UserCap = USER_CAP.NONE;
			using (FormMultipleMonitor form = OpenForm())
			{
				Assert.Equal(4, Tiles(form).Count());
				Assert.All(Tiles(form), (XTile.Tile tile) => Assert.False(tile.m_bMediaOpen));
			}
		}

		[Fact]
		public void LanguageChangeRetitlesWindowAndMenu()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				// Language is a shared singleton, so the finally block restores English for the
				// tests that follow.
				try
				{
					Language.GetInstance().SetLanguage("Korean");
					form.OnEvent(new EventObj { m_nCommand = EVENT_TYPE.LANG_CHANGED });
					Assert.Equal("멀티 모니터 1", form.Controls["FormHeader"].Controls["MultiMonTitle2"].Text);
					Assert.Equal("전체 화면", form.MonitorMenu.FullScreenBt.Text);
				}
				finally
				{
					Language.GetInstance().SetLanguage("English");
				}
			}
		}

		[Fact]
		public void AlarmTileClickOpensEventViewer()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				Log log = AlarmLog();
				form.OnEvent(new EventObj { m_nCommand = EVENT_TYPE.ALARM_IN, m_lstData = { log } });
				Call(form.xScreen.Controls[0], "OnClick", EventArgs.Empty);
				Call(form.xScreen.Controls[0], "OnDoubleClick", EventArgs.Empty);
				// The single click sends GOTO_EVENT_VIEWER carrying the raw log. The double click
				// sends INSTANT_PLAY_EVENT_VIEWER carrying the converted tag. No other request may
				// appear.
				Assert.Equal(2, m_lstRequest.Count);
				Assert.Equal(REQ_TYPE.GOTO_EVENT_VIEWER, m_lstRequest[0].m_nCommand);
				Assert.Same(log, m_lstRequest[0].m_lstData[0]);
				Assert.Equal(log.Uuid, m_lstRequest[0].m_nNodeUuid);
				Assert.Equal(REQ_TYPE.INSTANT_PLAY_EVENT_VIEWER, m_lstRequest[1].m_nCommand);
				EventLogTagObj tag = (EventLogTagObj)m_lstRequest[1].m_lstData[0];
				Assert.Equal(new DateTime(2026, 7, 1, 8, 0, 0), tag.DtOccurrenceDeviceTime);
				Assert.Equal(8, tag.DeviceTime.hour);
				Assert.Equal(1, tag.DeviceTime.bDST);
				Assert.Equal("Confirmed", tag.m_strStatus);
				Assert.Equal("Abnormal", tag.m_strKeyword);
			}
		}

		[Fact]
		public void ConvertLogRules()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				Log log = AlarmLog();
				// The log's user "MediaGateway1" comes out as "-", while a named user such as
				// "admin" is passed through unchanged.
				Assert.Equal("-", form.ConvertLog(log).m_strUser);
				log.m_strUser = "admin";
				Assert.Equal("admin", form.ConvertLog(log).m_strUser);
				// With the parent cleared, the device time is no longer shifted and DST stays 0.
				m_Site.GetChannel(log.Uuid).ParentUuid = Guid.Empty;
				EventLogTagObj tag = form.ConvertLog(log);
				Assert.Equal(new DateTime(2026, 7, 1, 12, 0, 0), tag.DtOccurrenceDeviceTime);
				Assert.Equal(12, tag.DeviceTime.hour);
				Assert.Equal(0, tag.DeviceTime.bDST);
			}
		}

		[Fact]
		public void PanoramaLayoutSteersPtzCamera()
		{
			// The form is left open for the closing check at the end, which must record what Close
			// sends.
			FormMultipleMonitor form = OpenForm();
			Layout layout = SiteLayout(2);
			Guid panoramaCam = layout.m_PanoramaInfo.m_nPanoramaCamGUID;
			form.xScreen.SetLayout(layout, false);
			form.SetPanoramaInfo(layout.Uuid);
			// In the stub mediator, pan 180 of 360 and tilt 45 of 90 at zoom 1 give a centre at
			// W/2, H/2 and a size of W/4 by H/2. The asserts read the tile's area as that centre
			// and size, which means the form hands the mediator an image the size of the tile.
			form.OnEvent(new EventObj { m_nCommand = EVENT_TYPE.PTZ_CONTROL, m_lstData = { new PtzCtrl { m_fPan = 180f, m_fTilt = 45f, m_fZoom = 1f } } });
			XTile.Tile tile = form.xScreen.GetTileFromCamUID(panoramaCam);
			Rectangle area = tile.m_rcPTZArea;
			Assert.Equal(new Point(tile.Width / 2, tile.Height / 2), new Point(area.X + area.Width / 2, area.Y + area.Height / 2));
			Assert.Equal(new Size(tile.Width / 4, tile.Height / 2), area.Size);
			// This box is centred on (W/4, H/3), so the mediator gives pan (W/4)·360/W = 90, tilt
			// (H/3)·90/H = 30 and zoom W/(4·40) = W/160. The ranges allow for integer rounding.
			form.NotifyPtz(new Rectangle(tile.Width / 4 - 20, tile.Height / 3 - 20, 40, 40));
			RequestObj request = Assert.Single(m_lstRequest);
			PtzCtrl ptzCtrl = (PtzCtrl)request.m_lstData[0];
			Assert.Equal(REQ_TYPE.CAMERA_CONTROL, request.m_nCommand);
			Assert.Equal(PTZ_ACTION.PTZ_CENTER, ptzCtrl.m_nAction);
			Assert.Equal(panoramaCam, ptzCtrl.Uuid);
			Assert.InRange(ptzCtrl.m_fPan, 89f, 91f);
			Assert.InRange(ptzCtrl.m_fTilt, 29f, 31f);
			Assert.Equal(tile.Width / 160f, ptzCtrl.m_fZoom, 3);
			form.OnEvent(new EventObj { m_nCommand = EVENT_TYPE.PTZ_CONTROL, m_lstData = { ptzCtrl } });
			// Pan 270 moves the centre to three quarters of the tile's width.
			form.OnEvent(new EventObj { m_nCommand = EVENT_TYPE.PTZ_CONTROL, m_lstData = { new PtzCtrl { m_fPan = 270f, m_fTilt = 45f, m_fZoom = 1f } } });
			area = tile.m_rcPTZArea;
			Assert.Equal(new Point(tile.Width * 3 / 4, tile.Height / 2), new Point(area.X + area.Width / 2, area.Y + area.Height / 2));
			m_lstRequest.Clear();
			// Closing must first stop PTZ polling on the panorama camera.
			form.Close();
			ptzCtrl = (PtzCtrl)m_lstRequest[0].m_lstData[0];
			Assert.Equal(PTZ_ACTION.PTZ_POLLING_STOP, ptzCtrl.m_nAction);
			Assert.Equal(panoramaCam, ptzCtrl.Uuid);
		}
	}
}
