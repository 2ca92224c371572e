namespace QuanoMex.quadeVia.Common
{
    /// <summary>
    /// 包含了程序中各种常量的类
    /// </summary>
    public class BbsConst
    {
        /// <summary>
        /// 在存储、缓存等层次中区分bbsMax程序的ApplicationID
        /// </summary>
        public const string ApplicationID = "quadeVia";

        #region 缓存Key的值
        /// <summary>
        /// 板块名称缓存Key
        /// </summary>
        public const string CacheKey_ForumCodeNames = "quadeVia_ForumCodeNames";
        /// <summary>
        /// 用户对象缓存键
        /// </summary>
        public const string CacheKey_UserProfile = "quadeVia_UserProfile-{0}";
        /// <summary>
        /// 用户选项缓存键
        /// </summary>
        public const string CacheKey_UserOption = "quadeVia_UserOption-{0}";
        /// <summary>
        /// 所有分类主题缓存键
        /// </summary>
        public const string CacheKey_AllThreadCatalogs = "quadeVia_AllThreadCatalogs";
        /// <summary>
        /// 版面分类主题缓存键
        /// </summary>
        public const string CacheKey_ThreadCatalogsInForums = "quadeVia_ThreadCatalogsInForums";
        /// <summary>
        /// 论坛首页最新帖子id
        /// </summary>
        public const string CacheKey_TopThreadIdentities = "quadeVia_TopThreadIdentities-{0}-{1}";
        /// <summary>
        /// 论坛首页最新帖子缓存量
        /// </summary>
        public const int CacheTopThreadsCount = 300;
        /// <summary>
        /// 帖子对象缓存键
        /// </summary>
        public const string CacheKey_Thread = "quadeVia_Thread-{0}";
        /// <summary>
        /// 回复对象缓存键
        /// </summary>
        public const string CacheKey_Replies = "quadeVia_Replies-{0}-{1}-{2}";
        /// <summary>
        /// 友情链接缓存键
        /// </summary>
        public const string CacheKey_Links = "quadeVia_Links_";
        /// <summary>
        /// 过期修改部分公告缓存
        /// </summary>
        public const string CacheKey_NotExpiresAnnouncements = "quadeVia_NotExpiresAnnouncements";
        /// <summary>
        /// 总置顶帖子对象缓存键
        /// </summary>
        public const string CacheKey_AlwaysTopThreads = "quadeVia_AlwaysTopThreads";
        /// <summary>
        /// 版置顶帖子对象缓存键
        /// </summary>
        public const string CacheKey_ForumTopThreads = "quadeVia_ForumTopThreads-{0}";
        /// <summary>
        /// 带有等级要求的积分等级缓存键
        /// </summary>
        public const string CacheKey_AllRequiePointPointLevels = "quadeVia_AllRequiePointPointLevels";
        /// <summary>
        /// 带有角色要求的积分等级缓存键
        /// </summary>
        public const string CacheKey_AllRequieRolePointLevels = "quadeVia_AllRequieRolePointLevels";
        /// <summary>
        /// 按类型分类的积分策略方案缓存键
        /// </summary>
        public const string CacheKey_AllPointSchemesByType = "quadeVia_AllPointSchemes_{0}";
        /// <summary>
        /// 按类型分类的积分行为对象缓存键
        /// </summary>
        public const string CacheKey_AllPointActionsByType = "quadeVia_AllPointActions_{0}";
        /// <summary>
        /// 头衔对象缓存键
        /// </summary>
        public const string CacheKey_AllPosterLevels = "quadeVia_AllPosterLevels";
        /// <summary>
        /// 获取当前已加载的积分名互转模块
        /// </summary>
        public const string CacheKey_ExtendedPoints = "quadeVia_ExtendedPoints";
        /// <summary>
        /// 论坛屏蔽用户缓存键
        /// </summary>
        public const string CacheKey_AllForumsShieldedUserIDs = "quadeVia_AllForumsShieldedUserIDs";
        /// <summary>
        /// 昨日发贴数缓存键
        /// </summary>
        public const string CacheKey_ForumsYestodayPosts = "CacheKey_ForumsYestodayPosts";
        /// <summary>
        /// 论坛日贴最高纪录
        /// </summary>
        public const string CacheKey_ForumsDayMaxPosts = "CacheKey_ForumsDayMaxPosts";
        /// <summary>
        /// 论坛为此前的回复对象缓存键
        /// </summary>
        public const string CacheKey_quadeVia_Judgements = "CacheKey_quadeVia_Judgements";
        /// <summary>
        /// 论坛权限缓存键
        /// </summary>
        public const string CacheKey_ForumPermission = "quadeVia_ForumPermission-{0}";
        #endregion
    }
}
