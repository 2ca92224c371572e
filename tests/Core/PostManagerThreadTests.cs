/*
 * Drives the static PostManager against the fakes from ForumTestBase. Each test seeds forums,
 * threads and posts, sometimes places ID lists in the cache by hand with CacheUtil, then calls
 * PostManager. It checks the returned lists, what is left in the cache, and the calls FakePostDao
 * recorded. Permission cases rely on the guest request that the base class sets up, changed
 * through AllSettings or Login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuanoMex.quadeVia;
using QuanoMex.quadeVia.Common;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.Settings;
using Xunit;

namespace QuanoMex.Tests
{
    // PostManager's thread caches and the reading jobs: thread lists, a thread with its replies, the recycle bin.
    public class PostManagerThreadTests : ForumTestBase
    {
        /// <summary>
        /// This is the top-thread ID cache key for forum 1 at the default count. Seeding it
        /// directly makes PostManager use the given list without asking the DAO.
        /// </summary>
        static readonly string TopKey = string.Format(BbsConst.CacheKey_TopThreadIdentities, 1, BbsConst.CacheTopThreadsCount);

        static int[] IDs(List<Thread> threads) => threads.Select(t => t.ThreadID).ToArray();

        void HideForumFromGuests(int forumID)
        {
            // An empty GuestActions list leaves guests with no allowed action in that forum, so
            // the guest request can neither view it nor list its threads.
            AllSettings.Current.ForumPermissionSet.Nodes[forumID] = new ForumPermissionSetNode { GuestActions = new List<ForumPermissionSetNode.Action>() };
        }

        [Fact]
        public void GlobalStickyCountsHoldWhileRequestsReadAndDropThemTogether()
        {
            Posts.GlobalSticky.Add(9);
            int wrong = 0;

            // Threads 0 and 2 also drop each forum's cached count right after reading it, so reads
            // race removals. Every read must still give 1, the size of GlobalSticky.
            Exception error = Requests.Together(4, r =>
            {
                for (int forumID = 1; forumID <= 50000; forumID++)
                {
                    if (PostManager.GetGlobalStickyThreadCount(forumID) != 1)
                        System.Threading.Interlocked.Increment(ref wrong);
                    if (r % 2 == 0)
                        PostManager.RemoveGlobalStickyThreadCountCache(forumID);
                }
            });

            Assert.Null(error);
            Assert.Equal(0, wrong);
        }

        [Fact]
        public void GetThreadReadsOnceAndThenServesTheCacheUntilCleared()
        {
            AddThread(5, 1, 2);
            // Nothing is cached before the first GetThread. Clearing the fake afterwards shows the
            // second GetThread came from the cache, and once clearThreadCache runs the DAO is read
            // again and gives null.
            Assert.Null(PostManager.GetThreadFromCache(5));
            Thread thread = PostManager.GetThread(5);
            Assert.Same(thread, PostManager.GetThreadFromCache(5));

            Posts.Threads.Clear();
            Assert.Same(thread, PostManager.GetThread(5));
            PostManager.clearThreadCache(5);
            Assert.Null(PostManager.GetThread(5));
        }

        [Theory]
        [InlineData(7, false)]
        [InlineData(8, true)]
        public void TryClearRemovesOnlyTheCachesThatHoldTheThread(int threadID, bool kept)
        {
            // Both caches hold 6 and 7. Thread 7 is in them, so both are dropped; thread 8 is in
            // neither, so both are kept.
            CacheUtil.Set(TopKey, new List<int> { 6, 7 });
            CacheUtil.Set(BbsConst.CacheKey_AlwaysTopThreads, new List<int> { 6, 7 });

            PostManager.tryClearTopThreadIdentitiesCache(1, threadID);
            PostManager.tryClearGlobalStickyCache(new List<int> { threadID });

            Assert.Equal(kept, CacheUtil.Contains(TopKey));
            Assert.Equal(kept, CacheUtil.Contains(BbsConst.CacheKey_AlwaysTopThreads));
        }

        [Fact]
        public void ClearingAllTopThreadCachesLeavesTheThreadCache()
        {
            CacheUtil.Set(TopKey, new List<int> { 6 });
            CacheUtil.Set(string.Format(BbsConst.CacheKey_TopThreadIdentities, 2, 300), new List<int> { 7 });
            CacheUtil.Set(string.Format(BbsConst.CacheKey_Thread, 6), new Thread());

            // Top-thread lists for every forum and count are dropped, including forum 2 at count
            // 300, while the per-thread entry for 6 stays.
            PostManager.tryClearAllTopThreadCache();

            Assert.False(CacheUtil.Contains(TopKey));
            Assert.False(CacheUtil.Contains(string.Format(BbsConst.CacheKey_TopThreadIdentities, 2, 300)));
            Assert.True(PostManager.TryGetThreadFromCache(6, out Thread thread));
        }

        [Theory]
        [InlineData(true, new[] { 9, 1, 2, 3 })]
        [InlineData(false, new[] { 1, 9, 2, 3 })]
        public void UpdatedThreadMovesFirstWhenStickyElseBeforeTheFirstNormalThread(bool isSticky, int[] expected)
        {
            AddThread(1, 1, 2, ThreadStatus.Sticky);
            AddThread(2, 1, 2);
            AddThread(3, 1, 2);
            // Tracing {1, 2, 9, 3} with thread 1 sticky: when sticky, 9 moves to the front, giving
            // {9, 1, 2, 3}. Otherwise it goes just before 2, the first normal thread, giving {1,
            // 9, 2, 3}.
            CacheUtil.Set(TopKey, new List<int> { 1, 2, 9, 3 });

            PostManager.UpdateTopThreadIDCaches(1, 9, isSticky);

            Assert.Equal(expected, PostManager.GetTopThreadIdentities(1));
        }

        [Fact]
        public void ForumListPutsGlobalStickyThreadsFirstOnItsFirstPageAndHidesBannedWords()
        {
            AddForum(1, 2);
            AddThread(1, 1, 2).Subject = "a bad day";
            AddThread(2, 1, 2);
            AddThread(3, 2, 2, ThreadStatus.GlobalSticky);
            Posts.GlobalSticky.Add(3);
            AllSettings.Current.BbsSettings.BannedKeywords.Add("bad");

            // Thread 3 lives in forum 2 but is listed in GlobalSticky, so it leads forum 1's first
            // page. Page index 1 with size 1 gives only thread 2, with no global sticky added.
            // SubjectText masks the banned word.
            List<Thread> firstPage = PostManager.GetThreads(1, 0, 20);

            Assert.Equal(new[] { 3, 1, 2 }, IDs(firstPage));
            Assert.Equal("a *** day", firstPage[1].SubjectText);
            Assert.Equal(new[] { 2 }, IDs(PostManager.GetThreads(1, 1, 1)));
        }

        [Fact]
        public void NewThreadsAskForTheShorterForumListAndLeaveOutForumsTheUserCannotView()
        {
            AddForum(1, 3);
            AddForum(2, 2);
            AddForum(3, 4);
            AddForum(-1, 0);
            HideForumFromGuests(3);

            int total;
            // Forum 3 is hidden from guests and forum -1 is left out. The DAO gets the one-item
            // list [3] with false, rather than [1, 2] with true, and the total is 3 + 2 = 5.
            PostManager.GetThreadsByCreateDate(null, 0, 10, out total);
            Assert.Equal("ByCreateDate 3 False 5", Posts.Calls.Single());
            Assert.Equal(5, total);

            // Asking for the hidden forum alone gives an empty list from both methods. For forum 2
            // the hot query passes [2] with true and records 10 as the minimum replies.
            Assert.Empty(PostManager.GetThreadsByCreateDate(3, 0, 10));
            Assert.Empty(PostManager.GetThreadsHot(3, 0, 10, 7));
            PostManager.GetThreadsHot(2, 0, 10, 7);
            Assert.Equal("Hot 2 True 10", Posts.Calls.Last());
        }

        [Fact]
        public void GetThreadGivesAPageOfRepliesAndCountsTheViewWhenAsked()
        {
            AddForum(1, 1);
            AddThread(5, 1, 2);
            AddPost(51, 5, 2);
            AddPost(52, 5, 3);
            AddPost(53, 5, 3);

            Thread thread;
            List<Post> replies;
            int count;
            // The three posts are all counted, and page 1 of size 2 holds only post 53. The view
            // is counted both on the returned thread, TotalViews 1, and through one
            // UpdateThreadViews call.
            Assert.Equal(GetThreadStatus.Success, PostManager.GetThread(5, true, 1, 2, out thread, out replies, out count));
            Assert.Equal(new[] { 53 }, replies.Select(p => p.PostID));
            Assert.Equal(3, count);
            Assert.Equal(1, thread.TotalViews);

            // With the extra false argument, no view is counted: TotalViews stays 1 and no second
            // call is recorded.
            PostManager.GetThread(5, true, 0, 2, false, out thread, out replies, out count);
            Assert.Equal(1, thread.TotalViews);
            Assert.Equal(new[] { "UpdateThreadViews 5" }, Posts.Calls);
        }

        [Fact]
        public void GetThreadRefusesMissingThreadsAndThreadsTheUserCannotView()
        {
            AddThread(5, 1, 2);
            HideForumFromGuests(1);
            Thread thread;
            List<Post> replies;
            int count;

            // An unknown ID gives NotExists. A thread in a forum hidden from guests gives
            // NoPermissionViewThread and a null thread. The overload with the extra false and true
            // arguments returns Success for the same thread.
            Assert.Equal(GetThreadStatus.NotExists, PostManager.GetThread(99, true, 0, 10, out thread, out replies, out count));
            Assert.Equal(GetThreadStatus.NoPermissionViewThread, PostManager.GetThread(5, true, 0, 10, out thread, out replies, out count));
            Assert.Null(thread);
            Assert.Equal(GetThreadStatus.Success, PostManager.GetThread(5, true, 0, 10, false, true, out thread, out replies, out count));
        }

        [Fact]
        public void IsRepliedThreadAsksWhetherTheSignedInUserPostedInIt()
        {
            AddThread(5, 1, 2);
            AddPost(51, 5, 2);

            // Login swaps the signed-in user: user 2 posted in thread 5 and user 3 did not. The
            // unknown thread 99 still gives true.
            Login(2);
            Assert.True(PostManager.IsRepliedThread(5));
            Login(3);
            Assert.False(PostManager.IsRepliedThread(5));
            Assert.True(PostManager.IsRepliedThread(99));
        }

        [Fact]
        public void RecycleBinListsRecycledThreadsWithTheirStoredSubjects()
        {
            AddThread(5, 1, 2, ThreadStatus.Recycled).Subject = "bad";
            AddThread(6, 2, 2, ThreadStatus.Recycled);
            AddThread(7, 1, 2);
            AllSettings.Current.BbsSettings.BannedKeywords.Add("bad");
            int total;

            // Without forum -1 the recycle bin is empty. Once forum -1 is added and the forum
            // cache dropped, threads 5 and 6 are listed, and their subjects come back unmasked.
            // GetRecycledThreads narrows the list to forum 2.
            Assert.Empty(PostManager.GetAllRecycledThreads(0, 10, false, out total));

            AddForum(-1, 0);
            ForumManager.RemoveAllForumsCache();
            List<Thread> recycled = PostManager.GetAllRecycledThreads(0, 10, false, out total);
            Assert.Equal(new[] { 5, 6 }, IDs(recycled));
            Assert.Equal("bad", recycled[0].SubjectText);
            Assert.Equal(new[] { 6 }, IDs(PostManager.GetRecycledThreads(2, 0, 10, false, out total)));
        }
    }
}
