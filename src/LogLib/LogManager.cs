/*
 * Writes a trace line tagged with the level, the sub-type and the sender's class name. sender must
 * not be null, because its type name is read.
 */
using System.Diagnostics;

namespace LogLib
{
	public enum SUB_LOG_TYPE
	{
		EXOBJECT
	}

	public static class LogManager
	{
		public static void OutputDebugString(int nLevel, object sender, string strMessage, SUB_LOG_TYPE type)
		{
			Trace.WriteLine($"[{nLevel}][{type}][{sender.GetType().Name}] {strMessage}");
		}
	}
}
