/*
 * Shows a plain message box with the given text and returns the button the user chose.
 */
using System.Windows.Forms;

namespace CommonMessageForms
{
	public static class CommonFuncLib
	{
		public static DialogResult ShowMessageForXscreen(string strMessage)
		{
			return MessageBox.Show(strMessage);
		}
	}
}
