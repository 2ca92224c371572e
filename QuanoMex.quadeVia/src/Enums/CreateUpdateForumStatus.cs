/*
 * Success is pinned at 0 and each later member takes the next integer, so UnknownError is 1 and
 * ExistsNnusualForum ends at 17.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 创建或更新版块的结果状态
    /// </summary>
    public enum CreateUpdateForumStatus
    {
        Success = 0,
        UnknownError,
        InvalidCodeName,
        DuplicateCodeName,
        InvalidCodeNameLength,
        InvalidForumName,
        InvalidForumNameLength,
        InvalidDescription,
        InvalidLogoUrl,
        InvalidLogoUrlLength,
        InvalidThemeID,
        InvalidThemeIDLength,
        InvalidPassword,
        InvalidPasswordLength,
        ParentIDIsNotSelf,
        NotExists,
        InvalidParentID,
        ExistsNnusualForum
    }
}
