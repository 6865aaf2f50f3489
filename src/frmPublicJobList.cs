/*
 * Lists dispatch jobs in an Infragistics grid, lets the user turn a selected job into a sea or air
 * job, and keeps the list current. Loads come from three paths: LoadUGList (base query),
 * QueryByCondition (service query) and the advanced search dialog. Each path replaces the shared
 * publicJobData set, binds a view sorted by PublicJobID, and adds a per-band summary. RefreshJob
 * patches one row in that same set when a job form raises DataChanged, so a load must have run
 * before it is called.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using RENRILIA.Base.WinMain;

using RENRILIA.Cargo.Common.Data;
using System.Data ;
using RENRILIA.Cargo.Base ;

namespace RENRILIA.Cargo.WinPublic
{
	/// <summary>
	/// Summary description for frmPublicJobList.
	/// </summary>
	public class frmPublicJobList : RENRILIA.Base.WinMain.frmBaseList
	{
        protected Infragistics.Win.Misc.UltraButton UBAdvanceSearch;
        public Infragistics.Win.Misc.UltraButton UBRefresh;
        ///// <summary>
        ///// Required designer variable.
        ///// </summary>
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stored procedure name that every load and RefreshJob pass to GetDataSetBySPCondition.
		/// </summary>
		private string sp="RENRILIACargo..GetFPublicJobList";
		/// <summary>
		/// Holds the currently displayed data; each load replaces it, and RefreshJob edits its
		/// first table in place.
		/// </summary>
		private DataSet publicJobData=new PublicJobData();
		public frmPublicJobList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base class disposal
			// always runs afterward.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPublicJobList));
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjID", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjCatalogID", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjType", 2);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ParentID", 3);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjKey", 4);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjNameCN", 5);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjDesc", 6);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute1", 7);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute2", 8);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute3", 9);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute4", 10);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Attribute5", 11);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsFirstInGroupOfToolBar", 12);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsFirstInGroup", 13);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsInToolBar", 14);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ShortCut", 15);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SN", 16);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Memo", 17);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjNameEN", 18);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SecuObjNameBIG", 19);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.UBAdvanceSearch = new Infragistics.Win.Misc.UltraButton();
            this.UBRefresh = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.UGList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UCQueryScheme)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            // 
            // UGList
            // 
            resources.ApplyResources(ultraGridBand1, "ultraGridBand1");
            this.UGList.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.UGList.DisplayLayout.GroupByBox.Prompt = resources.GetString("UGList.DisplayLayout.GroupByBox.Prompt");
            this.UGList.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.UGList.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
            this.UGList.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.UGList.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.True;
            this.UGList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance1.BackColor = System.Drawing.Color.LightYellow;
            appearance1.ForeColor = System.Drawing.Color.Blue;
            this.UGList.DisplayLayout.Override.FixedCellAppearance = appearance1;
            this.UGList.DisplayLayout.Override.FixedCellSeparatorColor = System.Drawing.Color.Blue;
            appearance2.BackColor = System.Drawing.Color.LightYellow;
            appearance2.ForeColor = System.Drawing.Color.Blue;
            this.UGList.DisplayLayout.Override.FixedHeaderAppearance = appearance2;
            this.UGList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance3.BackColor = System.Drawing.Color.LightCyan;
            this.UGList.DisplayLayout.Override.RowAlternateAppearance = appearance3;
            this.UGList.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(appearance4, "appearance4");
            this.UGList.DisplayLayout.Override.SummaryValueAppearance = appearance4;
            this.UGList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.UGList.DisplayLayout.UseFixedHeaders = true;
            this.UGList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            resources.ApplyResources(this.UGList, "UGList");
            this.UGList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.UGList_InitializeLayout);
            this.UGList.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.UGList_InitializeRow);
            // 
            // UBSearch
            // 
            resources.ApplyResources(this.UBSearch, "UBSearch");
            // 
            // UBSet
            // 
            resources.ApplyResources(this.UBSet, "UBSet");
            // 
            // UBExport
            // 
            resources.ApplyResources(this.UBExport, "UBExport");
            // 
            // UBNew
            // 
            resources.ApplyResources(this.UBNew, "UBNew");
            this.UBNew.Click += new System.EventHandler(this.UBNew_Click);
            // 
            // UBModify
            // 
            resources.ApplyResources(this.UBModify, "UBModify");
            this.UBModify.Click += new System.EventHandler(this.UBModify_Click);
            // 
            // UBClose
            // 
            resources.ApplyResources(this.UBClose, "UBClose");
            // 
            // SecuObjID
            // 
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            // 
            // SecuObjCatalogID
            // 
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            // 
            // SecuObjType
            // 
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Hidden = true;
            // 
            // ParentID
            // 
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Hidden = true;
            // 
            // SecuObjKey
            // 
            ultraGridColumn5.Header.VisiblePosition = 4;
            ultraGridColumn5.Hidden = true;
            // 
            // SecuObjNameCN
            // 
            ultraGridColumn6.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn6.Header.VisiblePosition = 5;
            // 
            // SecuObjDesc
            // 
            ultraGridColumn7.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn7.Header.VisiblePosition = 8;
            ultraGridColumn7.Width = 250;
            // 
            // Attribute1
            // 
            ultraGridColumn8.Header.VisiblePosition = 9;
            ultraGridColumn8.Hidden = true;
            // 
            // Attribute2
            // 
            ultraGridColumn9.Header.VisiblePosition = 10;
            ultraGridColumn9.Hidden = true;
            // 
            // Attribute3
            // 
            ultraGridColumn10.Header.VisiblePosition = 11;
            ultraGridColumn10.Hidden = true;
            // 
            // Attribute4
            // 
            ultraGridColumn11.Header.VisiblePosition = 12;
            ultraGridColumn11.Hidden = true;
            // 
            // Attribute5
            // 
            ultraGridColumn12.Header.VisiblePosition = 13;
            ultraGridColumn12.Hidden = true;
            // 
            // IsFirstInGroupOfToolBar
            // 
            ultraGridColumn13.Header.VisiblePosition = 14;
            ultraGridColumn13.Hidden = true;
            // 
            // IsFirstInGroup
            // 
            ultraGridColumn14.Header.VisiblePosition = 15;
            ultraGridColumn14.Hidden = true;
            // 
            // IsInToolBar
            // 
            ultraGridColumn15.Header.VisiblePosition = 16;
            ultraGridColumn15.Hidden = true;
            // 
            // ShortCut
            // 
            ultraGridColumn16.Header.VisiblePosition = 17;
            ultraGridColumn16.Hidden = true;
            // 
            // SN
            // 
            ultraGridColumn17.Header.VisiblePosition = 18;
            ultraGridColumn17.Hidden = true;
            // 
            // Memo
            // 
            ultraGridColumn18.Header.VisiblePosition = 19;
            ultraGridColumn18.Hidden = true;
            // 
            // SecuObjNameEN
            // 
            ultraGridColumn19.Header.VisiblePosition = 6;
            // 
            // SecuObjNameBIG
            // 
            ultraGridColumn20.Header.VisiblePosition = 7;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20});
            resources.ApplyResources(ultraGridBand2, "ultraGridBand2");
            this.UCQueryScheme.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.UCQueryScheme.DisplayLayout.Override.NullText = resources.GetString("resource.NullText");
            resources.ApplyResources(this.UCQueryScheme, "UCQueryScheme");
            // 
            // UBAdvanceSearch
            // 
            resources.ApplyResources(this.UBAdvanceSearch, "UBAdvanceSearch");
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            this.UBAdvanceSearch.Appearance = appearance5;
            this.UBAdvanceSearch.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.UBAdvanceSearch.Name = "UBAdvanceSearch";
            this.UBAdvanceSearch.Click += new System.EventHandler(this.UBAdvanceSearch_Click);
            // 
            // UBRefresh
            // 
            resources.ApplyResources(this.UBRefresh, "UBRefresh");
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            appearance6.ImageAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.UBRefresh.Appearance = appearance6;
            this.UBRefresh.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.UBRefresh.Name = "UBRefresh";
            this.UBRefresh.Click += new System.EventHandler(this.UBRefresh_Click);
            // 
            // frmPublicJobList
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.UBRefresh);
            this.Controls.Add(this.UBAdvanceSearch);
            this.Name = "frmPublicJobList";
            this.Controls.SetChildIndex(this.UBModify, 0);
            this.Controls.SetChildIndex(this.ultraLabel1, 0);
            this.Controls.SetChildIndex(this.UGList, 0);
            this.Controls.SetChildIndex(this.UBSearch, 0);
            this.Controls.SetChildIndex(this.UBSet, 0);
            this.Controls.SetChildIndex(this.UBExport, 0);
            this.Controls.SetChildIndex(this.UBNew, 0);
            this.Controls.SetChildIndex(this.UBClose, 0);
            this.Controls.SetChildIndex(this.UCQueryScheme, 0);
            this.Controls.SetChildIndex(this.UBAdvanceSearch, 0);
            this.Controls.SetChildIndex(this.UBRefresh, 0);
            ((System.ComponentModel.ISupportInitialize)(this.UGList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UCQueryScheme)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        /// <summary>
        /// /初始化UGList
        /// </summary>
        protected override void InitUGList()
        {
            try
            {
                // Sets the grid caption, then passes a label and gold to the base InitRowColor,
                // the same gold that UGList_InitializeRow paints on Finish rows.
                UGList.Text = "调度作业列表";
                InitRowColor("已接受的作业", Color.Gold);
            }
            catch (Exception ex)
            {
                // Every handler in this form logs the exception with the operator id and then
                // rethrows it.
                RENRILIA.Base.WinMain.WebServicesLayer.ReportException("Operator:" + frmMain.operatorID + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 初始化空白的查看表格.
        /// </summary>
        protected override void LoadUGList(string queryString)
        {
            try
            {
                // Appending "1=1" keeps the condition non-empty and well formed: "" becomes "1=1",
                // and "X='a'" becomes "X='a' AND 1=1".
                if (queryString != "") queryString += " AND ";
                queryString += "1=1";
                this.publicJobData = WebServicesLayer.GetDataSetBySPCondition(queryString, sp);
                // A null result or a result with no tables shows a message and leaves the grid
                // unchanged. A table with zero rows still binds, giving an empty grid.
                if (publicJobData == null || publicJobData.Tables.Count == 0)
                {
                    Helper.MsgInformation("没找到符合条件的作业！");
                }
                else
                {
                    DataView dvTemp = new DataView();
                    dvTemp.Table = publicJobData.Tables[0];
                    // Sorting on PublicJobID requires the result to contain that column.
                    dvTemp.Sort = "PublicJobID";
                    this.UGList.DataSource = dvTemp;
                    this.UGList.DataBind();

                    //得到集装箱有效数统计行
                    CustomSummaryCount custSum = new CustomSummaryCount("PublicStatusID");

                    //设置layout报表分组级别别
                    foreach (UltraGridBand band in UGList.DisplayLayout.Bands)
                    {
                        // The summary is added only to bands that have none yet, so rebinding does
                        // not stack duplicates, and index 0 is the one just added. Only bands that
                        // have a PublicJobID column get it.
                        if (band.Summaries.Count == 0)
                        {
                            if (band.Columns.Exists("PublicJobID"))
                            {
                                band.Summaries.Add(SummaryType.Custom, custSum, band.Columns["PublicJobID"], SummaryPosition.UseSummaryPositionColumn, null);
                                band.Summaries[0].DisplayFormat = "作业合计:{0}";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RENRILIA.Base.WinMain.WebServicesLayer.ReportException("Operator:" + frmMain.operatorID + ex.ToString());
                throw ex;
            }
        }

		private void UBNew_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
            try
            {
                // Does nothing when no row is selected.
                if (UGList.ActiveRow == null) return;
                // Only rows whose PublicStatusID is "Normal" can be opened as a job; any other
                // status shows an information message instead.
                if (RENRILIA.Base.Common.GHelper.GetDBString(UGList.ActiveRow.Cells["PublicStatusID"].Value) == "Normal")
                {
                    string transitTypeID = RENRILIA.Base.Common.GHelper.GetDBString(UGList.ActiveRow.Cells["TransitTypeID"].Value);
                    string jobModeID = RENRILIA.Base.Common.GHelper.GetDBString(UGList.ActiveRow.Cells["JobModeID"].Value);
                    // TransitTypeID "Sea" opens the sea job form, and every other value opens the
                    // air job form. Both forms get the same settings: mode "NP", parm1 "DD" and
                    // the selected PublicJobID as parm2.
                    if (transitTypeID == "Sea")
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        RENRILIA.Cargo.WinCargo.frmJobMng frmJobMng = new RENRILIA.Cargo.WinCargo.frmJobMng();
                        // Wiring DataChanged to RefreshJob lets the job form refresh this list's
                        // row when it saves.
                        frmJobMng.DataChanged += new RENRILIA.Base.WinMain.frmBaseMng.DataChangedEventHandler(RefreshJob);

                        frmJobMng.MdiParent = this.MdiParent;
                        frmJobMng.jobModeIDTmp = jobModeID;
                        frmJobMng.mode = "NP";
                        frmJobMng.parm1 = "DD";
                        frmJobMng.parm2 = RENRILIA.Base.Common.GHelper.GetDBString(UGList.ActiveRow.Cells["PublicJobID"].Value);
                        // Show is non-modal, so the finally block restores the saved cursor as
                        // soon as the form opens.
                        frmJobMng.Show();
                    }
                    else
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        RENRILIA.Cargo.WinCargoAir.frmJobAirMng frmJobMng = new RENRILIA.Cargo.WinCargoAir.frmJobAirMng();
                        frmJobMng.DataChanged += new RENRILIA.Base.WinMain.frmBaseMng.DataChangedEventHandler(RefreshJob);

                        frmJobMng.MdiParent = this.MdiParent;
                        frmJobMng.jobModeIDTmp = jobModeID;
                        frmJobMng.mode = "NP";
                        frmJobMng.parm1 = "DD";
                        frmJobMng.parm2 = RENRILIA.Base.Common.GHelper.GetDBString(UGList.ActiveRow.Cells["PublicJobID"].Value);
                        frmJobMng.Show();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("该调度作业已经成正式作业！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                RENRILIA.Base.WinMain.WebServicesLayer.ReportException("Operator:" + frmMain.operatorID + ex.ToString());
                throw ex;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cursor;
            }
		}

		private void UGList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
		}

        protected override void QueryByCondition(string queryFactor)
        {
            try
            {
                // Copies secuString so the field itself is never changed by appending the transit
                // filter.
                string secuStringTmp = this.secuString;

                if (secuStringTmp != "") secuStringTmp += " AND ";
                // Excludes rows whose TransitTypeID is "Sea". With an empty secuString the filter
                // is just TransitTypeID<>'Sea'; otherwise it becomes "<secuString> AND
                // TransitTypeID<>'Sea'".
                secuStringTmp += "TransitTypeID<>'Sea'";

                DataSet ds = RENRILIA.Cargo.Base.WSLayer.PublicQueryJob(queryFactor, secuStringTmp);
                // Replaces publicJobData only when the first table has rows. Otherwise it shows a
                // message and the grid keeps its previous data.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    this.publicJobData = ds; DataView dvTemp = new DataView();
                    dvTemp.Table = publicJobData.Tables[0];
                    dvTemp.Sort = "PublicJobID";
                    this.UGList.DataSource = dvTemp;
                    this.UGList.DataBind();

                    //得到集装箱有效数统计行
                    CustomSummaryCount custSum = new CustomSummaryCount("PublicStatusID");

                    //设置layout报表分组级别别
                    foreach (UltraGridBand band in UGList.DisplayLayout.Bands)
                    {
                        if (band.Summaries.Count == 0)
                        {
                            if (band.Columns.Exists("PublicJobID"))
                            {
                                band.Summaries.Add(SummaryType.Custom, custSum, band.Columns["PublicJobID"], SummaryPosition.UseSummaryPositionColumn, null);
                                band.Summaries[0].DisplayFormat = "作业合计:{0}";
                            }
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("没有查到相关的记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                RENRILIA.Base.WinMain.WebServicesLayer.ReportException("Operator:" + frmMain.operatorID + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Overrides the base handler with an empty body, so the Modify button does nothing on this
        /// form.
        /// </summary>
        public override void UBModify_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Receives the job id from a job form's DataChanged event and reloads just that row
        /// instead of the whole list.
        /// </summary>
        public void RefreshJob(string id)
        {
            try
            {
                // Doubles single quotes for the DataTable filter syntax. A null id becomes "", and
                // "A'1" becomes "A''1", giving the filter PublicJobID='A''1'.
                string safeId = (id ?? "").Replace("'", "''");
                DataRow[] rows = publicJobData.Tables[0].Select("PublicJobID='" + safeId + "'");
                if (rows.Length > 0)
                {
                    // Marks the existing row deleted. The later AcceptChanges removes it for good,
                    // and the row imported next is committed as unchanged.
                    rows[0].Delete();
                }
                // Fetches the row again through the same stored procedure. If nothing comes back,
                // the row stays removed from the list.
                DataSet dsNew = WebServicesLayer.GetDataSetBySPCondition("PublicJobID='" + safeId + "'", sp);
                if (dsNew != null && dsNew.Tables[0].Rows.Count > 0)
                {
                    publicJobData.Tables[0].ImportRow(dsNew.Tables[0].Rows[0]);
                }
                publicJobData.AcceptChanges();
                // Rebinds a fresh sorted view so the grid shows the edited table. Bands already
                // carrying a summary are skipped below.
                DataView dvTemp = new DataView();
                dvTemp.Table = publicJobData.Tables[0];
                dvTemp.Sort = "PublicJobID";
                this.UGList.DataSource = dvTemp;
                this.UGList.DataBind();

                //得到集装箱有效数统计行
                CustomSummaryCount custSum = new CustomSummaryCount("PublicStatusID");

                //设置layout报表分组级别别
                foreach (UltraGridBand band in UGList.DisplayLayout.Bands)
                {
                    if (band.Summaries.Count == 0)
                    {
                        if (band.Columns.Exists("PublicJobID"))
                        {
                            band.Summaries.Add(SummaryType.Custom, custSum, band.Columns["PublicJobID"], SummaryPosition.UseSummaryPositionColumn, null);
                            band.Summaries[0].DisplayFormat = "作业合计:{0}";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RENRILIA.Base.WinMain.WebServicesLayer.ReportException("Operator:" + frmMain.operatorID + ex.ToString());
                throw ex;
            }
        }

        private void UGList_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                // Rows whose PublicStatusID is "Finish" get a gold background; other rows keep the
                // default appearance.
                string publicStatusID = RENRILIA.Base.WinMain.Helper.GetDBString(e.Row.Cells["PublicStatusID"].Value);

                if (publicStatusID == "Finish")
                {
                    e.Row.Appearance.BackColor = System.Drawing.Color.Gold;
                    return;
                }
            }
            catch (Exception ex)
            {
                RENRILIA.Base.WinMain.WebServicesLayer.ReportException("Operator:" + frmMain.operatorID + ex.ToString());
                throw ex;
            }
        }

        private void UBAdvanceSearch_Click(object sender, EventArgs e)
        {
            // The query only runs if the dialog closes with OK; its parm1 supplies the condition.
            frmPublicJobListAdvanceSearch frm = new frmPublicJobListAdvanceSearch();
            if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
            {
                string queryFactorTemp = RENRILIA.Base.Common.GHelper.GetDBString(frm.parm1);

                string secuStringTmp = this.secuString;

                if (secuStringTmp != "") secuStringTmp += " AND ";
                secuStringTmp += "1=1";

                // The security filter is wrapped in parentheses so its own AND/OR terms stay
                // grouped. For example, parm1 "A" with an empty secuString gives "A AND (1=1)".
                queryFactorTemp = queryFactorTemp + " AND (" + secuStringTmp + ")";

                // Unlike LoadUGList, this path binds the result directly without a null or
                // table-count check.
                this.publicJobData = RENRILIA.Base.WinMain.WebServicesLayer.GetDataSetBySPCondition(queryFactorTemp, sp);

                DataView dvTemp = new DataView();
                dvTemp.Table = publicJobData.Tables[0];
                dvTemp.Sort = "PublicJobID";
                this.UGList.DataSource = dvTemp;
                this.UGList.DataBind();

                //得到集装箱有效数统计行
                CustomSummaryCount custSum = new CustomSummaryCount("PublicStatusID");

                //设置layout报表分组级别别
                foreach (UltraGridBand band in UGList.DisplayLayout.Bands)
                {
                    if (band.Summaries.Count == 0)
                    {
                        if (band.Columns.Exists("PublicJobID"))
                        {
                            band.Summaries.Add(SummaryType.Custom, custSum, band.Columns["PublicJobID"], SummaryPosition.UseSummaryPositionColumn, null);
                            band.Summaries[0].DisplayFormat = "作业合计:{0}";
                        }
                    }
                }
            }
        }

        private void UBRefresh_Click(object sender, EventArgs e)
        {
            // Needs a selected row with a non-empty PublicJobID. It calls DisablePublicJob and
            // reports success or failure in a message box, but does not reload the grid.
            if (UGList.ActiveRow == null) return;
            string publicJobID = RENRILIA.Base.Common.GHelper.GetDBString(UGList.ActiveRow.Cells["PublicJobID"].Value);
            if (publicJobID != "")
            {
                if (RENRILIA.Cargo.Base.WSLayer.DisablePublicJob(publicJobID))
                {
                    RENRILIA.Base.WinMain.Helper.MsgInformation("删除成功！");
                }
                else
                {
                    RENRILIA.Base.WinMain.Helper.MsgInformation("删除失败！");
                }
            }
        }
	}
}
