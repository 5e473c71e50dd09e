/*
 * PTZ control message: a command, an action such as center or polling start and stop, and pan,
 * tilt and zoom values.
 */
namespace CommonLib.Control
{
	public enum PTZ_COMMAND
	{
		PTZ
	}

	public enum PTZ_ACTION
	{
		PTZ_CENTER,
		PTZ_POLLING_START,
		PTZ_POLLING_STOP
	}

	public class PtzCtrl : BaseObj
	{
		public PTZ_COMMAND m_nCommand;

		public PTZ_ACTION m_nAction;

		public float m_fPan;

		public float m_fTilt;

		public float m_fZoom;
	}
}
