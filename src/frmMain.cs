/*
 * Main MDI container window; its static operatorID is shared by all forms and set at startup.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 主窗体.
	/// </summary>
	public class frmMain : Form
	{
		public static string operatorID = "";

		public frmMain()
		{
			this.IsMdiContainer = true;
			this.Text = "货运代理系统";
			this.ClientSize = new Size(1024, 640);
		}
	}
}
