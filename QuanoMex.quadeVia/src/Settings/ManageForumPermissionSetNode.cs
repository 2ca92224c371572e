/*
 * Answers management-permission questions for a forum. Every Can overload and
 * HasPermissionForSomeone returns the same answer: whether the user ID is in the administrator
 * list of the shared AllSettings. The action, target-user and last-editor arguments do not change
 * the result.
 */
namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 一个版块的管理权限，版块的管理者为管理员
    /// </summary>
    public class ManageForumPermissionSetNode
    {
        /// <summary>
        /// 管理操作
        /// </summary>
        public enum Action
        {
            ApprovePosts
        }

        /// <summary>
        /// 对其他用户的帖子进行的管理操作
        /// </summary>
        public enum ActionWithTarget
        {
            UpdatePosts,
            UpdateThreads,
            DeletePosts,
            RecycleThreads
        }

        /// <summary>
        /// 指定用户是否可以进行此管理操作
        /// </summary>
        public bool Can(int userID, Action action)
        {
            return IsManager(userID);
        }

        /// <summary>
        /// 指定用户是否可以对目标用户的帖子进行此管理操作
        /// </summary>
        public bool Can(int userID, ActionWithTarget action, int targetUserID)
        {
            return IsManager(userID);
        }

        /// <summary>
        /// 指定用户是否可以对目标用户（或最后编辑者）的帖子进行此管理操作
        /// </summary>
        public bool Can(int userID, ActionWithTarget action, int targetUserID, int lastEditorID)
        {
            return IsManager(userID);
        }

        /// <summary>
        /// 指定用户是否可以对某些用户的帖子进行此管理操作
        /// </summary>
        public bool HasPermissionForSomeone(int userID, ActionWithTarget action)
        {
            return IsManager(userID);
        }

        /// <summary>
        /// Reads the list on each call, so edits to AdministratorIDs take effect at once. With the
        /// default list {1}, user 1 gets true and user 2 gets false.
        /// </summary>
        private bool IsManager(int userID)
        {
            return AllSettings.Current.BbsSettings.AdministratorIDs.Contains(userID);
        }
    }
}
