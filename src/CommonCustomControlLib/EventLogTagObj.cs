/*
 * Plain data holder for one event log entry as shown on a monitor, pairing a screen rectangle with
 * the entry's ids, confirmation details, device time and status text.
 */
using System;
using System.Drawing;
using CommonLib;

namespace CommonCustomControlLib.CustomControls.Event
{
	public class EventLogTagObj
	{
		public Rectangle MonitorRect;

		public Guid m_nUID;

		public int m_nLogUid;

		public string m_strUser;

		public DateTime DtConfirmTime;

		public string m_strConFirmDescription;

		public int m_DeviceTick;

		public int m_nType;

		public DateTime DtOccurrenceDeviceTime;

		public SYSTEM_TIME DeviceTime;

		public string m_strStatus;

		public string m_strKeyword;
	}
}
