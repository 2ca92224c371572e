/*
 * Hands each Operation unchanged to the shared LogDao instance's LogOperation; no filtering or
 * formatting happens here.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Logs
{
    /// <summary>
    /// 操作日志管理类
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// 记录一条操作日志
        /// </summary>
        public static void LogOperation(Operation operation)
        {
            DaoBase<LogDao>.Instance.LogOperation(operation);
        }
    }
}
