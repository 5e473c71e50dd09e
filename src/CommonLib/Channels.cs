/*
 * Channel types: a base unit carrying a channel kind and a user permission, a camera that marks
 * itself CAMERA, and a recorder with a time zone.
 */
namespace CommonLib.Channels
{
	public enum CHANNEL_TYPE
	{
		DEVICE,
		CAMERA
	}

	public class BaseUnit : BaseObj
	{
		public CHANNEL_TYPE ChannelType;

		public USER_CAP m_UserCap;
	}

	public class Camera : BaseUnit
	{
		public Camera()
		{
			ChannelType = CHANNEL_TYPE.CAMERA;
		}
	}

	public class Recorder : BaseUnit
	{
		public TimeZoneInfo2 m_TimeZone;
	}
}
