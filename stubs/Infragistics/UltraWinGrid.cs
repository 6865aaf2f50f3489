// Stand-in for the Infragistics grid controls (UltraGrid, UltraCombo and their layout), which no registry serves:
// a DataGridView inside, with only the members that the project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum AllowColMoving { Default, WithinGroup }
    public enum AllowColSizing { Default, Synchronized }
    public enum CellClickAction { Default, RowSelect }
    public enum HeaderClickAction { Default, SortMulti }
    public enum ScrollStyle { Default, Immediate }
    public enum ViewStyleBand { Default, OutlookGroupBy }
    public enum SummaryType { Custom }
    public enum SummaryPosition { UseSummaryPositionColumn }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    public class InitializeLayoutEventArgs : EventArgs
    {
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public UltraGridRow Row { get; internal set; }
    }

    /// <summary>Computes a custom summary over the bound rows.</summary>
    public interface ICustomSummaryCalculator
    {
        object Calculate(IEnumerable<UltraGridRow> rows);
    }

    public class UltraGridCell
    {
        public object Value { get; internal set; }
    }

    public class UltraGridRow
    {
        public Dictionary<string, UltraGridCell> Cells { get; } = new Dictionary<string, UltraGridCell>();
        public Appearance Appearance { get; } = new Appearance();

        internal UltraGridRow(DataRowView row)
        {
            foreach (DataColumn column in row.DataView.Table.Columns)
                Cells[column.ColumnName] = new UltraGridCell { Value = row[column.ColumnName] };
        }
    }

    public class ColumnHeader
    {
        public string Caption { get; set; }
        public int VisiblePosition { get; set; }
    }

    public class UltraGridColumn
    {
        public UltraGridColumn(string key, int index) { Key = key; }
        public string Key { get; }
        public ColumnHeader Header { get; } = new ColumnHeader();
        public bool Hidden { get; set; }
        public int Width { get; set; }
    }

    public class ColumnsCollection : List<UltraGridColumn>
    {
        public void AddRange(object[] columns) { AddRange(columns.Cast<UltraGridColumn>()); }
        public bool Exists(string key) { return this.Any(c => c.Key == key); }
        public UltraGridColumn this[string key] { get { return this.First(c => c.Key == key); } }
    }

    public class SummarySettings
    {
        private string displayFormat = "{0}";
        internal UltraGridBand band;
        internal ICustomSummaryCalculator calculator;

        public string DisplayFormat
        {
            get { return displayFormat; }
            set { displayFormat = value; band.ShowSummaries(); }
        }
    }

    public class SummariesCollection : List<SummarySettings>
    {
        private readonly UltraGridBand band;
        internal SummariesCollection(UltraGridBand band) { this.band = band; }

        /// <summary>
        /// Type, column and position are ignored in this stub: all summaries share one footer line
        /// under the grid, joined by two spaces, whereas Infragistics shows each summary in a
        /// summary row under its column.
        /// </summary>
        public SummarySettings Add(SummaryType type, ICustomSummaryCalculator calculator, UltraGridColumn column, SummaryPosition position, UltraGridColumn positionColumn)
        {
            SummarySettings summary = new SummarySettings { band = band, calculator = calculator };
            Add(summary);
            band.ShowSummaries();
            return summary;
        }
    }

    public class UltraGridBand
    {
        internal UltraGrid grid;
        public UltraGridBand(string key, int parentIndex) { Summaries = new SummariesCollection(this); }
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
        public SummariesCollection Summaries { get; }
        internal void ShowSummaries() { if (grid != null) grid.ShowSummaries(); }
    }

    public class GroupByBox
    {
        public string Prompt { get; set; }
    }

    public class Override
    {
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public Appearance FixedCellAppearance { get; set; }
        public Color FixedCellSeparatorColor { get; set; }
        public Appearance FixedHeaderAppearance { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public Appearance RowAlternateAppearance { get; set; }
        public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }
        public Appearance SummaryValueAppearance { get; set; }
        public string NullText { get; set; }
    }

    public class UltraGridLayout
    {
        public List<UltraGridBand> Bands { get; } = new List<UltraGridBand>();
        public List<UltraGridBand> BandsSerializer { get { return Bands; } }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public Override Override { get; } = new Override();
        public ScrollStyle ScrollStyle { get; set; }
        public bool UseFixedHeaders { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    /// <summary>The grid: a caption over the rows, the summaries under them.</summary>
    public class UltraGrid : UserControl, ISupportInitialize
    {
        /// <summary>
        /// The view is read-only in this stub, whereas Infragistics grids allow cell editing by
        /// default.
        /// </summary>
        private readonly DataGridView view = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Label caption = new Label { Dock = DockStyle.Top, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label footer = new Label { Dock = DockStyle.Bottom };

        public UltraGrid()
        {
            Controls.Add(view);
            Controls.Add(caption);
            Controls.Add(footer);
        }

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;

        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public object DataSource { get; set; }
        public UltraGridRow ActiveRow { get { return view.CurrentRow == null ? null : (UltraGridRow)view.CurrentRow.Tag; } }

        public override string Text
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Shows the rows of the DataView in DataSource, in the view's order.</summary>
        public void DataBind()
        {
            // Only a DataView works here, since a DataTable or DataSet throws an invalid cast,
            // though Infragistics binds both; rows are copied, so later table changes appear only
            // after another DataBind.
            DataView data = (DataView)DataSource;
            Override settings = DisplayLayout.Override;
            // Only CellClickAction, AllowDelete and RowAlternateAppearance reach the view; the
            // other Override settings are stored with no effect, unlike in Infragistics.
            view.SelectionMode = settings.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            view.AllowUserToDeleteRows = settings.AllowDelete != DefaultableBoolean.False;
            if (settings.RowAlternateAppearance != null) view.AlternatingRowsDefaultCellStyle.BackColor = settings.RowAlternateAppearance.BackColor;
            view.Rows.Clear();
            view.Columns.Clear();
            if (DisplayLayout.Bands.Count == 0) DisplayLayout.Bands.Add(new UltraGridBand(data.Table.TableName, -1));
            UltraGridBand band = DisplayLayout.Bands[0];
            band.grid = this;
            band.Columns.Clear();
            foreach (DataColumn column in data.Table.Columns)
            {
                band.Columns.Add(new UltraGridColumn(column.ColumnName, column.Ordinal));
                view.Columns.Add(column.ColumnName, column.ColumnName);
            }
            if (InitializeLayout != null) InitializeLayout(this, new InitializeLayoutEventArgs());
            foreach (DataRowView item in data)
            {
                UltraGridRow row = new UltraGridRow(item);
                DataGridViewRow line = view.Rows[view.Rows.Add(item.Row.ItemArray)];
                line.Tag = row;
                if (InitializeRow != null) InitializeRow(this, new InitializeRowEventArgs { Row = row });
                line.DefaultCellStyle.BackColor = row.Appearance.BackColor;
            }
            ShowSummaries();
        }

        internal void ShowSummaries()
        {
            IEnumerable<UltraGridRow> rows = view.Rows.Cast<DataGridViewRow>().Select(line => (UltraGridRow)line.Tag);
            footer.Text = string.Join("  ", DisplayLayout.Bands.SelectMany(b => b.Summaries)
                .Select(s => string.Format(s.DisplayFormat, s.calculator.Calculate(rows))));
        }
    }

    /// <summary>The combo: an editable ComboBox.</summary>
    public class UltraCombo : ComboBox, ISupportInitialize
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public void BeginInit() { }
        public void EndInit() { }
    }
}
