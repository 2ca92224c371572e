using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.Settings;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 论坛版块，ID为负数的是系统版块（如回收站）
    /// </summary>
    public class Forum
    {
        /// <summary>
        /// 版块ID
        /// </summary>
        public int ForumID { get; set; }

        /// <summary>
        /// 上级版块ID
        /// </summary>
        public int ParentID { get; set; }

        /// <summary>
        /// 版块类型
        /// </summary>
        public ForumType ForumType { get; set; }

        /// <summary>
        /// 版块别名
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// 版块名称
        /// </summary>
        public string ForumName { get; set; }

        /// <summary>
        /// 版块说明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 版块自述
        /// </summary>
        public string Readme { get; set; }

        /// <summary>
        /// 版块图片地址
        /// </summary>
        public string LogoSrc { get; set; }

        /// <summary>
        /// 风格主题ID
        /// </summary>
        public string ThemeID { get; set; }

        /// <summary>
        /// 版块密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 扩展属性
        /// </summary>
        public ForumExtendedAttribute ExtendedAttribute { get; set; }

        /// <summary>
        /// 主题分类状态
        /// </summary>
        public ThreadCatalogStatus ThreadCatalogStatus { get; set; }

        /// <summary>
        /// 子版块的列数
        /// </summary>
        public int ColumnSpan { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// 主题数
        /// </summary>
        public int TotalThreads { get; set; }

        /// <summary>
        /// 此版块的用户权限
        /// </summary>
        public ForumPermissionSetNode Permission
        {
            get { return AllSettings.Current.ForumPermissionSet.Nodes.GetPermission(ForumID); }
        }

        /// <summary>
        /// 此版块的管理权限
        /// </summary>
        public ManageForumPermissionSetNode ManagePermission
        {
            get { return AllSettings.Current.ManageForumPermissionSet.Nodes.GetPermission(ForumID); }
        }

        /// <summary>
        /// 指定用户是否在此版块被屏蔽
        /// </summary>
        public bool IsShieldedUser(int userID)
        {
            return ForumManager.IsShieldedUser(ForumID, userID);
        }
    }
}
