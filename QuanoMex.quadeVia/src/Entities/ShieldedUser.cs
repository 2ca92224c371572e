/*
 * A plain record pairing a forum ID with a user ID. Each is a settable property over a private
 * field, with no validation, so both default to zero.
 */
namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 论坛或者版面的屏蔽用户类
    /// </summary>
    public class ShieldedUser
    {
        private int forumID;

        /// <summary>
        /// 板块ID
        /// </summary>
        public int ForumID
        {
            get { return forumID; }
            set { forumID = value; }
        }
        private int userID;

        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserID
        {
            get { return userID; }
            set { userID = value; }
        }
    }
}
