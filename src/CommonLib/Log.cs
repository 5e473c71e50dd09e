/*
 * Log record fields, a wrapper that finds a system time zone from its id, and a date-time struct
 * with a daylight-saving flag.
 */
using System;

namespace CommonLib
{
	public class Log : BaseObj
	{
		public int m_nLogID;

		public string m_strUser;

		public DateTime m_tConfirmTime;

		public string m_strDescription;

		public int m_nDeviceTime;

		public int m_nType;

		public CONFIRM_STATUS m_nStatus;

		public string m_strKeyword;
	}

	public class TimeZoneInfo2
	{
		public string m_strTimeZoneID;

		public TimeZoneInfo GetTimeZoneInfo()
		{
			// The zone is looked up again on each call, and an unknown id makes
			// FindSystemTimeZoneById throw TimeZoneNotFoundException.
			return TimeZoneInfo.FindSystemTimeZoneById(m_strTimeZoneID);
		}

		public bool IsDaylightSavingTime(DateTime dateTime)
		{
			return GetTimeZoneInfo().IsDaylightSavingTime(dateTime);
		}
	}

	public struct SYSTEM_TIME
	{
		public int year;

		public int month;

		public int day;

		public int hour;

		public int minute;

		public int second;

		public int milliseconds;

		public int bDST;

		/// <summary>
		/// The constructor always leaves bDST at 0; only a later assignment to the field changes
		/// it.
		/// </summary>
		public SYSTEM_TIME(int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond, int nMilliseconds)
		{
			year = nYear;
			month = nMonth;
			day = nDay;
			hour = nHour;
			minute = nMinute;
			second = nSecond;
			milliseconds = nMilliseconds;
			bDST = 0;
		}
	}
}
