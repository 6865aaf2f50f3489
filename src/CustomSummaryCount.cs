/*
 * Grid summary calculator that counts the rows whose cell in the given column holds something
 * other than null, DBNull or an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinGrid;

namespace RENRILIA.Base.WinMain
{
	/// <summary>
	/// 统计某列不为空的行数.
	/// </summary>
	public class CustomSummaryCount : ICustomSummaryCalculator
	{
		private string columnKey;

		public CustomSummaryCount(string columnKey)
		{
			this.columnKey = columnKey;
		}

		public object Calculate(IEnumerable<UltraGridRow> rows)
		{
			// For example, cell values "A", DBNull and "" give a count of 1.
			return rows.Count(row => Helper.GetDBString(row.Cells[columnKey].Value) != "");
		}
	}
}
