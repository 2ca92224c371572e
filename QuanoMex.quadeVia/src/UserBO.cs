/*
 * Finds the current user's ID from the request cookie and loads users through a cache in front of
 * UserDao. GetUser and RemoveUsersCache build the same cache key from
 * BbsConst.CacheKey_UserProfile. Removing a user's entry therefore makes the next GetUser read
 * that user from the data layer again.
 */
using System.Collections.Generic;
using System.Web;
using QuanoMex.quadeVia.Common;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 用户业务逻辑类
    /// </summary>
    public class UserBO : BOBase<UserBO>
    {
        /// <summary>
        /// 当前请求的用户ID（Cookie中CommonConst.CookieID项的值），没有时为游客（0）
        /// </summary>
        public int GetUserID()
        {
            HttpContext context = HttpContext.Current;
            // Without a current HttpContext, such as on a background thread, the caller is treated
            // as the guest.
            if (context == null)
                return CommonConst.GuestID;

            HttpCookie cookie = context.Request.Cookies[CommonConst.CookieID];
            if (cookie == null)
                return CommonConst.GuestID;

            return Bbs3Globals.GetInt32(cookie.Value, CommonConst.GuestID);
        }

        /// <summary>
        /// 获取用户，不存在时为null
        /// </summary>
        public User GetUser(int userID)
        {
            string key = string.Format(BbsConst.CacheKey_UserProfile, userID);
            User user;
            if (!CacheUtil.TryGetValue(key, out user))
            {
                user = DaoBase<UserDao>.Instance.GetUser(userID);
                // A null result is not cached, so lookups for a missing user reach the data layer
                // every time.
                if (user != null)
                    CacheUtil.Set(key, user);
            }
            return user;
        }

        /// <summary>
        /// 清除这些用户的缓存
        /// </summary>
        public void RemoveUsersCache(List<int> userIDs)
        {
            foreach (int userID in userIDs)
                CacheUtil.Remove(string.Format(BbsConst.CacheKey_UserProfile, userID));
        }
    }
}
