/*
 * Sets up a fresh forum world for each PostManager test. The ForumTestBase constructor empties
 * MemoryCache.Default. It then writes in-memory forum, post, user and log DAOs into each
 * DaoBase<T>'s private static instance field by reflection, resets AllSettings and the forum
 * cache, and leaves a guest request as HttpContext.Current. Tests seed data through AddForum,
 * AddThread, AddPost and AddUser, which write straight into the fakes' public collections. They
 * check effects through FakePostDao.Calls, FakeLogDao.Logs and the stored objects.
 * Requests.Together runs one piece of work on several threads at once so that code reading and
 * clearing shared caches can be exercised concurrently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Web;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.Logs;
using QuanoMex.quadeVia.Settings;

// The tests share static state (DAO instances, settings, caches, the request), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuanoMex.Tests
{
    // In-memory DAOs installed as DaoBase<T>.Instance, fresh settings and caches, and a signed-in user for each test.
    public abstract class ForumTestBase
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own fakes; the
        /// constructor then makes them the process-wide instances.
        /// </summary>
        protected readonly FakeForumDao Forums = new FakeForumDao();
        protected readonly FakePostDao Posts = new FakePostDao();
        protected readonly FakeUserDao Users = new FakeUserDao();
        protected readonly FakeLogDao Logs = new FakeLogDao();

        /// <summary>
        /// Order matters: the cache is emptied and the settings replaced before the forum cache is
        /// dropped, so nothing read through an earlier test's fakes or settings survives. Login(0)
        /// runs last and leaves a guest request in place.
        /// </summary>
        protected ForumTestBase()
        {
            HttpContext.Current = null; // MemoryCache.Default can't be made while a hand-made HttpContext is current
            // The keys are taken from a ToList snapshot and removed one by one.
            // MemoryCache.Default is static and would otherwise carry entries from test to test.
            foreach (KeyValuePair<string, object> item in MemoryCache.Default.ToList())
                MemoryCache.Default.Remove(item.Key);
            // Install<ForumDao> stores the fake in DaoBase<ForumDao>'s slot, which is the slot the
            // code under test reads through.
            Install<ForumDao>(Forums);
            Install<PostDao>(Posts);
            Install<UserDao>(Users);
            Install<LogDao>(Logs);
            // AllSettings.Current starts from a new default AllSettings each test. Tests then
            // change it in place, for example BannedKeywords or ForumPermissionSet. If the private
            // field is renamed, GetField returns null and SetValue throws NullReferenceException.
            typeof(AllSettings).GetField("s_Current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new AllSettings());
            // Forums read before this point could still be served from ForumManager's cache.
            // Dropping it makes the next read come from the new FakeForumDao; tests that add a
            // forum later must call this again.
            QuanoMex.quadeVia.ForumManager.RemoveAllForumsCache();
            Login(0);
        }

        /// <summary>
        /// The constraint T : DaoBase&lt;T&gt; ties each fake to the base type whose static
        /// instance it replaces.
        /// </summary>
        static void Install<T>(T dao) where T : DaoBase<T>
        {
            typeof(DaoBase<T>).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dao);
        }

        // A request whose user cookie holds userID (0: no cookie, a guest). Mono's HttpCookie constructor reads the web
        // configuration, which isn't there outside a host, so the cookie is made without it.
        protected static void Login(int userID)
        {
            // Each call replaces the whole context, so cookies from an earlier Login are gone.
            // Login(0) therefore makes the signed-in user a guest again.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/x.aspx", ""), new HttpResponse(new StringWriter()));
            if (userID == 0)
                return;
            // GetUninitializedObject runs no constructor, so the private values collection would
            // be null. It is filled with a new instance of the non-public nested CookieNVC type
            // before Name and Value are set.
            HttpCookie cookie = (HttpCookie)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(HttpCookie));
            typeof(HttpCookie).GetField("values", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(cookie, Activator.CreateInstance(typeof(HttpCookie).GetNestedType("CookieNVC", BindingFlags.NonPublic), true));
            // The user ID is stored as decimal text under CommonConst.CookieID; user 2 gives the
            // value "2".
            cookie.Name = QuanoMex.quadeVia.Common.CommonConst.CookieID;
            cookie.Value = userID.ToString();
            HttpContext.Current.Request.Cookies.Add(cookie);
        }

        /// <summary>
        /// An existing forum with the same ID is replaced. TotalThreads is the count PostManager
        /// reads for the forum, not a count of the seeded threads.
        /// </summary>
        protected void AddForum(int forumID, int totalThreads)
        {
            Forums.Forums[forumID] = new Forum { ForumID = forumID, TotalThreads = totalThreads };
        }

        /// <summary>
        /// The stored Thread is returned so that a test can set more fields on it, such as Subject,
        /// after it is added.
        /// </summary>
        protected Thread AddThread(int threadID, int forumID, int postUserID, ThreadStatus status = ThreadStatus.Normal)
        {
            return Posts.Threads[threadID] = new Thread { ThreadID = threadID, ForumID = forumID, PostUserID = postUserID, ThreadStatus = status, Subject = "subject " + threadID, CreateDate = DateTime.Now };
        }

        protected Post AddPost(int postID, int threadID, int userID, bool isApproved = true)
        {
            // ForumID is copied from the thread, so the thread must be added first; otherwise the
            // lookup throws KeyNotFoundException.
            Post post = new Post { PostID = postID, ThreadID = threadID, ForumID = Posts.Threads[threadID].ForumID, UserID = userID, NickName = "user" + userID, Content = "content " + postID, IsApproved = isApproved, CreateDate = DateTime.Now };
            Posts.Posts.Add(post);
            return post;
        }

        protected void AddUser(int userID, int points)
        {
            // Only Name and Points are set; the ID exists only as the dictionary key.
            Users.Users[userID] = new User { Name = "user" + userID, Points = points };
        }
    }

    /// <summary>
    /// Only the four reading methods work. Every other member throws NotImplementedException, so a
    /// test that reaches one fails at that call.
    /// </summary>
    public class FakeForumDao : ForumDao
    {
        public Dictionary<int, Forum> Forums = new Dictionary<int, Forum>();
        public List<ForumThreadCatalog> Catalogs = new List<ForumThreadCatalog>();
        public List<ShieldedUser> Shielded = new List<ShieldedUser>();

        /// <summary>
        /// A new dictionary is returned each time, so forums added later don't appear in a result
        /// already handed out. Catalogs and Shielded are returned as the live lists.
        /// </summary>
        public override Dictionary<int, Forum> GetAllForums() => new Dictionary<int, Forum>(Forums);
        public override Dictionary<int, ThreadCatalog> GetAllThreadCatalogs() => new Dictionary<int, ThreadCatalog>();
        public override List<ForumThreadCatalog> GetThreadCatalogsInForums() => Catalogs;
        public override List<ShieldedUser> GetAllShieldedUsers() => Shielded;

        public override bool UpdateForumReadme(int forumID, string readme) => throw new NotImplementedException();
        public override Forum UpdateForumData(int forumID) => throw new NotImplementedException();
        public override void ResetTodayPosts() => throw new NotImplementedException();
        public override int GetForumAllThreadsCount(int forumID) => throw new NotImplementedException();
        public override CreateUpdateForumStatus CreateForum(Forum forum, out int forumID) => throw new NotImplementedException();
        public override bool UpdateForums(IEnumerable<int> forumIDs, IEnumerable<int> sortOrders) => throw new NotImplementedException();
        public override CreateUpdateForumStatus UpdateForum(Forum forum) => throw new NotImplementedException();
        public override bool UpdateForumSortOrder(int forumID, int parentID, bool isUp) => throw new NotImplementedException();
        public override DeleteStatus DeleteForum(int forumID) => throw new NotImplementedException();
        public override CreateUpdateForumStatus UpdateForumStatus(List<int> forumIdentities, ForumStatus forumStatus) => throw new NotImplementedException();
        public override int DeleteForumThreads(int forumID, int deleteCount) => throw new NotImplementedException();
        public override int MoveForumThreads(int oldForumID, int newForumID, int moveCount) => throw new NotImplementedException();
        public override bool JoinForums(int oldForumID, int newForumID) => throw new NotImplementedException();
        public override bool MoveFourm(int forumID, int parentID) => throw new NotImplementedException();
        public override bool UpdateSortOrder(int identity, string identityColumn, string groupColumn, int groupID, string tableName, bool isUp) => throw new NotImplementedException();
        public override void UpdateForumsExtendedAttributes(Dictionary<int, ForumExtendedAttribute> extendedAttributes) => throw new NotImplementedException();
        public override List<ThreadCatalog> CreateThreadCatelogs(IEnumerable<string> catelogNames) => throw new NotImplementedException();
        public override CreateUpdateThreadCatalogStatus CreateThreadCatalog(ThreadCatalog threadCatalog) => throw new NotImplementedException();
        public override CreateUpdateThreadCatalogStatus UpdateThreadCatalog(ThreadCatalog threadCatalog) => throw new NotImplementedException();
        public override CreateUpdateThreadCatalogStatus UpdateThreadCatalogs(List<ThreadCatalog> threadCatalogs) => throw new NotImplementedException();
        public override DeleteStatus DeleteThreadCatalog(int threadCatalogID) => throw new NotImplementedException();
        public override bool AddThreadCatalogToForum(int forumID, List<ForumThreadCatalog> forumThreadCatalogs) => throw new NotImplementedException();
        public override bool RemoveThreadCatalogFromForum(int forumID, int threadCatalogID) => throw new NotImplementedException();
        public override bool UpdateForumsInThreadCatalog(int threadCatalogID, List<int> forumIDs) => throw new NotImplementedException();
        public override List<int> GetThreadCatalogForumIDs(int threadCatalogID) => throw new NotImplementedException();
        public override bool UpdateForumThreadCatalogSortOrder(int identity, int ForumID, bool isUp) => throw new NotImplementedException();
        public override bool UpdateForumThreadCatalogData(int ForumID, int threadCatalogID) => throw new NotImplementedException();
        public override void DeleteForumThreadCatalog(int forumID, int threadCatalogID) => throw new NotImplementedException();
    }

    // Calls records each changing or list call as text, e.g. "DeletePosts 1 5 52 2 False".
    public class FakePostDao : PostDao
    {
        /// <summary>
        /// Threads is keyed by ThreadID. Posts is a plain list, so duplicate PostIDs are possible.
        /// GlobalSticky is returned live by GetGlobalStickyThreadIdentities.
        /// </summary>
        public Dictionary<int, Thread> Threads = new Dictionary<int, Thread>();
        public List<Post> Posts = new List<Post>();
        public List<int> GlobalSticky = new List<int>();
        public List<string> Calls = new List<string>();

        /// <summary>
        /// An empty forum list matches every thread. Otherwise a thread is kept when its membership
        /// in the list equals isInForum: the list [3] with false keeps threads outside forum 3.
        /// </summary>
        IEnumerable<Thread> InForums(List<int> forumIDs, bool isInForum) =>
            Threads.Values.Where(t => forumIDs.Count == 0 || forumIDs.Contains(t.ForumID) == isInForum);
        static string Ids(IEnumerable<int> ids) => string.Join(",", ids);
        /// <summary>
        /// pageIndex is zero-based: pageIndex 1 with pageSize 2 skips two threads and takes up to
        /// two.
        /// </summary>
        List<Thread> Page(IEnumerable<Thread> threads, int pageIndex, int pageSize) => threads.Skip(pageIndex * pageSize).Take(pageSize).ToList();

        /// <summary>
        /// The forum list leaves out GlobalSticky threads and ignores totalThreads, which is
        /// neither recorded nor used.
        /// </summary>
        public override List<Thread> GetThreads(int forumID, int totalThreads, int pageIndex, int pageSize) =>
            Page(Threads.Values.Where(t => t.ForumID == forumID && t.ThreadStatus != ThreadStatus.GlobalSticky), pageIndex, pageSize);
        public override List<Thread> GetThreadsByCreateDate(List<int> forumIDs, bool isInForum, int totalThreads, int pageIndex, int pageSize)
        {
            // Only the arguments that decide the query are recorded: the forum list, the in-or-out
            // flag and the total, as in "ByCreateDate 3 False 5".
            Calls.Add("ByCreateDate " + Ids(forumIDs) + " " + isInForum + " " + totalThreads);
            return Page(InForums(forumIDs, isInForum), pageIndex, pageSize);
        }
        public override List<Thread> GetThreadsHot(List<int> forumIDs, bool isInForum, int pageIndex, int pageSize, int days, int minThreadReplies)
        {
            // The record holds minThreadReplies; days is neither recorded nor used for filtering.
            Calls.Add("Hot " + Ids(forumIDs) + " " + isInForum + " " + minThreadReplies);
            return Page(InForums(forumIDs, isInForum), pageIndex, pageSize);
        }
        public override List<int> GetGlobalStickyThreadIdentities() => GlobalSticky;
        public override Dictionary<int, Thread> GetThreads(List<int> threadIdentities) =>
            Threads.Values.Where(t => threadIdentities.Contains(t.ThreadID)).ToDictionary(t => t.ThreadID);
        public override Thread GetThread(int threadID) => Threads.TryGetValue(threadID, out Thread thread) ? thread : null;
        /// <summary>
        /// forumID 0 means every forum. totalThreads counts all matches before paging, whatever
        /// returnTotalThreads says.
        /// </summary>
        public override List<Thread> GetThreadsByStatus(ThreadStatus threadStatus, int forumID, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads)
        {
            List<Thread> threads = Threads.Values.Where(t => t.ThreadStatus == threadStatus && (forumID == 0 || t.ForumID == forumID)).ToList();
            totalThreads = threads.Count;
            return Page(threads, pageIndex, pageSize);
        }
        /// <summary>
        /// The answer is true when any stored post in the thread has this user's ID, approved or
        /// not.
        /// </summary>
        public override bool IsRepliedThread(int threadID, int userID) => Posts.Any(p => p.ThreadID == threadID && p.UserID == userID);
        public override void UpdateThreadViews(int threadID) => Calls.Add("UpdateThreadViews " + threadID);
        public override List<int> GetPostUserIDsFormThreads(List<int> threadIDs) => Posts.Where(p => threadIDs.Contains(p.ThreadID)).Select(p => p.UserID).Distinct().ToList();
        /// <summary>
        /// The update is recorded and reported as Success. The post's author is the only affected
        /// user, with no extended-field count changes.
        /// </summary>
        public override CreateUpdatePostStatus UpdateThread(int threadID, int threadCatalogID, int price, Post post, out List<int> postUserIDs, out Dictionary<string, int> userExtendedFieldPostCountChange)
        {
            Calls.Add("UpdateThread " + threadID + " " + threadCatalogID + " " + price + " " + post.IsApproved);
            postUserIDs = new List<int> { post.UserID };
            userExtendedFieldPostCountChange = new Dictionary<string, int>();
            return CreateUpdatePostStatus.Success;
        }
        public override bool UpdateThreadsStatus(int forumID, List<int> threadIDs, ThreadStatus threadStatus)
        {
            Calls.Add("UpdateThreadsStatus " + forumID + " " + Ids(threadIDs) + " " + threadStatus);
            return true;
        }
        public override List<Post> GetPosts(List<int> postIDs) => Posts.Where(p => postIDs.Contains(p.PostID)).ToList();
        /// <summary>
        /// With normalOnly false, unapproved posts count too. totalPosts counts before paging:
        /// three posts at pageIndex 1 and pageSize 2 give one post and a total of 3.
        /// </summary>
        public override List<Post> GetPosts(int threadID, bool normalOnly, int postUserID, int pageIndex, int pageSize, out int totalPosts)
        {
            List<Post> posts = Posts.Where(p => p.ThreadID == threadID && (p.IsApproved || !normalOnly)).ToList();
            totalPosts = posts.Count;
            return posts.Skip(pageIndex * pageSize).Take(pageSize).ToList();
        }
        public override CreateUpdatePostStatus UpdatePost(Post post, out List<int> postUserIDs, out Dictionary<string, int> userExtendedFieldPostCountChange)
        {
            Calls.Add("UpdatePost " + post.PostID + " " + post.IsApproved);
            postUserIDs = new List<int> { post.UserID };
            userExtendedFieldPostCountChange = new Dictionary<string, int>();
            return CreateUpdatePostStatus.Success;
        }
        /// <summary>
        /// Nothing is removed from Posts; the call is recorded with the list of post IDs joined by
        /// commas and reported as Success.
        /// </summary>
        public override DeleteStatus DeletePosts(int forumID, int threadID, List<int> postIDs, int operatorUserID, bool isDeleteAnyPost)
        {
            Calls.Add("DeletePosts " + forumID + " " + threadID + " " + Ids(postIDs) + " " + operatorUserID + " " + isDeleteAnyPost);
            return DeleteStatus.Success;
        }

        public override List<Thread> GetThreadsValued(List<int> forumIDs, bool isInForum, int pageIndex, int pageSize, int days) => throw new NotImplementedException();
        public override List<Thread> GetThreadsByPostCreateDate(DateTime postCreateDate) => throw new NotImplementedException();
        /// <summary>
        /// The count is the size of GlobalSticky for any forumID.
        /// </summary>
        public override int GetGlobalStickyThreadCount(int forumID) => GlobalSticky.Count;
        public override List<Thread> GetThreads(int forumID, ThreadType threadType, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads) => throw new NotImplementedException();
        public override List<Thread> GetThreadsByThreadCatalogID(int forumID, int threadCatalogID, int pageIndex, int pageSize, int totalThreads) => throw new NotImplementedException();
        public override List<Thread> GetValuedThreads(int forumID, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads) => throw new NotImplementedException();
        public override List<Thread> GetThreads(List<int> forumIDs, int topCount) => throw new NotImplementedException();
        public override List<Thread> GetMyThreads(int userID, bool isApproved, int pageIndex, int pageSize, out int totalThreads) => throw new NotImplementedException();
        public override List<Thread> GetMyParticipantThreads(int userID, int pageIndex, int pageSize, out int totalThreads) => throw new NotImplementedException();
    }

    public class FakeUserDao : UserDao
    {
        public Dictionary<int, User> Users = new Dictionary<int, User>();

        /// <summary>
        /// A new User carrying Name and Points is returned, so changes to it leave the stored user
        /// as it was. An unknown ID gives null.
        /// </summary>
        public override User GetUser(int userID) => Users.TryGetValue(userID, out User user) ? new User { Name = user.Name, Points = user.Points } : null;
        public override void UpdateUserPoints(Dictionary<int, int> userPoints)
        {
            // Each delta is added to the stored user's points; an ID that was never added throws
            // KeyNotFoundException.
            foreach (KeyValuePair<int, int> change in userPoints)
                Users[change.Key].Points += change.Value;
        }
    }

    public class FakeLogDao : LogDao
    {
        public List<Operation> Logs = new List<Operation>();

        /// <summary>
        /// Every operation is kept in call order for tests to inspect.
        /// </summary>
        public override void LogOperation(Operation operation) => Logs.Add(operation);
    }

    public static class Requests
    {
        // Runs request(0) to request(count - 1) on threads of their own, started together; gives the first exception.
        public static Exception Together(int count, Action<int> request)
        {
            Exception error = null;
            // The barrier holds every thread until all count threads have reached it, so the
            // requests start as close together as possible.
            System.Threading.Barrier start = new System.Threading.Barrier(count);
            // Each thread closes over its own index i from Range, so request sees 0 to count - 1
            // once each.
            List<System.Threading.Thread> threads = Enumerable.Range(0, count).Select(i => new System.Threading.Thread(() =>
            {
                start.SignalAndWait();
                try
                {
                    request(i);
                }
                catch (Exception e)
                {
                    // Only the first exception stored is kept; later ones don't overwrite it, and
                    // a thread's failure doesn't stop the others.
                    error = error ?? e;
                }
            })).ToList();
            threads.ForEach(thread => thread.Start());
            // All threads are joined before returning, so the result is null only when every
            // request finished without throwing.
            threads.ForEach(thread => thread.Join());
            return error;
        }
    }
}
