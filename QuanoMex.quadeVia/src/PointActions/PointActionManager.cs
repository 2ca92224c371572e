namespace QuanoMex.quadeVia.PointActions
{
    /// <summary>
    /// 积分操作的公共类型
    /// </summary>
    public class PointActionManager
    {
        /// <summary>
        /// 尝试更新用户积分的状态
        /// </summary>
        public enum TryUpdateUserPointState
        {
            /// <summary>
            /// 检查通过，可以更新
            /// </summary>
            CheckSucceed
        }

        /// <summary>
        /// 积分检查后执行的操作，返回true时才保存积分的变化
        /// </summary>
        public delegate bool TryUpdateUserPointCallback(TryUpdateUserPointState state);
    }
}
