/*
 * Starts the application with the main MDI window holding the dispatch job list, with the operator
 * taken from the Windows user name.
 */
using System;
using System.Windows.Forms;
using RENRILIA.Base.WinMain;

namespace RENRILIA.Cargo.WinPublic
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(Start());
		}

		/// <summary>
		/// 登录不在此重建：操作员为本机用户；主窗体中打开调度作业列表.
		/// </summary>
		public static frmMain Start()
		{
			// Set before any form is created, so that forms reading the static ID, such as when
			// logging errors, see it.
			frmMain.operatorID = Environment.UserName;
			frmMain main = new frmMain();
			frmPublicJobList list = new frmPublicJobList();
			list.MdiParent = main;
			list.Show();
			// Returned without running it, so tests can build the same windows without
			// Application.Run.
			return main;
		}
	}
}
