/*
 * Converts per-user action counts into point changes, rejects the batch if any deduction would
 * take a user below MinPoints, and otherwise lets the caller's callback decide whether UserDao
 * writes the changes. Each concrete action supplies GetPoint and is reached through its single
 * static Instance.
 */
using System.Collections.Generic;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Errors;
using QuanoMex.quadeVia.Settings;
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.PointActions
{
    /// <summary>
    /// 积分操作的基类：每种操作的积分乘以次数为用户积分的变化
    /// </summary>
    public abstract class PointActionBase<TAction, TPointType, TValueType>
        where TAction : PointActionBase<TAction, TPointType, TValueType>, new()
    {
        /// <summary>
        /// The new() constraint lets the base build this one shared instance.
        /// </summary>
        private static TAction s_Instance = new TAction();

        /// <summary>
        /// 积分操作的实例
        /// </summary>
        public static TAction Instance
        {
            get { return s_Instance; }
        }

        /// <summary>
        /// 一次操作的积分
        /// </summary>
        protected abstract int GetPoint(TPointType pointType);

        /// <summary>
        /// 更新一个用户的积分，见UpdateUsersPoint
        /// </summary>
        public bool UpdateUserPoint(int userID, TPointType pointType, int count, bool isNormal, int nodeID, PointActionManager.TryUpdateUserPointCallback callback)
        {
            Dictionary<int, int> userCounts = new Dictionary<int, int>();
            userCounts.Add(userID, count);
            return UpdateUsersPoint(userCounts, pointType, isNormal, nodeID, callback);
        }

        /// <summary>
        /// 更新用户的积分（用户ID，操作次数）：isNormal为false时是撤销操作，积分反向变化。
        /// 有用户的积分将低于最低值时记录错误并返回false，不执行callback；否则执行callback，它返回true时保存积分的变化。
        /// </summary>
        public bool UpdateUsersPoint(Dictionary<int, int> userCounts, TPointType pointType, bool isNormal, int nodeID, PointActionManager.TryUpdateUserPointCallback callback)
        {
            int point = GetPoint(pointType);
            int minPoints = AllSettings.Current.PointSettings.MinPoints;

            Dictionary<int, int> userPoints = new Dictionary<int, int>();
            foreach (KeyValuePair<int, int> userCount in userCounts)
            {
                // With point 2 and count 3, a normal action gives +6 and a reversal -6; a negative
                // point setting flips the signs.
                int change = isNormal ? point * userCount.Value : -point * userCount.Value;
                if (change < 0)
                {
                    User user = UserBO.Instance.GetUser(userCount.Key);
                    // A user that is not found counts as 0 points; positive changes skip this
                    // check.
                    int points = user == null ? 0 : user.Points;
                    // With MinPoints -10, 5 points and a change of -20 give -15, so the whole
                    // batch fails before any write and before the callback.
                    if (points + change < minPoints)
                    {
                        Context.Current.Errors.Add(new UserPointOverMinValueError(minPoints));
                        return false;
                    }
                }
                userPoints.Add(userCount.Key, change);
            }

            // The callback runs only after every user passes, and a false return discards all
            // changes.
            if (!callback(PointActionManager.TryUpdateUserPointState.CheckSucceed))
                return false;

            DaoBase<UserDao>.Instance.UpdateUserPoints(userPoints);
            UserBO.Instance.RemoveUsersCache(new List<int>(userPoints.Keys));
            return true;
        }
    }
}
