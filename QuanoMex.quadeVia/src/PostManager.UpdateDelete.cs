/*
 * Updates posts and threads, deletes posts, and moves threads to the recycle bin, each through
 * static methods that check permissions, validate input, write through PostDao and then clear
 * caches. When an update or delete affects users' points, the database write runs inside a
 * callback given to the forum point action. That callback acts only when the point check reports
 * CheckSucceed, and it hands its status back through a captured variable. Temporary uploads are
 * saved only after the write and the post-save step succeed. Bulk methods group IDs by thread or
 * forum and call the per-group method, returning at the first non-success status, so groups
 * already handled stay changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.FileSystem;
using QuanoMex.quadeVia.Logs;
using QuanoMex.quadeVia.PointActions;
using QuanoMex.quadeVia.Settings;
using QuanoMex.quadeVia.Errors;
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia
{
    public partial class PostManager : BOBase<PostManager>
    {
        #region 更新贴子

        /// <summary>
        /// Saves an edited post. Its forum is found through its thread, and unless ignorePermission
        /// is set the edit rights and the edit time window are checked. Subject and content are
        /// then validated and the update is written, through the point system when the approval
        /// state changes. An unapproved result is reported as SuccessButUnapproved instead of
        /// Success.
        /// </summary>
        public static CreateUpdatePostStatus UpdatePost(Post post, bool ignorePermission)
        {
            // Stays null when ignorePermission is true; it is only handed on to
            // validateCreateUpdatePost.
            ForumPermissionSetNode _permission = null;

            // The forum ID is taken from the post's thread, and the update stops with UnknownError
            // if no forum is found for it.
            Forum forum = ForumManager.GetForum(GetForumID(post.ThreadID));
            if (forum == null)
                return CreateUpdatePostStatus.UnknownError;

            ForumSettingItem setting = AllSettings.Current.ForumSettings.Items.GetForumSettingItem(forum.ForumID);

            int userID = BOBase<UserBO>.Instance.GetUserID();
            // The stored version supplies the previous approval state and the last editor; post
            // carries the edited values.
            Post oldPost = GetPost(post.PostID);
            #region 验证权限
            if (!ignorePermission)
            {
                _permission = forum.Permission;
                // A manager with UpdatePosts rights over this author and last editor may edit;
                // otherwise only the author may, and only with UpdateOwnPost, while anyone else is
                // refused with NoPermissionUpdateAnyPost.
                if (!forum.ManagePermission.Can(
                    userID,
                    ManageForumPermissionSetNode.ActionWithTarget.UpdatePosts,
                    post.UserID,
                    oldPost.LastEditorID))
                {
                    if (post.UserID == userID)
                    {
                        if (!forum.Permission.Can(userID, ForumPermissionSetNode.Action.UpdateOwnPost))
                            return CreateUpdatePostStatus.NoPermissionUpdateOwnPost;
                    }
                    else
                    {
                        return CreateUpdatePostStatus.NoPermissionUpdateAnyPost;
                    }
                }

                //验证更新间隔时间
                if (post.UserID == userID)
                {
                    // Users who hold UpdatePosts management rights for anyone skip the edit
                    // window; an interval of 0 means the author may edit at any time.
                    if (!forum.ManagePermission.HasPermissionForSomeone(userID, ManageForumPermissionSetNode.ActionWithTarget.UpdatePosts))
                    {
                        int interval = setting.UpdateOwnPostIntervals.GetValue(userID);
                        if (interval != 0)
                        {
                            // The window counts from the post's creation date: with an interval of
                            // 600 seconds and a post created 900 seconds ago, CreateDate is
                            // earlier than now minus 600 seconds, so the edit is refused.
                            if (post.CreateDate < DateTimeUtil.Now.AddSeconds(-interval))
                            {
                                // The error is raised on PostBO's error context before returning,
                                // so callers read the interval from that error; the status itself
                                // only says UnknownError.
                                BOBase<PostBO>.Instance.ThrowError(new OverUpdatePostIntervalsError(interval));
                                return CreateUpdatePostStatus.UnknownError;
                            }
                        }
                    }
                }

            }
            #endregion

            // isThread is false, so a reply may have no subject, but its content must not be
            // blank.
            CreateUpdatePostStatus status = validateCreateUpdatePost(setting, _permission, ignorePermission, false, true, ref post);
            if (status != CreateUpdatePostStatus.Success)
                return status;

            bool pointChanged;
            // pointChanged is true only when the approval flag differs between the stored post and
            // the edit. Example: stored unapproved and edited approved gives true, while approved
            // on both sides gives false and no points move.
            if (post.IsApproved && !oldPost.IsApproved)
            {
                pointChanged = true;
            }
            else if (!post.IsApproved && oldPost.IsApproved)
            {
                pointChanged = true;
            }
            else
            {
                pointChanged = false;
            }


            // Captured before the point update and passed to it with CreatePost and a count of 1;
            // the failure branch below also reads it.
            bool postIsApproved = post.IsApproved;
            List<int> postUserIDs;
            Dictionary<string, int> userExtendedFieldPostCountChange;

            if (pointChanged)
            {
                status = CreateUpdatePostStatus.Success;
                TempUploadFileCollection tempUploadFiles = null;

                #region 更新点数
                // The anonymous method runs inside UpdateUserPoint and writes status and
                // tempUploadFiles through the closure, which is why both are set before the call.
                // It returns true only when the point check succeeded, attachments were processed,
                // the DAO update returned Success and the post-save step passed.
                if (PointActionBase<ForumPointAction, ForumPointType, ForumPointValueType>.Instance.UpdateUserPoint(
                    post.UserID,
                    ForumPointType.CreatePost,
                    1,
                    postIsApproved,
                    forum.ForumID,
                    delegate(PointActionManager.TryUpdateUserPointState state)
                    {
                        //点数更新成功后再处理附件
                        if (state == PointActionManager.TryUpdateUserPointState.CheckSucceed)
                        {

                            //处理附件
                            status = ProcessAttachments(userID, post, true, false, out tempUploadFiles);
                            if (status != CreateUpdatePostStatus.Success)
                            {
                                return false;
                            }


                            // The DAO reports which users' post counts changed, and
                            // ProcessPostContentAttachTag drops those users' caches.
                            status = DaoBase<PostDao>.Instance.UpdatePost(post, out postUserIDs, out userExtendedFieldPostCountChange);
                            if (status == CreateUpdatePostStatus.Success)
                            {
                                if (!ProcessPostContentAttachTag(post.PostID, post, postUserIDs, userExtendedFieldPostCountChange))
                                    return false;


                                return true;
                            }
                            return false;
                        }
                        return false;
                    }))
                {
                    // Temporary uploads are saved only after the whole callback succeeded.
                    if (tempUploadFiles != null)
                        tempUploadFiles.Save();
                }
                else
                {
                    // An uncaught error in the request's error context is reported as
                    // OverMinPoint; otherwise the status the callback left is returned.
                    if (Context.Current.Errors.HasUnCatchedError)
                    {
                        if (postIsApproved)
                            return CreateUpdatePostStatus.OverMinPoint;
                        else
                            return CreateUpdatePostStatus.OverMinPoint;
                    }
                    else
                        return status;
                }
                #endregion
            }
            else
            {
                // Without an approval change no points move: attachments, the DAO update and the
                // post-save step run directly, and a failing post-save step turns the result into
                // UnknownError.
                TempUploadFileCollection tempUploadFiles;
                status = ProcessAttachments(userID, post, true, false, out tempUploadFiles);
                if (status == CreateUpdatePostStatus.Success)
                {
                    status = DaoBase<PostDao>.Instance.UpdatePost(post, out postUserIDs, out userExtendedFieldPostCountChange);
                    if (status == CreateUpdatePostStatus.Success && !ProcessPostContentAttachTag(post.PostID, post, postUserIDs, userExtendedFieldPostCountChange))
                        status = CreateUpdatePostStatus.UnknownError;
                }

                if (status == CreateUpdatePostStatus.Success && tempUploadFiles != null)
                    tempUploadFiles.Save();
            }


            if (status == CreateUpdatePostStatus.Success)
            {
                // Cleared on every successful update so later reads of the thread show the new
                // content.
                clearThreadCache(post.ThreadID);

                // An unapproved result also drops all forum caches and the author's cached profile
                // before returning SuccessButUnapproved.
                if (!post.IsApproved)
                {
                    ForumManager.RemoveAllForumsCache();
                    UpdatePostsUsersProfile(new List<Post> { post });                 
                    return CreateUpdatePostStatus.SuccessButUnapproved;
                }
            }

            return status;
        }


        public static CreateUpdatePostStatus UpdateThread(int threadID, int threadCatalogID, int price, Post post)
        {
            // Same update with permission checks applied.
            return UpdateThread(threadID, threadCatalogID, price, post, false);
        }

        /// <summary>
        /// Edits a thread's post together with its catalog and price. Shielded users are refused
        /// first; unless ignorePermission is set, edit rights, the edit window and selling rights
        /// are checked. After the write, thread, sticky and top-thread caches are cleared. Catalog
        /// thread counts are then moved by hand when the thread enters or leaves the approved set
        /// or changes catalog.
        /// </summary>
        public static CreateUpdatePostStatus UpdateThread(int threadID, int threadCatalogID, int price, Post post, bool ignorePermission)
        {
            ManageForumPermissionSetNode _manageForumPermission = null;

            Forum forum = ForumManager.GetForum(GetForumID(threadID));
            if (forum == null)
                return CreateUpdatePostStatus.UnknownError;
            ForumSettingItem setting = AllSettings.Current.ForumSettings.Items.GetForumSettingItem(forum.ForumID);

            int userID = BOBase<UserBO>.Instance.GetUserID();

            // Checked before ignorePermission is consulted, so a shielded user cannot update even
            // when permissions are ignored.
            if (forum.IsShieldedUser(BOBase<UserBO>.Instance.GetUserID()))
                return CreateUpdatePostStatus.IsShielded;

            Thread oldThread;
            List<Post> posts;
            int repliesCount;

            // Loads the thread with a page of a single post; posts[0] from that page supplies
            // LastEditorID for the permission check.
            GetThread(threadID, false, 0, 1, false, false, out oldThread, out posts, out repliesCount);

            if (oldThread == null)
                return CreateUpdatePostStatus.ThreadNotExists;

            // Any status other than UnApproved counts as approved here, including Recycled, which
            // validateUpdateThread rejects later.
            bool isApproved = (oldThread.ThreadStatus != ThreadStatus.UnApproved);

            #region 验证权限
            if (!ignorePermission)
            {
                _manageForumPermission = forum.ManagePermission;
                // Managers with UpdateThreads rights over the starter and last editor pass;
                // otherwise only the post's author may edit, and only with UpdateOwnThread.
                if (!_manageForumPermission.Can(userID, ManageForumPermissionSetNode.ActionWithTarget.UpdateThreads, oldThread.PostUserID, posts[0].LastEditorID))
                {
                    if (post.UserID != userID)
                        return CreateUpdatePostStatus.NoPermissionUpdateAnyThread;
                    else if (!forum.Permission.Can(userID, ForumPermissionSetNode.Action.UpdateOwnThread))
                        return CreateUpdatePostStatus.NoPermissionUpdateOwnThread;
                }
                //验证更新间隔时间
                if (oldThread.PostUserID == userID)
                {
                    // The window uses the stored thread's creation date and the same interval
                    // setting as replies: with 300 seconds and a thread created 600 seconds ago,
                    // the edit is refused.
                    if (!_manageForumPermission.HasPermissionForSomeone(userID, ManageForumPermissionSetNode.ActionWithTarget.UpdateThreads))
                    {
                        int interval = setting.UpdateOwnPostIntervals.GetValue(userID);
                        if (interval != 0)
                        {
                            if (oldThread.CreateDate < DateTimeUtil.Now.AddSeconds(-interval))
                            {
                                BOBase<PostBO>.Instance.ThrowError(new OverUpdatePostIntervalsError(interval));
                                return CreateUpdatePostStatus.UnknownError;
                            }
                        }
                    }
                }

                // A positive price puts the thread up for sale, so the user needs
                // EnableSellThread; a price of 0 or less skips this check.
                if (price > 0 && !setting.EnableSellThread.GetValue(userID))
                    return CreateUpdatePostStatus.NoPermissionSellThread;
            }
            #endregion

            //修改帖子
            ForumPermissionSetNode _permission = AllSettings.Current.ForumPermissionSet.Nodes.GetPermission(forum.ForumID);

            // A thread in the recycle bin cannot be edited and yields ThreadRecycled before
            // anything is written.
            CreateUpdatePostStatus status = validateUpdateThread(setting, _permission, ref oldThread);
            if (status != CreateUpdatePostStatus.Success)
                return status;

            List<int> threadIDs = new List<int>();
            threadIDs.Add(threadID);

            // Read before the write so that, if the thread leaves the approved set, the caches of
            // everyone who posted in it can be dropped afterwards.
            List<int> postUserIDs = GetPostUserIDsFormThreads(threadIDs);



            // isThread is true, so a blank subject fails here; the returned status is only checked
            // after the approval adjustment below.
            status = validateCreateUpdatePost(setting, forum.Permission, ignorePermission, true, true, ref post);

            // When the forum requires approval for new threads, a thread still awaiting review
            // stays unapproved even if the edit asks for approval. Example:
            // CreateThreadNeedApprove true and an UnApproved old thread turn post.IsApproved back
            // to false.
            if (post.IsApproved)
            {
                if (setting.CreateThreadNeedApprove.GetValue(userID))
                {
                    if (!isApproved)
                        post.IsApproved = false;
                }
            }


            if (status == CreateUpdatePostStatus.Success)
            {
                // The thread's current catalog, kept so counts can be moved once the new catalog
                // is written.
                int postThreadCatalogID = oldThread.ThreadCatalogID;

                bool pointChanged;
                // CreateThread points move only when approval changes against the thread's old
                // status: approving grants them, unapproving takes them back.
                if (post.IsApproved && !isApproved)
                {
                    pointChanged = true;
                }
                else if (!post.IsApproved)
                {
                    if (isApproved)
                        pointChanged = true;
                    else
                        pointChanged = false;
                }
                else
                {
                    pointChanged = false;
                }


                bool postIsApproved = post.IsApproved;

                if (pointChanged)
                {
                    status = CreateUpdatePostStatus.Success;
                    TempUploadFileCollection tempUploadFiles = null;

                    #region 更新点数
                    // As in UpdatePost, the callback does attachments, the DAO write and the
                    // post-save step, and reports success only if all of them pass.
                    if (PointActionBase<ForumPointAction, ForumPointType, ForumPointValueType>.Instance.UpdateUserPoint(
                        post.UserID,
                        ForumPointType.CreateThread,
                        1,
                        postIsApproved,
                        forum.ForumID,
                        delegate(PointActionManager.TryUpdateUserPointState state)
                        {
                            //点数更新成功后再处理附件
                            if (state == PointActionManager.TryUpdateUserPointState.CheckSucceed)
                            {
                                //处理附件
                                status = ProcessAttachments(userID, post, true, true, out tempUploadFiles);
                                if (status != CreateUpdatePostStatus.Success)
                                {
                                    return false;
                                }
                                List<int> _postUserIDs;
                                Dictionary<string, int> _userExtendedFieldPostCountChange;

                                // Thread and post are written together, with threadCatalogID and
                                // price as the new values.
                                status = DaoBase<PostDao>.Instance.UpdateThread(threadID, threadCatalogID, price, post, out _postUserIDs, out _userExtendedFieldPostCountChange);
                                if (status == CreateUpdatePostStatus.Success)
                                {
                                    if (!ProcessPostContentAttachTag(post.PostID, post, _postUserIDs, _userExtendedFieldPostCountChange))
                                        return false;

                                    return true;
                                }
                                return false;
                            }
                            return false;
                        }))
                    {
                        if (tempUploadFiles != null)
                            tempUploadFiles.Save();
                    }
                    else
                    {
                        // Reported as OverMinPoint when an uncaught error is pending; otherwise
                        // the callback's status is returned.
                        if (Context.Current.Errors.HasUnCatchedError)
                        {
                            if (postIsApproved)
                                return CreateUpdatePostStatus.OverMinPoint;
                            else
                                return CreateUpdatePostStatus.OverMinPoint;
                        }
                        else
                            return status;
                    }
                    #endregion
                }
                else
                {
                    TempUploadFileCollection tempUploadFiles;
                    // No approval change: no points move, and a failing post-save step becomes
                    // UnknownError.
                    status = ProcessAttachments(userID, post, true, true, out tempUploadFiles);
                    if (status == CreateUpdatePostStatus.Success)
                    {
                        List<int> _postUserIDs;
                        Dictionary<string, int> _userExtendedFieldPostCountChange;
                        status = DaoBase<PostDao>.Instance.UpdateThread(threadID, threadCatalogID, price, post, out _postUserIDs, out _userExtendedFieldPostCountChange);
                        if (status == CreateUpdatePostStatus.Success && !ProcessPostContentAttachTag(post.PostID, post, _postUserIDs, _userExtendedFieldPostCountChange))
                            status = CreateUpdatePostStatus.UnknownError;
                    }

                    if (status == CreateUpdatePostStatus.Success && tempUploadFiles != null)
                        tempUploadFiles.Save();

                }

                if (status == CreateUpdatePostStatus.Success)
                {
                    clearThreadCache(threadID);
                    // Sticky and top-thread caches are cleared too, since the subject or catalog
                    // shown in those lists may have changed.
                    tryClearGlobalStickyCache(threadID);

                    clearTopThreadIdentitiesCache(forum.ForumID);

                    // If the thread was approved and now is not, its old catalog loses one thread
                    // and the forum and poster caches are dropped; if it was already unapproved
                    // nothing is counted. Either way the result is SuccessButUnapproved.
                    if (!post.IsApproved)
                    {
                        if (isApproved)
                        {
                            ForumManager.RemoveAllForumsCache();
                            BOBase<UserBO>.Instance.RemoveUsersCache(postUserIDs);
                            ThreadCatalog catalog = ForumManager.GetForumThreadCatalog(forum.ForumID, postThreadCatalogID);
                            if (catalog != null)
                                catalog.ThreadCount -= 1;
                        }
                        return CreateUpdatePostStatus.SuccessButUnapproved;
                    }

                    if (isApproved)
                    {
                        // Approved before and after: only a catalog change moves one count.
                        // Example: moving from catalog 3 to 5 lowers catalog 3 by 1 and raises
                        // catalog 5 by 1.
                        if (postThreadCatalogID != threadCatalogID)
                        {

                            // Lookups may return null, in which case that count is left alone.
                            ThreadCatalog old = ForumManager.GetForumThreadCatalog(forum.ForumID, postThreadCatalogID);
                            if (old != null)
                                old.ThreadCount -= 1;


                            ThreadCatalog _new = ForumManager.GetForumThreadCatalog(forum.ForumID, threadCatalogID);
                            if (_new != null)
                                _new.ThreadCount += 1;
                        }
                    }
                    else
                    {
                        // Newly approved: posters are read again after the write so their caches
                        // are dropped, and the new catalog gains one thread.
                        ForumManager.RemoveAllForumsCache();
                        postUserIDs = GetPostUserIDsFormThreads(threadIDs);
                        BOBase<UserBO>.Instance.RemoveUsersCache(postUserIDs);

                        ThreadCatalog catalog = ForumManager.GetForumThreadCatalog(forum.ForumID, threadCatalogID);
                        if (catalog != null)
                            catalog.ThreadCount += 1;
                    }
                }

            }
            return status;
        }

        /// <summary>
        /// 获取主题所在的版块ID，主题不存在时为0
        /// </summary>
        public static int GetForumID(int threadID)
        {
            Thread thread = GetThread(threadID);
            if (thread == null)
                return 0;
            return thread.ForumID;
        }

        /// <summary>
        /// 获取帖子，不存在时为null
        /// </summary>
        public static Post GetPost(int postID)
        {
            // Wraps the single ID in a list and takes the first result.
            List<Post> posts = GetPosts(new List<int> { postID });
            if (posts.Count == 0)
                return null;
            return posts[0];
        }

        /// <summary>
        /// 检查帖子的标题和内容：主题必须有标题，标题不能超过标题列的长度（256），内容不能为空
        /// </summary>
        private static CreateUpdatePostStatus validateCreateUpdatePost(ForumSettingItem setting, ForumPermissionSetNode permission, bool ignorePermission, bool isThread, bool isUpdate, ref Post post)
        {
            // The missing-subject check comes first, so a thread with a blank subject reports
            // InvalidSubject, not a length error.
            if (isThread && string.IsNullOrWhiteSpace(post.Subject))
                return CreateUpdatePostStatus.InvalidSubject;

            // A null subject skips the length check, so a reply without a subject passes; 257
            // characters gives InvalidSubjectLength.
            if (post.Subject != null && post.Subject.Length > 256)
                return CreateUpdatePostStatus.InvalidSubjectLength;

            if (string.IsNullOrWhiteSpace(post.Content))
                return CreateUpdatePostStatus.InvalidContent;

            return CreateUpdatePostStatus.Success;
        }

        /// <summary>
        /// 检查主题能否修改：回收站中的主题不能修改
        /// </summary>
        private static CreateUpdatePostStatus validateUpdateThread(ForumSettingItem setting, ForumPermissionSetNode permission, ref Thread thread)
        {
            // Only Recycled blocks an edit; unapproved threads can still be edited.
            if (thread.ThreadStatus == ThreadStatus.Recycled)
                return CreateUpdatePostStatus.ThreadRecycled;

            return CreateUpdatePostStatus.Success;
        }

        /// <summary>
        /// 处理帖子的附件。本程序没有上传文件的功能，帖子也没有附件，所以这里没有要处理的，
        /// tempUploadFiles总是null（两处调用都处理了null的情况）
        /// </summary>
        private static CreateUpdatePostStatus ProcessAttachments(int userID, Post post, bool isUpdate, bool isThread, out TempUploadFileCollection tempUploadFiles)
        {
            tempUploadFiles = null;
            return CreateUpdatePostStatus.Success;
        }

        /// <summary>
        /// 帖子保存后的处理：清除发帖数有变化的用户的缓存
        /// </summary>
        private static bool ProcessPostContentAttachTag(int postID, Post post, List<int> postUserIDs, Dictionary<string, int> userExtendedFieldPostCountChange)
        {
            BOBase<UserBO>.Instance.RemoveUsersCache(postUserIDs);
            return true;
        }

        /// <summary>
        /// 清除这些帖子的作者的缓存，使其资料重新读取
        /// </summary>
        private static void UpdatePostsUsersProfile(List<Post> posts)
        {
            List<int> userIDs = new List<int>();
            foreach (Post post in posts)
            {
                // Each author is listed once even when several posts share an author.
                if (!userIDs.Contains(post.UserID))
                    userIDs.Add(post.UserID);
            }
            BOBase<UserBO>.Instance.RemoveUsersCache(userIDs);
        }

        /// <summary>
        /// 获取在这些主题中发表过帖子的用户ID
        /// </summary>
        private static List<int> GetPostUserIDsFormThreads(List<int> threadIDs)
        {
            return DaoBase<PostDao>.Instance.GetPostUserIDsFormThreads(threadIDs);
        }

        #endregion

        #region DeleteUnApproved
        /// <summary>
        /// Deletes the unapproved posts of each listed thread, one thread at a time. It returns at
        /// the first thread without permission or with a failed delete, and threads handled before
        /// that stay changed. An empty list returns Success.
        /// </summary>
        public static DeleteStatus DeleteUnApprovedPosts(List<int> threadIDs)
        {
            ForumManager.GetSystemForum(SystemForum.UnapproveThreads);
            int userID = BOBase<UserBO>.Instance.GetUserID();

            foreach (int threadID in threadIDs)
            {
                Thread thread;
                List<Post> posts;
                int postCount;
                // Starting at page 0 with a page size of int.MaxValue loads every post of the
                // thread, unapproved ones included.
                GetUnapprovedPostThread(threadID, 0, int.MaxValue, out thread, out posts, out postCount);
                Forum forum = ForumManager.GetForum(thread.ForumID);

                // Rights are checked against the thread starter, using the DeletePosts permission
                // of the thread's forum, not against each post's author.
                if (!AllSettings.Current.ManageForumPermissionSet.Nodes.GetPermission(forum.ForumID).Can(userID, ManageForumPermissionSetNode.ActionWithTarget.DeletePosts, thread.PostUserID))
                    return DeleteStatus.NoPermission;

                List<int> postIDs = new List<int>();
                foreach (Post post in posts)
                {
                    if (!post.IsApproved)
                        postIDs.Add(post.PostID);
                }
                // Only unapproved post IDs are passed, with isDeleteAnyPost set to true.
                DeleteStatus status = DaoBase<PostDao>.Instance.DeletePosts(thread.ForumID, threadID, postIDs, BOBase<UserBO>.Instance.GetUserID(), true);
                if (status != DeleteStatus.Success)
                    return status;

            }
            return DeleteStatus.Success;
        }

        /// <summary>
        /// 获取主题及其全部帖子（含未审核的），按帖子ID排序
        /// </summary>
        public static void GetUnapprovedPostThread(int threadID, int pageIndex, int pageSize, out Thread thread, out List<Post> posts, out int postCount)
        {
            GetThread(threadID, false, pageIndex, pageSize, false, true, out thread, out posts, out postCount);
        }
        #endregion

        #region Delete Posts
        /// <summary>
        /// 按ID获取帖子，不存在的不在其中
        /// </summary>
        public static List<Post> GetPosts(List<int> postIDs)
        {
            return DaoBase<PostDao>.Instance.GetPosts(postIDs);
        }

        /// <summary>
        /// Deletes posts given only by ID. It groups them by thread and calls the
        /// permission-checked overload once per thread, returning the first non-success status;
        /// earlier groups stay deleted.
        /// </summary>
        public static DeleteStatus DeletePosts(List<int> postIDs)
        {
            List<Post> posts = GetPosts(postIDs);

            if (posts.Count > 0)
            {
                List<int> forumIDs = new List<int>();
                Dictionary<int, List<int>> threadIDPostIDs = new Dictionary<int, List<int>>();

                foreach (Post post in posts)
                {
                    // The first time a thread appears, the forum of that post is recorded.
                    if (!threadIDPostIDs.ContainsKey(post.ThreadID))
                    {
                        threadIDPostIDs.Add(post.ThreadID, new List<int>());
                        forumIDs.Add(post.ForumID);
                    }
                    threadIDPostIDs[post.ThreadID].Add(post.PostID);
                }

                int indx = 0;
                DeleteStatus status = DeleteStatus.NotExists;
                foreach (KeyValuePair<int, List<int>> pair in threadIDPostIDs)
                {
                    status = DeletePosts(forumIDs[indx], pair.Key, pair.Value);
                    if (status != DeleteStatus.Success)
                        return status;
                    indx++;
                }
                return status;
            }
            else
            {
                // None of the IDs matched a post.
                return DeleteStatus.NotExists;
            }
        }

        public static DeleteStatus DeletePost(int forumID, int threadID, int postID)
        {
            // Deletes a single post with permission checks.
            return DeletePost(forumID, threadID, postID, false);
        }

        /// <summary>
        /// Wraps the single ID in a list for DeletePosts.
        /// </summary>
        public static DeleteStatus DeletePost(int forumID, int threadID, int postID, bool ignorePermission)
        {
            List<int> postIDs = new List<int>();
            postIDs.Add(postID);
            return DeletePosts(forumID, threadID, postIDs, ignorePermission);
        }

        public static DeleteStatus DeletePosts(int forumID, int threadID, List<int> postIdentities)
        {
            // Deletes with permission checks.
            return DeletePosts(forumID, threadID, postIdentities, false);
        }

        /// <summary>
        /// Deletes posts of one thread in one forum. It filters out posts from elsewhere, checks
        /// rights per post and moves points for each author through the point system. The DAO
        /// delete runs inside the point callback, and the operation is then logged and caches are
        /// cleared.
        /// </summary>
        public static DeleteStatus DeletePosts(int forumID, int threadID, List<int> postIdentities, bool ignorePermission)
        {
            // Starts true and becomes false once any post passes only through the own-post rule;
            // the DAO receives this flag.
            bool isDeleteAnyPost = true;

            Forum forum = ForumManager.GetForum(forumID);
            if (forum == null)
                return DeleteStatus.UnknownError;

            ManageForumPermissionSetNode managePermission = AllSettings.Current.ManageForumPermissionSet.Nodes.GetPermission(forum.ForumID);
            List<Post> posts = GetPosts(postIdentities);

            if (posts.Count == 0)
                return DeleteStatus.UnknownError;

            int userID = BOBase<UserBO>.Instance.GetUserID();

            #region 验证权限
            if (!ignorePermission)
            {
                // IDs of posts outside this thread or forum are removed from postIdentities, the
                // caller's own list object. This filtering happens only when permissions are
                // checked.
                foreach (Post post in posts)
                    if (post.ThreadID != threadID || post.ForumID != forumID)
                        postIdentities.Remove(post.PostID);
                    else
                    {

                        // Unapproved posts need the ApprovePosts management right instead of the
                        // delete right.
                        if (!post.IsApproved)
                        {
                            if (!managePermission.Can(userID, ManageForumPermissionSetNode.Action.ApprovePosts))
                                return DeleteStatus.NoPermission;
                        }
                        else if (!managePermission.Can(userID, ManageForumPermissionSetNode.ActionWithTarget.DeletePosts, post.UserID, post.LastEditorID))
                        {
                            // Without management rights a user may delete only their own approved
                            // posts, and only with DeleteOwnPosts.
                            if (post.UserID == userID)
                            {
                                if (!AllSettings.Current.ForumPermissionSet.Nodes.GetPermission(forum.ForumID).Can(userID, ForumPermissionSetNode.Action.DeleteOwnPosts))
                                    return DeleteStatus.NoPermission;
                                else
                                    isDeleteAnyPost = false;
                            }
                            else
                            {
                                return DeleteStatus.NoPermission;
                            }
                        }
                    }
            }
            // Nothing is left to delete once every ID was filtered out.
            if (postIdentities.Count == 0)
                return DeleteStatus.UnknownError;
            #endregion

            // Counts remaining posts per author. Example: posts by users 5, 5 and 9 give {5: 2, 9:
            // 1}, so the point type is DeleteAnyPosts.
            Dictionary<int, int> userPostCount = new Dictionary<int, int>();
            foreach (Post post in posts)
            {
                if (!postIdentities.Contains(post.PostID))
                    continue;
                if (userPostCount.ContainsKey(post.UserID))
                    userPostCount[post.UserID] += 1;
                else
                    userPostCount.Add(post.UserID, 1);
            }

            ForumPointType type;
            // DeleteOwnPosts applies only when every remaining post belongs to the current user.
            if (userPostCount.Count == 1 && userPostCount.ContainsKey(userID))
                type = ForumPointType.DeleteOwnPosts;
            else
                type = ForumPointType.DeleteAnyPosts;

            DeleteStatus status = DeleteStatus.UnknownError;
            if (!PointActionBase<ForumPointAction, ForumPointType, ForumPointValueType>.Instance.UpdateUsersPoint(
                    userPostCount,
                    type,
                    true,
                    forumID,
                    delegate(PointActionManager.TryUpdateUserPointState state)
                    {
                        // The delete runs only after the point check succeeds; status remains
                        // UnknownError if the callback never reaches the DAO.
                        if (state == PointActionManager.TryUpdateUserPointState.CheckSucceed)
                        {
                            status = DaoBase<PostDao>.Instance.DeletePosts(forumID, threadID, postIdentities, userID, isDeleteAnyPost);
                            if (status == DeleteStatus.Success)
                                return true;
                            else
                                return false;
                        }
                        return false;
                    }))
            {
                return status;
            }

            if (status == DeleteStatus.Success)
            {
                // A single deleted post is logged with its author, nickname and content; several
                // are logged as one entry listing the IDs.
                if (postIdentities.Count == 1)
                {
                    Post _post = null;
                    foreach (Post post in posts)
                    {
                        // Finds the fetched post whose ID is the only remaining one.
                        if (post.ID == postIdentities[0])
                        {
                            _post = post;
                            break;
                        }
                    }

                    LogManager.LogOperation(
                        new Topic_DeletePost(
                        userID,
                        BOBase<UserBO>.Instance.GetUser(userID).Name,
                        IPUtil.GetCurrentIP(),
                        _post.PostID,
                        forumID,
                        _post.UserID,
                        _post.NickName,
                        _post.TempContent));

                }
                else
                {
                    LogManager.LogOperation(
                        new Topic_DeletePostByIDs(
                        userID,
                        forumID,
                        BOBase<UserBO>.Instance.GetUser(userID).Name,
                        IPUtil.GetCurrentIP(),
                        postIdentities));
                }

                clearThreadCache(threadID);


                ForumManager.RemoveAllForumsCache();

                List<int> _postUserIDs = new List<int>();

                // Authors of every fetched post, each once, have their caches dropped so their
                // post counts are read again.
                foreach (Post post in posts)
                    if (!_postUserIDs.Contains(post.UserID))
                        _postUserIDs.Add(post.UserID);

                BOBase<UserBO>.Instance.RemoveUsersCache(_postUserIDs);

            }

            return status;
        }

        #endregion

        #region recycled threads

        /// <summary>
        /// Lists recycled threads from all forums, passing forum ID 0 to the DAO. totalThreads is
        /// set first because an out parameter must be assigned before the early return. Forum -1 is
        /// looked up; if none exists, an empty list with a total of 0 is returned.
        /// </summary>
        public static List<Thread> GetAllRecycledThreads(
            int pageIndex,
            int pageSize,
            bool ignorePermission,
            out int totalThreads)
        {

            totalThreads = 0;

            Forum forum;
            //权限
            if (ignorePermission)
            {
                forum = ForumManager.GetForum(-1);
            }
            else
            {
                forum = ForumManager.GetForum(-1);
            }
            if (forum == null)
                return new List<Thread>(0);

            List<Thread> threads = DaoBase<PostDao>.Instance.GetThreadsByStatus(ThreadStatus.Recycled,
                                               0,
                                               pageIndex,
                                               pageSize,
                                               true,
                                               out totalThreads);

            // Fills each thread's original text before the list is returned.
            BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.FillOriginalText);

            return threads;
        }

        /// <summary>
        /// Lists recycled threads of one forum, a page at a time, with their original text filled
        /// in.
        /// </summary>
        public static List<Thread> GetRecycledThreads(
            int forumID,
            int pageIndex,
            int pageSize,
            bool ignorePermission,
            out int totalThreads)
        {

            List<Thread> threads = DaoBase<PostDao>.Instance.GetThreadsByStatus(ThreadStatus.Recycled,
                                                forumID,
                                                pageIndex,
                                                pageSize,
                                                true,
                                                out totalThreads);
            BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.FillOriginalText);
            return threads;
        }

        public static ActionStatus RecycleThread(int forumID, int threadID)
        {
            // Recycles one thread with permission checks.
            return RecycleThread(forumID, threadID, false);
        }

        public static ActionStatus RecycleThread(int forumID, int threadID, bool ignorePermission)
        {
            // Wraps the single ID in a list for RecycleThreads.
            List<int> threadIDs = new List<int>();
            threadIDs.Add(threadID);
            return RecycleThreads(forumID, threadIDs, ignorePermission);
        }

        public static ActionStatus RecycleThreads(List<int> threadIdentities)
        {
            // Threads are grouped by forum; each group is recycled separately, and earlier groups
            // stay recycled if a later one fails.
            Dictionary<int, List<int>> idsCollention = GetForumIDsThreadIDs(threadIdentities);

            foreach (KeyValuePair<int, List<int>> idsPair in idsCollention)
            {
                ActionStatus status = RecycleThreads(idsPair.Key, idsPair.Value);
                if (status != ActionStatus.Success)
                    return status;
            }
            return ActionStatus.Success;
        }

        public static ActionStatus RecycleThreads(int forumID, List<int> threadIdentities)
        {
            // Recycles with permission checks.
            return RecycleThreads(forumID, threadIdentities, false);
        }

        /// <summary>
        /// 将版块中的主题移到回收站：检查权限，设为回收状态，清除缓存并记录日志
        /// </summary>
        public static ActionStatus RecycleThreads(int forumID, List<int> threadIdentities, bool ignorePermission)
        {
            Forum forum = ForumManager.GetForum(forumID);
            if (forum == null)
                return ActionStatus.UnknownError;

            int userID = BOBase<UserBO>.Instance.GetUserID();

            if (!ignorePermission)
            {
                // Every thread is checked before any status changes, so a single refused thread
                // leaves the whole batch untouched.
                foreach (Thread thread in GetThreads(threadIdentities))
                {
                    // Managers with RecycleThreads rights over the starter pass; otherwise only
                    // the starter may recycle, and only with RecycleOwnThread.
                    if (!forum.ManagePermission.Can(userID, ManageForumPermissionSetNode.ActionWithTarget.RecycleThreads, thread.PostUserID))
                    {
                        if (thread.PostUserID != userID)
                            return ActionStatus.NoPermissionRecycleAnyThread;
                        if (!forum.Permission.Can(userID, ForumPermissionSetNode.Action.RecycleOwnThread))
                            return ActionStatus.NoPermissionRecycleOwnThread;
                    }
                }
            }

            // If the status update fails, UnknownError is returned and caches and the log are left
            // untouched.
            if (!DaoBase<PostDao>.Instance.UpdateThreadsStatus(forumID, threadIdentities, ThreadStatus.Recycled))
                return ActionStatus.UnknownError;

            // Thread, sticky, top-thread, forum and catalog caches are all cleared, because
            // recycled threads drop out of every listing and count.
            clearThreadsCache(threadIdentities);
            tryClearGlobalStickyCache(threadIdentities);
            clearTopThreadIdentitiesCache(forumID);
            ForumManager.RemoveAllForumsCache();
            CacheUtil.Remove(Common.BbsConst.CacheKey_ThreadCatalogsInForums);
            RemoveGlobalStickyThreadCountCache(forumID);

            // One log entry covers the whole batch of thread IDs.
            LogManager.LogOperation(
                new Topic_RecycleThreads(
                userID,
                BOBase<UserBO>.Instance.GetUser(userID).Name,
                IPUtil.GetCurrentIP(),
                forumID,
                threadIdentities));

            return ActionStatus.Success;
        }

        /// <summary>
        /// 将主题按所在版块分组（版块ID，主题ID），不存在的主题不在其中
        /// </summary>
        public static Dictionary<int, List<int>> GetForumIDsThreadIDs(List<int> threadIdentities)
        {
            Dictionary<int, List<int>> forumIDsThreadIDs = new Dictionary<int, List<int>>();
            foreach (Thread thread in GetThreads(threadIdentities))
            {
                // Entries with a thread ID of 0 are skipped and never placed in a forum group.
                if (thread.ThreadID == 0)
                    continue;
                // Each forum gets its list the first time one of its threads appears, so thread
                // order within a forum follows GetThreads.
                if (!forumIDsThreadIDs.ContainsKey(thread.ForumID))
                    forumIDsThreadIDs.Add(thread.ForumID, new List<int>());
                forumIDsThreadIDs[thread.ForumID].Add(thread.ThreadID);
            }
            return forumIDsThreadIDs;
        }

        #endregion
    }
}
