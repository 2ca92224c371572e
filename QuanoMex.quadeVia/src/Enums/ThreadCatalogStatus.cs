/*
 * Implicit values: EnableAndMust 0, Enable 1, DisEnable 2, so EnableAndMust is the default.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 版块的主题分类状态
    /// </summary>
    public enum ThreadCatalogStatus
    {
        EnableAndMust,
        Enable,
        DisEnable
    }
}
