/*
 * Serves forum thread lists and single threads, putting a cache in front of PostDao. Single
 * threads are cached under a per-id key, and each forum's first CacheTopThreadsCount thread ids
 * are cached as a list; two more entries hold the site-wide sticky ids and a per-forum dictionary
 * of global sticky counts. Reads check the cache first and fall back to PostDao, and threads
 * loaded from PostDao are put back into the per-id cache. Listings that honour permissions turn
 * ForumManager's visible and forbidden forum lists into a forum id list and an include/exclude
 * flag for the DAO. The clear and tryClear methods remove these entries after changes, and the try
 * variants remove a list only when it holds an affected id.
 */
using System;
using System.Collections.Generic;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Settings;
using QuanoMex.quadeVia.Enums;
namespace QuanoMex.quadeVia
{
	/// <summary>
	/// 帖子管理类
	/// </summary>
	public partial class PostManager : BOBase<PostManager>
	{
		/// <summary>
		/// 全站全局置顶总数量的缓存Key
		/// </summary>
		private const string cacheKey_GlobalStickyThreadCount = "quadeVia_GlobalStickyThreadCount";
		/// <summary>
		/// 获取附件的缓存Key
		/// </summary>
		private const string cacheKey_GetAttachments = "getAttachments_";

		#region Cache

		/// <summary>
		/// 清除板块置顶帖id缓存
		/// </summary>
		/// <param name="forumID">板块ID</param>
		public static void clearTopThreadIdentitiesCache(int forumID)
		{
			// The key is built from the forum id and CacheTopThreadsCount, the same format
			// GetTopThreadIdentities and UpdateTopThreadIDCaches use; if the formats differ, this
			// removal misses the entry.
			string key = string.Format(Common.BbsConst.CacheKey_TopThreadIdentities, forumID, Common.BbsConst.CacheTopThreadsCount);
			CacheUtil.Remove(key);
		}
		/// <summary>
		/// 清除多个板块的置顶帖id缓存
		/// </summary>
		/// <param name="forumIdentities">板块id集</param>
		public static void clearTopThreadIdentitiesCache(List<int> forumIdentities)
		{
			// Each forum's list is removed on its own; the foreach needs a non-null list.
			foreach (int forumid in forumIdentities)
			{
				clearTopThreadIdentitiesCache(forumid);
			}
		}

		/// <summary>
		/// 清除板块置顶帖id缓存，该方法将先判断指定板块置顶id集中是否包含指定板块帖子
		/// </summary>
		/// <param name="forumID">板块id</param>
		/// <param name="threadID">指定板块帖子</param>
		public static void tryClearTopThreadIdentitiesCache(int forumID, int threadID)
		{
			string key = string.Format(Common.BbsConst.CacheKey_TopThreadIdentities, forumID, Common.BbsConst.CacheTopThreadsCount);
			List<int> threadIdentities;

			// When nothing is cached there is nothing to remove, and a cached list that doesn't
			// hold threadID is kept, so changes to threads outside a forum's top slice leave it
			// alone.
			if (CacheUtil.TryGetValue(key, out threadIdentities) && threadIdentities.Contains(threadID))
				CacheUtil.Remove(key);
		}
		/// <summary>
		/// 清除所有板块置顶帖id缓存
		/// </summary>
		public static void tryClearAllTopThreadCache()
		{
			// Matches keys by this literal prefix, so it removes the top-thread lists of every
			// forum whose formatted key starts with it in one call.
			CacheUtil.RemoveBySearch("quadeVia_TopThreadIdentities-");
		}
		/// <summary>
		/// 清除板块置顶帖id缓存，该方法将先判断指定板块置顶id集中是否包含指定板块帖子
		/// </summary>
		/// <param name="forumID">板块id</param>
		/// <param name="threadIdentities">指定板块帖子</param>
		public static void tryClearTopThreadIdentitiesCache(int forumID, List<int> threadIdentities)
		{
			string key = string.Format(Common.BbsConst.CacheKey_TopThreadIdentities, forumID, Common.BbsConst.CacheTopThreadsCount);
			List<int> cacheThreadIdentities;
			// When no list is cached the method does nothing; an empty threadIdentities argument
			// also leaves the cache unchanged.
			if (CacheUtil.TryGetValue(key, out cacheThreadIdentities))
			{
				foreach (int threadID in threadIdentities)
				{
					if (cacheThreadIdentities.Contains(threadID))
					{
						CacheUtil.Remove(key);
						// One Remove drops the whole list, so the loop stops at the first match.
						break;
					}
				}
			}
		}
		/// <summary>
		/// 清除全站置顶帖id缓存
		/// </summary>
		public static void clearGlobalStickyCache()
		{
			string key = Common.BbsConst.CacheKey_AlwaysTopThreads;
			CacheUtil.Remove(key);
		}
		/// <summary>
		/// 清除全站置顶帖id缓存，该方法将先判断全站置顶id集中是否包含指定帖子
		/// </summary>
		/// <param name="threadID">指定帖子id</param>
		public static void tryClearGlobalStickyCache(int threadID)
		{
			string key = Common.BbsConst.CacheKey_AlwaysTopThreads;
			List<int> threadIdentities;

			// Removes the site-wide sticky id list only when it is cached and holds threadID.
			if (CacheUtil.TryGetValue(key, out threadIdentities) && threadIdentities.Contains(threadID))
				CacheUtil.Remove(key);
		}
		/// <summary>
		/// 清除全站置顶帖id缓存，该方法将先判断全站置顶id集中是否包含指定帖子列表中的帖子
		/// </summary>
		/// <param name="threadIdentities">指定帖子id列表</param>
		public static void tryClearGlobalStickyCache(List<int> threadIdentities)
		{
			string key = Common.BbsConst.CacheKey_AlwaysTopThreads;
			List<int> tIdentities;
			if (CacheUtil.TryGetValue(key, out tIdentities))
			{
				foreach (int threadID in threadIdentities)
				{
					if (tIdentities.Contains(threadID))
					{
						CacheUtil.Remove(key);
						// As in the per-forum version, the first matching id is enough to drop the
						// whole list.
						break;
					}
				}
			}
		}
		/// <summary>
		/// 清除帖子缓存
		/// </summary>
		/// <param name="threadIdentities">需要清除缓存的帖子id集</param>
		public static void clearThreadsCache(List<int> threadIdentities)
		{
			// A null list is accepted and does nothing; an empty list also does nothing.
			if (threadIdentities == null) return;

			string key;
			foreach (int threadID in threadIdentities)
			{
				key = string.Format(Common.BbsConst.CacheKey_Thread, threadID);
				CacheUtil.Remove(key);
			}
		}
		/// <summary>
		/// 清除帖子缓存
		/// </summary>
		/// <param name="threadID">帖子ID</param>
		public static void clearThreadCache(int threadID)
		{
			string key = string.Format(Common.BbsConst.CacheKey_Thread, threadID);
			CacheUtil.Remove(key);
		}

