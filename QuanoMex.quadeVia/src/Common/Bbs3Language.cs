/*
 * Maps status values to display texts through one case-insensitive table that is built on first
 * use and only read after that. GetText<T> turns a value into a key of the form
 * TypeName.MemberName and passes it to GetText(string). That method takes a shared lock, calls Set
 * once if the table is still null, and then looks the key up. A key with no entry yields
 * string.Empty, not an exception. Set fills the table with one Add per key, so its keys must stay
 * distinct when case is ignored. A few texts carry placeholders that the caller has to fill in.
 */
using System;
using System.Collections.Generic;


namespace QuanoMex.quadeVia.Common
{
    /// <summary>
    /// Has no instance state. Every use goes through the static members, so all callers in the
    /// process share one table and one lock.
    /// </summary>
    public class Bbs3Language
    {
        #region 通用的枚举值提示文字
        /// <summary>
        /// Stays null until the first GetText(string) call. Only Set assigns or changes it, and it
        /// is only read after that. Because it is built with StringComparer.OrdinalIgnoreCase,
        /// "votestatus.success" and "VoteStatus.Success" find the same entry.
        /// </summary>
        private static Dictionary<string, string> _TextDictionary;
        /// <summary>
        /// Covers the null test and the build as one step. Only one thread ever runs Set, and no
        /// caller can reach the lookup while entries are still being added.
        /// </summary>
        private static readonly object _TextDictionaryLock = new object();

        /// <summary>
        /// The struct constraint accepts any value type, not only enums. For example, an int 5
        /// gives the key "Int32.5", which has no entry, so the call returns string.Empty.
        /// </summary>
        public static string GetText<T>(T status) where T : struct
        {
            // typeof(T).Name is the simple name, with no namespace and no enclosing type, so two
            // enums with the same simple name share entries. For an enum, ToString gives the
            // member name: a member HaveVoted of a type VoteStatus becomes "VoteStatus.HaveVoted".
            // A value with no named member, such as one cast from 99, gives "VoteStatus.99". A
            // combined flags value gives names joined by ", ". Neither form matches any key here.
            string key = typeof(T).Name + "." + status.ToString();

            // Keys built here always hold the type name followed by a dot. Entries added without
            // such a prefix, such as "UnknownError" and "SuccessAndReturnShowForm", can only be
            // found through this string overload.
            return Bbs3Language.GetText(key);
        }

        /// <summary>
        /// Returns string.Empty, never null, when the key has no entry, so a missing key looks the
        /// same as a blank text. No text added in Set is blank. A null key makes the dictionary's
        /// TryGetValue throw ArgumentNullException; only direct callers of this overload can pass
        /// one.
        /// </summary>
        public static string GetText(string key)
        {
            // Every call takes the lock, even after the table exists, so each lookup costs one
            // lock acquire. The lock is released before the lookup itself runs.
            lock (_TextDictionaryLock)
            {
                // The null test sits inside the lock. A second thread that arrives during the
                // build waits here, then sees the finished table and does not call Set again.
                if (_TextDictionary == null)
                    Set();
            }

            // Receives the found text. When the lookup misses it is left at its default and is not
            // used.
            string t;
            // Runs outside the lock. Concurrent reads of a Dictionary are supported as long as
            // nothing modifies it, and no member of this class writes to the table after Set
            // returns.
            if (_TextDictionary.TryGetValue(key, out t))
                return t;
            else
                return string.Empty;
        }

