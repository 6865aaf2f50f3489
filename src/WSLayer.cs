/*
 * Cargo data calls built on WebServicesLayer: listing dispatch jobs through a stored procedure,
 * disabling one, and turning one into a formal job.
 */
using System.Data;
using RENRILIA.Base.WinMain;

namespace RENRILIA.Cargo.Base
{
	/// <summary>
	/// 货运模块的数据调用.
	/// </summary>
	public class WSLayer
	{
		private const string sp = "RENRILIACargo..GetFPublicJobList";

		public static DataSet PublicQueryJob(string queryFactor, string secuString)
		{
			// Each part is parenthesised so that an OR cannot widen the other part: "A OR B" with
			// "S" gives "(A OR B) AND (S)".
			if (queryFactor == "") queryFactor = "1=1";
			return WebServicesLayer.GetDataSetBySPCondition("(" + queryFactor + ") AND (" + secuString + ")", sp);
		}

		/// <summary>
		/// 删除调度作业，删除了返回 true.
		/// </summary>
		public static bool DisablePublicJob(string publicJobID)
		{
			// The status guard means a second call matches no row and returns false; an unknown ID
			// also returns false.
			return WebServicesLayer.ExecuteNonQuery("UPDATE PublicJob SET PublicStatusID='Disable' WHERE PublicJobID=@p0 AND PublicStatusID<>'Disable'", publicJobID) > 0;
		}

		/// <summary>
		/// 由调度作业生成正式作业，并把调度作业置为已接受.
		/// </summary>
		public static void SaveJobFromPublic(string publicJobID, string jobModeID)
		{
			// Both statements run in one transaction: TransitTypeID is copied from the dispatch
			// job, the mode comes from the caller, and the status becomes Finish.
			WebServicesLayer.ExecuteNonQuery(
				"INSERT INTO Job (PublicJobID, TransitTypeID, JobModeID) SELECT PublicJobID, TransitTypeID, @p1 FROM PublicJob WHERE PublicJobID=@p0;" +
				"UPDATE PublicJob SET PublicStatusID='Finish' WHERE PublicJobID=@p0", publicJobID, jobModeID);
		}
	}
}
