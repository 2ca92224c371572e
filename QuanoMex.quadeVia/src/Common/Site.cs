namespace QuanoMex.quadeVia.Common
{
    /// <summary>
    /// 站点的路径
    /// </summary>
    public class Site
    {
        /// <summary>
        /// 站点根目录的虚拟路径
        /// </summary>
        public const string Path = "~/";
    }
}
