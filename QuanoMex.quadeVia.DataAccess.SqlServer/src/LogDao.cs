/*
 * Writes one operation log entry as a row of bx_OperationLogs. Each field of the Operation becomes
 * a typed SQL parameter on a SqlQuery, which opens its connection when executed and closes it when
 * disposed.
 */
using System;
using System.Data;
using QuanoMex.quadeVia.Logs;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// 操作日志数据访问类。
	/// </summary>
	class LogDao : DataAccess.LogDao
	{
		/// <summary>
		/// 保存一条操作日志
		/// </summary>
		/// <param name="operation"></param>
		public override void LogOperation(Operation operation)
		{
			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = @"INSERT INTO [bx_OperationLogs]([OperatorID],[OperatorName],[OperatorIP],[TargetID],[OperationType],[Message],[CreateDate])
VALUES(@OperatorID,@OperatorName,@OperatorIP,@TargetID,@OperationType,@Message,@CreateDate);";
				query.CreateParameter<int>("@OperatorID", operation.OperatorID, SqlDbType.Int);
				query.CreateParameter<string>("@OperatorName", operation.OperatorName, SqlDbType.NVarChar, 50);
				query.CreateParameter<string>("@OperatorIP", operation.OperatorIP, SqlDbType.VarChar, 50);
				query.CreateParameter<int>("@TargetID", operation.TargetID, SqlDbType.Int);
				query.CreateParameter<string>("@OperationType", operation.TypeName, SqlDbType.NVarChar, 100);
				query.CreateParameter<string>("@Message", operation.Message, SqlDbType.NText);
				// The stored date is the clock reading at insert time from DateTimeUtil.Now, not a
				// value carried by the Operation.
				query.CreateParameter<DateTime>("@CreateDate", DateTimeUtil.Now, SqlDbType.DateTime);
				// Runs the insert at once and discards the affected row count.
				query.ExecuteNonQuery();
			}
		}
	}
}
