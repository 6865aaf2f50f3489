/*
 * Advanced search dialog for dispatch jobs: clicking OK turns four inputs into a SQL condition in
 * parm1 and closes the dialog with OK. Inputs left empty add nothing, so an all-empty dialog gives
 * 1=1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RENRILIA.Cargo.WinPublic
{
	/// <summary>
	/// 调度作业高级查询：确定后 parm1 为查询条件.
	/// </summary>
	public class frmPublicJobListAdvanceSearch : Form
	{
		/// <summary>
		/// Stays 1=1 until OK is clicked, so cancelling the first search still leaves a condition
		/// that matches every row.
		/// </summary>
		public string parm1 = "1=1";
		public TextBox txtPublicJobID;
		public ComboBox cboTransitTypeID;
		public ComboBox cboPublicStatusID;
		public TextBox txtJobModeID;
		public Button UBOK;
		public Button UBCancel;

		public frmPublicJobListAdvanceSearch()
		{
			this.txtPublicJobID = (TextBox)AddInput("调度作业号", new TextBox(), 0);
			this.cboTransitTypeID = (ComboBox)AddInput("运输方式", NewList("Sea", "Air"), 1);
			this.cboPublicStatusID = (ComboBox)AddInput("状态", NewList("Normal", "Finish"), 2);
			this.txtJobModeID = (TextBox)AddInput("作业方式", new TextBox(), 3);
			this.UBOK = new Button();
			this.UBOK.Text = "确定";
			this.UBOK.Bounds = new Rectangle(100, 130, 75, 26);
			this.UBOK.Click += new System.EventHandler(this.UBOK_Click);
			this.UBCancel = new Button();
			this.UBCancel.Text = "取消";
			this.UBCancel.Bounds = new Rectangle(185, 130, 75, 26);
			this.UBCancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(this.UBOK);
			this.Controls.Add(this.UBCancel);
			this.AcceptButton = this.UBOK;
			this.CancelButton = this.UBCancel;
			this.ClientSize = new Size(280, 170);
			this.Text = "高级查询";
		}

		private Control AddInput(string text, Control input, int row)
		{
			Label label = new Label();
			label.Text = text;
			// Row r puts its label at y 15+28r and its input three pixels higher; row 3 ends at y
			// 120, above the buttons at y 130.
			label.Bounds = new Rectangle(12, 15 + 28 * row, 80, 20);
			input.Bounds = new Rectangle(100, 12 + 28 * row, 160, 24);
			this.Controls.Add(label);
			this.Controls.Add(input);
			return input;
		}

		private static ComboBox NewList(params string[] items)
		{
			ComboBox list = new ComboBox();
			list.DropDownStyle = ComboBoxStyle.DropDownList;
			// The blank first item lets the user clear the filter; choosing it adds no condition.
			list.Items.Add("");
			list.Items.AddRange(items);
			return list;
		}

		private void UBOK_Click(object sender, EventArgs e)
		{
			// The job ID is matched anywhere inside the ID, so "T0" matches T01; the other three
			// fields must match exactly.
			parm1 = "1=1" + Condition("PublicJobID LIKE '%{0}%'", txtPublicJobID.Text)
				+ Condition("TransitTypeID='{0}'", cboTransitTypeID.Text)
				+ Condition("PublicStatusID='{0}'", cboPublicStatusID.Text)
				+ Condition("JobModeID='{0}'", txtJobModeID.Text);
			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}

		private static string Condition(string format, string value)
		{
			// Quotes are doubled, and the value is a format argument, so braces in it pass
			// through: "I'MP" gives " AND JobModeID='I''MP'".
			return value == "" ? "" : " AND " + string.Format(format, value.Replace("'", "''"));
		}
	}
}
