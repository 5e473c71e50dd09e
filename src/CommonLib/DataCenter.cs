/*
 * Holds the loaded configs and channels in two lists and answers lookups by type, parent or id
 * with linear scans.
 */
using System;
using System.Collections.Generic;
using CommonLib.Channels;

namespace CommonLib
{
	public class DataCenter
	{
		public List<BaseConfig> m_lstConfig = new List<BaseConfig>();

		public List<BaseUnit> m_lstChannel = new List<BaseUnit>();

		public List<BaseConfig> GetConfigList(CONFIGURATION_TYPE nConfigType)
		{
			return m_lstConfig.FindAll((BaseConfig config) => config.m_nConfigType == nConfigType);
		}

		/// <summary>
		/// Only Layout objects whose parent matches become nodes, in list order. When nothing
		/// matches, the result is an empty table, not null.
		/// </summary>
		public LayoutTable GetLayoutList(Guid nParentUID)
		{
			LayoutTable layoutTable = new LayoutTable();
			foreach (BaseConfig config in m_lstConfig)
			{
				if (config is Layout && config.ParentUuid == nParentUID)
				{
					layoutTable.List.Add(new LayoutTable.LayoutNode { m_Uuid = config.Uuid });
				}
			}
			return layoutTable;
		}

		public BaseConfig GetConfig(Guid nUID)
		{
			// Find returns the first config with this id, or null when there is none; GetChannel
			// below behaves the same.
			return m_lstConfig.Find((BaseConfig config) => config.Uuid == nUID);
		}

		public BaseUnit GetChannel(Guid nUID)
		{
			return m_lstChannel.Find((BaseUnit unit) => unit.Uuid == nUID);
		}

		/// <summary>
		/// Walks up from the channel through its parent ids until a unit has a permission other
		/// than NONE. Reaching an id that is not in the list returns NONE. Example: a camera with
		/// NONE under a recorder with LIVE gives LIVE.
		/// </summary>
		public USER_CAP FindParentUserPermission(Guid nUID)
		{
			for (BaseUnit unit = GetChannel(nUID); unit != null; unit = GetChannel(unit.ParentUuid))
			{
				if (unit.m_UserCap != USER_CAP.NONE)
				{
					return unit.m_UserCap;
				}
			}
			return USER_CAP.NONE;
		}
	}
}
