namespace QuanoMex.quadeVia.Logs
{
    /// <summary>
    /// 操作日志的基类
    /// </summary>
    public abstract class Operation
    {
        public Operation(int operatorID, string operatorName, string operatorIP, int targetID)
        {
            OperatorID = operatorID;
            OperatorName = operatorName;
            OperatorIP = operatorIP;
            TargetID = targetID;
        }

        /// <summary>
        /// 操作者ID
        /// </summary>
        public int OperatorID { get; }

        /// <summary>
        /// 操作者名称
        /// </summary>
        public string OperatorName { get; }

        /// <summary>
        /// 操作者IP
        /// </summary>
        public string OperatorIP { get; }

        /// <summary>
        /// 操作对象的ID
        /// </summary>
        public int TargetID { get; }

        /// <summary>
        /// 操作类型名称
        /// </summary>
        public abstract string TypeName { get; }

        /// <summary>
        /// 日志内容
        /// </summary>
        public abstract string Message { get; }
    }
}
