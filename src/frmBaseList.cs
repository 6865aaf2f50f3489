/*
 * Base list window with a query-scheme combo, a row of buttons, a colour legend label and a grid.
 * On load it calls InitUGList and then LoadUGList with the data-permission condition, and Search
 * passes the combo's typed text to QueryByCondition. Subclasses override these empty hooks to fill
 * and filter the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 列表窗体的基类：查询条件、按钮、图例和列表.
	/// </summary>
	public class frmBaseList : Form
	{
		public UltraLabel ultraLabel1;
		public UltraGrid UGList;
		public UltraCombo UCQueryScheme;
		public UltraButton UBSearch;
		public UltraButton UBSet;
		public UltraButton UBExport;
		public UltraButton UBNew;
		public UltraButton UBModify;
		public UltraButton UBClose;
		/// <summary>
		/// 操作员的数据权限条件.
		/// </summary>
		protected string secuString = "";

		public frmBaseList()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.ultraLabel1 = new UltraLabel();
			this.UGList = new UltraGrid();
			this.UCQueryScheme = new UltraCombo();
			this.UBSearch = NewButton("UBSearch", "查询", 0);
			this.UBSet = NewButton("UBSet", "设置", 1);
			this.UBExport = NewButton("UBExport", "导出", 2);
			this.UBNew = NewButton("UBNew", "新建", 3);
			this.UBModify = NewButton("UBModify", "修改", 4);
			this.UBClose = NewButton("UBClose", "关闭", 5);
			this.UCQueryScheme.Name = "UCQueryScheme";
			this.UCQueryScheme.Bounds = new Rectangle(8, 10, 200, 24);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Bounds = new Rectangle(880, 12, 110, 20);
			this.ultraLabel1.TextAlign = ContentAlignment.MiddleCenter;
			this.UGList.Name = "UGList";
			this.UGList.Bounds = new Rectangle(0, 42, 1000, 518);
			this.UGList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.UBSearch.Click += new System.EventHandler(this.UBSearch_Click);
			this.UBModify.Click += new System.EventHandler(this.UBModify_Click);
			this.UBClose.Click += new System.EventHandler(this.UBClose_Click);
			this.ClientSize = new Size(1000, 560);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.UGList);
			this.Controls.Add(this.UCQueryScheme);
			this.Load += new System.EventHandler(this.frmBaseList_Load);
		}

		private UltraButton NewButton(string name, string text, int index)
		{
			UltraButton button = new UltraButton();
			button.Name = name;
			button.Text = text;
			// Buttons sit 80 pixels apart, starting to the right of the 200-pixel combo: index 0
			// at x 216, index 5 at x 616.
			button.Bounds = new Rectangle(216 + 80 * index, 8, 75, 26);
			this.Controls.Add(button);
			return button;
		}

		private void frmBaseList_Load(object sender, EventArgs e)
		{
			InitUGList();
			// The grid is set up before rows are loaded, and secuString is read only here, so a
			// subclass has to set it before the form loads.
			LoadUGList(secuString);
		}

		private void UBSearch_Click(object sender, EventArgs e)
		{
			QueryByCondition(UCQueryScheme.Text);
		}

		private void UBClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected virtual void InitUGList()
		{
		}

		protected virtual void LoadUGList(string queryString)
		{
		}

		protected virtual void QueryByCondition(string queryFactor)
		{
		}

		public virtual void UBModify_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 颜色图例：在该颜色上显示说明.
		/// </summary>
		protected void InitRowColor(string text, Color color)
		{
			// The legend is a single label, so each call replaces the previous text and colour.
			ultraLabel1.Text = text;
			ultraLabel1.BackColor = color;
		}
	}
}