		/// <summary>
		/// 尝试从缓存中获取主题
		/// </summary>
		/// <param name="threadID"></param>
		/// <param name="thread"></param>
		/// <returns></returns>
		public static bool TryGetThreadFromCache(int threadID, out Thread thread)
		{
			string key = string.Format(Common.BbsConst.CacheKey_Thread, threadID);
			// Returns false and leaves thread at its default when the key is absent; a cached null
			// value still returns true with thread null.
			return CacheUtil.TryGetValue(key, out thread);
		}

		/// <summary>
		/// 缓存帖子
		/// </summary>
		/// <param name="thread"></param>
		private static void setThreadCache(Thread thread)
		{
			string key = string.Format(Common.BbsConst.CacheKey_Thread, thread.ThreadID);
			// Stored with CacheUtil.Set's default settings, with no explicit time or expiry type,
			// unlike the id lists.
			CacheUtil.Set(key, thread);
		}
		/// <summary>
		/// 获取置顶帖id集
		/// </summary>
		/// <param name="forumID">板块ID</param>
		/// <returns></returns>
		public static List<int> GetTopThreadIdentities(int forumID)
		{
			// Same key format as the clear methods, so they invalidate exactly this entry.
			string key = string.Format(Common.BbsConst.CacheKey_TopThreadIdentities, forumID, Common.BbsConst.CacheTopThreadsCount);
			List<int> threadIdentities;
			if (!CacheUtil.TryGetValue(key, out threadIdentities))
			{
				threadIdentities = new List<int>();

				// On a miss, reads page 0 of size CacheTopThreadsCount from PostDao for this
				// forum, passing the forum's TotalThreads; GetForum must return a forum here or
				// this line throws.
				List<Thread> threads = DaoBase<PostDao>.Instance.GetThreads(forumID, ForumManager.GetForum(forumID).TotalThreads, 0, Common.BbsConst.CacheTopThreadsCount);
				for (int i = 0; i < threads.Count; i++)
				{
					Thread thread = threads[i];
					threadIdentities.Add(thread.ThreadID);
					// Each loaded thread also goes into the per-id cache, so a later
					// GetThreads(List<int>) over these ids needs no DAO call.
					setThreadCache(thread);
				}
				// Absolute expiry, so the list is rebuilt from PostDao after the default period
				// even if it is read constantly.
				CacheUtil.Set(key, threadIdentities, CacheTime.Default, CacheExpiresType.Absolute);
			}
			return threadIdentities;
		}
		/// <summary>
		/// 更新置顶帖id缓存
		/// </summary>
		/// <param name="forumID">板块ID</param>
		/// <param name="threadID">跟新后最新帖子ID</param>
		/// <param name="isSticky">是否置顶</param>
		public static void UpdateTopThreadIDCaches(int forumID, int threadID, bool isSticky)
		{
			// Rebuilds the forum's top id list with threadID moved to its new place, up to
			// CacheTopThreadsCount ids. Sticky example: old [5,7,9] and threadID 7 give [7,5,9].
			// Non-sticky example: old [5,7,9], threadID 12, thread 5 not Normal and thread 7
			// Normal give [5,12,7,9]. finded records that the insert point is already found.
			bool finded = false;

			// Goes through GetTopThreadIdentities, so a missing list is first loaded from PostDao
			// before it is edited.
			List<int> oldThreadIDs = GetTopThreadIdentities(forumID);
			List<int> newThreadIDs = new List<int>();

			// With no earlier ids the new list holds only threadID.
			if (oldThreadIDs == null || oldThreadIDs.Count == 0)
			{
				newThreadIDs.Add(threadID);
			}
			else
			{
				int addedCount = 0;

				foreach (int tid in oldThreadIDs)
				{
					//如果为置顶则必须放至最前
					if (isSticky)
					{
						// A sticky thread is inserted once, before the first old id, so it leads
						// the list.
						if (addedCount == 0)
						{
							newThreadIDs.Add(threadID);
							addedCount++;
						}
						// Checked right after the insert so the list can't grow past the cap.
						if (addedCount == Common.BbsConst.CacheTopThreadsCount)
							break;
					}
					else
					{
						if (!finded)
						{
							// Non-sticky threads go before the first old id whose thread has
							// Normal status, after any leading ids with other statuses. If none of
							// the old ids is Normal, threadID is not added.
							Thread tempthread = GetThread(tid);
							if (tempthread.ThreadStatus == ThreadStatus.Normal)
							{
								finded = true;
								newThreadIDs.Add(threadID);
								addedCount++;
								if (addedCount == Common.BbsConst.CacheTopThreadsCount)
									break;
							}
						}
					}

					// Skips threadID's old position so it appears only once in the new list.
					if (tid != threadID)
					{
						newThreadIDs.Add(tid);
						addedCount++;
					}

					// Every add is followed by a cap check, so the list never holds more than
					// CacheTopThreadsCount ids.
					if (addedCount == Common.BbsConst.CacheTopThreadsCount)
						break;
				}
			}

			string key = string.Format(Common.BbsConst.CacheKey_TopThreadIdentities, forumID, Common.BbsConst.CacheTopThreadsCount);
			// Overwrites the cached list with the same expiry GetTopThreadIdentities uses.
			CacheUtil.Set(key, newThreadIDs, CacheTime.Default, CacheExpiresType.Absolute);
		}
		#endregion

