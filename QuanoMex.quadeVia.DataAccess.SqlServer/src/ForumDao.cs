/*
 * SQL Server implementation of the forum data-access base class, covering forums, their sort
 * order, shielded users and thread catalogs. Single operations call stored procedures through
 * SqlHelper with SqlParameter arrays. They read the procedure's RETURN code through a ReturnValue
 * parameter and either cast it to a status enum or compare it with 0. Batch updates build one text
 * command in a SqlQuery, giving each row's parameters an index suffix such as @ForumID_0 and
 * @ForumID_1. Rows become entities through ConvertData. Failure handling differs by method: some
 * turn exceptions into UnknownError, false or -1, while others rethrow them or let them propagate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using QuanoMex.quadeVia.Common;
using QuanoMex.quadeVia.Entities;
using System.Text;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// 论坛操作数据访问类。
	/// </summary>
	class ForumDao : DataAccess.ForumDao
	{
		#region ForumDao 公共方法实现
		/// <summary>
		/// 获取全部论坛
		/// </summary>
		/// <returns></returns>
		public override Dictionary<int, Forum> GetAllForums()
		{
			Dictionary<int, quadeVia.Entities.Forum> forums = new Dictionary<int, quadeVia.Entities.Forum>();

			// The procedure is called by name with no parameters.
			using (IDataReader reader = SqlHelper.ExecuteReader("bx_GetAllForums"))
			{
				while (reader.Read())
				{
					Forum forum = ConvertData.ConvertToForum(reader);
					// Dictionary.Add throws ArgumentException if two rows share a ForumID, and the
					// using block still disposes the reader.
					forums.Add(forum.ForumID, forum);
				}

				reader.Close();
			}

			return forums;
		}

		/// <summary>
		/// 更新论坛的自述（简介）
		/// </summary>
		/// <param name="forumID">论坛ID</param>
		/// <param name="readme">自述（简介）</param>
		/// <returns></returns>
		public override bool UpdateForumReadme(int forumID, string readme)
		{
			SqlParameter[] prams = new SqlParameter[]
			{
				new SqlParameter("@ForumID", SqlDbType.Int), 
				new SqlParameter("@Readme", SqlDbType.NText)
			};

			prams[0].Value = forumID;
			prams[1].Value = readme;

			// True means only that no exception was thrown. The affected-row count is not checked,
			// so an unknown forumID also returns true.
			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE bx_Forums SET Readme=@Readme WHERE ForumID=@ForumID;", prams);

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 更新论坛数据，返回论坛数据
		/// </summary>
		/// <param name="forumID"></param>
		/// <returns>更新后的论坛，不存在时为null</returns>
		public override Forum UpdateForumData(int forumID)
		{
			Forum forum;

			SqlParameter param = new SqlParameter("@ForumID", SqlDbType.Int);
			param.Value = forumID;
			// Only the first row the procedure returns is read. If it returns no row, the method
			// returns null.
			using (IDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "bx_UpdateForumData", int.MaxValue, param))
			{
				if (reader.Read())
				{
					forum = ConvertData.ConvertToForum(reader);
				}
				else
				{
					forum = null;
				}

				reader.Close();
			}

			return forum;
		}

		/// <summary>
		/// 重置今日发帖数
		/// </summary>
		public override void ResetTodayPosts()
		{
			// There is no try block, so a database error reaches the caller.
			SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_ResetTodayPosts", int.MaxValue);
		}

		/// <summary>
		/// 获取论坛的帖子总数
		/// </summary>
		/// <param name="forumID">论坛ID</param>
		/// <returns>帖子总数，失败时为 -1</returns>
		public override int GetForumAllThreadsCount(int forumID)
		{
			SqlParameter param = new SqlParameter("@ForumID", SqlDbType.Int);
			param.Value = forumID;
			// The NOLOCK hint reads without taking shared locks, so the count can include rows
			// from transactions that have not committed.
			string cmdText = "SELECT Count(*) FROM [bx_Threads] WITH(NOLOCK) WHERE ForumID=@ForumID";

			try
			{
				// Any failure gives -1. A real count is never negative, so callers can test for
				// -1.
				return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, cmdText, param));
			}
			catch
			{
				return -1;
			}
		}
		#endregion

		#region 摘要 ForumDao 论坛操作的公共方法实现

		/// <summary>创建论坛
		/// </summary>
		/// <param name="forum"></param>
		/// <returns></returns>
		public override Enums.CreateUpdateForumStatus CreateForum(Forum forum, out int forumID)
		{
			// The out parameter must be assigned on every return path. It is overwritten from
			// @ForumID only after the procedure succeeds.
			forumID = 0;
			Enums.CreateUpdateForumStatus retdata;
			// The code below addresses parameters by array position. Adding or reordering an entry
			// means renumbering every parms[i] that follows.
			SqlParameter[] parms ={
									new SqlParameter("@ParentID",SqlDbType.Int),
									new SqlParameter("@ForumType",SqlDbType.TinyInt),
									new SqlParameter("@CodeName",SqlDbType.NVarChar,128),
								    new SqlParameter("@ForumName",SqlDbType.NVarChar,1024),
                                    new SqlParameter("@Description",DbType.String),
									new SqlParameter("@Readme",DbType.String),
									new SqlParameter("@LogoUrl",SqlDbType.NVarChar,256),
									new SqlParameter("@ThemeID",SqlDbType.NVarChar,64),
									new SqlParameter("@Password",SqlDbType.NVarChar,64),
									new SqlParameter("@PermissionSchemeID",SqlDbType.Int),
									new SqlParameter("@PointSchemeID",SqlDbType.Int),
									new SqlParameter("@ExtendedAttributes",SqlDbType.NText),
									new SqlParameter("@ErrorCode",SqlDbType.Int),
									new SqlParameter("@ForumID",SqlDbType.Int),
									new SqlParameter("@ThreadCatalogStatus",SqlDbType.TinyInt),
									new SqlParameter("@ColumnSpan",SqlDbType.TinyInt),
									new SqlParameter("@SortOrder",SqlDbType.Int)
                                  };

			parms[0].Value = forum.ParentID;
			parms[1].Value = forum.ForumType;
			parms[2].Value = forum.CodeName;
			parms[3].Value = forum.ForumName;
			parms[4].Value = forum.Description;
			parms[5].Value = forum.Readme;
			parms[6].Value = forum.LogoSrc;
			parms[7].Value = forum.ThemeID;
			parms[8].Value = forum.Password;
			// PermissionSchemeID and PointSchemeID are always sent as 0.
			parms[9].Value = 0;
			parms[10].Value = 0;
			// If ExtendedAttribute is null, this line throws before the try block.
			parms[11].Value = forum.ExtendedAttribute.ToString();
			// A ReturnValue parameter receives the procedure's RETURN code whatever its name. The
			// Output parameter @ForumID receives the new forum's ID.
			parms[12].Direction = ParameterDirection.ReturnValue;
			parms[13].Direction = ParameterDirection.Output;
			parms[14].Value = forum.ThreadCatalogStatus;
			parms[15].Value = forum.ColumnSpan;
			parms[16].Value = forum.SortOrder;
			// Any failure, including a NULL @ForumID that makes Convert.ToInt32 throw, is rethrown
			// to the caller rather than reported as a status.
			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_CreateForum", parms);
				forumID = Convert.ToInt32(parms[13].Value);
				// Casting an int to an enum has no range check, so an unexpected code becomes an
				// enum value with no name.
				retdata = (Enums.CreateUpdateForumStatus)Convert.ToInt32(parms[12].Value);
			}
			catch (System.Exception ex)
			{
				retdata = Enums.CreateUpdateForumStatus.UnknownError;
				throw ex;
			}

			return retdata;
		}

		/// <summary>
		/// Pairs forumIDs and sortOrders by position in a single batch. For example, IDs [7, 9]
		/// with orders [3, 1] give SortOrder_0 = 3 for ForumID_0 = 7 and SortOrder_1 = 1 for
		/// ForumID_1 = 9. Returns true whenever ExecuteNonQuery does not throw.
		/// </summary>
		public override bool UpdateForums(IEnumerable<int> forumIDs, IEnumerable<int> sortOrders)
		{
			using (SqlQuery query = new SqlQuery())
			{
				StringBuilder cmdText = new StringBuilder();
				int index = 0;
				foreach (int forumID in forumIDs)
				{
					cmdText.AppendFormat("UPDATE [bx_Forums] SET [SortOrder] = @SortOrder_{0} WHERE [ForumID] = @ForumID_{0};",
						index);
					int j = 0;
					// IEnumerable has no indexer, so sortOrders is walked from the start on each
					// pass until the item at the same position is found.
					foreach (int sortOrder in sortOrders)
					{
						if (index == j)
						{
							query.CreateParameter<int>("@SortOrder_" + index, sortOrder, SqlDbType.Int);
							query.CreateParameter<int>("@ForumID_" + index, forumID, SqlDbType.Int);
							break;
						}
						j++;
					}

					index++;
				}

				query.CommandText = cmdText.ToString();
				query.ExecuteNonQuery();
			}

			return true;
		}

		/// <summary>更新论坛
		/// </summary>
		/// <param name="forum"></param>
		/// <returns></returns>
		public override Enums.CreateUpdateForumStatus UpdateForum(Forum forum)
		{
			Enums.CreateUpdateForumStatus retdata;

			// The positions differ from CreateForum. Here @ForumID is an input at index 11 and the
			// RETURN code sits at index 12.
			SqlParameter[] parms ={
									new SqlParameter("@ForumType",SqlDbType.TinyInt),
									new SqlParameter("@CodeName",SqlDbType.NVarChar,128),
									new SqlParameter("@ForumName",SqlDbType.NVarChar,1024),
									new SqlParameter("@Description",DbType.String),									
                                    new SqlParameter("@Readme",DbType.String),
                                    new SqlParameter("@LogoUrl",SqlDbType.NVarChar,256),
									new SqlParameter("@ThemeID",SqlDbType.NVarChar,64),
									new SqlParameter("@Password",SqlDbType.NVarChar,64),
									new SqlParameter("@PermissionSchemeID",SqlDbType.Int),
									new SqlParameter("@PointSchemeID",SqlDbType.Int),
									new SqlParameter("@ExtendedAttributes",SqlDbType.NText),									
									new SqlParameter("@ForumID",SqlDbType.Int),
									new SqlParameter("@ErrorCode",SqlDbType.Int),
									new SqlParameter("@ThreadCatalogStatus",SqlDbType.TinyInt),
									new SqlParameter("@ColumnSpan",SqlDbType.TinyInt),
									new SqlParameter("@SortOrder",SqlDbType.Int)
                                  };

			parms[0].Value = forum.ForumType;
			parms[1].Value = forum.CodeName;
			parms[2].Value = forum.ForumName;
			parms[3].Value = forum.Description;
			parms[4].Value = forum.Readme;
			parms[5].Value = forum.LogoSrc;
			parms[6].Value = forum.ThemeID;
			parms[7].Value = forum.Password;
			parms[8].Value = 0;
			parms[9].Value = 0;
			parms[10].Value = forum.ExtendedAttribute.ToString();
			parms[11].Value = forum.ForumID;
			parms[12].Direction = ParameterDirection.ReturnValue;

			parms[13].Value = forum.ThreadCatalogStatus;
			parms[14].Value = forum.ColumnSpan;
			parms[15].Value = forum.SortOrder;
			// Exceptions are rethrown, so the caller sees only status codes the procedure
			// returned.
			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_UpdateForum", parms);
				retdata = (Enums.CreateUpdateForumStatus)Convert.ToInt32(parms[12].Value);
			}
			catch (System.Exception ex)
			{
				retdata = Enums.CreateUpdateForumStatus.UnknownError;
				throw ex;
			}

			return retdata;
		}

		/// <summary>上下调整论坛的顺序
		/// </summary>
		/// <param name="forumID">论坛ID</param>
		/// <param name="parentID">上级论坛ID</param>
		/// <param name="isUp">true 上 false 下</param>
		/// <returns></returns>
		public override bool UpdateForumSortOrder(int forumID, int parentID, bool isUp)
		{
			// Passes the forum table's key and grouping column names to UpdateSortOrder, so moves
			// happen among forums that share the given ParentID value.
			return UpdateSortOrder(forumID, "ForumID", "ParentID", parentID, "bx_Forums", isUp);
		}

		/// <summary>
		/// 删除论坛
		/// </summary>
		/// <param name="forumID">论坛ID</param>
		/// <returns></returns>
		public override Enums.DeleteStatus DeleteForum(int forumID)
		{
			Enums.DeleteStatus retdata;

			SqlParameter[] parms ={
									new SqlParameter("@ForumID",SqlDbType.Int),
									new SqlParameter("@ErrorCode",SqlDbType.Int)
								  };

			parms[0].Value = forumID;
			parms[1].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_DeleteForum", parms);
				// The RETURN code becomes the status, and any exception becomes UnknownError.
				retdata = (Enums.DeleteStatus)Convert.ToInt32(parms[1].Value);
			}
			catch
			{
				retdata = Enums.DeleteStatus.UnknownError;
			}

			return retdata;
		}

		/// <summary>
		/// 更新多个论坛的状态
		/// </summary>
		/// <param name="forumIdentities"></param>
		/// <param name="forumStatus"></param>
		/// <returns></returns>
		public override Enums.CreateUpdateForumStatus UpdateForumStatus(List<int> forumIdentities, Enums.ForumStatus forumStatus)
		{
			Enums.CreateUpdateForumStatus retdata;

			SqlParameter[] parms ={
									new SqlParameter("@ForumIdentities", SqlDbType.VarChar, 8000),
									new SqlParameter("@ForumStatus", SqlDbType.TinyInt),
									new SqlParameter("@ErrorCode", SqlDbType.Int)
								};

			// The IDs go as one joined string in a VarChar(8000) parameter, so the joined text
			// must fit in 8000 characters.
			parms[0].Value = Bbs3Globals.JoinList(forumIdentities);
			parms[1].Value = (int)forumStatus;
			parms[2].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_UpdateForumStatus", parms);
				retdata = (Enums.CreateUpdateForumStatus)Convert.ToInt32(parms[2].Value);
			}
			catch
			{
				retdata = Enums.CreateUpdateForumStatus.UnknownError;
			}

			return retdata;
		}

		/// <summary>
		/// 删除论坛下面多少个帖子
		/// </summary>
		/// <param name="forumID">论坛ID</param>
		/// <param name="deleteCount">删除数目</param>
		/// <returns>实际删除数目，失败时为 -1</returns>
		public override int DeleteForumThreads(int forumID, int deleteCount)
		{
			int retval;

			SqlParameter[] parms ={
									new SqlParameter("@ForumID", SqlDbType.Int),
									new SqlParameter("@DeleteCount", SqlDbType.Int),
									new SqlParameter("@DeletedCount", SqlDbType.Int)
								};

			parms[0].Value = forumID;
			parms[1].Value = deleteCount;
			// The procedure's RETURN value is the number of threads it actually deleted. An
			// exception gives -1.
			parms[2].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_DeleteForumThreads", parms);
				retval = Convert.ToInt32(parms[2].Value);
			}
			catch
			{
				retval = -1;
			}

			return retval;
		}

		/// <summary>
		/// 移动论坛帖子
		/// </summary>
		/// <param name="oldForumID">原论坛ID</param>
		/// <param name="newForumID">新论坛ID</param>
		/// <param name="moveCount">移动数量</param>
		/// <returns>实际移动数目，失败时为 -1</returns>
		public override int MoveForumThreads(int oldForumID, int newForumID, int moveCount)
		{
			int retval;

			SqlParameter[] parms ={
									new SqlParameter("@OldForumID", SqlDbType.Int), 
									new SqlParameter("@NewForumID", SqlDbType.Int), 
									new SqlParameter("@MoveCount", SqlDbType.Int), 
									new SqlParameter("@MovedCount", SqlDbType.Int)
								};

			parms[0].Value = oldForumID;
			parms[1].Value = newForumID;
			parms[2].Value = moveCount;
			// The RETURN value is the number of threads actually moved. An exception gives -1.
			parms[3].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_MoveForumThreads", parms);
				retval = Convert.ToInt32(parms[3].Value);
			}
			catch
			{
				retval = -1;
			}

			return retval;
		}

		/// <summary>
		/// 合并论坛
		/// </summary>
		/// <param name="oldForumID">要被合并掉的论坛</param>
		/// <param name="newForumID">合并到哪一个论坛</param>
		/// <returns></returns>
		public override bool JoinForums(int oldForumID, int newForumID)
		{
			return true;
		}

		/// <summary>
		/// 移动论坛
		/// </summary>
		/// <param name="forumID">论坛ID</param>
		/// <param name="parentID">论坛ParentID</param>
		/// <returns></returns>
		public override bool MoveFourm(int forumID, int parentID)
		{
			bool retval = false;

			SqlParameter[] parms = {
									   new SqlParameter("@forumID", SqlDbType.Int),
									   new SqlParameter("@parentID", SqlDbType.Int),
									   new SqlParameter("@errorCode", SqlDbType.Int)
								   };

			parms[0].Value = forumID;
			parms[1].Value = parentID;
			parms[2].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_MoveForum", parms);

				// Only a RETURN code of 0 counts as success. Any other code, or an exception,
				// gives false.
				retval = (Convert.ToInt32(parms[2].Value) == 0);
			}
			catch
			{
				retval = false;
			}

			return retval;
		}
		#endregion

		#region 摘要 ForumDao 系统级的公共方法实现

		/// <summary>
		/// 上下调整指定表或关系表的顺序
		/// </summary>
		/// <param name="identity"></param>
		/// <param name="identityColumn">主键列名</param>
		/// <param name="groupColumn">分级列名(可选)</param>
		/// <param name="groupID">分级值(可选)</param>
		/// <param name="tableName">表名</param>
		/// <param name="isUp">true-上 false-下</param>
		/// <returns></returns>
		public override bool UpdateSortOrder(int identity, string identityColumn, string groupColumn, int groupID, string tableName, bool isUp)
		{
			// The column and table names travel as plain VarChar(256) values to the shared
			// bx_Common_UpdateSortOrder procedure, which both forum sorting and catalog-in-forum
			// sorting use.
			SqlParameter[] parms ={
									new SqlParameter("@Identity", SqlDbType.Int),
									new SqlParameter("@IdentityColumn", SqlDbType.VarChar,256),
									new SqlParameter("@GroupColumn", SqlDbType.VarChar,256),
									new SqlParameter("@GroupID", SqlDbType.Int),
									new SqlParameter("@TableName", SqlDbType.VarChar,256),
									new SqlParameter("@IsUp", SqlDbType.Bit),
									new SqlParameter("@ErrorCode", SqlDbType.Int)
								  };

			parms[0].Value = identity;
			parms[1].Value = identityColumn;
			parms[2].Value = groupColumn;
			parms[3].Value = groupID;
			parms[4].Value = tableName;
			parms[5].Value = isUp;
			parms[6].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_Common_UpdateSortOrder", parms);

				// A RETURN code of 0 means success. Any other code, or any exception, gives false.
				return (Convert.ToInt32(parms[6].Value) == 0);
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region 摘要 ForumDao 缓存加载的公共方法实现
		/// <summary>
		/// 一次性更新全部论坛的扩展属性
		/// </summary>
		public override void UpdateForumsExtendedAttributes(Dictionary<int, ForumExtendedAttribute> extendedAttributes)
		{
			using (SqlQuery query = new SqlQuery())
			{
				StringBuilder cmdText = new StringBuilder();
				int index = 0;
				// Each dictionary entry adds one UPDATE with its own suffixed parameters. Two
				// entries give @ExtendedAttributes_0/@ForumID_0 and
				// @ExtendedAttributes_1/@ForumID_1, and all the statements run in a single round
				// trip.
				foreach (KeyValuePair<int, ForumExtendedAttribute> pair in extendedAttributes)
				{
					cmdText.AppendFormat("UPDATE bx_Forums SET ExtendedAttributes = @ExtendedAttributes_{0} WHERE ForumID = @ForumID_{0};",
						index);
					query.CreateParameter<string>(string.Format("@ExtendedAttributes_{0}", index), pair.Value.ToString(), SqlDbType.NText);
					query.CreateParameter<int>(string.Format("@ForumID_{0}", index), pair.Key, SqlDbType.Int);
					index++;
				}

				query.CommandText = cmdText.ToString();
				query.CommandType = CommandType.Text;
				query.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 获取全部屏蔽用户
		/// </summary>
		/// <returns></returns>
		public override List<ShieldedUser> GetAllShieldedUsers()
		{
			List<ShieldedUser> shieldedUsers = new List<ShieldedUser>();

			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = "SELECT [ForumID], [UserID] FROM [bx_ShieldedUsers];";

				using (XSqlDataReader reader = query.ExecuteReader())
				{
					while (reader.Read())
					{
						ShieldedUser shieldedUser = new ShieldedUser();
						// The (int) casts throw if either column holds NULL.
						shieldedUser.ForumID = (int)reader["ForumID"];
						shieldedUser.UserID = (int)reader["UserID"];
						shieldedUsers.Add(shieldedUser);
					}
				}
			}

			return shieldedUsers;
		}
		#endregion


		#region 帖子分类

		/// <summary>
		/// 创建帖子分类
		/// </summary>
		/// <param name="catelogNames"></param>
		/// <returns></returns>
		public override List<ThreadCatalog> CreateThreadCatelogs(IEnumerable<string> catelogNames)
		{
			using (SqlQuery query = new SqlQuery())
			{
				StringBuilder cmdText = new StringBuilder();
				int index = 0;
				// catelogNames is enumerated here and again by CreateInParameter, so it must yield
				// the same names both times.
				foreach (string name in catelogNames)
				{
					// Each name is inserted with an empty LogoUrl only if no catalog already has
					// that name. Because the statements run in order, a name repeated in the input
					// is inserted once.
					cmdText.AppendFormat(@"
IF NOT EXISTS(SELECT * FROM [bx_ThreadCatalogs] WHERE [ThreadCatalogName] = @Name_{0})
    INSERT INTO [bx_ThreadCatalogs]([ThreadCatalogName],[LogoUrl])VALUES(@Name_{0},'');
", index);
					// The parameter size is 50 * 4 = 200 characters.
					query.CreateParameter<string>("@Name_" + index, name, SqlDbType.NVarChar, 50 * 4);
					index++;
				}

				// The final SELECT returns both the rows just inserted and those that already
				// existed, for every name passed in.
				query.CommandText = cmdText.ToString() + @"
SELECT * FROM [bx_ThreadCatalogs] WHERE [ThreadCatalogName] IN(@Names);
";
				query.CreateInParameter<string>("@Names", catelogNames);

				List<ThreadCatalog> retval = new List<ThreadCatalog>();

				using (XSqlDataReader reader = query.ExecuteReader())
				{
					while (reader.Read())
					{
						retval.Add(ConvertData.ConvertToThreadCatalog(reader));
					}
				}

				return retval;
			}
		}

		/// <summary>
		/// 获取所有帖子分类
		/// </summary>
		/// <returns></returns>
		public override Dictionary<int, ThreadCatalog> GetAllThreadCatalogs()
		{
			Dictionary<int, quadeVia.Entities.ThreadCatalog> threadCatalogs = new Dictionary<int, quadeVia.Entities.ThreadCatalog>();

			using (IDataReader reader = SqlHelper.ExecuteReader("bx_GetAllThreadCatalogs"))
			{
				while (reader.Read())
				{
					ThreadCatalog threadCatalog = ConvertData.ConvertToThreadCatalog(reader);
					// Dictionary.Add throws ArgumentException if a ThreadCatalogID appears twice.
					threadCatalogs.Add(threadCatalog.ThreadCatalogID, threadCatalog);
				}

				reader.Close();
			}

			return threadCatalogs;
		}



		/// <summary>
		/// 创建帖子分类
		/// </summary>
		/// <param name="threadCatalog"></param>
		/// <returns></returns>
		public override Enums.CreateUpdateThreadCatalogStatus CreateThreadCatalog(ThreadCatalog threadCatalog)
		{
			Enums.CreateUpdateThreadCatalogStatus retdata;

			SqlParameter[] parms ={
									new SqlParameter("@ThreadCatalogName",SqlDbType.NVarChar,64),
                                    new SqlParameter("@LogoUrl",SqlDbType.NVarChar,512),
									new SqlParameter("@ErrorCode",SqlDbType.Int)
                                  };

			parms[0].Value = threadCatalog.ThreadCatalogName;
			parms[1].Value = threadCatalog.LogoUrl;
			parms[2].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_CreateThreadCatalog", parms);
				// The new catalog's ID is not returned, only the status from the RETURN code. Any
				// exception gives UnknownError.
				retdata = (Enums.CreateUpdateThreadCatalogStatus)Convert.ToInt32(parms[2].Value);
			}
			catch
			{
				retdata = Enums.CreateUpdateThreadCatalogStatus.UnknownError;
			}

			return retdata;
		}

		/// <summary>
		/// 更新帖子分类
		/// </summary>
		/// <param name="threadCatalog"></param>
		/// <returns></returns>
		public override Enums.CreateUpdateThreadCatalogStatus UpdateThreadCatalog(ThreadCatalog threadCatalog)
		{
			Enums.CreateUpdateThreadCatalogStatus retdata;

			SqlParameter[] parms ={
									new SqlParameter("@ThreadCatalogID",SqlDbType.Int),
									new SqlParameter("@ThreadCatalogName",SqlDbType.NVarChar,64),
                                    new SqlParameter("@LogoUrl",SqlDbType.NVarChar,512),
									new SqlParameter("@ErrorCode",SqlDbType.Int)
			};

			parms[0].Value = threadCatalog.ThreadCatalogID;
			parms[1].Value = threadCatalog.ThreadCatalogName;
			parms[2].Value = threadCatalog.LogoUrl;
			parms[3].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_UpdateThreadCatalog", parms);
				// The RETURN code becomes the status, and any exception gives UnknownError.
				retdata = (Enums.CreateUpdateThreadCatalogStatus)Convert.ToInt32(parms[3].Value);
			}
			catch
			{
				retdata = Enums.CreateUpdateThreadCatalogStatus.UnknownError;
			}

			return retdata;
		}

		/// <summary>
		/// 批量更新主题分类
		/// </summary>
		/// <param name="threadCatalogs"></param>
		/// <returns></returns>
		public override Enums.CreateUpdateThreadCatalogStatus UpdateThreadCatalogs(List<ThreadCatalog> threadCatalogs)
		{
			// Builds one UPDATE per catalog with index-suffixed parameters. Success is returned
			// whenever the batch does not throw, and exceptions propagate.
			using (SqlQuery query = new SqlQuery())
			{
				StringBuilder cmdText = new StringBuilder();
				int index = 0;
				foreach (ThreadCatalog tc in threadCatalogs)
				{
					cmdText.AppendFormat(@"UPDATE [bx_ThreadCatalogs] SET [ThreadCatalogName] = @ThreadCatalogName_{0},[LogoUrl]=@LogoUrl_{0} WHERE [ThreadCatalogID] = @ThreadCatalogID_{0};",
						index);

					query.CreateParameter<string>("@ThreadCatalogName_" + index, tc.ThreadCatalogName, SqlDbType.NVarChar, 64);
					query.CreateParameter<string>("@LogoUrl_" + index, tc.LogoUrl, SqlDbType.NVarChar,512);
					query.CreateParameter<int>("@ThreadCatalogID_" + index, tc.ThreadCatalogID, SqlDbType.Int);
					index++;
				}

				query.CommandText = cmdText.ToString();
				query.ExecuteNonQuery();
			}

			return Enums.CreateUpdateThreadCatalogStatus.Success;
		}

		/// <summary>
		/// 删除帖子分类
		/// </summary>
		/// <param name="threadCatalogID">帖子分类ID</param>
		/// <returns></returns>
		public override Enums.DeleteStatus DeleteThreadCatalog(int threadCatalogID)
		{
			Enums.DeleteStatus retdata;

			SqlParameter[] parms = {
											  new SqlParameter("@ThreadCatalogID", SqlDbType.Int),
											  new SqlParameter("@ErrorCode",SqlDbType.Int)
							 };

			parms[0].Value = threadCatalogID;
			parms[1].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_DeleteThreadCatalog", parms);
				// The RETURN code becomes the status, and any exception gives UnknownError.
				retdata = (Enums.DeleteStatus)Convert.ToInt32(parms[1].Value);
			}
			catch
			{
				retdata = Enums.DeleteStatus.UnknownError;
			}

			return retdata;
		}

		/// <summary>
		/// 添加帖子分类到论坛
		/// </summary>
		/// <param name="forumID"></param>
		/// <param name="forumThreadCatalogs"></param>
		/// <returns></returns>
		public override bool AddThreadCatalogToForum(int forumID, List<ForumThreadCatalog> forumThreadCatalogs)
		{
			List<int> ftcIDList = new List<int>();
			List<int> orderList = new List<int>();
			// The two lists are filled in the same order, so after joining, the i-th ID lines up
			// with the i-th sort order. For example, catalogs 4 and 8 with orders 2 and 1 send
			// "4…8" alongside "2…1".
			foreach (ForumThreadCatalog ftc in forumThreadCatalogs)
			{
				ftcIDList.Add(ftc.ThreadCatalogID);
				orderList.Add(ftc.SortOrder);
			}

			string ftcIDs = Bbs3Globals.JoinList(ftcIDList);

			SqlParameter[] parms ={
									new SqlParameter("@ForumID",SqlDbType.Int),
									new SqlParameter("@ThreadCatalogIDs",SqlDbType.VarChar,8000),
									new SqlParameter("@SortOrders",SqlDbType.VarChar,8000),
									new SqlParameter("@ErrorCode",SqlDbType.Int)
			};

			parms[0].Value = forumID;
			parms[1].Value = ftcIDs;
			parms[2].Value = Bbs3Globals.JoinList(orderList);
			parms[3].Direction = ParameterDirection.ReturnValue;

			bool retval;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_AddThreadCatalogToForum", parms);
				retval = (Convert.ToInt32(parms[3].Value) == 0);
			}
			catch (Exception ex)
			{
				retval = false;
				throw ex;
			}

			return retval;
		}

		/// <summary>
		/// 从论坛中移除一个帖子分类
		/// </summary>
		/// <param name="forumID">论坛ID</param>
		/// <param name="threadCatalogID">帖子分类ID</param>
		/// <returns></returns>
		public override bool RemoveThreadCatalogFromForum(int forumID, int threadCatalogID)
		{
			bool retval;

			SqlParameter[] parms ={
									new SqlParameter("@ForumID",SqlDbType.Int),
									new SqlParameter("@ThreadCatalogID",SqlDbType.Int),
									new SqlParameter("@ErrorCode",SqlDbType.Int)
			};

			parms[0].Value = forumID;
			parms[1].Value = threadCatalogID;
			parms[2].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_RemoveThreadCatalogFromForum", parms);
				// Only a RETURN code of 0 counts as success.
				retval = (Convert.ToInt32(parms[2].Value) == 0);
			}
			catch
			{
				retval = false;
			}

			return retval;
		}

		/// <summary>
		/// 更新某个帖子分类下面的论坛
		/// </summary>
		/// <param name="threadCatalogID"></param>
		/// <param name="forumIDs"></param>
		/// <returns></returns>
		public override bool UpdateForumsInThreadCatalog(int threadCatalogID, List<int> forumIDs)
		{
			bool retval;

			SqlParameter[] parms = {
									   new SqlParameter("@ThreadCatalogID", SqlDbType.Int),
									   new SqlParameter("@ForumIDs", SqlDbType.VarChar, 8000),
									   new SqlParameter("@ErrorCode", SqlDbType.Int)
								   };

			parms[0].Value = threadCatalogID;
			// The forum IDs are joined into one VarChar(8000) parameter, so the joined text must
			// fit in 8000 characters. Only a RETURN code of 0 counts as success.
			parms[1].Value = Bbs3Globals.JoinList(forumIDs);
			parms[2].Direction = ParameterDirection.ReturnValue;

			try
			{
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_UpdateForumsInThreadCatalog", parms);

				retval = (Convert.ToInt32(parms[2].Value) == 0);
			}
			catch
			{
				retval = false;
			}

			return retval;
		}

		/// <summary>
		/// 获取一个帖子分类下面的所有论坛ID
		/// </summary>
		/// <param name="threadCatalogID"></param>
		/// <returns></returns>
		public override List<int> GetThreadCatalogForumIDs(int threadCatalogID)
		{
			SqlParameter param = new SqlParameter("@ThreadCatalogID", SqlDbType.Int);
			param.Value = threadCatalogID;

			List<int> retval = new List<int>();

			using (IDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "bx_GetThreadCatalogForumIDs", param))
			{
				while (reader.Read())
				{
					// Reads the first column of each row as an int, which throws if that column is
					// NULL.
					retval.Add(reader.GetInt32(0));
				}
			}

			return retval;
		}

		public override bool UpdateForumThreadCatalogSortOrder(int identity, int ForumID, bool isUp)
		{
			// Uses the relation table, with ThreadCatalogID as the key and ForumID as the grouping
			// column, so a catalog moves only among the catalogs of that forum.
			return UpdateSortOrder(identity, "ThreadCatalogID", "ForumID", ForumID, "bx_ThreadCatalogsInForums", isUp);
		}

		public override List<ForumThreadCatalog> GetThreadCatalogsInForums()
		{
			List<ForumThreadCatalog> retdata = new List<ForumThreadCatalog>();

			// Passes null for the parameter list because the procedure takes none.
			using (SqlDataReader reader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "bx_GetThreadCatalogsInForums", null))
			{
				while (reader.Read())
				{
					ForumThreadCatalog ftc = new ForumThreadCatalog();
					ftc.ForumID = (int)reader["ForumID"];
					ftc.ThreadCatalogID = (int)reader["ThreadCatalogID"];
					// The TotalThreads column fills ThreadCount. Any NULL in these four columns
					// makes its (int) cast throw.
					ftc.ThreadCount = (int)reader["TotalThreads"];
					ftc.SortOrder = (int)reader["SortOrder"];

					retdata.Add(ftc);
				}
			}

			return retdata;
		}

		public override bool UpdateForumThreadCatalogData(int ForumID, int threadCatalogID)
		{
			SqlParameter[] parms = {
									   new SqlParameter("@ForumID", SqlDbType.Int),
									   new SqlParameter("@ThreadCatalogID", SqlDbType.Int)
								   };

			parms[0].Value = ForumID;
			parms[1].Value = threadCatalogID;

			try
			{
				// Passes an extra int.MaxValue argument to SqlHelper before the parameters, as
				// UpdateForumData and ResetTodayPosts do. The method returns true whenever no
				// exception is thrown.
				SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_UpdateForumThreadCatalogsData", int.MaxValue, parms);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public override void DeleteForumThreadCatalog(int forumID, int threadCatalogID)
		{
			SqlParameter[] param = {
									   new SqlParameter("@ForumID", SqlDbType.Int),
									   new SqlParameter("@ThreadCatalogID", SqlDbType.Int)
								   };

			param[0].Value = forumID;
			param[1].Value = threadCatalogID;

			// There is no try block and no result, so errors reach the caller as exceptions.
			SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "bx_DeleteForumThreadCatalog", param);
		}
		#endregion
	}
}
