/*
 * Job window that turns dispatch job parm2 into a formal job with mode jobModeIDTmp, raises
 * DataChanged and then closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RENRILIA.Base.WinMain;

namespace RENRILIA.Cargo.WinCargo
{
	/// <summary>
	/// 海运作业：由调度作业 parm2 生成正式作业.
	/// </summary>
	public class frmJobMng : RENRILIA.Base.WinMain.frmBaseMng
	{
		public string jobModeIDTmp = "";
		protected Label lblJob;
		public Button UBSave;

		public frmJobMng()
		{
			this.lblJob = new Label();
			this.lblJob.Bounds = new Rectangle(12, 12, 300, 40);
			this.UBSave = new Button();
			this.UBSave.Text = "保存";
			this.UBSave.Bounds = new Rectangle(12, 60, 75, 26);
			this.UBSave.Click += new System.EventHandler(this.UBSave_Click);
			this.Controls.Add(this.lblJob);
			this.Controls.Add(this.UBSave);
			this.ClientSize = new Size(330, 100);
			this.Text = "海运作业";
		}

		protected override void OnLoad(EventArgs e)
		{
			// Built on load, so parm2 and jobModeIDTmp must be set before the form is shown.
			lblJob.Text = "调度作业：" + parm2 + "\n作业方式：" + jobModeIDTmp;
			base.OnLoad(e);
		}

		private void UBSave_Click(object sender, EventArgs e)
		{
			try
			{
				RENRILIA.Cargo.Base.WSLayer.SaveJobFromPublic(parm2, jobModeIDTmp);
				// Raised before Close, while the form still exists; a failed save skips both steps
				// and leaves the window open.
				OnDataChanged(parm2);
				Close();
			}
			catch (Exception ex)
			{
				// Logs "Operator:" followed by the ID, with the exception text appended directly
				// after it, then rethrows to the caller.
				WebServicesLayer.ReportException("Operator:" + frmMain.operatorID + ex.ToString());
				throw ex;
			}
		}
	}
}
