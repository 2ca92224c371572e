/*
 * Reads and changes forum threads and posts in SQL Server. Most list methods build a WHERE
 * fragment from the shared constants and pass it, with an ORDER BY, to PageQuery. They bind
 * @Offset and @PageSize through CreatePageParameters and map rows with ReadThread or ReadPost
 * through ReadList. When a total is wanted, PageQuery puts a COUNT(*) statement first and ReadList
 * reads it as the first result set, so the flags passed to the two must agree. NormalThreads takes
 * only statuses 1 and 2, while the UpdateForumCounts batch appended in UpdateThread,
 * UpdateThreadsStatus and DeletePosts counts 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// 主题和帖子数据访问类。主题状态以数字保存：1正常，2置顶，3总置顶，4回收站，5未审核。
	/// </summary>
	class PostDao : DataAccess.PostDao
	{
		/// <summary>
		/// 读取的主题列
		/// </summary>
		private const string ThreadColumns = "[ThreadID],[ForumID],[ThreadCatalogID],[ThreadStatus],[Subject],[PostUserID],[CreateDate],[TotalViews]";

		/// <summary>
		/// 读取的帖子列
		/// </summary>
		private const string PostColumns = "[PostID],[ThreadID],[ForumID],[UserID],[NickName],[Subject],[Content],[CreateDate],[LastEditorID],[IsApproved]";

		/// <summary>
		/// 正常和置顶的主题
		/// </summary>
		private const string NormalThreads = "[ThreadStatus] IN (1, 2)";

		/// <summary>
		/// 置顶的在前，其余按最后回复倒序
		/// </summary>
		private const string DefaultOrder = " ORDER BY CASE [ThreadStatus] WHEN 2 THEN 0 ELSE 1 END, [LastPostDate] DESC, [ThreadID] DESC";

		/// <summary>
		/// 按发表时间倒序
		/// </summary>
		private const string CreateDateOrder = " ORDER BY [CreateDate] DESC, [ThreadID] DESC";

		/// <summary>
		/// 重新统计版块和版块中各主题分类的主题数（正常、置顶和总置顶的主题）
		/// </summary>
		private const string UpdateForumCounts = @"
UPDATE [bx_Forums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads] WHERE [bx_Threads].[ForumID] = [bx_Forums].[ForumID] AND [ThreadStatus] IN (1, 2, 3)) WHERE [ForumID] = @ForumID;
UPDATE [bx_ThreadCatalogsInForums] SET [TotalThreads] = (SELECT COUNT(*) FROM [bx_Threads] WHERE [bx_Threads].[ForumID] = [bx_ThreadCatalogsInForums].[ForumID] AND [bx_Threads].[ThreadCatalogID] = [bx_ThreadCatalogsInForums].[ThreadCatalogID] AND [ThreadStatus] IN (1, 2, 3)) WHERE [ForumID] = @ForumID;";

		#region 主题列表

		public override List<Thread> GetThreads(int forumID, int totalThreads, int pageIndex, int pageSize)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// Forum 0 lists normal threads of every forum, because "@ForumID = 0 OR" is then
				// true for each row. The default order puts status 2 first, then the latest reply,
				// and ThreadID DESC breaks ties so the order stays fixed from page to page.
				query.CommandText = PageQuery(NormalThreads + " AND (@ForumID = 0 OR [ForumID] = @ForumID)", DefaultOrder, false);
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread);
			}
		}

		public override List<Thread> GetThreadsValued(List<int> forumIDs, bool isInForum, int pageIndex, int pageSize, int days)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// ForumCondition runs while the text is being built. For a non-empty list it adds
				// the @ForumIDs values to the query; an empty list adds no forum filter at all.
				query.CommandText = PageQuery(NormalThreads + " AND [IsValued] = 1 AND [CreateDate] >= @StartDate" + ForumCondition(query, forumIDs, isInForum), CreateDateOrder, false);
				// The window reaches back days from now: with days = 7, only threads created in
				// the last seven days pass.
				query.CreateParameter<DateTime>("@StartDate", DateTimeUtil.Now.AddDays(-days), SqlDbType.DateTime);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread);
			}
		}

		public override List<Thread> GetThreadsByPostCreateDate(DateTime postCreateDate)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// Not paged: returns every normal thread whose last reply is at or after the given
				// time, in the default order.
				query.CommandText = "SELECT " + ThreadColumns + " FROM [bx_Threads] WHERE " + NormalThreads + " AND [LastPostDate] >= @PostCreateDate" + DefaultOrder + ";";
				query.CreateParameter<DateTime>("@PostCreateDate", postCreateDate, SqlDbType.DateTime);
				return ReadList<Thread>(query, ReadThread);
			}
		}

		public override List<Thread> GetThreadsHot(List<int> forumIDs, bool isInForum, int pageIndex, int pageSize, int days, int minThreadReplies)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// Hot threads must fall inside the window and have at least minThreadReplies
				// replies. The most-replied come first, with ThreadID as the tie-break.
				query.CommandText = PageQuery(NormalThreads + " AND [CreateDate] >= @StartDate AND [TotalReplies] >= @MinThreadReplies" + ForumCondition(query, forumIDs, isInForum),
					" ORDER BY [TotalReplies] DESC, [ThreadID] DESC", false);
				query.CreateParameter<DateTime>("@StartDate", DateTimeUtil.Now.AddDays(-days), SqlDbType.DateTime);
				query.CreateParameter<int>("@MinThreadReplies", minThreadReplies, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread);
			}
		}

		public override List<Thread> GetThreadsByCreateDate(List<int> forumIDs, bool isInForum, int totalThreads, int pageIndex, int pageSize)
		{
			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = PageQuery(NormalThreads + ForumCondition(query, forumIDs, isInForum), CreateDateOrder, false);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread);
			}
		}

		public override List<int> GetGlobalStickyThreadIdentities()
		{
			List<int> threadIdentities = new List<int>();

			using (SqlQuery query = new SqlQuery())
			{
				// NormalThreads never matches status 3, so these threads are fetched here as bare
				// IDs. No row has status 2, so the default order reduces to latest reply first.
				query.CommandText = "SELECT [ThreadID] FROM [bx_Threads] WHERE [ThreadStatus] = 3" + DefaultOrder + ";";

				using (XSqlDataReader reader = query.ExecuteReader())
				{
					while (reader.Read())
						threadIdentities.Add(reader.GetInt32(0));
				}
			}

			return threadIdentities;
		}

		public override int GetGlobalStickyThreadCount(int forumID)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// Counts only status 3 threads whose own ForumID equals the given one.
				query.CommandText = "SELECT COUNT(*) FROM [bx_Threads] WHERE [ThreadStatus] = 3 AND [ForumID] = @ForumID;";
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				return ReadCount(query);
			}
		}

		public override List<Thread> GetThreads(int forumID, ThreadType threadType, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// ThreadType is bound as TinyInt from the enum's int value. The total is read only
				// when returnTotalThreads is true; otherwise totalThreads ends as 0.
				query.CommandText = PageQuery(NormalThreads + " AND [ForumID] = @ForumID AND [ThreadType] = @ThreadType", DefaultOrder, returnTotalThreads);
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				query.CreateParameter<int>("@ThreadType", (int)threadType, SqlDbType.TinyInt);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread, returnTotalThreads, out totalThreads);
			}
		}

		public override List<Thread> GetThreadsByThreadCatalogID(int forumID, int threadCatalogID, int pageIndex, int pageSize, int totalThreads)
		{
			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = PageQuery(NormalThreads + " AND [ForumID] = @ForumID AND [ThreadCatalogID] = @ThreadCatalogID", DefaultOrder, false);
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				query.CreateParameter<int>("@ThreadCatalogID", threadCatalogID, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread);
			}
		}

		public override List<Thread> GetValuedThreads(int forumID, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads)
		{
			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = PageQuery(NormalThreads + " AND [ForumID] = @ForumID AND [IsValued] = 1", DefaultOrder, returnTotalThreads);
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread, returnTotalThreads, out totalThreads);
			}
		}

		public override Dictionary<int, Thread> GetThreads(List<int> threadIdentities)
		{
			Dictionary<int, Thread> threads = new Dictionary<int, Thread>();

			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = "SELECT " + ThreadColumns + " FROM [bx_Threads] WHERE [ThreadID] IN (@ThreadIDs);";
				// The IN list is expanded at execution. An empty list becomes IN (NULL), which
				// matches no row, so the dictionary comes back empty; IDs with no row are simply
				// absent from it.
				query.CreateInParameter<int>("@ThreadIDs", threadIdentities);

				foreach (Thread thread in ReadList<Thread>(query, ReadThread))
					threads.Add(thread.ThreadID, thread);
			}

			return threads;
		}

		public override List<Thread> GetThreads(List<int> forumIDs, int topCount)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// TOP takes the parameter inside parentheses. With isInForum true, a non-empty
				// list keeps only those forums and an empty list leaves every forum in; the newest
				// threads come first.
				query.CommandText = "SELECT TOP (@TopCount) " + ThreadColumns + " FROM [bx_Threads] WHERE " + NormalThreads + ForumCondition(query, forumIDs, true) + CreateDateOrder + ";";
				query.CreateParameter<int>("@TopCount", topCount, SqlDbType.Int);
				return ReadList<Thread>(query, ReadThread);
			}
		}

		public override Thread GetThread(int threadID)
		{
			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = "SELECT " + ThreadColumns + " FROM [bx_Threads] WHERE [ThreadID] = @ThreadID;";
				query.CreateParameter<int>("@ThreadID", threadID, SqlDbType.Int);

				List<Thread> threads = ReadList<Thread>(query, ReadThread);
				// An unknown ID yields null rather than an exception.
				return threads.Count == 0 ? null : threads[0];
			}
		}

		public override List<Thread> GetMyThreads(int userID, bool isApproved, int pageIndex, int pageSize, out int totalThreads)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// isApproved selects either the user's visible threads (status 1 or 2) or those
				// awaiting approval (status 5). The total is always read.
				query.CommandText = PageQuery("[PostUserID] = @UserID AND " + (isApproved ? NormalThreads : "[ThreadStatus] = 5"), CreateDateOrder, true);
				query.CreateParameter<int>("@UserID", userID, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread, true, out totalThreads);
			}
		}

		public override List<Thread> GetMyParticipantThreads(int userID, int pageIndex, int pageSize, out int totalThreads)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// Threads the user took part in without starting them: the thread needs at least
				// one post by the user, and its PostUserID must differ from the user's.
				query.CommandText = PageQuery(NormalThreads + " AND [PostUserID] <> @UserID AND EXISTS(SELECT * FROM [bx_Posts] WHERE [bx_Posts].[ThreadID] = [bx_Threads].[ThreadID] AND [bx_Posts].[UserID] = @UserID)",
					DefaultOrder, true);
				query.CreateParameter<int>("@UserID", userID, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread, true, out totalThreads);
			}
		}

		public override List<Thread> GetThreadsByStatus(ThreadStatus threadStatus, int forumID, int pageIndex, int pageSize, bool returnTotalThreads, out int totalThreads)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// Any single status can be listed here, including 3, 4 or 5. Forum 0 means all
				// forums, and results are newest first.
				query.CommandText = PageQuery("[ThreadStatus] = @ThreadStatus AND (@ForumID = 0 OR [ForumID] = @ForumID)", CreateDateOrder, returnTotalThreads);
				query.CreateParameter<int>("@ThreadStatus", (int)threadStatus, SqlDbType.TinyInt);
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Thread>(query, ReadThread, returnTotalThreads, out totalThreads);
			}
		}

		#endregion

		#region 主题

		public override bool IsRepliedThread(int threadID, int userID)
		{
			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = "SELECT COUNT(*) FROM [bx_Posts] WHERE [ThreadID] = @ThreadID AND [UserID] = @UserID;";
				query.CreateParameter<int>("@ThreadID", threadID, SqlDbType.Int);
				query.CreateParameter<int>("@UserID", userID, SqlDbType.Int);
				// Any post by the user in the thread counts, approved or not.
				return ReadCount(query) > 0;
			}
		}

		public override void UpdateThreadViews(int threadID)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// The increment happens inside one UPDATE, so no prior read is needed; an unknown
				// threadID changes nothing.
				query.CommandText = "UPDATE [bx_Threads] SET [TotalViews] = [TotalViews] + 1 WHERE [ThreadID] = @ThreadID;";
				query.CreateParameter<int>("@ThreadID", threadID, SqlDbType.Int);
				query.ExecuteNonQuery();
			}
		}

		public override List<int> GetPostUserIDsFormThreads(List<int> threadIDs)
		{
			List<int> userIDs = new List<int>();

			using (SqlQuery query = new SqlQuery())
			{
				// DISTINCT lists each author once, however many posts they wrote. The order of the
				// IDs is not specified.
				query.CommandText = "SELECT DISTINCT [UserID] FROM [bx_Posts] WHERE [ThreadID] IN (@ThreadIDs);";
				query.CreateInParameter<int>("@ThreadIDs", threadIDs);

				using (XSqlDataReader reader = query.ExecuteReader())
				{
					while (reader.Read())
						userIDs.Add(reader.GetInt32(0));
				}
			}

			return userIDs;
		}

		/// <summary>
		/// 更新主题和它的主帖（主题中ID最小的帖子）。审核状态变化时，postUserIDs为主题中全部帖子的作者
		/// </summary>
		public override CreateUpdatePostStatus UpdateThread(int threadID, int threadCatalogID, int price, Post post, out List<int> postUserIDs, out Dictionary<string, int> userExtendedFieldPostCountChange)
		{
			// Both out values are assigned first, so every return, including ThreadNotExists,
			// leaves them as empty collections rather than null.
			postUserIDs = new List<int>();
			userExtendedFieldPostCountChange = new Dictionary<string, int>();

			using (SqlQuery query = new SqlQuery())
			{
				// The new status is 5 when not approved, 1 when approving a status 5 thread, and
				// otherwise the old status; for example, an approved edit of a status 2 thread
				// stays 2. The main post is the lowest PostID in the thread. The last SELECT
				// returns authors only when the thread moves into or out of status 5.
				query.CommandText = @"
DECLARE @OldStatus TINYINT, @NewStatus TINYINT, @ForumID INT;
SELECT @OldStatus = [ThreadStatus], @ForumID = [ForumID] FROM [bx_Threads] WHERE [ThreadID] = @ThreadID;
SET @NewStatus = CASE WHEN @IsApproved = 0 THEN 5 WHEN @OldStatus = 5 THEN 1 ELSE @OldStatus END;
UPDATE [bx_Threads] SET [ThreadCatalogID] = @ThreadCatalogID, [Price] = @Price, [Subject] = @Subject, [ThreadStatus] = @NewStatus WHERE [ThreadID] = @ThreadID;
UPDATE [bx_Posts] SET [Subject] = @Subject, [Content] = @Content, [IsApproved] = @IsApproved
	WHERE [PostID] = (SELECT MIN([PostID]) FROM [bx_Posts] WHERE [ThreadID] = @ThreadID);" + UpdateForumCounts + @"
SELECT @OldStatus;
SELECT DISTINCT [UserID] FROM [bx_Posts] WHERE [ThreadID] = @ThreadID
	AND CASE WHEN @OldStatus = 5 THEN 1 ELSE 0 END <> CASE WHEN @NewStatus = 5 THEN 1 ELSE 0 END;";
				query.CreateParameter<int>("@ThreadID", threadID, SqlDbType.Int);
				query.CreateParameter<int>("@ThreadCatalogID", threadCatalogID, SqlDbType.Int);
				query.CreateParameter<int>("@Price", price, SqlDbType.Int);
				query.CreateParameter<string>("@Subject", post.Subject, SqlDbType.NVarChar, 256);
				query.CreateParameter<string>("@Content", post.Content, SqlDbType.NText);
				query.CreateParameter<bool>("@IsApproved", post.IsApproved, SqlDbType.Bit);

				using (XSqlDataReader reader = query.ExecuteReader())
				{
					// The UPDATE statements yield no result set, so the first one read is SELECT
					// @OldStatus. NULL there means no thread row existed; the updates then matched
					// nothing, since @ForumID stayed NULL as well.
					reader.Read();
					if (reader.IsDBNull(0))
						return CreateUpdatePostStatus.ThreadNotExists;

					// The second result set holds the authors of every post in the thread. It is
					// empty unless the approval state changed.
					reader.NextResult();
					while (reader.Read())
						postUserIDs.Add(reader.GetInt32(0));
				}
			}

			return CreateUpdatePostStatus.Success;
		}

		public override bool UpdateThreadsStatus(int forumID, List<int> threadIDs, ThreadStatus threadStatus)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// @@ROWCOUNT is saved immediately after the status UPDATE, because the recount
				// UPDATEs would overwrite it. Only threads in the given forum change, and the
				// result is true when at least one did.
				query.CommandText = "DECLARE @Updated INT;UPDATE [bx_Threads] SET [ThreadStatus] = @ThreadStatus WHERE [ForumID] = @ForumID AND [ThreadID] IN (@ThreadIDs);SET @Updated = @@ROWCOUNT;"
					+ UpdateForumCounts + "SELECT @Updated;";
				query.CreateParameter<int>("@ThreadStatus", (int)threadStatus, SqlDbType.TinyInt);
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				query.CreateInParameter<int>("@ThreadIDs", threadIDs);
				return ReadCount(query) > 0;
			}
		}

		#endregion

		#region 帖子

		public override List<Post> GetPosts(List<int> postIDs)
		{
			using (SqlQuery query = new SqlQuery())
			{
				// Rows come back by ascending PostID; an empty ID list matches nothing.
				query.CommandText = "SELECT " + PostColumns + " FROM [bx_Posts] WHERE [PostID] IN (@PostIDs) ORDER BY [PostID];";
				query.CreateInParameter<int>("@PostIDs", postIDs);
				return ReadList<Post>(query, ReadPost);
			}
		}

		public override List<Post> GetPosts(int threadID, bool normalOnly, int postUserID, int pageIndex, int pageSize, out int totalPosts)
		{
			// There are three filters. normalOnly keeps approved posts only. Otherwise a positive
			// postUserID also lets that user see their own unapproved posts. Otherwise the
			// thread's posts are all returned.
			string where = "[ThreadID] = @ThreadID";
			if (normalOnly)
				where += " AND [IsApproved] = 1";
			else if (postUserID > 0)
				where += " AND ([IsApproved] = 1 OR [UserID] = @PostUserID)";

			using (SqlQuery query = new SqlQuery())
			{
				// The count comes first and uses the same filter, so totalPosts covers the whole
				// filtered thread while the list holds one page ordered by PostID.
				query.CommandText = "SELECT COUNT(*) FROM [bx_Posts] WHERE " + where + ";"
					+ "SELECT " + PostColumns + " FROM [bx_Posts] WHERE " + where + " ORDER BY [PostID] OFFSET @Offset ROWS FETCH NEXT @PageSize ROWS ONLY;";
				query.CreateParameter<int>("@ThreadID", threadID, SqlDbType.Int);
				// Bound in every case, although only the second filter's text refers to it.
				query.CreateParameter<int>("@PostUserID", postUserID, SqlDbType.Int);
				CreatePageParameters(query, pageIndex, pageSize);
				return ReadList<Post>(query, ReadPost, true, out totalPosts);
			}
		}

		/// <summary>
		/// 更新帖子。帖子不存在时为UnknownError；审核状态变化时，postUserIDs为帖子的作者
		/// </summary>
		public override CreateUpdatePostStatus UpdatePost(Post post, out List<int> postUserIDs, out Dictionary<string, int> userExtendedFieldPostCountChange)
		{
			// Assigned before any return, so the UnknownError path also leaves empty collections.
			postUserIDs = new List<int>();
			userExtendedFieldPostCountChange = new Dictionary<string, int>();

			using (SqlQuery query = new SqlQuery())
			{
				// The variables are read before the UPDATE, so the final SELECT returns the
				// approval state as it was before the edit, plus the author. Both are NULL when no
				// post has that PostID.
				query.CommandText = @"
DECLARE @OldApproved BIT, @UserID INT;
SELECT @OldApproved = [IsApproved], @UserID = [UserID] FROM [bx_Posts] WHERE [PostID] = @PostID;
UPDATE [bx_Posts] SET [Subject] = @Subject, [Content] = @Content, [IsApproved] = @IsApproved, [LastEditorID] = @LastEditorID WHERE [PostID] = @PostID;
SELECT @OldApproved, @UserID;";
				query.CreateParameter<int>("@PostID", post.PostID, SqlDbType.Int);
				query.CreateParameter<string>("@Subject", post.Subject, SqlDbType.NVarChar, 256);
				query.CreateParameter<string>("@Content", post.Content, SqlDbType.NText);
				query.CreateParameter<bool>("@IsApproved", post.IsApproved, SqlDbType.Bit);
				query.CreateParameter<int>("@LastEditorID", post.LastEditorID, SqlDbType.Int);

				using (XSqlDataReader reader = query.ExecuteReader())
				{
					reader.Read();
					if (reader.IsDBNull(0))
						return CreateUpdatePostStatus.UnknownError;

					// The author is reported only when approval flips, true to false or false to
					// true; an unchanged state leaves the list empty.
					if (reader.GetBoolean(0) != post.IsApproved)
						postUserIDs.Add(reader.GetInt32(1));
				}
			}

			return CreateUpdatePostStatus.Success;
		}

		/// <summary>
		/// 删除帖子，并重新统计主题的回复数和最后回复时间；删除了主帖（ID最小的帖子）时删除整个主题并重新统计版块的主题数。没有帖子ID时不删除，为Success
		/// </summary>
		public override DeleteStatus DeletePosts(int forumID, int threadID, List<int> postIDs, int operatorUserID, bool isDeleteAnyPost)
		{
			// An empty ID list returns Success without touching the database.
			if (postIDs.Count == 0)
				return DeleteStatus.Success;

			using (SqlQuery query = new SqlQuery())
			{
				// The main post ID is captured before deleting so its removal can be detected.
				// Without isDeleteAnyPost, only the operator's own posts are deleted. Example: for
				// a thread with posts 10, 11 and 12, deleting [11] keeps post 10, sets
				// TotalReplies to 2 − 1 = 1 and sets LastPostDate to the newest remaining
				// CreateDate. Deleting [10] removes every post and the thread, then recounts the
				// forum. When nothing is deleted, the ELSE branch still runs, but @Deleted > 0 in
				// its WHERE leaves the thread unchanged.
				query.CommandText = "DECLARE @Deleted INT, @MainPostID INT;"
					+ "SELECT @MainPostID = MIN([PostID]) FROM [bx_Posts] WHERE [ThreadID] = @ThreadID;"
					+ "DELETE FROM [bx_Posts] WHERE [ForumID] = @ForumID AND [ThreadID] = @ThreadID AND [PostID] IN (@PostIDs)"
					+ (isDeleteAnyPost ? ";" : " AND [UserID] = @OperatorUserID;") + @"
SET @Deleted = @@ROWCOUNT;
IF @Deleted > 0 AND NOT EXISTS(SELECT * FROM [bx_Posts] WHERE [PostID] = @MainPostID)
BEGIN
	DELETE FROM [bx_Posts] WHERE [ThreadID] = @ThreadID;
	DELETE FROM [bx_Threads] WHERE [ThreadID] = @ThreadID;" + UpdateForumCounts + @"
END
ELSE
	UPDATE [bx_Threads] SET [TotalReplies] = (SELECT COUNT(*) FROM [bx_Posts] WHERE [ThreadID] = @ThreadID) - 1,
		[LastPostDate] = (SELECT MAX([CreateDate]) FROM [bx_Posts] WHERE [ThreadID] = @ThreadID)
		WHERE [ThreadID] = @ThreadID AND @Deleted > 0;
SELECT @Deleted;";
				query.CreateParameter<int>("@ForumID", forumID, SqlDbType.Int);
				query.CreateParameter<int>("@ThreadID", threadID, SqlDbType.Int);
				query.CreateParameter<int>("@OperatorUserID", operatorUserID, SqlDbType.Int);
				query.CreateInParameter<int>("@PostIDs", postIDs);

				// Zero deleted rows means NotExists. This covers a wrong forum or thread, absent
				// IDs, and, without isDeleteAnyPost, posts by other users.
				return ReadCount(query) == 0 ? DeleteStatus.NotExists : DeleteStatus.Success;
			}
		}

		#endregion

		/// <summary>
		/// 限定版块的条件：forumIDs为空时不限，isInForum为false时为这些版块以外的
		/// </summary>
		private static string ForumCondition(SqlQuery query, List<int> forumIDs, bool isInForum)
		{
			// An empty list returns no condition and adds no parameter, so neither IN nor NOT IN
			// ever receives the NULL that an empty expansion would produce.
			if (forumIDs.Count == 0)
				return string.Empty;

			// The parameter name is fixed, so a query can hold only one forum list; each method
			// here calls this at most once.
			query.CreateInParameter<int>("@ForumIDs", forumIDs);
			return isInForum ? " AND [ForumID] IN (@ForumIDs)" : " AND [ForumID] NOT IN (@ForumIDs)";
		}

		/// <summary>
		/// 一页主题的查询（参数@Offset、@PageSize），withTotal为true时先查询主题总数
		/// </summary>
		private static string PageQuery(string where, string order, bool withTotal)
		{
			// SQL Server accepts OFFSET/FETCH only after an ORDER BY, so order must be non-empty.
			// Every caller passes an order string that begins with a space, so it joins the WHERE
			// text cleanly.
			string cmdText = "SELECT " + ThreadColumns + " FROM [bx_Threads] WHERE " + where + order + " OFFSET @Offset ROWS FETCH NEXT @PageSize ROWS ONLY;";
			if (withTotal)
				cmdText = "SELECT COUNT(*) FROM [bx_Threads] WHERE " + where + ";" + cmdText;
			return cmdText;
		}

		private static void CreatePageParameters(SqlQuery query, int pageIndex, int pageSize)
		{
			// pageIndex is zero-based: pageIndex 2 with pageSize 20 skips 40 rows and returns rows
			// 41 to 60. Casting to long before multiplying keeps a large product from overflowing
			// int.
			query.CreateParameter<long>("@Offset", (long)pageIndex * pageSize, SqlDbType.BigInt);
			query.CreateParameter<int>("@PageSize", pageSize, SqlDbType.Int);
		}

		private static int ReadCount(SqlQuery query)
		{
			using (XSqlDataReader reader = query.ExecuteReader())
			{
				reader.Read();
				// Returns the first column of the first row of the first result set. Each caller's
				// batch yields a single int value there.
				return reader.GetInt32(0);
			}
		}

		private static List<T> ReadList<T>(SqlQuery query, Func<DataReaderWrap, T> read)
		{
			int total;
			// Reads rows only; the total is discarded.
			return ReadList<T>(query, read, false, out total);
		}

		/// <summary>
		/// 执行查询，读出每一行；readTotal为true时第一个结果集为总数，否则total为0
		/// </summary>
		private static List<T> ReadList<T>(SqlQuery query, Func<DataReaderWrap, T> read, bool readTotal, out int total)
		{
			List<T> list = new List<T>();
			// Set to 0 up front because an out parameter must be assigned on every path.
			total = 0;

			using (XSqlDataReader reader = query.ExecuteReader())
			{
				if (readTotal)
				{
					// The count result set precedes the rows, and NextResult moves the reader on
					// to them.
					reader.Read();
					total = reader.GetInt32(0);
					reader.NextResult();
				}

				DataReaderWrap wrap = new DataReaderWrap(reader);
				// Each pass while wrap.Next is true adds one item built by read.
				while (wrap.Next)
					list.Add(read(wrap));
			}

			return list;
		}

		private static Thread ReadThread(DataReaderWrap wrap)
		{
			// Maps the columns of ThreadColumns one for one by name. A column added to
			// ThreadColumns stays unread until it is mapped here.
			Thread thread = new Thread();
			thread.ThreadID = wrap.Get<int>("ThreadID");
			thread.ForumID = wrap.Get<int>("ForumID");
			thread.ThreadCatalogID = wrap.Get<int>("ThreadCatalogID");
			thread.ThreadStatus = wrap.Get<ThreadStatus>("ThreadStatus");
			thread.Subject = wrap.Get<string>("Subject");
			thread.PostUserID = wrap.Get<int>("PostUserID");
			thread.CreateDate = wrap.Get<DateTime>("CreateDate");
			thread.TotalViews = wrap.Get<int>("TotalViews");
			return thread;
		}

		private static Post ReadPost(DataReaderWrap wrap)
		{
			// Maps the columns of PostColumns by name, matching the SELECTs in both GetPosts
			// overloads.
			Post post = new Post();
			post.PostID = wrap.Get<int>("PostID");
			post.ThreadID = wrap.Get<int>("ThreadID");
			post.ForumID = wrap.Get<int>("ForumID");
			post.UserID = wrap.Get<int>("UserID");
			post.NickName = wrap.Get<string>("NickName");
			post.Subject = wrap.Get<string>("Subject");
			post.Content = wrap.Get<string>("Content");
			post.CreateDate = wrap.Get<DateTime>("CreateDate");
			post.LastEditorID = wrap.Get<int>("LastEditorID");
			post.IsApproved = wrap.Get<bool>("IsApproved");
			return post;
		}
	}
}
