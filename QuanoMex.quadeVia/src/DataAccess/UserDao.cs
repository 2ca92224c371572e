using System.Collections.Generic;
using QuanoMex.quadeVia.Entities;

namespace QuanoMex.quadeVia.DataAccess
{
    /// <summary>
    /// 用户数据访问类
    /// </summary>
    public abstract class UserDao : DaoBase<UserDao>
    {
        /// <summary>
        /// 获取用户，不存在时为null
        /// </summary>
        public abstract User GetUser(int userID);

        /// <summary>
        /// 将积分变化（用户ID，增加的积分，可为负数）加到用户的积分上
        /// </summary>
        public abstract void UpdateUserPoints(Dictionary<int, int> userPoints);
    }
}
