namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 版块中的主题分类，ThreadCount为该版块中此分类的主题数
    /// </summary>
    public class ForumThreadCatalog : ThreadCatalog
    {
        /// <summary>
        /// 版块ID
        /// </summary>
        public int ForumID { get; set; }

        /// <summary>
        /// 在版块中的排序
        /// </summary>
        public int SortOrder { get; set; }
    }
}
