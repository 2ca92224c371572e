/*
 * Decides what one forum allows. A user whose ID equals CommonConst.GuestID may do only what
 * GuestActions lists, and any other user ID may do what UserActions lists.
 */
using System.Collections.Generic;
using QuanoMex.quadeVia.Common;

namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 一个版块的用户权限：默认游客只能浏览主题，会员可以进行所有操作
    /// </summary>
    public class ForumPermissionSetNode
    {
        /// <summary>
        /// 用户在版块中的操作
        /// </summary>
        public enum Action
        {
            ViewThread,
            UpdateOwnPost,
            UpdateOwnThread,
            DeleteOwnPosts,
            RecycleOwnThread
        }

        public ForumPermissionSetNode()
        {
            GuestActions = new List<Action>();
            GuestActions.Add(Action.ViewThread);
            // Enum.GetValues fills the list with every Action value at construction, so any action
            // added to the enum is granted to members by default.
            UserActions = new List<Action>((Action[])System.Enum.GetValues(typeof(Action)));
        }

        /// <summary>
        /// 游客可以进行的操作
        /// </summary>
        public List<Action> GuestActions { get; set; }

        /// <summary>
        /// 会员可以进行的操作
        /// </summary>
        public List<Action> UserActions { get; set; }

        /// <summary>
        /// 指定用户是否可以进行此操作
        /// </summary>
        public bool Can(int userID, Action action)
        {
            // No user lookup happens here: any ID other than the guest ID counts as a member.
            if (userID == CommonConst.GuestID)
                return GuestActions.Contains(action);
            return UserActions.Contains(action);
        }
    }
}
