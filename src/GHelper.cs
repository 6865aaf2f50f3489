/*
 * Turns a database value into text, mapping null and DBNull to an empty string.
 */
using System;

namespace RENRILIA.Base.Common
{
	public class GHelper
	{
		/// <summary>
		/// 数据库的值转为字符串，空值为"".
		/// </summary>
		public static string GetDBString(object value)
		{
			return value == null || value == DBNull.Value ? "" : value.ToString();
		}
	}
}
