/*
 * Reads one user's name and points from bx_Users, and adds point changes to many users in a single
 * batched command. GetUser reads at most one row through DataReaderWrap and ReadUser.
 * UpdateUserPoints writes one UPDATE statement per dictionary entry into the same query.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoMex.quadeVia.Entities;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// 用户数据访问类。
	/// </summary>
	class UserDao : DataAccess.UserDao
	{
		/// <summary>
		/// 获取用户，不存在时为null
		/// </summary>
		/// <param name="userID">用户ID</param>
		/// <returns></returns>
		public override User GetUser(int userID)
		{
			using (SqlQuery query = new SqlQuery())
			{
				query.CommandText = "SELECT [Username], [Points] FROM [bx_Users] WHERE [UserID] = @UserID;";
				query.CreateParameter<int>("@UserID", userID, SqlDbType.Int);

				using (XSqlDataReader reader = query.ExecuteReader())
				{
					DataReaderWrap wrap = new DataReaderWrap(reader);
					// Only the first row is read. When there is no row, the reader and query are
					// disposed and control falls through to return null.
					if (wrap.Next)
						return ReadUser(wrap);
				}
			}

			return null;
		}

		/// <summary>
		/// 将积分变化（用户ID，增加的积分，可为负数）加到用户的积分上
		/// </summary>
		/// <param name="userPoints"></param>
		public override void UpdateUserPoints(Dictionary<int, int> userPoints)
		{
			using (SqlQuery query = new SqlQuery())
			{
				StringBuilder cmdText = new StringBuilder();
				int index = 0;
				foreach (KeyValuePair<int, int> pair in userPoints)
				{
					// The shared index gives each statement its own parameter names, so they don't
					// clash in the one command. For example, two entries produce
					// @Points_0/@UserID_0 and @Points_1/@UserID_1. The value is added to the
					// stored points, so a negative value subtracts.
					cmdText.AppendFormat("UPDATE [bx_Users] SET [Points] = [Points] + @Points_{0} WHERE [UserID] = @UserID_{0};", index);
					query.CreateParameter<int>("@Points_" + index, pair.Value, SqlDbType.Int);
					query.CreateParameter<int>("@UserID_" + index, pair.Key, SqlDbType.Int);
					index++;
				}

				// The text is assigned only after the loop because every statement is sent in one
				// execution.
				query.CommandText = cmdText.ToString();
				query.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Maps the current row's Username and Points. A DBNull column gives a null name or 0
		/// points through DataReaderWrap.Get.
		/// </summary>
		private static User ReadUser(DataReaderWrap wrap)
		{
			User user = new User();
			user.Name = wrap.Get<string>("Username");
			user.Points = wrap.Get<int>("Points");
			return user;
		}
	}
}
