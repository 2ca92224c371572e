namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 主题分类
    /// </summary>
    public class ThreadCatalog
    {
        /// <summary>
        /// 主题分类ID
        /// </summary>
        public int ThreadCatalogID { get; set; }

        /// <summary>
        /// 主题分类名称
        /// </summary>
        public string ThreadCatalogName { get; set; }

        /// <summary>
        /// 图标地址
        /// </summary>
        public string LogoUrl { get; set; }

        /// <summary>
        /// 该分类下的主题数
        /// </summary>
        public int ThreadCount { get; set; }
    }
}
