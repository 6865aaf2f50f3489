/*
 * UI tests that seed dispatch jobs T01 to T04, start the application as Program.Start does, and
 * drive the list window by clicking its buttons. They then check the grid, footer, message boxes
 * and database. xUnit builds a new instance per test, so each test gets fresh windows and seed
 * rows from the constructor, and Dispose removes both. Clicks that open a dialog go through Modal,
 * which answers the dialog from a timer while the click blocks.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using RENRILIA.Base.WinMain;
using RENRILIA.Cargo.WinCargo;
using RENRILIA.Cargo.WinCargoAir;
using Xunit;

namespace RENRILIA.Cargo.WinPublic.Tests
{
	/// <summary>
	/// 每个作业一个测试：程序启动后的调度作业列表，点按钮，看结果.
	/// </summary>
	public class frmPublicJobListTests : IDisposable
	{
		private readonly frmMain main;
		private readonly frmPublicJobList list;

		public frmPublicJobListTests()
		{
			// REPLACE overwrites rows left with the same key by an earlier run; the rows are
			// inserted out of ID order, while the tests expect the list in T01, T02, T03 order.
			WebServicesLayer.ExecuteNonQuery("REPLACE INTO PublicJob VALUES ('T03','Finish','Air','EXP'),('T01','Normal','Sea','EXP'),('T04','Disable','Sea','EXP'),('T02','Normal','Air','IMP')");
			main = Program.Start();
			main.Show();
			list = (frmPublicJobList)main.MdiChildren.Single();
		}

		public void Dispose()
		{
			main.Close();
			// Also removes the formal jobs that the save test creates.
			WebServicesLayer.ExecuteNonQuery("DELETE FROM PublicJob WHERE PublicJobID LIKE 'T0%'; DELETE FROM Job WHERE PublicJobID LIKE 'T0%'");
		}

		private DataGridView Grid { get { return list.UGList.Controls.OfType<DataGridView>().Single(); } }
		/// <summary>
		/// The grid adds its caption label before its footer label, so the last Label is the
		/// footer.
		/// </summary>
		private string Footer { get { return list.UGList.Controls.OfType<Label>().Last().Text; } }
		private DataGridViewRow Row(string id) { return Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["PublicJobID"].Value == id); }
		/// <summary>
		/// Only T0 IDs are kept, so other rows in the database do not disturb the checks.
		/// </summary>
		private string[] TestIds() { return Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["PublicJobID"].Value).Where(id => id.StartsWith("T0")).ToArray(); }
		/// <summary>
		/// Making a cell current makes its row the grid's ActiveRow.
		/// </summary>
		private void Select(string id) { Grid.CurrentCell = Row(id).Cells[0]; }

		private static object Scalar(string sql)
		{
			using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["RENRILIACargo"].ConnectionString))
			{
				conn.Open();
				return new MySqlCommand(sql, conn).ExecuteScalar();
			}
		}

		/// <summary>
		/// 点按钮；弹出的模态窗口交给 act（没有 act 就关掉），返回提示框的文字.
		/// </summary>
		private static string Modal(Button button, Action<Form> act = null)
		{
			string text = null;
			// A Windows Forms timer ticks on the UI thread, so it still fires inside the modal
			// loop that PerformClick enters.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (box == null) return;
				timer.Stop();
				// Reads a non-public msgbox_text field when the dialog has one; other dialogs give
				// null.
				FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				text = field == null ? null : (string)field.GetValue(box);
				if (act != null) act(box); else box.Close();
			};
			timer.Start();
			// If no dialog opens, the click returns, the timer is stopped and the method returns
			// null.
			try { button.PerformClick(); }
			finally { timer.Stop(); }
			return text;
		}

		[Fact]
		public void OpenShowsJobsNotDeletedInOrderWithFinishGoldAndTotal()
		{
			// T04 is disabled and stays out of the list.
			Assert.Equal(new[] { "T01", "T02", "T03" }, TestIds());
			Assert.Equal(Color.Gold, Row("T03").DefaultCellStyle.BackColor);
			Assert.NotEqual(Color.Gold, Row("T01").DefaultCellStyle.BackColor);
			Assert.Equal("作业合计:" + Grid.Rows.Count, Footer);
			Assert.Equal("调度作业列表", list.UGList.Text);
			Assert.Equal(Color.Gold, list.ultraLabel1.BackColor);
		}

		[Fact]
		public void SearchShowsJobsNotSeaNarrowedByTypedCondition()
		{
			list.UBSearch.PerformClick();
			// A plain search with an empty scheme is expected to drop T01, the only visible Sea
			// job.
			Assert.Equal(new[] { "T02", "T03" }, TestIds());
			Assert.DoesNotContain(Grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["TransitTypeID"].Value == "Sea");
			list.UCQueryScheme.Text = "PublicJobID='T02'";
			list.UBSearch.PerformClick();
			Assert.Equal(1, Grid.Rows.Count);
			list.UCQueryScheme.Text = "PublicJobID='T01'";
			// T01 is a Sea job, so the typed condition matches nothing and a message box is
			// expected.
			Assert.Equal("没有查到相关的记录！", Modal(list.UBSearch));
		}

		[Fact]
		public void AdvanceSearchBuildsConditionAndListsMatches()
		{
			frmPublicJobListAdvanceSearch dialog = null;
			Modal((Button)list.Controls["UBAdvanceSearch"], f =>
			{
				dialog = (frmPublicJobListAdvanceSearch)f;
				dialog.txtPublicJobID.Text = "T0";
				dialog.cboTransitTypeID.SelectedItem = "Air";
				dialog.cboPublicStatusID.SelectedItem = "Normal";
				dialog.txtJobModeID.Text = "I'MP";
				dialog.UBOK.PerformClick();
			});
			// The quote in I'MP is doubled; no seeded job has that mode, so the list comes back
			// empty.
			Assert.Equal("1=1 AND PublicJobID LIKE '%T0%' AND TransitTypeID='Air' AND PublicStatusID='Normal' AND JobModeID='I''MP'", dialog.parm1);
			Assert.Empty(TestIds());
			Modal((Button)list.Controls["UBAdvanceSearch"], f => { ((frmPublicJobListAdvanceSearch)f).txtPublicJobID.Text = "T02"; ((frmPublicJobListAdvanceSearch)f).UBOK.PerformClick(); });
			Assert.Equal(new[] { "T02" }, TestIds());
			Modal((Button)list.Controls["UBAdvanceSearch"], f => ((frmPublicJobListAdvanceSearch)f).UBOK.PerformClick());
			// An all-empty dialog gives 1=1 and, unlike a plain search, brings back the Sea job
			// T01.
			Assert.Equal(new[] { "T01", "T02", "T03" }, TestIds());
		}

		[Fact]
		public void NewOnNormalJobOpensJobFormAndSaveAcceptsIt()
		{
			int total = Grid.Rows.Count;
			Select("T01");
			list.UBNew.PerformClick();
			frmJobMng sea = Application.OpenForms.OfType<frmJobMng>().Single();
			// IsType checks the exact type, so a Sea job must not open the air subclass.
			Assert.IsType<frmJobMng>(sea);
			Assert.Equal(("NP", "DD", "T01", "EXP"), (sea.mode, sea.parm1, sea.parm2, sea.jobModeIDTmp));
			sea.UBSave.PerformClick();
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM Job WHERE PublicJobID='T01' AND TransitTypeID='Sea' AND JobModeID='EXP'"));
			Assert.Equal("Finish", Row("T01").Cells["PublicStatusID"].Value);
			Assert.Equal(Color.Gold, Row("T01").DefaultCellStyle.BackColor);
			// The job stays in the list, now with status Finish, so the total is unchanged.
			Assert.Equal("作业合计:" + total, Footer);

			Select("T02");
			list.UBNew.PerformClick();
			frmJobMng air = Application.OpenForms.OfType<frmJobMng>().Single();
			Assert.IsType<frmJobAirMng>(air);
			air.Close();

			Select("T03");
			// A job with status Finish opens no job window and shows a message instead.
			Assert.Equal("该调度作业已经成正式作业！", Modal(list.UBNew));
			Assert.Empty(Application.OpenForms.OfType<frmJobMng>());

			Grid.CurrentCell = null;
			list.UBNew.PerformClick();
			Assert.Empty(Application.OpenForms.OfType<frmJobMng>());
		}

		[Fact]
		public void DeleteDisablesJobOnceOnly()
		{
			Select("T02");
			// The delete button is the one named UBRefresh.
			Assert.Equal("删除成功！", Modal(list.UBRefresh));
			Assert.Equal("Disable", Scalar("SELECT PublicStatusID FROM PublicJob WHERE PublicJobID='T02'"));
			// The second delete changes no row, so DisablePublicJob returns false and the failure
			// message is expected.
			Assert.Equal("删除失败！", Modal(list.UBRefresh));
			Grid.CurrentCell = null;
			// A message box here would block the test, so a click with no row selected is expected
			// to show none.
			list.UBRefresh.PerformClick();
		}

		[Fact]
		public void FailingHandlerLogsOperatorTextAndRethrows()
		{
			string count = "SELECT COUNT(*) FROM ExceptionLog WHERE text LIKE 'Operator:" + Environment.UserName + "%'";
			long before = (long)Scalar(count);
			list.UCQueryScheme.Text = "PublicJobID=";
			// An incomplete condition makes the database call fail; the error must reach the test,
			// and exactly one log row with the operator prefix must be added.
			Assert.ThrowsAny<MySqlException>(() => list.UBSearch.PerformClick());
			Assert.Equal(before + 1, (long)Scalar(count));
		}
	}
}
