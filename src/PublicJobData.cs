/*
 * Dataset with one table, PublicJob, holding four columns; Columns.Add with only a name makes each
 * one a string column.
 */
using System.Data;

namespace RENRILIA.Cargo.Common.Data
{
	/// <summary>
	/// 调度作业数据集.
	/// </summary>
	public class PublicJobData : DataSet
	{
		public PublicJobData()
		{
			DataTable table = this.Tables.Add("PublicJob");
			foreach (string column in new string[] { "PublicJobID", "PublicStatusID", "TransitTypeID", "JobModeID" })
				table.Columns.Add(column);
		}
	}
}
