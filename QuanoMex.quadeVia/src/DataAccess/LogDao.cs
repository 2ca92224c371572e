using QuanoMex.quadeVia.Logs;

namespace QuanoMex.quadeVia.DataAccess
{
    /// <summary>
    /// 操作日志数据访问类
    /// </summary>
    public abstract class LogDao : DaoBase<LogDao>
    {
        /// <summary>
        /// 保存一条操作日志（操作者、IP、对象ID、类型名称、日志内容和当前时间）
        /// </summary>
        public abstract void LogOperation(Operation operation);
    }
}
