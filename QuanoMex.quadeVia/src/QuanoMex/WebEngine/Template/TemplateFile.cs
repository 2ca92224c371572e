namespace QuanoMex.WebEngine.Template
{
    /// <summary>
    /// 模板文件
    /// </summary>
    public class TemplateFile
    {
        /// <summary>
        /// 模板文件的磁盘路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 生成的页面所继承的类
        /// </summary>
        public string CodeFileInherits { get; set; }
    }
}
