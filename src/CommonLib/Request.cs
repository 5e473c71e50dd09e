/*
 * Message objects passed between components: a request carrying command, sub-command, parameter,
 * node id, screen id and data list, an event carrying command, sub-command and data, and the
 * request callback delegate.
 */
using System.Collections.Generic;

namespace CommonLib
{
	public class RequestObj
	{
		public REQ_TYPE m_nCommand;

		public SUB_REQ_TYPE m_nSubCommand;

		public int m_nParam;

		public System.Guid m_nNodeUuid;

		public uint m_nScreenID;

		/// <summary>
		/// The list starts empty rather than null, so handlers can add to it or join it directly.
		/// </summary>
		public List<object> m_lstData = new List<object>();

		public RequestObj()
		{
		}

		public RequestObj(REQ_TYPE nCommand)
		{
			m_nCommand = nCommand;
		}

		public RequestObj(REQ_TYPE nCommand, SUB_REQ_TYPE nSubCommand)
		{
			m_nCommand = nCommand;
			m_nSubCommand = nSubCommand;
		}
	}

	public class EventObj
	{
		public EVENT_TYPE m_nCommand;

		public SUB_EVENT_TYPE m_nSubCommand;

		public List<object> m_lstData = new List<object>();
	}
}

namespace CommonLib.IManager
{
	/// <summary>
	/// The request is passed by ref, so a handler can replace it; the handler returns an int
	/// status.
	/// </summary>
	public delegate int DeleRequest(ref RequestObj ReqObj);
}
