/*
 * Singleton text table that maps string ids to localized text loaded from Language/<name>.txt
 * beside the executable.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CommonLib
{
	public class Language
	{
		private static Language m_Instance;

		private Dictionary<string, string> m_dicText = new Dictionary<string, string>();

		public static Language GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new Language();
				m_Instance.SetLanguage("English");
			}
			return m_Instance;
		}

		public string GetText(string strID)
		{
			string strText;
			// An unknown id comes back unchanged, so a missing entry shows the id itself.
			return m_dicText.TryGetValue(strID, out strText) ? strText : strID;
		}

		public void SetLanguage(string strName)
		{
			m_dicText.Clear();
			foreach (string strLine in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", strName + ".txt")))
			{
				// A line needs a key before '='. Lines without '=', or starting with it, are
				// skipped, and a later duplicate key overwrites an earlier one. The value is
				// everything after the first '=', so 'A=b=c' maps A to 'b=c'.
				int nPos = strLine.IndexOf('=');
				if (nPos > 0)
				{
					m_dicText[strLine.Substring(0, nPos)] = strLine.Substring(nPos + 1);
				}
			}
		}
	}
}
