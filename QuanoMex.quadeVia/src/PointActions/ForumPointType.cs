/*
 * Used as the key into PointSettings.ForumPoints by ForumPointAction.GetPoint.
 */
namespace QuanoMex.quadeVia.PointActions
{
    /// <summary>
    /// 论坛中会改变积分的操作
    /// </summary>
    public enum ForumPointType
    {
        CreateThread,
        CreatePost,
        DeleteOwnPosts,
        DeleteAnyPosts
    }
}