		/// <summary>
		/// 判断指定论坛的指定主题是否已经回复
		/// </summary>
		/// <param name="threadID"></param>
		/// <returns></returns>
		public static bool IsRepliedThread(int threadID)
		{
			// Checks replies for the current user from UserBO.
			int userID = UserBO.Instance.GetUserID();
			return IsRepliedThread(threadID, userID);
		}

		/// <summary>
		/// 判断指定论坛的指定主题是否已经回复
		/// </summary>
		/// <param name="threadID"></param>
		/// <returns></returns>
		public static bool IsRepliedThread(int threadID, int userID)
		{
			// Ids below 1 and threads that don't exist are reported as replied (true), not as an
			// error.
			if (threadID < 1)
				return true;

			Thread thread = GetThread(threadID);
			if (thread == null)
				return true;

			// The answer comes from Thread.IsReplied on the thread that GetThread returns, which
			// may come from the cache.
			return thread.IsReplied(userID);
		}

		/// <summary>
		/// 获取有价值的帖子（可按板块ID进行过滤）
		/// </summary>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">每页帖子数</param>
		/// <param name="days">按最近几天算</param>
		/// <returns></returns>
		public static List<Thread> GetThreadsValued(int pageIndex, int pageSize, int days)
		{
			bool isAllForum;
			List<int> noPermissionForumIDs;

			// Returns the forums the current user may visit, sets isAllForum, and fills
			// noPermissionForumIDs with the forbidden ones.
			List<int> ForumIDs = ForumManager.GetCanVisitThreadsForumIDs(out isAllForum, out noPermissionForumIDs);
			// If no forum is visible, an empty list is returned without querying.
			if (ForumIDs.Count == 0)
				return new List<Thread>();

			bool isInForum = true;
			if (isAllForum)
			{
				// An empty list with isInForum true means no forum filter at all.
				ForumIDs = new List<int>();
			}
			else
			{
				//取最短的列表以提高效率
				if (ForumIDs.Count > noPermissionForumIDs.Count)
				{
					// Passes the shorter list and flips the meaning to exclude; for example, 20
					// visible and 3 forbidden forums send the 3 with isInForum false.
					ForumIDs = noPermissionForumIDs;
					isInForum = false;
				}
			}

			List<Thread> threads = DaoBase<PostDao>.Instance.GetThreadsValued(ForumIDs, isInForum, pageIndex, pageSize, days);
			// Keyword processing runs on the whole result before it is returned.
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}



