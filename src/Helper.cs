/*
 * Static helpers for the WinMain forms: an information box with only an OK button and the caption
 * 提示, and GHelper's conversion of database values to text.
 */
using System.Windows.Forms;

namespace RENRILIA.Base.WinMain
{
	public class Helper
	{
		public static void MsgInformation(string text)
		{
			MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static string GetDBString(object value)
		{
			return RENRILIA.Base.Common.GHelper.GetDBString(value);
		}
	}
}
