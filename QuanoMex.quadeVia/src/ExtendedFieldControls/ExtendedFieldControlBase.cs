namespace QuanoMex.quadeVia.ExtendedFieldControls
{
    /// <summary>
    /// 扩展字段控件的基类，ToString()输出控件
    /// </summary>
    public abstract class ExtendedFieldControlBase
    {
        /// <summary>
        /// 字段名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 字段值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 值的链接格式：{0}为字段名，{1}为HTML编码后的值
        /// </summary>
        public string FormatHref { get; set; }

        /// <summary>
        /// 输出方式
        /// </summary>
        public OutputType OutputType { get; set; }
    }
}
