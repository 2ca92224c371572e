/*
 * Numbered in declaration order from Success = 0 up to InvalidLogoUrlLength = 6.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 创建或更新主题分类的结果状态
    /// </summary>
    public enum CreateUpdateThreadCatalogStatus
    {
        Success = 0,
        UnknownError,
        InvalidThreadCatalogName,
        InvalidThreadCatalogNameLength,
        DuplicateCatalogName,
        InvalidLogoUrl,
        InvalidLogoUrlLength
    }
}
