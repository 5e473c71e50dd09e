/*
 * Shared enum values for permissions, request and event commands with their sub-commands, screen
 * and manager kinds, service status, config type and confirm status.
 */
using System;

namespace CommonLib
{
	/// <summary>
	/// USER_CAP is a flag set. NONE (0) means no permission, and DataCenter reads it as unset.
	/// </summary>
	[Flags]
	public enum USER_CAP
	{
		NONE = 0,
		LIVE = 1
	}

	public enum REQ_TYPE
	{
		CAMERA_CONTROL,
		DELETE_WINDOW,
		GOTO_EVENT_VIEWER,
		INSTANT_PLAY_EVENT_VIEWER,
		VIDEO_WALL_STATUS
	}

	public enum SUB_REQ_TYPE
	{
		NONE,
		MULTI_MONITOR
	}

	public enum EVENT_TYPE
	{
		LANG_CHANGED,
		PLAY_CHANGED,
		PTZ_CONTROL,
		ALARM_IN
	}

	public enum SUB_EVENT_TYPE
	{
		NONE,
		PLAY_CHANGED_CLOSE_ALL
	}

	public enum SCREEN_TYPE
	{
		MULTI_MONITOR
	}

	public enum MAN_TYPE
	{
		MULTI_MON
	}

	public enum SERVICE_STATUS
	{
		USABLE,
		UNUSABLE
	}

	public enum CONFIGURATION_TYPE
	{
		Integration,
		Layout
	}

	public enum CONFIRM_STATUS
	{
		NEW,
		CONFIRMED,
		LOG
	}
}
