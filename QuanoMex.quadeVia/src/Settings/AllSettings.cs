/*
 * Holds one process-wide settings object, created when the type is first used. It hands out the
 * same BbsSettings, PointSettings, ForumSettings and the two per-forum permission sets every time.
 * None of these has a setter, so changes made through the returned objects are seen by every later
 * caller, including ManageForumPermissionSetNode, which reads the administrator list from here.
 */
namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 全部设置，各项为程序中的默认值
    /// </summary>
    public class AllSettings
    {
        /// <summary>
        /// Created once by the static initializer and never replaced.
        /// </summary>
        private static AllSettings s_Current = new AllSettings();

        /// <summary>
        /// 当前使用的设置
        /// </summary>
        public static AllSettings Current
        {
            get { return s_Current; }
        }

        private BbsSettings m_BbsSettings = new BbsSettings();
        private PointSettings m_PointSettings = new PointSettings();
        private ForumSettings m_ForumSettings = new ForumSettings();
        /// <summary>
        /// User actions and management actions live in separate sets, each with its own per-forum
        /// nodes and its own default node.
        /// </summary>
        private PermissionSet<ForumPermissionSetNode> m_ForumPermissionSet = new PermissionSet<ForumPermissionSetNode>();
        private PermissionSet<ManageForumPermissionSetNode> m_ManageForumPermissionSet = new PermissionSet<ManageForumPermissionSetNode>();

        /// <summary>
        /// 论坛设置
        /// </summary>
        public BbsSettings BbsSettings
        {
            get { return m_BbsSettings; }
        }

        /// <summary>
        /// 积分设置
        /// </summary>
        public PointSettings PointSettings
        {
            get { return m_PointSettings; }
        }

        /// <summary>
        /// 各版块的设置
        /// </summary>
        public ForumSettings ForumSettings
        {
            get { return m_ForumSettings; }
        }

        /// <summary>
        /// 各版块的用户权限
        /// </summary>
        public PermissionSet<ForumPermissionSetNode> ForumPermissionSet
        {
            get { return m_ForumPermissionSet; }
        }

        /// <summary>
        /// 各版块的管理权限
        /// </summary>
        public PermissionSet<ManageForumPermissionSetNode> ManageForumPermissionSet
        {
            get { return m_ManageForumPermissionSet; }
        }
    }
}