		/// <summary>
		/// 根据回复日期获取帖子列表，每个主题的最后回复时间不小于指定日期
		/// </summary>
		/// <param name="postCreateDate">日期</param>
		/// <returns></returns>
		public static List<Thread> GetThreadsByLastPostCreateDate(DateTime postCreateDate)
		{
			List<Thread> threads = DaoBase<PostDao>.Instance.GetThreadsByPostCreateDate(postCreateDate);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取热帖
		/// </summary>
		/// <param name="forumID">板块ID</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="PageSize">每页帖子数</param>
		/// <param name="days">按最近几天算</param>
		/// <returns></returns>
		public static List<Thread> GetThreadsHot(int? forumID, int pageIndex, int pageSize, int days)
		{
			// Passes isAllForum false so the permission-based forum filtering runs.
			List<Thread> threads = GetThreadsHot(forumID, pageIndex, pageSize, days, false);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取热帖
		/// </summary>
		/// <param name="forumID">板块ID</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="PageSize">每页帖子数</param>
		/// <param name="days">按最近几天算</param>
		/// <returns></returns>
		public static List<Thread> GetThreadsHot(int? forumID, int pageIndex, int pageSize, int days, bool isAllForum)
		{
			List<int> ForumIDs = new List<int>();
			List<int> noPermissionForumIDs;
			bool isInForum = true;

			// A true isAllForum argument skips the permission lookup. Otherwise the out call
			// reuses the same variable, so afterwards it tells whether the user sees every forum.
			if (!isAllForum)
			{
				ForumIDs = ForumManager.GetCanVisitThreadsForumIDs(out isAllForum, out noPermissionForumIDs);
				// && binds tighter than ||, so this returns empty when nothing is visible, or when
				// a requested forum isn't among the visible ones.
				if (ForumIDs.Count == 0 || forumID != null && !ForumIDs.Contains(forumID.Value))
					return new List<Thread>();

				if (isAllForum)
				{
					// With every forum visible, the filter becomes the requested forum only, or
					// empty for no filter.
					ForumIDs.Clear();
					if (forumID != null)
						ForumIDs.Add(forumID.Value);
				}
				else
					if (forumID == null)
					{
						//取最短的列表以提高效率
						if (ForumIDs.Count > noPermissionForumIDs.Count)
						{
							// Same swap to the shorter forbidden list as in GetThreadsValued, used
							// only when no single forum was requested.
							ForumIDs = noPermissionForumIDs;
							isInForum = false;
						}
					}
					else
					{
						// A visible requested forum narrows the filter to that forum alone.
						ForumIDs.Clear();
						ForumIDs.Add(forumID.Value);
					}
			}
			else
				if (forumID != null)
					ForumIDs.Add(forumID.Value);

			// The minimum reply count for a hot thread comes from BbsSettings and is passed to the
			// DAO query.
			int MinThreadReplies = AllSettings.Current.BbsSettings.HotThreadRequireReplies;
			List<Thread> threads = DaoBase<PostDao>.Instance.GetThreadsHot(ForumIDs, isInForum, pageIndex, pageSize, days, MinThreadReplies);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取最新发表的帖子列表，以发帖时间排序
		/// </summary>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public static List<Thread> GetNewThreads(int pageIndex, int pageSize, out int totalThreads)
		{
			// Set first so the early empty return still assigns the out value.
			totalThreads = 0;

			bool isAllForum;
			List<int> noPermissionForumIDs;
			List<int> ForumIDs = ForumManager.GetCanVisitThreadsForumIDs(out isAllForum, out noPermissionForumIDs);
			if (ForumIDs.Count == 0)
				return new List<Thread>();


			bool isInForum = true;
			if (isAllForum)
			{
				ForumIDs = new List<int>();
			}
			else
			{
				//取最短的列表以提高效率
				if (ForumIDs.Count > noPermissionForumIDs.Count)
				{
					// Excludes the forbidden forums when that list is shorter than the visible
					// one.
					isInForum = false;
					ForumIDs = noPermissionForumIDs;
				}
			}

			//表示获取全站最新
			List<Thread> threads = getThreadsByCreateDate(ForumIDs, isInForum, pageIndex, pageSize, out totalThreads);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取最新发表的帖子列表,以发表时间排序
		/// </summary>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public static List<Thread> GetThreadsByCreateDate(int pageIndex, int pageSize)
		{
			// A null forum means the latest threads across all visible forums.
			return GetThreadsByCreateDate(null, pageIndex, pageSize);
		}
		/// <summary>
		/// 获取最新发表的帖子列表，以发帖时间排序
		/// </summary>
		/// <param name="forumId"></param>
		/// <param name="PageIndex"></param>
		/// <param name="PageSize"></param>
		/// <returns></returns>
		public static List<Thread> GetThreadsByCreateDate(int? forumId, int pageIndex, int pageSize)
		{
			// Lets callers skip the total count; the value is discarded.
			int totalThreads = 0;

			return GetThreadsByCreateDate(forumId, pageIndex, pageSize, out totalThreads);
		}

		/// <summary>
		/// 获取最新发表的帖子列表，以发帖时间排序
		/// </summary>
		/// <param name="forumId"></param>
		/// <param name="PageIndex"></param>
		/// <param name="PageSize"></param>
		/// <param name="TotalCount">返回该参数删除或屏蔽帖子后的总贴数，如果需要统计总显示贴数请直接访问ForumStats.TotalThreads</param>
		public static List<Thread> GetThreadsByCreateDate(int? forumId, int pageIndex, int pageSize, out int totalThreads)
		{
			// Null maps to -1, and any id not above 0 (0 included) takes the all-forums branch
			// below.
			int ForumID = 0;
			if (forumId == null)
			{
				//表示获取全站最新
				ForumID = -1;
			}
			else
			{
				ForumID = forumId.Value;
			}
			totalThreads = 0;

			bool isAllForum;
			List<int> noPermissionForumIDs;
			List<int> ForumIDs = ForumManager.GetCanVisitThreadsForumIDs(out isAllForum, out noPermissionForumIDs);
			bool isInForum = true;

			if (ForumID > 0)
			{
				// A specific forum outside the visible list yields an empty result; otherwise the
				// filter is just that forum.
				if (!ForumIDs.Contains(ForumID))		//不在可访问板块内
					return new List<Thread>();

				ForumIDs = new List<int>();
				ForumIDs.Add(ForumID);
			}
			else
			{
				//ForumIDS为空
				if (ForumIDs.Count == 0)
					return new List<Thread>();


				//如果有权访问所有板块帖子
				if (isAllForum)
				{
					ForumIDs = new List<int>();
				}
				else
				{
					//取最短的列表以提高效率
					if (ForumIDs.Count > noPermissionForumIDs.Count)
					{
						isInForum = false;
						ForumIDs = noPermissionForumIDs;
					}
				}
			}

			// Builds totalThreads and the page through the private helper below.
			return getThreadsByCreateDate(ForumIDs, isInForum, pageIndex, pageSize, out totalThreads);
		}


		/// <summary>
		/// 获取发表帖子列表的帖子，forumIDs=空则所有板块
		/// </summary>
		/// <param name="forumIDs">版块列表</param>
		/// <param name="isInForums">为True表示获取指定板块，False表示获取指定板块以外的帖子</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">每页显示的条数</param>
		/// <param name="totalThreads">输出包含帖子总数</param>
		/// <returns></returns>
		static List<Thread> getThreadsByCreateDate(List<int> forumIDs, bool isInForum, int pageIndex, int pageSize, out int totalThreads)
		{
			// totalThreads is derived from forum statistics, not counted by a query. Example:
			// forums with 100 and 50 threads give 150 when included; when excluded from a site
			// total of 1000 they give 850. An empty list uses the site total.
			if (forumIDs.Count > 0)
			{
				totalThreads = 0;
				foreach (int forumID in forumIDs)
				{
					// GetForum must return a forum for each id, or this dereference throws.
					totalThreads += ForumManager.GetForum(forumID).TotalThreads;
				}
				if (!isInForum)
					totalThreads = ForumManager.GetForumStat(StatType.Thread) - totalThreads;
			}
			else
				totalThreads = ForumManager.GetForumStat(StatType.Thread);

			// The derived total is passed to the DAO along with the page values.
			List<Thread> threads = DaoBase<PostDao>.Instance.GetThreadsByCreateDate(forumIDs, isInForum, totalThreads, pageIndex, pageSize);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取帖子列表
		/// </summary>
		/// <param name="PageIndex"></param>
		/// <param name="PageSize"></param>
		/// <returns></returns>
		public static List<Thread> GetThreads(int pageIndex, int pageSize)
		{
			// Forum 0 with the site-wide thread total, read straight from PostDao with no cache
			// and no keyword processing.
			return DaoBase<PostDao>.Instance.GetThreads(0, ForumManager.GetForumStat(StatType.Thread), pageIndex, pageSize);
		}

		/// <summary>
		/// 获取帖子列表
		/// </summary>
		/// <remarks>
		/// 如果不该方法不是用于论坛首页，请调用重载方法
		/// </remarks>
		/// <param name="forumID"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public static List<Thread> GetThreads(int forumID, int pageIndex, int pageSize)
		{
			return GetThreads(forumID, pageIndex, pageSize, false);
		}

		/// <summary>
		/// 获取帖子列表
		/// </summary>
		/// <remarks>
		/// 如果有下面情况，比如关于BBS的首页为每个板块的最新帖子之类的不需要权限判断，可用此方法
		/// </remarks>
		/// <param name="forumID"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="ignorePermission">指定是否不用检测论坛权限</param>
		/// <returns></returns>
		public static List<Thread> GetThreads(int forumID, int pageIndex, int pageSize, bool ignorePermission)
		{
			if (!ignorePermission)
			{
				// Unless ignorePermission is set, this only checks that the forum exists; a
				// missing forum gives an empty list.
				Forum forum = ForumManager.GetForum(forumID);
				if (forum == null)
					return new List<Thread>();
			}

			// Pages count from 0: pageIndex 1 with pageSize 20 covers positions 20 to 40, served
			// from the cached top ids when 40 is at most CacheTopThreadsCount.
			int startPos = pageIndex * pageSize;
			int endPos = startPos + pageSize;
			List<Thread> threads = null;
			if (endPos <= Common.BbsConst.CacheTopThreadsCount)
			{
				List<int> threadIdentities = PostManager.GetTopThreadIdentities(forumID);
				List<int> temp;
				// A first page that can hold the whole cached list uses it directly, without
				// GetRange.
				if (pageIndex == 0 && threadIdentities.Count <= pageSize)
				{
					temp = threadIdentities;
				}
				else
				{
					// Clamps to the ids actually cached: 30 ids with pageIndex 1 and pageSize 20
					// give positions 20 to 30, so 10 ids; a start at or past the end gives an
					// empty list.
					if (endPos > threadIdentities.Count)
						endPos = threadIdentities.Count;

					if (startPos >= endPos)
						return new List<Thread>();

					temp = threadIdentities.GetRange(startPos, (endPos - startPos));
				}

				// Only page 0 puts the global sticky threads in front, so the first page can hold
				// more than pageSize entries.
				threads = GetThreads(temp, pageIndex == 0);
			}
			else
			{
				// Pages beyond the cached slice come from PostDao, paged with the forum's
				// TotalThreads.
				threads = DaoBase<PostDao>.Instance.GetThreads(forumID, ForumManager.GetForum(forumID).TotalThreads, pageIndex, pageSize);
			}

			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取总置顶id集
		/// </summary>
		/// <returns></returns>
		public static List<int> GetGlobalStickyThreadIdentities()
		{
			string key = Common.BbsConst.CacheKey_AlwaysTopThreads;
			// The cached list is returned as it is; on a miss it is loaded from PostDao and cached
			// with a long sliding expiry, so frequent reads keep it alive.
			if (CacheUtil.Contains(key))
				return CacheUtil.Get<List<int>>(key);

			List<int> threadIdentities = DaoBase<PostDao>.Instance.GetGlobalStickyThreadIdentities();

			CacheUtil.Set(key, threadIdentities, CacheTime.Long, CacheExpiresType.Sliding);
			return threadIdentities;
		}

		/// <summary>
		/// 全站全局置顶总数量缓存的同步锁
		/// </summary>
		private static readonly object GlobalStickyThreadCountLock = new object();

		/// <summary>
		/// Keeps counts for all forums in one cached dictionary keyed by forum id. On a miss, a new
		/// dictionary holding only this forum is cached. On a hit, missing forums are loaded and
		/// added under GlobalStickyThreadCountLock, because the shared dictionary is changed in
		/// place by concurrent requests.
		/// </summary>
		public static int GetGlobalStickyThreadCount(int forumID)
		{
			Dictionary<int, int> threadCounts;
			if (!CacheUtil.TryGetValue(cacheKey_GlobalStickyThreadCount, out threadCounts))
			{
				int count = DaoBase<PostDao>.Instance.GetGlobalStickyThreadCount(forumID);
				threadCounts = new Dictionary<int, int>();
				threadCounts[forumID] = count;
				CacheUtil.Set(cacheKey_GlobalStickyThreadCount, threadCounts, CacheTime.Long, CacheExpiresType.Sliding);

				return count;
			}
			else
			{
				int count;
				lock (GlobalStickyThreadCountLock)
				{
					// Lookup and add happen inside one lock, so the same forum can't be added
					// twice.
					if (!threadCounts.TryGetValue(forumID, out count))
					{
						count = DaoBase<PostDao>.Instance.GetGlobalStickyThreadCount(forumID);
						threadCounts.Add(forumID, count);
					}
				}

				return count;
			}
		}

		/// <summary>
		/// Drops only this forum's entry, under the same lock, so the next
		/// GetGlobalStickyThreadCount reloads it from PostDao; other forums keep their counts, and
		/// nothing happens when the dictionary isn't cached.
		/// </summary>
		public static void RemoveGlobalStickyThreadCountCache(int forumID)
		{
			Dictionary<int, int> threadCounts;
			if (CacheUtil.TryGetValue(cacheKey_GlobalStickyThreadCount, out threadCounts))
			{
				lock (GlobalStickyThreadCountLock)
					threadCounts.Remove(forumID);
			}
		}

		/// <summary>
		/// 获取帖子列表
		/// </summary>
		/// <remarks>
		/// 请尽量用后两个方法，如果不需要返回总帖子数，请用后一个方法，这样可以减少总帖子数的查询操作
		/// </remarks>
		/// <param name="forumID"></param>
		/// <param name="threadType"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="returnTotalThreads"></param>
		/// <param name="totalThreads"></param>
		/// <returns></returns>
		public static List<Thread> GetThreads(int forumID, ThreadType threadType, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads)
		{
			// Passes straight through to PostDao, with no cache and no keyword processing.
			return DaoBase<PostDao>.Instance.GetThreads(forumID, threadType, pageIndex, pageSize, returnTotalThreads, out totalThreads);
		}

		/// <summary>
		/// 获取帖子列表
		/// </summary>
		/// <param name="forumID"></param>
		/// <param name="threadCatalogID"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="totalThreads"></param>
		/// <returns></returns>
		public static List<Thread> GetThreads(int forumID, int threadCatalogID, int pageIndex, int pageSize, out int totalThreads)
		{
			// The total comes from catalog counts. When no catalog matches and the id is 0, the
			// count is the forum total minus every catalog's count: 100 threads with catalogs of
			// 30 and 20 give 50. Any other unknown id gives an empty list and 0.
			ThreadCatalog catalog = ForumManager.GetForumThreadCatalog(forumID, threadCatalogID);
			if (catalog == null)
			{
				if (threadCatalogID == 0)
				{
					Forum forum = ForumManager.GetForum(forumID);
					int count = 0;
					foreach (ThreadCatalog tc in ForumManager.GetThreadCatalogs(forumID).Values)
					{
						count += tc.ThreadCount;
					}
					totalThreads = forum.TotalThreads - count;
				}
				else
				{
					totalThreads = 0;
					return new List<Thread>();
				}
			}
			else
			{
				totalThreads = catalog.ThreadCount;
			}

			// The derived total goes to the DAO with the paging values.
			List<Thread> threads = DaoBase<PostDao>.Instance.GetThreadsByThreadCatalogID(
				forumID, threadCatalogID, pageIndex, pageSize, totalThreads);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取有价值的帖子
		/// </summary>
		/// <param name="forumID"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="returnTotalThreads"></param>
		/// <param name="totalThreads"></param>
		/// <returns></returns>
		public static List<Thread> GetValuedThreads(int forumID, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads)
		{
			// The DAO fills totalThreads; results get keyword processing.
			List<Thread> threads = DaoBase<PostDao>.Instance.GetValuedThreads(forumID, pageIndex, pageSize, returnTotalThreads, out totalThreads);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 通过ID返回帖子列表
		/// </summary>
		/// <param name="threadIdentities"></param>
		/// <returns></returns>
		public static List<Thread> GetThreads(List<int> threadIdentities)
		{
			return GetThreads(threadIdentities, false);
		}

		/// <summary>
		/// 通过ID返回帖子列表
		/// </summary>
		/// <param name="threadIdentities"></param>
		/// <param name="includeGlobalStickyThreads">是否包含全站置顶帖,置顶帖总是会被插入前面</param>
		/// <returns></returns>
		public static List<Thread> GetThreads(List<int> threadIdentities, bool includeGlobalStickyThreads)
		{
			// Builds the result in input order, global sticky ids first when requested. Cache hits
			// are placed at once, and misses get a null placeholder with their index and id
			// recorded, so one batched DAO call can fill them. Example: sticky [3] and ids [8,9]
			// with 3 and 9 cached give [t3,null,t9], with index 1 and id 8 to load.
			List<Thread> threads = new List<Thread>();
			List<int> needLoadThreadIdentities = new List<int>();
			List<int> needLoadThreadIndexs = new List<int>();//记录集合中主题的位置，以便批量加载后直接写入
			Thread thread;
			int index = 0;


			//将置顶的放在前头
			List<int> stickyThreadIdentities;
			if (includeGlobalStickyThreads)
			{
				stickyThreadIdentities = GetGlobalStickyThreadIdentities();
				foreach (int tid in stickyThreadIdentities)
				{
					if (TryGetThreadFromCache(tid, out thread))
					{
						threads.Add(thread);
					}
					else
					{
						// The placeholder keeps later positions aligned with needLoadThreadIndexs.
						threads.Add(null);
						needLoadThreadIndexs.Add(index);
						needLoadThreadIdentities.Add(tid);
					}
					index++;
				}
			}

			//添加剩下的
			foreach (int tid in threadIdentities)
			{
				if (TryGetThreadFromCache(tid, out thread))
				{
					threads.Add(thread);
				}
				else
				{
					threads.Add(null);
					needLoadThreadIndexs.Add(index);
					needLoadThreadIdentities.Add(tid);
				}
				index++;
			}

			if (needLoadThreadIdentities.Count > 0)
			{
				// One DAO call loads every missing id into a dictionary keyed by thread id.
				Dictionary<int, Thread> loadedThreads = DaoBase<PostDao>.Instance.GetThreads(needLoadThreadIdentities);
				index = 0;
				foreach (int tid in needLoadThreadIdentities)
				{
					if (loadedThreads.TryGetValue(tid, out thread))
					{
						// needLoadThreadIndexs and needLoadThreadIdentities are filled together,
						// so the same counter lines them up.
						threads[needLoadThreadIndexs[index]] = thread;

						// Loaded threads are cached so the next request finds them.
						setThreadCache(thread);
					}
					else
					{
						// Ids the DAO doesn't return get an empty Thread, so the result holds no
						// nulls and has one entry per requested id.
						threads[needLoadThreadIndexs[index]] = new Thread();
					}
					index++;
				}
			}
			// Keyword processing runs once over the whole list, cached and loaded threads alike.
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);

			return threads;
		}

		/// <summary>
		/// 获取指定板块的帖子列表
		/// </summary>
		/// <param name="forumIDs"></param>
		/// <param name="topCount"></param>
		/// <returns></returns>
		public static List<Thread> GetThreads(List<int> forumIDs, int topCount)
		{
			// Straight DAO read of the newest threads of the given forums, with keyword
			// processing.
			List<Thread> threads = DaoBase<PostDao>.Instance.GetThreads(forumIDs, topCount);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 通过ID返回帖子
		/// </summary>
		/// <param name="threadID"></param>
		/// <returns></returns>
		public static Thread GetThread(int threadID)
		{
			// Ids below 1 return null without touching cache or DAO.
			if (threadID < 1)
				return null;

			Thread thread;
			if (!TryGetThreadFromCache(threadID, out thread))
			{
				thread = DaoBase<PostDao>.Instance.GetThread(threadID);

				// A missing thread isn't cached, so each lookup of that id goes back to PostDao.
				if (thread != null)
					setThreadCache(thread);
			}

			// Keyword processing runs on every returned thread, whether it came from the cache or
			// the DAO.
			if (thread != null)
				BOBase<PostBO>.Instance.ProcessKeyword(thread, ProcessKeywordMode.TryUpdateKeyword);

			return thread;
		}

		/// <summary>
		/// 从缓存中获取帖子
		/// </summary>
		/// <param name="threadID"></param>
		/// <returns></returns>
		public static Thread GetThreadFromCache(int threadID)
		{
			// Unlike GetThread, this never falls back to PostDao: a cache miss returns null.
			if (threadID < 1)
				return null;

			Thread thread;
			if (TryGetThreadFromCache(threadID, out thread))
			{
				// A cached entry can still hold null, so it is checked before keyword processing.
				if (thread != null)
					BOBase<PostBO>.Instance.ProcessKeyword(thread, ProcessKeywordMode.TryUpdateKeyword);

				return thread;
			}

			return null;
		}


		/// <summary>
		/// 获取我的帖子
		/// </summary>
		/// <param name="userID"></param>
		/// <param name="isApproved">是否审核通过,如果获取验证后，true为审核完成的,false为审核中的</param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="totalThreads"></param>
		/// <returns></returns>
		public static List<Thread> GetMyThreads(int userID, bool isApproved, int pageIndex, int pageSize, out int totalThreads)
		{
			// isApproved picks approved or pending threads; the DAO fills totalThreads.
			List<Thread> threads = DaoBase<PostDao>.Instance.GetMyThreads(userID, isApproved, pageIndex, pageSize, out totalThreads);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取我参与的的帖子，比如回复过的...
		/// </summary>
		/// <param name="userID"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <param name="totalThreads"></param>
		/// <returns></returns>
		public static List<Thread> GetMyParticipantThreads(int userID, int pageIndex, int pageSize, out int totalThreads)
		{
			// Threads the user took part in, paged by the DAO, which fills totalThreads.
			List<Thread> threads = DaoBase<PostDao>.Instance.GetMyParticipantThreads(userID, pageIndex, pageSize, out totalThreads);
			BOBase<PostBO>.Instance.ProcessKeyword(threads, ProcessKeywordMode.TryUpdateKeyword);
			return threads;
		}

		/// <summary>
		/// 获取主题及其所有回复
		/// </summary>
		/// <param name="threadID">主题ID</param>
		/// <param name="normalOnly">是否只获取状态正常的回复，否则加上屏蔽的</param>
		/// <param name="pageIndex">帖子的页码，第1页为0</param>
		/// <param name="pageSize">帖子的每页条数</param>
		/// <param name="thread">输出主题</param>
		/// <param name="threadReplies">输出主题及主题回复，按照分页返回</param>
		/// <param name="repliesCountForUser">输出的所有回复用户可查看的总数，考虑到屏蔽和删除的</param>
		/// <returns></returns>
		public static GetThreadStatus GetThread(int threadID, bool normalOnly, int pageIndex, int pageSize,
			out Thread thread, out List<Post> threadReplies, out int repliesCountForUser)
		{
			// Defaults: postUserID 0, updateView true, ignorePermission false.
			return GetThread(threadID, normalOnly, 0, pageIndex, pageSize, true, false, out thread, out threadReplies, out repliesCountForUser);
		}
		/// <summary>
		/// 获取主题及其所有回复
		/// </summary>
		/// <param name="threadID">主题ID</param>
		/// <param name="normalOnly">是否只获取状态正常的回复，否则加上屏蔽的</param>
		/// <param name="pageIndex">帖子的页码，第1页为0</param>
		/// <param name="pageSize">帖子的每页条数</param>
		/// <param name="thread">输出主题</param>
		/// <param name="threadReplies">输出主题及主题回复，按照分页返回</param>
		/// <param name="repliesCountForUser">输出的所有回复用户可查看的总数，考虑到屏蔽和删除的</param>
		/// <param name="updateView">是否更新主题的浏览数</param>
		/// <returns></returns>
		public static GetThreadStatus GetThread(int threadID, bool normalOnly, int pageIndex, int pageSize, bool updateView,
			out Thread thread, out List<Post> threadReplies, out int repliesCountForUser)
		{
			// Same defaults, but the caller chooses updateView.
			return GetThread(threadID, normalOnly, 0, pageIndex, pageSize, updateView, false, out thread, out threadReplies, out repliesCountForUser);
		}
		/// <summary>
		/// 获取主题及其所有回复
		/// </summary>
		/// <param name="threadID">主题ID</param>
		/// <param name="normalOnly">是否只获取状态正常的回复，否则加上屏蔽的</param>
		/// <param name="pageIndex">帖子的页码，第1页为0</param>
		/// <param name="pageSize">帖子的每页条数</param>
		/// <param name="thread">输出主题</param>
		/// <param name="threadReplies">输出主题及主题回复，按照分页返回</param>
		/// <param name="repliesCountForUser">输出的所有回复用户可查看的总数，考虑到屏蔽和删除的</param>
		/// <param name="updateView">是否更新主题的浏览数</param>
		/// <param name="ignorePermission">是否无视权限</param>
		/// <returns></returns>
		public static GetThreadStatus GetThread(int threadID, bool normalOnly, int pageIndex, int pageSize, bool updateView, bool ignorePermission,
			out Thread thread, out List<Post> threadReplies, out int repliesCountForUser)
		{
			// postUserID 0; the caller chooses updateView and ignorePermission.
			return GetThread(threadID, normalOnly, 0, pageIndex, pageSize, updateView, ignorePermission, out thread, out threadReplies, out repliesCountForUser);
		}

		/// <summary>
		/// 获取主题及其所有回复
		/// </summary>
		/// <param name="threadID">主题ID</param>
		/// <param name="normalOnly">是否只获取状态正常的回复，否则加上屏蔽的</param>
		/// <param name="postUserID">当normalOnly为false时，只返回浏览用户所有的屏蔽，否则所有</param>
		/// <param name="pageIndex">帖子的页码，第1页为0</param>
		/// <param name="pageSize">帖子的每页条数</param>
		/// <param name="thread">输出主题</param>
		/// <param name="threadReplies">输出主题及主题回复，按照分页返回</param>
		/// <param name="repliesCountForUser">输出的所有回复用户可查看的总数，考虑到屏蔽和删除的</param>
		/// <returns></returns>
		public static GetThreadStatus GetThread(int threadID, bool normalOnly, int postUserID, int pageIndex, int pageSize,
			bool updateView,
			out Thread thread, out List<Post> threadReplies, out int repliesCountForUser)
		{
			// ignorePermission false; the caller chooses the rest.
			return GetThread(threadID, normalOnly, postUserID, pageIndex, pageSize, updateView, false, out thread, out threadReplies, out repliesCountForUser);
		}

		/// <summary>
		/// 获取主题及其所有回复
		/// </summary>
		/// <param name="threadID">主题ID</param>
		/// <param name="normalOnly">是否只获取状态正常的回复，否则加上屏蔽的</param>
		/// <param name="postUserID">当normalOnly为false时，只返回浏览用户所有的屏蔽，否则所有</param>
		/// <param name="pageIndex">帖子的页码，第1页为0</param>
		/// <param name="pageSize">帖子的每页条数</param>
		/// <param name="updateView">是否更新主题的浏览数</param>
		/// <param name="ignorePermission">是否无视权限</param>
		/// <param name="thread">输出主题，不存在或无权浏览时为null</param>
		/// <param name="threadReplies">输出主题及主题回复，按照分页返回</param>
		/// <param name="repliesCountForUser">输出的所有回复用户可查看的总数，考虑到屏蔽和删除的</param>
		/// <returns></returns>
		public static GetThreadStatus GetThread(int threadID, bool normalOnly, int postUserID, int pageIndex, int pageSize,
			bool updateView, bool ignorePermission,
			out Thread thread, out List<Post> threadReplies, out int repliesCountForUser)
		{
			// Out values are set first, so each early return leaves an empty reply list and a
			// count of 0.
			threadReplies = new List<Post>();
			repliesCountForUser = 0;

			thread = GetThread(threadID);
			if (thread == null)
				return GetThreadStatus.NotExists;

			// Checks ViewThread for the current user on the thread's forum; on denial the thread
			// output is cleared to null so nothing leaks to the caller.
			if (!ignorePermission && !AllSettings.Current.ForumPermissionSet.Nodes.GetPermission(thread.ForumID).Can(UserBO.Instance.GetUserID(), ForumPermissionSetNode.Action.ViewThread))
			{
				thread = null;
				return GetThreadStatus.NoPermissionViewThread;
			}

			// Replies come from PostDao paged from 0; the DAO sets repliesCountForUser, and
			// postUserID is passed through.
			threadReplies = DaoBase<PostDao>.Instance.GetPosts(threadID, normalOnly, postUserID, pageIndex, pageSize, out repliesCountForUser);

			if (updateView)
			{
				// The view count is raised both in the store and on the returned Thread, so
				// callers see the new count at once.
				DaoBase<PostDao>.Instance.UpdateThreadViews(threadID);
				thread.TotalViews += 1;
			}

			return GetThreadStatus.Success;
		}
	}
}
