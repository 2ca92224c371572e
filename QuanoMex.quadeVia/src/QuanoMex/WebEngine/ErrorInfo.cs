namespace QuanoMex.WebEngine
{
    /// <summary>
    /// 错误信息的基类
    /// </summary>
    public abstract class ErrorInfo
    {
        public ErrorInfo()
        {
        }

        /// <summary>
        /// 出错的目标，例如表单项的名称
        /// </summary>
        public ErrorInfo(string target)
        {
            TargetName = target;
        }

        /// <summary>
        /// 出错的目标名称，没有目标时为null
        /// </summary>
        public string TargetName { get; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public abstract string Message { get; }
    }
}
