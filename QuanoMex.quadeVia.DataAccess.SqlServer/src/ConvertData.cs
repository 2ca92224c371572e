/*
 * Builds entities from the current row of an open data reader. Each method wraps the reader in
 * DataReaderWrap and copies the columns by name into a new object. Callers must position the
 * reader with Read() first. The methods never advance it, so they can be called once per row
 * inside a read loop.
 */
using System.Data;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.DataAccess.SqlServer
{
	/// <summary>
	/// 把数据库的行转换为实体
	/// </summary>
	static class ConvertData
	{
		/// <summary>
		/// 从 bx_Forums 的当前行读出论坛
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		public static Forum ConvertToForum(IDataReader reader)
		{
			DataReaderWrap wrap = new DataReaderWrap(reader);
			Forum forum = new Forum();

			forum.ForumID = wrap.Get<int>("ForumID");
			forum.ParentID = wrap.Get<int>("ParentID");
			forum.ForumType = wrap.Get<ForumType>("ForumType");
			forum.CodeName = wrap.Get<string>("CodeName");
			forum.ForumName = wrap.Get<string>("ForumName");
			forum.Description = wrap.Get<string>("Description");
			forum.Readme = wrap.Get<string>("Readme");
			// The LogoUrl column fills the LogoSrc property.
			forum.LogoSrc = wrap.Get<string>("LogoUrl");
			forum.ThemeID = wrap.Get<string>("ThemeID");
			forum.Password = wrap.Get<string>("Password");
			// The ExtendedAttributes text goes to the ForumExtendedAttribute constructor.
			// CreateForum, UpdateForum and UpdateForumsExtendedAttributes write it back with
			// ToString(), so the two formats must stay compatible.
			forum.ExtendedAttribute = new ForumExtendedAttribute(wrap.Get<string>("ExtendedAttributes"));
			forum.ThreadCatalogStatus = wrap.Get<ThreadCatalogStatus>("ThreadCatalogStatus");
			forum.ColumnSpan = wrap.Get<int>("ColumnSpan");
			forum.SortOrder = wrap.Get<int>("SortOrder");
			forum.TotalThreads = wrap.Get<int>("TotalThreads");

			return forum;
		}

		/// <summary>
		/// 从 bx_ThreadCatalogs 的当前行读出主题分类
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		public static ThreadCatalog ConvertToThreadCatalog(IDataReader reader)
		{
			DataReaderWrap wrap = new DataReaderWrap(reader);
			ThreadCatalog threadCatalog = new ThreadCatalog();

			threadCatalog.ThreadCatalogID = wrap.Get<int>("ThreadCatalogID");
			threadCatalog.ThreadCatalogName = wrap.Get<string>("ThreadCatalogName");
			threadCatalog.LogoUrl = wrap.Get<string>("LogoUrl");

			return threadCatalog;
		}
	}
}
