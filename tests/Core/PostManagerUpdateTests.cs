/*
 * Drives PostManager's update, delete and recycle calls against the in-memory forum that
 * ForumTestBase provides. After each call it checks the status returned, the DAO calls recorded in
 * Posts.Calls (an empty list means nothing was written) and the side effects on user points,
 * catalog counts, logs and the thread cache. Each test starts from the fixture the constructor
 * builds and logs a user in with Login. Where a case needs it, the test then changes settings or
 * permissions before calling. Every refusal here is expected to leave Posts.Calls empty, so the
 * checks must all run before any write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuanoMex.quadeVia;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.Errors;
using QuanoMex.quadeVia.PointActions;
using QuanoMex.quadeVia.Settings;
using QuanoMex.WebEngine;
using Xunit;

namespace QuanoMex.Tests
{
    // PostManager's changing jobs: updating posts and threads, deleting posts, moving threads to the recycle bin.
    // User 1 is an administrator (the default manager of every forum); users 2 and 3 are members.
    public class PostManagerUpdateTests : ForumTestBase
    {
        /// <summary>
        /// Thread 5 sits in forum 1 and belongs to user 2; its post 51 is by user 2 and post 52 by
        /// user 3. The point assertions below take users 2 and 3 to start at 10 and 0 points.
        /// </summary>
        public PostManagerUpdateTests()
        {
            AddForum(1, 1);
            AddForum(2, 1);
            AddUser(1, 10);
            AddUser(2, 10);
            AddUser(3, 0);
            AddThread(5, 1, 2);
            AddPost(51, 5, 2);
            AddPost(52, 5, 3);
        }

        /// <summary>
        /// CreateDate is now, so the own-post interval check passes unless a test moves it back.
        /// </summary>
        static Post Edit(int postID, int threadID, int userID, string subject = "subject", string content = "content", bool isApproved = true)
        {
            return new Post { PostID = postID, ThreadID = threadID, UserID = userID, Subject = subject, Content = content, IsApproved = isApproved, CreateDate = DateTime.Now };
        }

        [Fact]
        public void OwnerUpdatesOwnPostAndTheThreadCacheIsCleared()
        {
            Login(2);
            // The recorded call carries the post ID and its approval flag, which reads False once
            // the edit unapproves the post.
            Assert.Equal(CreateUpdatePostStatus.Success, PostManager.UpdatePost(Edit(51, 5, 2), false));
            Assert.Equal(new[] { "UpdatePost 51 True" }, Posts.Calls);
            // A successful update drops thread 5 from the thread cache.
            Assert.Null(PostManager.GetThreadFromCache(5));
        }

        /// <summary>
        /// User 3 editing user 2's post is refused the any-post permission and the administrator
        /// passes. User ID 0 editing a post whose owner is also 0 fails on the own-post permission
        /// instead.
        /// </summary>
        [Theory]
        [InlineData(3, 2, CreateUpdatePostStatus.NoPermissionUpdateAnyPost)]
        [InlineData(1, 2, CreateUpdatePostStatus.Success)]
        [InlineData(0, 0, CreateUpdatePostStatus.NoPermissionUpdateOwnPost)]
        public void OnlyManagersUpdateOtherUsersPosts(int userID, int postUserID, CreateUpdatePostStatus expected)
        {
            Login(userID);
            Assert.Equal(expected, PostManager.UpdatePost(Edit(51, 5, postUserID), false));
        }

        [Fact]
        public void OwnPostCanBeUpdatedOnlyWithinTheIntervalAfterPosting()
        {
            // A limit of 60 is already passed by a post two minutes old. The update stops with
            // UnknownError, the cause appears only as an OverUpdatePostIntervalsError in
            // Context.Current.Errors, and nothing is written.
            AllSettings.Current.ForumSettings.Items.GetForumSettingItem(1).UpdateOwnPostIntervals = new SettingValue<int>(60);
            Login(2);
            Post post = Edit(51, 5, 2);
            post.CreateDate = DateTime.Now.AddMinutes(-2);

            Assert.Equal(CreateUpdatePostStatus.UnknownError, PostManager.UpdatePost(post, false));
            Assert.IsType<OverUpdatePostIntervalsError>(Context.Current.Errors.Single());
            Assert.Empty(Posts.Calls);
        }

        /// <summary>
        /// A post may have an empty subject but not blank or null content, while a thread update
        /// needs a non-blank subject.
        /// </summary>
        [Theory]
        [InlineData(false, "", "content", CreateUpdatePostStatus.Success)]
        [InlineData(true, " ", "content", CreateUpdatePostStatus.InvalidSubject)]
        [InlineData(false, "s", " ", CreateUpdatePostStatus.InvalidContent)]
        [InlineData(false, null, null, CreateUpdatePostStatus.InvalidContent)]
        public void PostsNeedContentAndThreadsASubject(bool isThread, string subject, string content, CreateUpdatePostStatus expected)
        {
            Login(1);
            Post post = Edit(51, 5, 2, subject, content);
            // UpdateThread takes the thread ID, a catalog ID and a selling price (see the catalog
            // move and the sell-thread refusal below), then the post carrying the edit.
            CreateUpdatePostStatus status = isThread ? PostManager.UpdateThread(5, 0, 0, post) : PostManager.UpdatePost(post, false);
            Assert.Equal(expected, status);
        }

        [Fact]
        public void SubjectLongerThanItsColumnIsRefused()
        {
            Login(1);
            // 257 characters fail on length, which has a status of its own apart from
            // InvalidSubject.
            Assert.Equal(CreateUpdatePostStatus.InvalidSubjectLength, PostManager.UpdatePost(Edit(51, 5, 2, new string('x', 257)), false));
        }

        [Fact]
        public void UnapprovingAPostTakesBackItsPointsUnlessTheUserWouldFallBelowTheLowest()
        {
            Login(1);
            // Unapproving a post costs its author a point, so user 2 goes from 10 to 9.
            Assert.Equal(CreateUpdatePostStatus.SuccessButUnapproved, PostManager.UpdatePost(Edit(51, 5, 2, isApproved: false), false));
            Assert.Equal(9, Users.Users[2].Points);

            // User 3 is at 0, so the same deduction would take them below the lowest allowed
            // value. The update is refused with OverMinPoint, the points stay 0 and only the first
            // write is recorded; Errors.Single also shows the first update raised no error.
            Assert.Equal(CreateUpdatePostStatus.OverMinPoint, PostManager.UpdatePost(Edit(52, 5, 3, isApproved: false), false));
            Assert.Equal(0, Users.Users[3].Points);
            Assert.IsType<UserPointOverMinValueError>(Context.Current.Errors.Single());
            Assert.Equal(new[] { "UpdatePost 51 False" }, Posts.Calls);
        }

        [Fact]
        public void OwnerMovesOwnThreadToAnotherCatalogAndTheCatalogCountsFollow()
        {
            Posts.Threads[5].ThreadCatalogID = 1;
            Forums.Catalogs.Add(new ForumThreadCatalog { ForumID = 1, ThreadCatalogID = 1, ThreadCount = 3 });
            Forums.Catalogs.Add(new ForumThreadCatalog { ForumID = 1, ThreadCatalogID = 2, ThreadCount = 0 });
            Login(2);

            // Moving thread 5 from catalog 1 to 2 takes one from the old count and adds one to the
            // new: 3 becomes 2 and 0 becomes 1.
            Assert.Equal(CreateUpdatePostStatus.Success, PostManager.UpdateThread(5, 2, 0, Edit(51, 5, 2)));
            Assert.Equal(new[] { "UpdateThread 5 2 0 True" }, Posts.Calls);
            Assert.Equal(2, ForumManager.GetForumThreadCatalog(1, 1).ThreadCount);
            Assert.Equal(1, ForumManager.GetForumThreadCatalog(1, 2).ThreadCount);
        }

        [Fact]
        public void ThreadUpdatesAreRefusedForUnsellableForumsRecycledOrUnseenThreadsAndShieldedUsers()
        {
            Login(2);
            // Replacing forum 1's setting item with one that disables selling makes the non-zero
            // price 10 refused.
            AllSettings.Current.ForumSettings.Items[1] = new ForumSettingItem { EnableSellThread = new SettingValue<bool>(false) };
            Assert.Equal(CreateUpdatePostStatus.NoPermissionSellThread, PostManager.UpdateThread(5, 0, 10, Edit(51, 5, 2)));
            // An unknown thread gives UnknownError, not ThreadNotExists.
            Assert.Equal(CreateUpdatePostStatus.UnknownError, PostManager.UpdateThread(99, 0, 0, Edit(51, 99, 2)));

            Posts.Threads[5].ThreadStatus = ThreadStatus.Recycled;
            Assert.Equal(CreateUpdatePostStatus.ThreadRecycled, PostManager.UpdateThread(5, 0, 0, Edit(51, 5, 2)));

            AllSettings.Current.ForumPermissionSet.Nodes.GetPermission(1).UserActions.Remove(ForumPermissionSetNode.Action.ViewThread);
            // Each step keeps the earlier changes. The thread is still recycled here, yet the view
            // check answers first, and in the next step the shield check answers before both.
            Assert.Equal(CreateUpdatePostStatus.ThreadNotExists, PostManager.UpdateThread(5, 0, 0, Edit(51, 5, 2)));

            Forums.Shielded.Add(new ShieldedUser { ForumID = 1, UserID = 2 });
            // Dropping the cached shielded-user IDs makes the next call read the list again, now
            // with the new row.
            CacheUtil.Remove(QuanoMex.quadeVia.Common.BbsConst.CacheKey_AllForumsShieldedUserIDs);
            Assert.Equal(CreateUpdatePostStatus.IsShielded, PostManager.UpdateThread(5, 0, 0, Edit(51, 5, 2)));
            Assert.Empty(Posts.Calls);
        }

        [Fact]
        public void MemberDeletesOwnPostPaysItsPointsAndTheDeletionIsLogged()
        {
            // Deleting one's own post is set to cost a point, so user 2 goes from 10 to 9.
            AllSettings.Current.PointSettings.ForumPoints[ForumPointType.DeleteOwnPosts] = -1;
            Login(2);
            Assert.Equal(DeleteStatus.Success, PostManager.DeletePosts(new List<int> { 51 }));
            // The call lists forum 1, thread 5, the post IDs and the logged-in user, followed by a
            // flag. The flag is False here and True when the administrator deletes in the tests
            // below.
            Assert.Equal(new[] { "DeletePosts 1 5 51 2 False" }, Posts.Calls);
            Assert.Equal(9, Users.Users[2].Points);
            Assert.Equal("删除帖子", Logs.Logs.Single().TypeName);
            Assert.Contains("content 51", Logs.Logs.Single().Message);
        }

        [Fact]
        public void ManagerDeletesSeveralUsersPostsAsOneLoggedOperation()
        {
            // User 3 gets 5 points so the one-point deduction avoids the OverMinPoint refusal seen
            // at 0; both authors lose a point, 10 to 9 and 5 to 4.
            Users.Users[3].Points = 5;
            AllSettings.Current.PointSettings.ForumPoints[ForumPointType.DeleteAnyPosts] = -1;
            Login(1);
            Assert.Equal(DeleteStatus.Success, PostManager.DeletePosts(1, 5, new List<int> { 51, 52 }));
            // Both IDs go to the DAO in one call, comma-joined, and one log entry covers the whole
            // batch.
            Assert.Equal(new[] { "DeletePosts 1 5 51,52 1 True" }, Posts.Calls);
            Assert.Equal(new[] { 9, 4 }, new[] { Users.Users[2].Points, Users.Users[3].Points });
            Assert.Equal("批量删除帖子", Logs.Logs.Single().TypeName);
        }

        [Theory]
        [InlineData(52, true)]
        [InlineData(51, false)]
        public void MembersDeleteNeitherOtherUsersPostsNorUnapprovedOnes(int postID, bool isApproved)
        {
            // Case 52 is user 3's approved post and case 51 is user 2's own post made unapproved.
            // Member 2 is refused both, and an unknown ID gives NotExists without any write.
            Posts.Posts.Single(p => p.PostID == postID).IsApproved = isApproved;
            Login(2);
            Assert.Equal(DeleteStatus.NoPermission, PostManager.DeletePosts(new List<int> { postID }));
            Assert.Equal(DeleteStatus.NotExists, PostManager.DeletePosts(new List<int> { 99 }));
            Assert.Empty(Posts.Calls);
        }

        [Fact]
        public void ManagerDeletesOnlyTheUnapprovedPostsOfAThread()
        {
            // Post 53 is unapproved. DeleteUnApprovedPosts takes thread IDs, and the
            // administrator's call deletes only 53, leaving 51 and 52.
            AddPost(53, 5, 3, false);
            Login(2);
            Assert.Equal(DeleteStatus.NoPermission, PostManager.DeleteUnApprovedPosts(new List<int> { 5 }));

            Login(1);
            Assert.Equal(DeleteStatus.Success, PostManager.DeleteUnApprovedPosts(new List<int> { 5 }));
            Assert.Equal(new[] { "DeletePosts 1 5 53 1 True" }, Posts.Calls);
        }

        [Fact]
        public void OwnerRecyclesOwnThreadAndItLeavesTheCacheWithALog()
        {
            Login(2);
            // Loading thread 5 first puts it in the cache, so the Null check below shows that
            // recycling removed it.
            PostManager.GetThread(5);
            Assert.Equal(ActionStatus.Success, PostManager.RecycleThread(1, 5));
            // Recycling is recorded as a status change through UpdateThreadsStatus, not as a
            // delete.
            Assert.Equal(new[] { "UpdateThreadsStatus 1 5 Recycled" }, Posts.Calls);
            Assert.Null(PostManager.GetThreadFromCache(5));
            Assert.Equal("回收主题", Logs.Logs.Single().TypeName);
        }

        [Fact]
        public void RecyclingOtherUsersThreadsNeedsAManagerAndOwnThreadsThePermission()
        {
            AddThread(6, 1, 3);
            Login(2);
            // Thread 6 is user 3's, so member 2 would need the any-thread right. Own thread 5 is
            // refused once RecycleOwnThread is taken from forum 1's permissions.
            Assert.Equal(ActionStatus.NoPermissionRecycleAnyThread, PostManager.RecycleThread(1, 6));

            AllSettings.Current.ForumPermissionSet.Nodes.GetPermission(1).UserActions.Remove(ForumPermissionSetNode.Action.RecycleOwnThread);
            Assert.Equal(ActionStatus.NoPermissionRecycleOwnThread, PostManager.RecycleThread(1, 5));
            Assert.Empty(Posts.Calls);
        }

        [Fact]
        public void RecyclingThreadsOfSeveralForumsGoesForumByForum()
        {
            // Thread 6 lives in forum 2, so the calls come one per forum with that forum's ID. The
            // unknown thread 99 produces no call, and the result is still Success.
            AddThread(6, 2, 2);
            Login(1);
            Assert.Equal(ActionStatus.Success, PostManager.RecycleThreads(new List<int> { 5, 6, 99 }));
            Assert.Equal(new[] { "UpdateThreadsStatus 1 5 Recycled", "UpdateThreadsStatus 2 6 Recycled" }, Posts.Calls);
        }
    }
}
