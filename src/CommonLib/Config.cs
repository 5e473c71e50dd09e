/*
 * Configuration objects: each item has its own id and a parent id, configs add a type tag, and a
 * layout lists camera ids plus panorama info. LayoutTable is a list of layout ids.
 */
using System;
using System.Collections.Generic;

namespace CommonLib
{
	public class BaseObj
	{
		public Guid Uuid;

		public Guid ParentUuid;
	}

	public class BaseConfig : BaseObj
	{
		public CONFIGURATION_TYPE m_nConfigType;
	}

	public class PanoramaInfo
	{
		public Guid m_nPanoramaCamGUID;
	}

	public class Layout : BaseConfig
	{
		public Guid[] m_lstCamGUID = new Guid[0];

		public PanoramaInfo m_PanoramaInfo = new PanoramaInfo();
	}

	public class LayoutTable
	{
		public class LayoutNode
		{
			public Guid m_Uuid;
		}

		public List<LayoutNode> List = new List<LayoutNode>();
	}

	public class UserGroup
	{
	}
}
