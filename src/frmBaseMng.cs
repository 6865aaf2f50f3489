/*
 * Base edit window: callers fill mode, parm1 and parm2 before showing it, and subclasses raise
 * DataChanged with an ID after saving.
 */
using System.Windows.Forms;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 编辑窗体的基类.
	/// </summary>
	public class frmBaseMng : Form
	{
		public delegate void DataChangedEventHandler(string id);
		public event DataChangedEventHandler DataChanged;
		public string mode = "";
		public string parm1 = "";
		public string parm2 = "";

		protected void OnDataChanged(string id)
		{
			if (DataChanged != null) DataChanged(id);
		}
	}
}
