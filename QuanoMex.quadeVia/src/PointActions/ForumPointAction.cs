/*
 * Supplies per-action forum points from the current PointSettings.ForumPoints table; the update
 * logic it relies on is inherited from PointActionBase.
 */
using QuanoMex.quadeVia.Settings;

namespace QuanoMex.quadeVia.PointActions
{
    /// <summary>
    /// 论坛操作的积分
    /// </summary>
    public class ForumPointAction : PointActionBase<ForumPointAction, ForumPointType, ForumPointValueType>
    {
        protected override int GetPoint(ForumPointType pointType)
        {
            return AllSettings.Current.PointSettings.ForumPoints[pointType];
        }
    }
}