        /// <summary>
        /// Assigns the field first, then adds one entry per key. Dictionary.Add throws
        /// ArgumentException for a key already present, and under the ignore-case comparer "A.B"
        /// and "a.b" are the same key. Any new line must therefore use a key not yet added in this
        /// method in any casing. Because the field is already set, a throw partway leaves a partly
        /// filled table, and later calls use it as it is without rebuilding.
        /// </summary>
        private static void Set()
        {
            // OrdinalIgnoreCase compares characters one by one, ignoring case and without culture
            // rules. An enum member's casing therefore never affects whether its text is found.
            _TextDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Entries are grouped by type-name prefix, but the order of adds has no effect on
            // lookups. A new entry for an existing prefix can go anywhere in the method, as the
            // later CreateUpdatePostStatus and VoteStatus lines show.
            _TextDictionary.Add(@"SignOutStatus.Success", "注销成功");
            // A key matches typeof(T).Name only as written, apart from case. These entries are
            // found only for a type named exactly AddUsersToRolesSatus.
            _TextDictionary.Add(@"AddUsersToRolesSatus.UnknownError", "设置指定用户的用户组时,发生未知错误。您可以到官方网站寻求技术支持！");
            _TextDictionary.Add(@"AddUsersToRolesSatus.Success", "成功设置指定用户的用户组");
            _TextDictionary.Add(@"AddUsersToRolesSatus.NotExistsRoles", "不存在选定的用户组");
            _TextDictionary.Add(@"AddUsersToRolesSatus.NotExistsUsers", "不存在指定名称的用户");
            // The "sys" prefix matches GetText<T> only through a type whose simple name is sys.
            // Otherwise this text is reached through the string overload.
            _TextDictionary.Add(@"sys.SystemError", "系统发生错误，错误已被记录。您可以刷新重试或联系网站管理员。");
            // This key has no type prefix, so only GetText("UnknownError") reaches it. Each
            // "X.UnknownError" entry below is a separate key and does not fall back to this one.
            _TextDictionary.Add(@"UnknownError", "有意外错误发生！您可以联系网站管理员。");
            
            
            // A typical group: an UnknownError text, a Success text, then one text per validation
            // outcome. Any member of the matching enum that has no line here returns string.Empty.
            _TextDictionary.Add(@"CreateUpdateAnnouncementStatus.UnknownError", "提交公告时,发生未知错误。您可以到官方网站寻求技术支持！");
            _TextDictionary.Add(@"CreateUpdateAnnouncementStatus.Success", "提交公告成功");
            _TextDictionary.Add(@"CreateUpdateAnnouncementStatus.InvalidPostUserName", "无法识别您的身份，您可能需要重新登陆！");
            _TextDictionary.Add(@"CreateUpdateAnnouncementStatus.InvalidSubject", "公告标题不能为空");
            // The limit of 200 is only wording in the message. No length check is made here, so
            // the text does not follow whatever limit the caller enforces.
            _TextDictionary.Add(@"CreateUpdateAnnouncementStatus.InvalidSubjectLength", "公告标题的长度不能超过200");
            _TextDictionary.Add(@"CreateUpdateAnnouncementStatus.InvalidContent", "公告内容不能为空");

            // Its member names run in parallel with the UpdateCurrencyStatus group further down
            // (BalanceMin, RatioError, Over, IsZero and so on). The prefixes differ, so these are
            // separate keys, and editing a text in one group does not change the other.
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.UnknownError", "提交扩展积分时,发生未知错误。您可以到官方网站寻求技术支持！");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.Success", "提交扩展积分成功");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.InvalidPointID", "系统无法识别该扩展积分的ID");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.InvalidPointName", "扩展积分名称不能为空");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.InvalidPointNameLength", "扩展积分名称长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.InvalidPointUnit", "扩展积分的单位名称不能为空");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.InvalidPointUnitLength", "扩展积分的单位名称长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.BalanceMin", "交易额超过了您的现有余额");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.RatioError", "积分兑换时,找不到交易对象");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.Over", "超出积分数值的界限");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.NoExist", "找不到要进行交易的用户");
            // DuliPointName is matched as written, apart from case, against the enum member name
            // that ToString returns.
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.DuliPointName", "相同的货币间不能进行转换");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.IsZero", "不能为0或者输入有误");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.IsSelf", "不能给自己转帐");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.NotAllowExport", "不允许兑出");
            // The key holds "NotAllowImprot" exactly. Only a member with that name, in any casing,
            // finds this text.
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.NotAllowImprot", "不允许兑入");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.PointIsNotEnable", "积分政策没有被启用");
            _TextDictionary.Add(@"CreateUpdateExtendedPointStatus.SetSystemMaxMinError", "积分设置的最大值与最小值不能相等");

            // The DuplicateLogoUrl, DuplicateStar and DuplicateRequireRoleID keys below describe
            // outcomes of checks made by the caller. This table only holds their display texts.
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.UnknownError", "提交积分等级时,发生未知错误。您可以到官方网站寻求技术支持！");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.Success", "提交积分等级成功");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.InvalidPointLevelID", "不存在该ID的积分等级");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.InvalidLevelNameLength", "积分等级名称长度不能超过64");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.InvalidLevelName", "积分等级的名称不能为空");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.DuplicateRequirePoint", "已经存在该积分的等级");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.InvalidLogoUrl", "积分等级的图标地址无效");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.InvalidLogoUrlLength", "积分等级的图标地址长度不能超过512");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.DuplicateLogoUrl", "该积分等级的图标地址已经被使用");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.DuplicateStar", "已经存在该星星数的积分等级");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.DuplicateRequireRoleID", "需要该用户组的积分等级已经存在");
            _TextDictionary.Add(@"CreateUpdatePointLevelStatus.ExistsMappedRole", "积分等级的“需要用户组”模式的用户组不能与“需要积分”模式映射的用户组一样");
            
            //发帖等级  
            _TextDictionary.Add(@"CreateUpdatePosterLevelStatus.UnknownError", "提交发帖等级时,发生未知错误。您可以到官方网站寻求技术支持！");
            // Unlike the point-level group above, this group has no InvalidLogoUrl or role keys.
            // Those members, if the enum has them, would return string.Empty.
            _TextDictionary.Add(@"CreateUpdatePosterLevelStatus.Success", "提交发帖等级成功");
            _TextDictionary.Add(@"CreateUpdatePosterLevelStatus.InvalidPosterLevelID", "不存在该ID的发帖等级");
            _TextDictionary.Add(@"CreateUpdatePosterLevelStatus.InvalidLevelNameLength", "发帖等级名称的长度不能超过64");
            _TextDictionary.Add(@"CreateUpdatePosterLevelStatus.InvalidLevelName", "发帖等级的名称不能为空");
            _TextDictionary.Add(@"CreateUpdatePosterLevelStatus.DuplicateRequirePosts", "需要该发帖数的发帖等级已经存在");
            _TextDictionary.Add(@"CreateUpdatePosterLevelStatus.DuplicateStar", "已经存在该星星数的发帖等级");

            _TextDictionary.Add(@"CreateUpdatePostMarkStatus.Success", "提交评分成功");
            // "UnKnownError" differs from "UnknownError" only in case. Under this comparer it also
            // matches a member named UnknownError. For the same reason, adding a second line with
            // the other casing would make Add throw.
            _TextDictionary.Add(@"CreateUpdatePostMarkStatus.UnKnownError", "提交评分时,发生未知错误。您可以重试或联系网站管理员！");

            _TextDictionary.Add(@"CreateUpdateForumStatus.UnknownError", "提交版块时,发生未知错误。您可以到官方网站寻求技术支持！");
            _TextDictionary.Add(@"CreateUpdateForumStatus.Success", "提交版块成功");
            // This is a regular string literal, not a verbatim one, so the \\ in it stores a
            // single backslash in the displayed text.
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidCodeName", "无效的版块别名:不能为空,禁止使用中/日/韩等双字节文字和特殊字符, 以及\\ / ? - # &");
            _TextDictionary.Add(@"CreateUpdateForumStatus.DuplicateCodeName", "该版块别名已经存在");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidCodeNameLength", "版块别名长度不能超过128");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidForumName", "版块名称不能为空");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidForumNameLength", "版块名称长度不能超过1024");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidDescription", "版块的说明简介内容不符合要求");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidLogoUrl", "版块的图片地址不能为空");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidLogoUrlLength", "版块图片地址的长度不能超过256");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidThemeID", "不存在该ID的风格主题");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidThemeIDLength", "风格主题ID长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidPassword", "版块密码不能为空");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidPasswordLength", "版块密码的长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateForumStatus.ParentIDIsNotSelf", "父论坛不能为该论坛本身");
            _TextDictionary.Add(@"CreateUpdateForumStatus.NotExists", "不存在该ID的论坛版块");
            _TextDictionary.Add(@"CreateUpdateForumStatus.InvalidParentID", "只有分类版块的父版块可以是一级分类");
            // ExistsNnusualForum is matched as written. The ForumActionStatus group below uses a
            // different key, ErrorWithExistsNnusualForum, with the same text.
            _TextDictionary.Add(@"CreateUpdateForumStatus.ExistsNnusualForum", "出现异常的版块");
            
            // State names rather than operation results. This group has no Success or UnknownError
            // entry, so every state shown to users needs its own line.
            _TextDictionary.Add(@"ForumStatus.Normal", "正常的论坛版块");
            _TextDictionary.Add(@"ForumStatus.ReadOnly", "只读版块,不能进行操作");
            _TextDictionary.Add(@"ForumStatus.Closed", "已关闭的论坛");
            _TextDictionary.Add(@"ForumStatus.Deleted", "已被删除的论坛");
            _TextDictionary.Add(@"ForumStatus.JoinTo", "进行合并的版块");
            _TextDictionary.Add(@"ForumStatus.Joined", "作为合并的目标版块");

            // Three display texts for a three-way thread-catalog setting. A value with no named
            // member formats as a number and returns string.Empty.
            _TextDictionary.Add(@"ThreadCatalogStatus.EnableAndMust", "强制启用主题分类！");
            _TextDictionary.Add(@"ThreadCatalogStatus.Enable", "启用主题分类");
            _TextDictionary.Add(@"ThreadCatalogStatus.DisEnable", "不启用主题分类");

            // This group's failure key is Error, not UnknownError, and it mixes that failure text
            // with progress states (Deleting, Joining and so on). These are shown one at a time as
            // the value changes.
            _TextDictionary.Add(@"ForumActionStatus.Error", "进行版块操作时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ForumActionStatus.NotForumAction", "没有进行任何版块操作");
            _TextDictionary.Add(@"ForumActionStatus.Deleting", "版块删除中");
            _TextDictionary.Add(@"ForumActionStatus.Deleted", "版块已删除");
            _TextDictionary.Add(@"ForumActionStatus.Joining", "版块合并中");
            _TextDictionary.Add(@"ForumActionStatus.Joined", "版块已合并");
            _TextDictionary.Add(@"ForumActionStatus.CancelAction", "版块操作取消");
            _TextDictionary.Add(@"ForumActionStatus.ErrorWithExistsNnusualForum", "出现异常的版块");
            
            // Progress states for a forum-data update. As with the group above, the failure key is
            // Error.
            _TextDictionary.Add(@"UpdateForumsDataStatus.Error", "更新版块数据时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"UpdateForumsDataStatus.NoAction", "没有进行版块更新操作");
            _TextDictionary.Add(@"UpdateForumsDataStatus.Updating", "版块更新中");
            _TextDictionary.Add(@"UpdateForumsDataStatus.Updated", "版块已更新");

            _TextDictionary.Add(@"CreateUpdateKeywordStatus.UnknownError", "提交关键字时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateKeywordStatus.Success", "提交关键字成功");
            _TextDictionary.Add(@"CreateUpdateKeywordStatus.KeywordIsExist", "该关键字已经存在");

            _TextDictionary.Add(@"CreateUpdateLinkStatus.UnknownError", "提交链接时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateLinkStatus.Success", "提交链接成功");
            _TextDictionary.Add(@"CreateUpdateLinkStatus.InvalidLinkName", "链接名称不能为空");
            _TextDictionary.Add(@"CreateUpdateLinkStatus.InvalidLinkNameLength", "链接名称的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateLinkStatus.InvalidUrl", "链接地址不能为空");
            _TextDictionary.Add(@"CreateUpdateLinkStatus.InvalidUrlLength", "链接地址的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateLinkStatus.InvalidLogoUrl", "链接的图片地址不能为空");
            _TextDictionary.Add(@"CreateUpdateLinkStatus.InvalidLogoUrlLength", "链接的图片地址的长度不在限定之内");

            _TextDictionary.Add(@"CreateUpdateModeratorsStatus.UnknownError", "设置版主时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateModeratorsStatus.Success", "设置版主成功");
            _TextDictionary.Add(@"CreateUpdateModeratorsStatus.DuplicateUserID", "该用户已经是该版块的版主");


            // Default is a member of its own with its own text. It does not fall back to the Yes
            // or No entry.
            _TextDictionary.Add(@"DisplayStatus.Yes", "显示");
            _TextDictionary.Add(@"DisplayStatus.No", "不显示");
            _TextDictionary.Add(@"DisplayStatus.Default", "默认");

            _TextDictionary.Add(@"PolemizeStatus.UnknownError", "提交观点时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"PolemizeStatus.Success", "提交观点成功");
            _TextDictionary.Add(@"PolemizeStatus.ExpiresPolemize", "本辩论已经超过截止日期");
            _TextDictionary.Add(@"PolemizeStatus.NoPermissionPolemize", "您没有权限参与辩论");
            _TextDictionary.Add(@"PolemizeStatus.IsShielded", "您在本版块已经被屏蔽");
            _TextDictionary.Add(@"PolemizeStatus.HaveAgreeViewPoint", "你已经支持过正方观点,不能再支持其它方观点");
            _TextDictionary.Add(@"PolemizeStatus.HaveAgainstViewPoint", "你已经支持过反方观点,不能再支持其它方观点");
            _TextDictionary.Add(@"PolemizeStatus.HaveNeutralViewPoint", "你已经保持中立,不能再支持其它方观点");
            _TextDictionary.Add(@"PolemizeStatus.NotPolemize", "该主题不是辩论帖,无法发表观点");

            _TextDictionary.Add(@"VoteStatus.UnknownError", "提交投票时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"VoteStatus.Success", "投票成功");
            _TextDictionary.Add(@"VoteStatus.HaveVoted", "您已经投过票，不能重复投票");
            _TextDictionary.Add(@"VoteStatus.ExpiresPoll", "已经超过投票截止时间");
            _TextDictionary.Add(@"VoteStatus.NoPermissionVote", "您没有投票的权限");
            _TextDictionary.Add(@"VoteStatus.HaveLocked", "该投票主题已经被锁定");

            // The largest group. It continues further down with the reward and attachment keys, so
            // check for duplicates across all of those lines before adding a member.
            _TextDictionary.Add(@"CreateUpdatePostStatus.UnknownError", "提交帖子时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdatePostStatus.Success", "提交帖子成功");
            // A second non-failure outcome with its own text, distinct from Success. Callers
            // choose it by the enum value, not by anything here.
            _TextDictionary.Add(@"CreateUpdatePostStatus.SuccessButUnapproved", "文章已经提交，请耐心等待管理员审核");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidSubject", "标题不能为空");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidSubjectLength", "标题的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidContent", "内容不能为空");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidContentLength", "内容的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidThreadCatalog", "无效的主题分类");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidPollItemCount", "投票的选项数不在限定范围内");
            _TextDictionary.Add(@"CreateUpdatePostStatus.ThreadNotExists", "该主题不存在,或可能已经被删除");
            _TextDictionary.Add(@"CreateUpdatePostStatus.ThreadLocked", "该主题已经被锁定");
            _TextDictionary.Add(@"CreateUpdatePostStatus.ThreadRecycled", "该主题已经被移到回收站中");
            _TextDictionary.Add(@"CreateUpdatePostStatus.ThreadUnapproved", "该主题未通过审核");
            _TextDictionary.Add(@"CreateUpdatePostStatus.SubjectRejected", "被禁止发表的主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.ContentRejected", "被禁止发表的内容");
            _TextDictionary.Add(@"CreateUpdatePostStatus.ForbiddenKeyWord", "该主题含有被禁止的关键字");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NotEnoughReword", "您的积分不够,不能发表悬赏贴");
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverMaxPoint", "发表主题成功！但用户积分由于已经是最大值,没有增加");
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverMinPoint", "您的积分不足以发布此类型主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.IsShielded", "您已经被屏蔽,不能进行帖子操作,若有疑问,可以联系相关管理员！");

            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionCreateThread", "对不起,您没有权限创建主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionCreatePoll", "对不起,您没有权限创建投票主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionCreatePolemize", "对不起,您没有权限创建辩论主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionCreateQuestion", "对不起,您没有权限创建问答主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionCreateTrade", "对不起,您没有权限创建交易帖");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionUpdateOwnThread", "对不起,您没有权限修改自己的主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionUpdateAnyThread", "对不起,您没有权限修改主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.CreateThreadQuickly", "您发表主题的时间间隔太短,请稍微休息一下再试");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionReplyThread", "您没有权限回复主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionPolemize", "您没有权限发起辩论");
            _TextDictionary.Add(@"CreateUpdatePostStatus.CreatePostQuickly", "您发表回复的时间间隔太短,请稍微休息一下再试");
            _TextDictionary.Add(@"CreateUpdatePostStatus.ExpiresPost", "该主题已经超过允许回复的时间期限");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionUpdateOwnPost", "您没有权限修改自己的主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionUpdateAnyPost", "您没有权限修改主题");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionApprovedThread", "您没有权限审核帖子");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionUpdateAnyUnapprovedThread", "您没有权限修改未经审核的帖子");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionUpdateOwnUnapprovedThread", "您没有权限修改自己的未经审核的帖子");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionDeleteAnyUnapprovedThread", "您没有权限删除未经审核的帖子");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionApprovedAnyPost", "您没有权限审核回复");


            // Validation texts for closing a question post. InvalidRewardCount and
            // InvalidTotalRewards describe checks made elsewhere and only hold wording here.
            _TextDictionary.Add(@"FinalQuestionStatus.UnknownError", "结束提问帖时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"FinalQuestionStatus.Success", "结束提问帖成功");
            _TextDictionary.Add(@"FinalQuestionStatus.NotQuestion", "发生意外错误,该帖不是提问帖");
            _TextDictionary.Add(@"FinalQuestionStatus.Finaled", "该提问已经结束");
            _TextDictionary.Add(@"FinalQuestionStatus.InvalidRewardCount", "接受奖励的回复个数超过设置");
            _TextDictionary.Add(@"FinalQuestionStatus.InvalidTotalRewards", "奖励的总分与设置的奖励分不相等");
            _TextDictionary.Add(@"FinalQuestionStatus.NoPermission", "您没有权限结束提问帖");
            _TextDictionary.Add(@"FinalQuestionStatus.InvalidReward", "对最佳答案的奖励不能低于对其它回复的奖励");

            // A shared result group for moderation actions. Each permission member has its own
            // key, so own-thread and any-thread variants need separate lines.
            _TextDictionary.Add(@"ActionStatus.UnknownError", "进行此操作时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ActionStatus.Success", "操作成功");
            _TextDictionary.Add(@"ActionStatus.NoPermissionRestoreOwnThread", "您没有权限还原自己的主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionRestoreAnyThread", "您没有权限还原别人的主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionMoveThread", "您没有权限移动主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionJoinThread", "您没有权限合并主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionSplitThread", "您没有权限分割主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionSetThreadSubjectStyle", "您没有权限设置主题的高亮显示");
            _TextDictionary.Add(@"ActionStatus.NoPermissionLockOwnThread", "您没有权限锁定自己的主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionLockAnyThread", "您没有权限锁定别人的主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionUnLockOwnThread", "您没有权限解除自己主题的锁定");
            _TextDictionary.Add(@"ActionStatus.NoPermissionUnLockAnyThread", "您没有权限解除别人主题的锁定");
            _TextDictionary.Add(@"ActionStatus.NoPermissionSetThreadsUp", "您没有权限提升主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionSetThreadsValued", "您没有权限设置主题为精华");
            _TextDictionary.Add(@"ActionStatus.NoPermissionSetThreadsUnValued", "您没有权限取消主题精华");
            _TextDictionary.Add(@"ActionStatus.NoPermissionStickOwnThreads", "您没有权限置顶自己的主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionGlobalStickOwnThreads", "您没有权限总置顶自己的主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionStickAnyThreads", "您没有权限置顶主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionGlobalStickAnyThreads", "您没有权限总置顶主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionUnstickOwnThreads", "您没有权限取消自己主题的置顶");
            _TextDictionary.Add(@"ActionStatus.NoPermissionUnGlobalStickOwnThreads", "您没有权限取消自己主题的总置顶");
            _TextDictionary.Add(@"ActionStatus.NoPermissionUnGlobalStickAnyThreads", "您没有权限取消主题的总置顶");
            _TextDictionary.Add(@"ActionStatus.NoPermissionUnstickAnyThreads", "您没有权限取消主题的置顶");
            _TextDictionary.Add(@"ActionStatus.NoPermissionRecycleOwnThread", "您没有权限回收自己的主题");
            _TextDictionary.Add(@"ActionStatus.NoPermissionRecycleAnyThread", "您没有权限回收别人的主题");
            _TextDictionary.Add(@"ActionStatus.CanNotSplitPoll", "投票帖不能被分割");
            _TextDictionary.Add(@"ActionStatus.InvalidPostCount", "分割出的主题的回复数不在限定之内");
            _TextDictionary.Add(@"ActionStatus.InvalidSubject", "标题不能为空");
            _TextDictionary.Add(@"ActionStatus.InvalidSubjectLength", "标题长度不能超过256");
            _TextDictionary.Add(@"ActionStatus.NoPermissionJudgementThread", "您没有权限鉴定主题");

            // GetThreadStatus, GetPollStatus and ApprovePostStatus are separate prefixes. A member
            // named NotExists in one does not find the NotExist text of another, since the keys
            // differ in spelling and not only in case.
            _TextDictionary.Add(@"GetThreadStatus.UnknownError", "浏览帖子时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"GetThreadStatus.Success", "获取帖子成功");
            _TextDictionary.Add(@"GetThreadStatus.NoPermissionViewThread", "您没有权限浏览帖子");
            _TextDictionary.Add(@"GetThreadStatus.NoPermissionViewValuedThread", "您没有权限浏览此帖");
            _TextDictionary.Add(@"GetThreadStatus.NoPermissionViewDeletedThread", "您没有权限删除主题");
            _TextDictionary.Add(@"GetThreadStatus.NotExists", "该帖子不存在,或已经被移除");

            _TextDictionary.Add(@"GetPollStatus.UnknownError", "获取投票帖时,发生未知错误,我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"GetPollStatus.Success", "获取投票帖成功");
            _TextDictionary.Add(@"GetPollStatus.NotExist", "该投票帖不存在");

            _TextDictionary.Add(@"ApprovePostStatus.UnknownError", "审核帖子时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ApprovePostStatus.Success", "审核帖子成功");
            _TextDictionary.Add(@"ApprovePostStatus.NoPermission", "您没有权限审核帖子");
            _TextDictionary.Add(@"ApprovePostStatus.NotExist", "要审核的帖子不存在");

            _TextDictionary.Add(@"CreateUpdatePostIconStatus.UnknownError", "设置图标时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdatePostIconStatus.Success", "设置图标成功");
            _TextDictionary.Add(@"CreateUpdatePostIconStatus.InvalidIconUrl", "图标地址不能为空");
            _TextDictionary.Add(@"CreateUpdatePostIconStatus.InvalidIconUrlLength", "图标地址的长度不能超过256");
            _TextDictionary.Add(@"CreateUpdatePostIconStatus.DuplicateIconUrl", "该图标地址已经被使用");

            _TextDictionary.Add(@"QuestionStatus.UnknownError", "对最佳答案投票时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"QuestionStatus.Success", "对最佳答案投票成功");
            _TextDictionary.Add(@"QuestionStatus.NotExists", "不存在要进行投票的最佳答案,或已经被移除");
            _TextDictionary.Add(@"QuestionStatus.NotIsClosed", "对最佳答案的投票已经被关闭");
            _TextDictionary.Add(@"QuestionStatus.HadVoted", "您已经参与过投票了");
            _TextDictionary.Add(@"QuestionStatus.NotQuestion", "不存在该最佳答案的问题,或已经被移除");
            _TextDictionary.Add(@"QuestionStatus.IsShielded", "您已经被屏蔽,不能进行投票");
            _TextDictionary.Add(@"QuestionStatus.NoPermission", "您没有权限进行投票");

            _TextDictionary.Add(@"ShieldPostStatus.UnknownError", "屏蔽帖子时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ShieldPostStatus.Success", "屏蔽帖子成功");
            _TextDictionary.Add(@"ShieldPostStatus.NoPermissionShieldPost", "您没有权限屏蔽帖子");
            _TextDictionary.Add(@"ShieldPostStatus.NoPermissionRescindShieldPost", "您没有权限解除对帖子的屏蔽");

            _TextDictionary.Add(@"RescindShieldUserStatus.UnknownError", "解除用户屏蔽时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"RescindShieldUserStatus.Success", "解除用户屏蔽成功");
            _TextDictionary.Add(@"RescindShieldUserStatus.NoPermission", "您没有权限解除对用户的屏蔽");

            _TextDictionary.Add(@"ShieldUserStatus.UnknownError", "屏蔽用户时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ShieldUserStatus.Success", "屏蔽用户成功");
            _TextDictionary.Add(@"ShieldUserStatus.NoPermission", "您没有权限屏蔽用户");

            _TextDictionary.Add(@"CreateUpdateThreadCatalogStatus.UnknownError", "提交主题分类时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateThreadCatalogStatus.Success", "提交主题分类成功");
            _TextDictionary.Add(@"CreateUpdateThreadCatalogStatus.InvalidThreadCatalogName", "分类名称不能为空");
            _TextDictionary.Add(@"CreateUpdateThreadCatalogStatus.InvalidThreadCatalogNameLength", "分类名称的长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateThreadCatalogStatus.DuplicateCatalogName", "该分类名称已经被使用");
            _TextDictionary.Add(@"CreateUpdateThreadCatalogStatus.InvalidLogoUrl", "分类图标地址不能为空");
            _TextDictionary.Add(@"CreateUpdateThreadCatalogStatus.InvalidLogoUrlLength", "分类图标地址的长度不能超过512");

            _TextDictionary.Add(@"CreateUpdateThreadRankStatus.UnknownError", "提交评级时发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateThreadRankStatus.Success", "评级提交成功");
            _TextDictionary.Add(@"CreateUpdateThreadRankStatus.InvalidThreadRank", "提交的帖子等级无效");
            _TextDictionary.Add(@"CreateUpdateThreadRankStatus.NoPermissionRankThread", "您不能给帖子评级,可能原因:您未登陆或没有权限");
            _TextDictionary.Add(@"CreateUpdateThreadRankStatus.CanNotRankOwnThread", "不能对自己的帖子进行评级");

            // Display names for thread states, with no Success or UnknownError key.
            _TextDictionary.Add(@"ThreadStatus.Normal", "正常主题");
            _TextDictionary.Add(@"ThreadStatus.Sticky", "置顶主题");
            _TextDictionary.Add(@"ThreadStatus.GlobalSticky", "总置顶主题");
            _TextDictionary.Add(@"ThreadStatus.Recycled", "在回收站");
            _TextDictionary.Add(@"ThreadStatus.UnApproved", "未审核");

            _TextDictionary.Add(@"CreateUpdateAdvertisementStatus.UnknownError", "提交广告时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateAdvertisementStatus.Success", "提交广告成功");
            _TextDictionary.Add(@"CreateUpdateAdvertisementStatus.InvalidAdvertisementName", "广告名称不能为空");
            _TextDictionary.Add(@"CreateUpdateAdvertisementStatus.InvalidAdvertisementNameLength", "广告名称的长度不能超过100");
            _TextDictionary.Add(@"CreateUpdateAdvertisementStatus.InvalidAdvertisementCode", "广告代码不能为空");

            _TextDictionary.Add(@"CreateUpdateAdvertisementCatalogStatus.UnknownError", "提交广告分类时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateAdvertisementCatalogStatus.Success", "提交广告分类成功");
            _TextDictionary.Add(@"CreateUpdateAdvertisementCatalogStatus.InvalidCatalogKey", "广告分类键值不能为空");
            _TextDictionary.Add(@"CreateUpdateAdvertisementCatalogStatus.InvalidCatalogKeyLength", "广告分类键值的长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateAdvertisementCatalogStatus.DuplicateCatalogKey", "该广告分类键值已经被使用");
            _TextDictionary.Add(@"CreateUpdateAdvertisementCatalogStatus.InvalidCatalogName", "广告分类名称不能为空");
            _TextDictionary.Add(@"CreateUpdateAdvertisementCatalogStatus.InvalidCatalogNameLength", "广告分类名称的长度不能超过128");

            // Database job states. The failure key here is spelled UnknowError.
            _TextDictionary.Add(@"DatabaseStatus.NoAction", "无数据库操作");
            _TextDictionary.Add(@"DatabaseStatus.Backuping", "数据库正在备份...");
            _TextDictionary.Add(@"DatabaseStatus.Backuped", "数据库备份完成");
            _TextDictionary.Add(@"DatabaseStatus.Restoring", "数据库正在还原...");
            _TextDictionary.Add(@"DatabaseStatus.Restored", "数据库还原完成");
            _TextDictionary.Add(@"DatabaseStatus.NoPermission", "没有操作数据库的权限");
            _TextDictionary.Add(@"DatabaseStatus.ErrorAccount", "连接数据库时,用户名或者密码错误");
            // Only a member spelled UnknowError, in any case, reaches this text. A member named
            // UnknownError would form "DatabaseStatus.UnknownError", which has no entry and
            // returns string.Empty.
            _TextDictionary.Add(@"DatabaseStatus.UnknowError", "数据库操作时,未知错误");
            _TextDictionary.Add(@"DatabaseStatus.PrepareBackup", "准备备份");
            _TextDictionary.Add(@"DatabaseStatus.PrepareRestore", "准备还原");


            _TextDictionary.Add(@"DeleteStatus.UnknownError", "删除数据时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"DeleteStatus.Success", "删除成功");
            _TextDictionary.Add(@"DeleteStatus.NotExists", "不存在该数据");
            _TextDictionary.Add(@"DeleteStatus.NotNull", "指定要删除的对象不能为空");
            _TextDictionary.Add(@"DeleteStatus.Deleting", "正在删除数据");
            _TextDictionary.Add(@"DeleteStatus.NoPermission", "没有权限删除数据");

            // NotSet, Disabled and Enabled each need an entry. A value outside these three formats
            // as a number and finds nothing.
            _TextDictionary.Add(@"EnableStatus.NotSet", "未设置,使用默认");
            _TextDictionary.Add(@"EnableStatus.Disabled", "禁止");
            _TextDictionary.Add(@"EnableStatus.Enabled", "启用");

            _TextDictionary.Add(@"CreateUpdateContactGroupStatus.UnknownError", "创建好友分组时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            // The text holds a composite-format placeholder {0}. GetText returns it unformatted,
            // so the caller must fill it, for example with string.Format(text, groupName). Showing
            // the raw text displays the braces as they are.
            _TextDictionary.Add(@"CreateUpdateContactGroupStatus.Success", "提交好友分组\"{0}\"成功");
            _TextDictionary.Add(@"CreateUpdateContactGroupStatus.InvalidGroupName", "好友分组名称不能为空");
            _TextDictionary.Add(@"CreateUpdateContactGroupStatus.InvalidGroupNameLength", "好友分组名称的长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateContactGroupStatus.DuplicateGroupName", "该好友分组名称已经被使用");
            _TextDictionary.Add(@"CreateUpdateContactGroupStatus.NotExistGroup", "不存在该好友分组");

            _TextDictionary.Add(@"CreateUpdateContactStatus.UnknownError", "添加好友时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            // The {0} placeholder stays in the returned text, like the group-name success text
            // above, and is filled by the caller.
            _TextDictionary.Add(@"CreateUpdateContactStatus.Success", "添加好友{0}成功");
            _TextDictionary.Add(@"CreateUpdateContactStatus.InvalidContactNickName", "好友昵称不能为空");
            _TextDictionary.Add(@"CreateUpdateContactStatus.DuplicateContactUserID", "该用户已经在您的好友列表中了");
            _TextDictionary.Add(@"CreateUpdateContactStatus.NotExists", "要添加的好友不存在");
            _TextDictionary.Add(@"CreateUpdateContactStatus.NoPermissionCreateContact", "您没有权限添加好友");
            _TextDictionary.Add(@"CreateUpdateContactStatus.ExceedContactCount", "好友个数超过最大限制");
            _TextDictionary.Add(@"CreateUpdateContactStatus.NotAddYourself", "不能添加自己为好友");
            _TextDictionary.Add(@"CreateUpdateContactStatus.NotExistGroup", "不存在指定的好友分组");


            // Parallel in member names to the extended-point group near the top, but with its own
            // prefix and texts. IsSelf here and in that group are separate entries.
            _TextDictionary.Add(@"UpdateCurrencyStatus.UnknownError", "更新用户货币时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"UpdateCurrencyStatus.Success", "更新用户货币成功");
            _TextDictionary.Add(@"UpdateCurrencyStatus.BalanceMin", "不于交易后系统设置的余额最小值");
            _TextDictionary.Add(@"UpdateCurrencyStatus.RatioError", "获取兑换比率时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"UpdateCurrencyStatus.Over", "超过货币最大值");
            _TextDictionary.Add(@"UpdateCurrencyStatus.NoExist", "进行交易的用户不存在");
            _TextDictionary.Add(@"UpdateCurrencyStatus.DuliCurrencyName", "相同的货币间不能转换");
            _TextDictionary.Add(@"UpdateCurrencyStatus.IsZero", "不能为0或者输入有误");
            _TextDictionary.Add(@"UpdateCurrencyStatus.IsSelf", "不能给自己转账");
            _TextDictionary.Add(@"UpdateCurrencyStatus.NotAllowExport", "不允许兑出");
            _TextDictionary.Add(@"UpdateCurrencyStatus.NotAllowImprot", "不允许兑入");
            _TextDictionary.Add(@"UpdateCurrencyStatus.CurrencyIsNotEnable", "该货币没有被启用");
            _TextDictionary.Add(@"UpdateCurrencyStatus.SetSystemMaxMinError", "货币最大值与最小值不能相等");            

            _TextDictionary.Add(@"CreateUpdateDiskDirectoryStatus.UnknownError", "提交目录时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            // Another {0} success text. It is returned with the placeholder intact for the caller
            // to format with the directory name.
            _TextDictionary.Add(@"CreateUpdateDiskDirectoryStatus.Success", "提交目录\"{0}\"成功");
            _TextDictionary.Add(@"CreateUpdateDiskDirectoryStatus.EmptyDirectoryName", "目录名不能为空");
            _TextDictionary.Add(@"CreateUpdateDiskDirectoryStatus.InvalidDirectoryName", "目录名不符合要求:不能为空,不能包含有特殊字符");
            _TextDictionary.Add(@"CreateUpdateDiskDirectoryStatus.InvalidDirectoryNameLength", "目录名的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateDiskDirectoryStatus.DuplicateDirectoryName", "该目录已经存在");

            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.UnknownError", "提交文件时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.Success", "重命名成功");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.InvalidFileExtension", "该扩展名的文件不允许提交");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.InvalidFileNameLength", "文件名的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.DuplicateFileName", "该文件名已经被使用");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.InvalidFileName", "文件名不符合要求:不能为空,不能包含有特殊字符");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.SizeOver", "你的网络硬盘剩余空间不足");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.SingleSizeOver", "单个文件超出限制大小");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.Deny", "该类型的文件被禁止提交");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.CreateDiskFileAndImportEmoticon", "添加文件并导入表情");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.DirectoryNotExist", "指定目录不存在,或可能已经被移除");
            _TextDictionary.Add(@"CreateUpdateDiskFileStatus.FileNotExist", "该文件不存在,或可能已经被移除");

            // This group has no UnknownError key. Its failure key is UnKnownError, which the
            // ignore-case comparer still matches for a member named UnknownError.
            _TextDictionary.Add(@"MoveStatus.DuplicateFileName", "目标目录已经有相同名称的文件");
            _TextDictionary.Add(@"MoveStatus.Success", "移动成功");
            _TextDictionary.Add(@"MoveStatus.DirectoryIDNotExist", "目标目录不存在,或可能已经被移除");
            _TextDictionary.Add(@"MoveStatus.UnKnownError", "移动文件时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"MoveStatus.NoMoveSelecteDirectory", "不能移动到当前选中的文件夹");
            _TextDictionary.Add(@"MoveStatus.NoMoveChildDirectory", "无法移动到自己的子目录");


            // Outcomes of extracting an archive into the user's disk space. SizeOver and
            // SingleSizeOver repeat member names from CreateUpdateDiskFileStatus, but they are
            // separate keys with their own texts.
            _TextDictionary.Add(@"ExtractStatus.NotExists", "要解压的文件不存在");
            _TextDictionary.Add(@"ExtractStatus.Success", "解压文件成功");
            _TextDictionary.Add(@"ExtractStatus.DuplicateFileName", "已经存在一个重名文件,无法继续解压");
            _TextDictionary.Add(@"ExtractStatus.UnknownError", "解压文件时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ExtractStatus.SingleSizeOver", "解压的单个文件超出大小限制");
            _TextDictionary.Add(@"ExtractStatus.SizeOver", "超过网络硬盘的容量");

            _TextDictionary.Add(@"CreateUpdateEmailStatus.UnknownError", "发送邮件时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateEmailStatus.Success", "发送邮件成功");
             _TextDictionary.Add(@"CreateUpdateEmailStatus.Disabled", "邮件发送失败,论坛电子邮件服务器没有启用");
            
            // UnKnownError again differs only in case from the usual UnknownError and is found
            // either way.
            _TextDictionary.Add(@"CreateUpdateDefaultEmoticonStatus.UnKnownError", "提交默认表情时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateDefaultEmoticonStatus.Success", "提交默认表情成功");
            _TextDictionary.Add(@"CreateUpdateDefaultEmoticonStatus.DuplicateShortcutOrFileName", "重复的路径或文件名");
            _TextDictionary.Add(@"CreateUpdateDefaultEmoticonStatus.InvalidFile", "该文件类型不是有效的表情文件");

            _TextDictionary.Add(@"CreateUpdateEmoticonGroupStatus.UnknownError", "提交表情分组时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateEmoticonGroupStatus.Success", "提交表情分组成功");
            _TextDictionary.Add(@"CreateUpdateEmoticonGroupStatus.InvalidGroupName", "表情分组名称不符合要求:不能为空或不能包含特殊字符");
            _TextDictionary.Add(@"CreateUpdateEmoticonGroupStatus.InvalidGroupNameLength", "表情分组名称的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateEmoticonGroupStatus.DuplicateGroupName", "该表情分组名称已经被使用");
            _TextDictionary.Add(@"CreateUpdateEmoticonGroupStatus.NotExistGroup", "不存在指定的表情分组");

            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.UnknownError", "提交表情时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.Success", "提交表情成功");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.InvalidShortcut", "快捷方式名称不符合要求:不能包含特殊字符");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.InvalidShortcutLength", "快捷方式名称的长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.DuplicateShortcut", "该表情快捷方式已经存在");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.DuplicateFileName", "该表情文件名已经被使用");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.UploadFileNumMore", "单次上传文件数量超过上限");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.FileLengthMore", "单个上传文件大小超过限制");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.EipCfcSizeMore", "Eip或者Cfc文件超过规定大小");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.NotAllowImportEIPFile", "不允许导入EIP文件");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.NotAllowImportCfcFile", "不允许导入Cfc文件");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.FileCountMore", "生成文件的数量超过限制");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.FileSizeMore", "生成文件的大小超过限制");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.FileExtendedNameNotAllow", "该文件类型不是有效的表情文件");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.AnalyseUnsuccessful", "未能成功分析表情包");
            _TextDictionary.Add(@"CreateUpdateEmoticonStatus.NotExistFileName", "不存在指定的表情文件");

            // The failure key here is Unknown, not UnknownError. A member named UnknownError would
            // form a key with no entry and get string.Empty.
            _TextDictionary.Add(@"FaqStatus.Unknown", "未知错误");
            _TextDictionary.Add(@"FaqStatus.Success", "成功");
            _TextDictionary.Add(@"FaqStatus.FaqCatalogIDNotExist", "类别不存在");
            _TextDictionary.Add(@"FaqStatus.FaqIDNotExist", "Faq不存在");
            _TextDictionary.Add(@"FaqStatus.FaqCatalogNameEmpty", "类别名称不能为空");
            _TextDictionary.Add(@"FaqStatus.FaqTitleEmpty", "Faq标题不能为空");
            _TextDictionary.Add(@"FaqStatus.FaqContentEmpty", "FAQ内容不能为空");

            _TextDictionary.Add(@"CreateUpdateFavoriteDirectoryStatus.UnknownError", "提交收藏夹目录时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateFavoriteDirectoryStatus.Success", "提交收藏夹目录成功");
            _TextDictionary.Add(@"CreateUpdateFavoriteDirectoryStatus.InvalidDirectoryName", "收藏夹目录名不符合要求:不能为空或不能包含特殊字符");
            _TextDictionary.Add(@"CreateUpdateFavoriteDirectoryStatus.InvalidDirectoryNameLength", "收藏夹目录名的长度不能超过12");
            _TextDictionary.Add(@"CreateUpdateFavoriteDirectoryStatus.DuplicateDirectoryName", "该收藏夹目录已经存在");

            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.UnknownError", "提交收藏夹链接时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.Success", "提交收藏夹链接成功");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.InvalidSubject", "收藏夹链接标题不符合要求:不能为空或不能包含特殊字符");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.InvalidSubjectLength", "收藏夹链接标题的长度不能大于256");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.InvalidUrl", "收藏夹链接地址的格式不正确");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.InvalidUrlLength", "收藏夹链接地址的长度不能大于512");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.DuplicateUrl", "该收藏夹链接地址已经存在");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.GroupNotExist", "目标收藏夹链接分组不存在");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.NoLogin", "您未登陆,无法进行收藏夹操作");
            _TextDictionary.Add(@"CreateUpdateFavoriteLinkStatus.NoPermission", "您没有权限进行收藏夹操作");
            
            //邀请码
            _TextDictionary.Add(@"InviteSerialStatus.NoActive", "邀请码未被使用");
            _TextDictionary.Add(@"InviteSerialStatus.NoRegister", "邀请码未被注册");
            _TextDictionary.Add(@"InviteSerialStatus.Active", "邀请码已被使用");
            _TextDictionary.Add(@"InviteSerialStatus.Expires", "邀请码已过期");
            // All has its own text, like any other member. An enum value's meaning has no effect
            // here, only its name does.
            _TextDictionary.Add(@"InviteSerialStatus.All", "全部");

            //勋章
            _TextDictionary.Add(@"CreateUpdateMedalStatus.UnknownError", "提交勋章时,提交IP发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateMedalStatus.Success", "提交勋章成功");
            _TextDictionary.Add(@"CreateUpdateMedalStatus.InvalidMedalName", "勋章名称不能为空");
            _TextDictionary.Add(@"CreateUpdateMedalStatus.InvalidMedalNameLength", "勋章名称的长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateMedalStatus.DuplicateMedalName", "该勋章名称已经被使用");
            _TextDictionary.Add(@"CreateUpdateMedalStatus.InvalidLogoUrl", "勋章图标地址的格式不正确");
            _TextDictionary.Add(@"CreateUpdateMedalStatus.InvalidLogoUrlLength", "勋章图标地址的长度不能超过512");
            _TextDictionary.Add(@"CreateUpdateMedalStatus.DuplicateLogoUrl", "该勋章图标地址已经存在");

            _TextDictionary.Add(@"CreateUpdateUserMedalStatus.UnknownError", "给用户颁发勋章时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateUserMedalStatus.Success", "给用户颁发勋章成功");
            _TextDictionary.Add(@"CreateUpdateUserMedalStatus.DuplicateMedalID", "该用户已经拥有此勋章");


            //短消息
            _TextDictionary.Add(@"CreateMessageStatus.UnknownError", "发送消息时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            // The {0} placeholder is left for the caller to fill with the recipient. This is the
            // only text in the group that needs formatting.
            _TextDictionary.Add(@"CreateMessageStatus.Success", "消息已经成功发送给\"{0}\"");
            _TextDictionary.Add(@"CreateMessageStatus.InvalidSubject", "消息标题不符合要求:不能为空,不能包含有特殊字符");
            _TextDictionary.Add(@"CreateMessageStatus.InvalidSubjectLength", "消息标题的长度不在限定之内");
            _TextDictionary.Add(@"CreateMessageStatus.InvalidContent", "消息内容不能为空");
            _TextDictionary.Add(@"CreateMessageStatus.InvalidContentLength", "消息内容的长度不在限定之内");
            _TextDictionary.Add(@"CreateMessageStatus.UserNotExists", "不存在该用户");
            _TextDictionary.Add(@"CreateMessageStatus.DontSendToYourself", "不能给自己发消息");
            _TextDictionary.Add(@"CreateMessageStatus.NoPermissionSendMessage", "您没有权限发送消息");
            _TextDictionary.Add(@"CreateMessageStatus.ExceedHisMessageCount", "对方短消息数量已经超过上限");
            _TextDictionary.Add(@"CreateMessageStatus.UserIDAndNickNameNotMatch", "用户的ID和昵称不匹配");
            _TextDictionary.Add(@"CreateMessageStatus.StartTimeMore", "开始时间超过结束时间");
            _TextDictionary.Add(@"CreateMessageStatus.MessageFull", "信箱满了");
            _TextDictionary.Add(@"CreateMessageStatus.MessageFullNotSaveOutbox", "您的信箱满了,不能保存到发件箱");
            _TextDictionary.Add(@"CreateMessageStatus.MessageFullNotSaveDraft", "您的信箱满了,不能保存到草稿箱");

            // Only two members are listed. Any other value returns string.Empty.
            _TextDictionary.Add(@"PagePermissionStatus.Allow", "允许访问");
            _TextDictionary.Add(@"PagePermissionStatus.Deny", "拒绝访问");

            _TextDictionary.Add(@"CreateUpdatePhraseStatus.UnknownError", "提交常用语句时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdatePhraseStatus.Success", "提交常用语句成功");
            _TextDictionary.Add(@"CreateUpdatePhraseStatus.InvalidContent", "常用语句的内容不能为空");
            _TextDictionary.Add(@"CreateUpdatePhraseStatus.InvalidContentLength", "常用语句内容的长度不在限定之内");

            // Update-job progress states. Caneling is matched as written, apart from case.
            _TextDictionary.Add(@"UpdateStatus.Error", "更新出错");
            _TextDictionary.Add(@"UpdateStatus.NotUpdate", "没有更新");
            _TextDictionary.Add(@"UpdateStatus.Waiting", "等待更新");
            _TextDictionary.Add(@"UpdateStatus.Downloading", "正在下载更新");
            _TextDictionary.Add(@"UpdateStatus.Downloaded", "下载更新包完成");
            _TextDictionary.Add(@"UpdateStatus.Unziping", "正在解压更新包");
            _TextDictionary.Add(@"UpdateStatus.Updated", "更新完成");
            _TextDictionary.Add(@"UpdateStatus.Caneling", "正在取消更新");

            // InvalidFriendlyUrl and InvalidFriendly are separate keys with separate texts, as are
            // InvalidUrl and ExistsUrlOrFriendlyUrl.
            _TextDictionary.Add(@"CreateUpdateUrlStatus.UnknownError", "提交友好URL时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateUrlStatus.Success", "提交友好URL成功");
            _TextDictionary.Add(@"CreateUpdateUrlStatus.InvalidUrl", "原始URL不能为空");
            _TextDictionary.Add(@"CreateUpdateUrlStatus.InvalidFriendly", "友好URL不能为空");
            _TextDictionary.Add(@"CreateUpdateUrlStatus.InvalidFriendlyUrl", "友好URL的长度不能为空且不能超过255");
            _TextDictionary.Add(@"CreateUpdateUrlStatus.ExistsUrlOrFriendlyUrl", "该URL友好设置已经存在");

            _TextDictionary.Add(@"ChangeNickNameStatus.UnknownError", "更改昵称时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ChangeNickNameStatus.Success", "更改昵称成功");
            _TextDictionary.Add(@"ChangeNickNameStatus.InvalidPassword", "密码不能为空");
            _TextDictionary.Add(@"ChangeNickNameStatus.UserNotExists", "不存在该用户");
            _TextDictionary.Add(@"ChangeNickNameStatus.DuplicateNickName", "该昵称已经被使用");
            _TextDictionary.Add(@"ChangeNickNameStatus.InvalidNickNameLength", "昵称长度不在限定之内");
            _TextDictionary.Add(@"ChangeNickNameStatus.NickNameRejected", "不允许使用的昵称");
            _TextDictionary.Add(@"ChangeNickNameStatus.OnlyChineseNickName", "昵称只允许中文和字符");
            _TextDictionary.Add(@"ChangeNickNameStatus.InvalidNickName", "昵称不符合要求:不能为空或不能包含特殊字符");
            _TextDictionary.Add(@"ChangeNickNameStatus.NoPermissionChangeNickName", "您没有权限修改昵称");
            _TextDictionary.Add(@"ChangeNickNameStatus.ExceedMaxCount", "超过允许修改昵称的次数");
            _TextDictionary.Add(@"ChangeNickNameStatus.ExceedMaxCountInOneDay", "超过当天允许修改昵称的次数");

            _TextDictionary.Add(@"ChangePasswordStatus.UnknownError", "修改密码时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ChangePasswordStatus.Success", "修改密码成功,请使用新密码重新登陆");
            _TextDictionary.Add(@"ChangePasswordStatus.InvalidPassword", "密码不能为空");
            _TextDictionary.Add(@"ChangePasswordStatus.UserNotExists", "不存在该用户");
            _TextDictionary.Add(@"ChangePasswordStatus.ErrorOldPassword", "原始密码错误");
            _TextDictionary.Add(@"ChangePasswordStatus.EmailNotExist", "该用户未提供Email");
            _TextDictionary.Add(@"ChangePasswordStatus.InvalidEmail", "电子邮件地址错误");
            _TextDictionary.Add(@"ChangePasswordStatus.SerialNotExist", "序列号不存在,可能由于过期被系统删除或者用户非法修改序列号");
            _TextDictionary.Add(@"ChangePasswordStatus.ExpiresSerial", "序列号过期");
            _TextDictionary.Add(@"ChangePasswordStatus.NoPermissionChangePassword", "您没有权限修改密码");
            _TextDictionary.Add(@"ChangePasswordStatus.NoPermissionChangeOtherPassword", "您没有权限修改别人的密码");
            _TextDictionary.Add(@"ChangePasswordStatus.AnswerIsNotCheck", "您的问题答案不正确");

            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.UnknownError", "提交扩展的用户属性时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.Success", "提交扩展的用户属性成功");
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.InvalidFieldName", "扩展的用户属性字段名称不能为空");
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.InvalidFieldNameLength", "扩展的用户属性字段名称的长度不能超过64");
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.DuplicateFieldName", "该扩展用户属性字段名称已经被使用");
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.InvalidFieldConstraintLength", "长度不能超过64");
            // These length texts name no field. The caller is left to show them next to the input
            // they refer to.
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.InvalidInputControlAttributeLength", "长度不能超过128");
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.InvalidDisplayName", "显示名称不能为空");
            _TextDictionary.Add(@"CreateUpdateExtendedUserProfileFieldStatus.InvalidDisplayNameLength", "显示名称的长度不能超过64");

            _TextDictionary.Add(@"CreateUpdateRoleStatus.UnknownError", "提交用户组时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateRoleStatus.Success", "提交用户组成功");
            _TextDictionary.Add(@"CreateUpdateRoleStatus.InvalidRoleID", "不符合要求的用户组ID");
            _TextDictionary.Add(@"CreateUpdateRoleStatus.InvalidRoleNameLength", "不符合要求的用户组名长度");
            _TextDictionary.Add(@"CreateUpdateRoleStatus.InvalidRoleName", "不符合要求的用户组名");
            _TextDictionary.Add(@"CreateUpdateRoleStatus.DuplicateRoleName", "该用户组名称已经存在");
            _TextDictionary.Add(@"CreateUpdateRoleStatus.DuplicateInternalName", "该用户组内部名称已经存在");

            // The permission key comes before UnknownError here. Order within a group has no
            // effect on lookup.
            _TextDictionary.Add(@"CreateUpdateUserStatus.NoPermissionUpdateUserProfile", "您没有权限修改用户资料");
            _TextDictionary.Add(@"CreateUpdateUserStatus.UnknownError", "提交用户信息时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateUpdateUserStatus.Success", "提交用户资料成功");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidUserID", "不存在该用户ID");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidUserNameLength", "用户名长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidUserName", "用户名不合法:不能为空或不能包含特殊字符");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidPasswordLength", "密码长度不能为空且不能超过32");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidPassword", "密码不能为空");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidAnswerLength", "密码提示问题的答案长度不能超过128");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidEmail", "您填写的电子邮件格式不正确");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidPublicEmail", "您填写的公开电子邮件格式不符合要求");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidAvatar", "错误的头像地址");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidAvatarType", "头像文件格式错误,只能使用图片作为头像");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidAvatarSize", "头像图片大小不在限定之内");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidAvatarFileName", "错误的头像文件，可能是因为操作时间太久临时文件被系统清理掉所致");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidSerial", "无效的邀请码");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidSignatureLength", "签名长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateUserStatus.MustAnswerQuestion", "密码提示问题是必填的");
            _TextDictionary.Add(@"CreateUpdateUserStatus.UserRejected", "被禁止注册的用户名");
            _TextDictionary.Add(@"CreateUpdateUserStatus.AnswerIsNotCheck", "问题答案不正确");
            _TextDictionary.Add(@"CreateUpdateUserStatus.EmailDomainRejected", "你的E-mail提供商被禁止在本论坛注册,请换用其他E-mail提供商");
            _TextDictionary.Add(@"CreateUpdateUserStatus.UserNameRejected", "不允许使用的用户名");
            _TextDictionary.Add(@"CreateUpdateUserStatus.NickNameRejected", "不允许使用的昵称");
            _TextDictionary.Add(@"CreateUpdateUserStatus.OnlyEnglishUserName", "用户名只允许使用英文、数字和下划线");
            _TextDictionary.Add(@"CreateUpdateUserStatus.OnlyChineseNickName", "昵称只允许使用中文和字符");
            _TextDictionary.Add(@"CreateUpdateUserStatus.MustAnswer", "问题答案不能为空");
            _TextDictionary.Add(@"CreateUpdateUserStatus.DuplicateUserName", "该用户名已经存在");
            _TextDictionary.Add(@"CreateUpdateUserStatus.DuplicateEmail", "该电子邮件地址已经存在");
            _TextDictionary.Add(@"CreateUpdateUserStatus.DuplicateNickName", "该昵称已经存在");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidNickNameLength", "昵称长度不在限定之内");
            _TextDictionary.Add(@"CreateUpdateUserStatus.DuplicateUserID", "此用户ID已经存在");
            _TextDictionary.Add(@"CreateUpdateUserStatus.InvalidNickName", "昵称不符合要求:不能为空或不能包含特殊字符");
            _TextDictionary.Add(@"CreateUpdateUserStatus.NoPermissionSelectAvatar", "您没有权限选择头像");
            _TextDictionary.Add(@"CreateUpdateUserStatus.NoPermissionRemoteAvatar", "您没有权限删除头像");
            _TextDictionary.Add(@"CreateUpdateUserStatus.NoPermissionUploadAvatar", "您没有权限上传头像");
            
            _TextDictionary.Add(@"UpdateUserOptionStatus.UnknownError", "更新用户选项时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"UpdateUserOptionStatus.Success", "更新用户选项成功");
            _TextDictionary.Add(@"UpdateUserOptionStatus.NoPermissionUpdateUserOption", "您没有权限更新用户选项");

            _TextDictionary.Add(@"PasswordRecoveryStatus.UnknownError", "找回密码时,发生未知错误。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"PasswordRecoveryStatus.Success", "密码已经发送到您的邮箱,请注意查收");
            _TextDictionary.Add(@"PasswordRecoveryStatus.InvalidQuestion", "提示问题不正确,请选择当初您设置的安全问题");
            _TextDictionary.Add(@"PasswordRecoveryStatus.InvalidAnswerLength", "提示问题的回答长度不在限定之内");
            _TextDictionary.Add(@"PasswordRecoveryStatus.InvalidAnswer", "不符合要求的回答");
            _TextDictionary.Add(@"PasswordRecoveryStatus.UserNotExist", "不存在该用户,或可能您的输入有误");
            _TextDictionary.Add(@"PasswordRecoveryStatus.EmailNotExist", "由于该用户没有提供EMail,无法发送密码");
            _TextDictionary.Add(@"PasswordRecoveryStatus.InvalidEmail", "电子邮件地址格式不正确");
            _TextDictionary.Add(@"PasswordRecoveryStatus.NoPermissionRecoveryPassword", "您没有权限找回密码");
            _TextDictionary.Add(@"PasswordRecoveryStatus.ExceedMaxFailedCount", "您的操作错误次数过多");
            _TextDictionary.Add(@"PasswordRecoveryStatus.EmailServerIsDisabled", "邮件系统没有启用");

            // Bulk-mail job states. The failure key is Error, and Stop and Stoping are distinct
            // members.
            _TextDictionary.Add(@"SendEmailStatus.Error", "发送邮件出错。我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"SendEmailStatus.NoAction", "无操作");
            _TextDictionary.Add(@"SendEmailStatus.Sending", "邮件正在发送...");
            _TextDictionary.Add(@"SendEmailStatus.Sended", "邮件发送完成");
            _TextDictionary.Add(@"SendEmailStatus.GetEmailList", "取得邮件列表");
            _TextDictionary.Add(@"SendEmailStatus.Stop", "邮件发送停止");
            _TextDictionary.Add(@"SendEmailStatus.Stoping", "正在停止发送邮件...");

            _TextDictionary.Add(@"SignInStatus.UnknownError", "登陆时发生未知错误,我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"SignInStatus.Success", "登录成功,现在将前往登录前访问的页面");
            _TextDictionary.Add(@"SignInStatus.InvalidUserID", "用户ID无效");
            _TextDictionary.Add(@"SignInStatus.InvalidPasswordLength", "您输入的密码长度不符合要求");
            _TextDictionary.Add(@"SignInStatus.NotExist", "您输入的用户名并不存在,请注册");
            _TextDictionary.Add(@"SignInStatus.InvalidPassword", "您输入的密码不正确");
            _TextDictionary.Add(@"SignInStatus.IPRejected", "您的IP被禁止登陆");
            // X and N are literal letters in the stored text. Nothing here replaces them with
            // numbers.
            _TextDictionary.Add(@"SignInStatus.IPRejectedInTime", "该IP禁止在X小时内连续登陆N次以上");
            _TextDictionary.Add(@"SignInStatus.NoPermissionSignIn", "没有登陆权限");
            _TextDictionary.Add(@"SignInStatus.ExceedMaxSignInFailedCount", "超过最大登陆失败次数");
            _TextDictionary.Add(@"SignInStatus.IsActive", "该账号需要激活");
            _TextDictionary.Add(@"SignInStatus.AnswerIsNotCheck", "您填写的问题答案不正确");
            // $nickName is a literal token, not a {0} placeholder, so string.Format would leave it
            // unchanged. The caller must replace the token itself.
            _TextDictionary.Add(@"SignInStatus.SuccessAndGoIndexPage", "您好,$nickName,您已经登陆成功,现在将转入首页");

            _TextDictionary.Add(@"UpdateUserNameStatus.UnKnownError", "更新用户名时,发生未知错误,我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"UpdateUserNameStatus.Success", "更新用户名成功");
            _TextDictionary.Add(@"UpdateUserNameStatus.UserNotExists", "您输入的用户名不存在");
            _TextDictionary.Add(@"UpdateUserNameStatus.InvalidUserNameLength", "用户名长度不在限定之内");
            _TextDictionary.Add(@"UpdateUserNameStatus.InvalidUserName", "注册的用户名包含有不允许使用的字符");
            _TextDictionary.Add(@"UpdateUserNameStatus.DuplicateUserName", "该用户名已经被使用");
            _TextDictionary.Add(@"UpdateUserNameStatus.UserNameRejected", "该用户名不允许使用");

            _TextDictionary.Add(@"ManageIPStatus.UnknownError", "管理禁止IP时,发生未知错误,我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"ManageIPStatus.Success", "更新禁止IP成功");
            _TextDictionary.Add(@"ManageIPStatus.NoPermission", "您没有权限管理禁止IP");
            _TextDictionary.Add(@"ManageIPStatus.IPExist", "此IP已经存在于禁止列表中");
            _TextDictionary.Add(@"ManageIPStatus.IPNotExist", "此IP不存在于禁止列表中");

            // This prefix has no Status suffix, unlike most groups, so it matches only a type
            // named CreateOrUpdateValidateCode.
            _TextDictionary.Add(@"CreateOrUpdateValidateCode.UnKnownError", "提交验证码时,发生未知错误,我们将尽快解决此问题,对您造成不便请谅解。");
            _TextDictionary.Add(@"CreateOrUpdateValidateCode.Success", "提交验证码成功");
            _TextDictionary.Add(@"CreateOrUpdateValidateCode.NotPassCompile", "该程序集代码未通过编译");


            // These add members to the CreateUpdatePostStatus and VoteStatus groups begun earlier.
            // Add checks against every key already present, so none may repeat an earlier key in
            // any casing.
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidReward", "奖励金额必须超过0");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidRewardCount", "奖励帖数必须超过0");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidRewardAndRewardCount", "奖励金额数值必须超过或等于奖励帖数");
            _TextDictionary.Add(@"VoteStatus.MoreItems", "您投的选项数超过允许投票项数");
            _TextDictionary.Add(@"VoteStatus.ItemIsNull", "您还没有选择投票项");
            // Has no type prefix, like the generic UnknownError entry, so only GetText(string)
            // reaches it.
            _TextDictionary.Add(@"SuccessAndReturnShowForm", "操作成功,现在将转入主题列表页");
            #region 附件功能增加的状态

            // More CreateUpdatePostStatus members, kept in their own region. They share the prefix
            // and the single-key rule with the earlier lines of that group.
            _TextDictionary.Add(@"CreateUpdatePostStatus.NotAllowAttachment", "在当前版块您没权限发附件");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NotAllowAttachmentFileType", "在当前版块您不允许上传该附件类型");
            _TextDictionary.Add(@"CreateUpdatePostStatus.InvalidAttachment", "附件数据存在异常");
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverAttachmentMaxSingleFileSize", "附件大小超过当前版块允许单个附件的最大大小");
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverTodayAlowAttachmentCount", "附件个数超过今天允许上传的个数");
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverTodayAlowAttachmentFileSize", "附件大小超过今天允许上传附件的总大小");
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverMaxTopicAttachmentCount", "附件个数超过当前版块主题允许的最大附件个数");
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverMaxPostAttachmentCount", "附件个数超过当前版块回复允许的最大附件个数");
            // The number 20 is fixed wording in this text and is not read from any setting here.
            // It stays 20 whatever limit the caller enforces.
            _TextDictionary.Add(@"CreateUpdatePostStatus.OverMaxHistoryAttachmentCount", "最多只允许插入20个历史附件");
            _TextDictionary.Add(@"CreateUpdatePostStatus.NoPermissionSellThread", "您没有权限出售主题");

            #endregion
        }
        #endregion
    }
}
