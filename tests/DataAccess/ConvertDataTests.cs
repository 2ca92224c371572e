/*
 * Feeds ConvertData's converters one-row readers shaped like the real tables and checks the
 * entities they build. Row takes its column list from the CREATE TABLE statements that
 * SqlSchemaTests parses out of schema.sql. A converter that reads a column the schema lacks
 * therefore fails here. The cases cover a full forum row, a forum row with its text columns NULL,
 * and a thread catalog row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using QuanoMex.quadeVia.DataAccess.SqlServer;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using Xunit;

namespace QuanoMex.Tests
{
    public class ConvertDataTests
    {
        // A reader over one row with every column that schema.sql gives the table; the columns not named are NULL.
        static IDataReader Row(string table, params object[] columnValues)
        {
            // Columns are typed object so any value fits; a name the table lacks makes the
            // assignment below throw.
            DataTable data = new DataTable();
            foreach (ColumnDefinition column in SqlSchemaTests.SchemaStatements().OfType<CreateTableStatement>()
                .Single(t => t.SchemaObjectName.BaseIdentifier.Value == table).Definition.ColumnDefinitions)
                data.Columns.Add(column.ColumnIdentifier.Value, typeof(object));

            DataRow row = data.NewRow();
            // Arguments come in pairs: each even position is a column name and the next holds its
            // value.
            for (int i = 0; i < columnValues.Length; i += 2)
                row[(string)columnValues[i]] = columnValues[i + 1];
            data.Rows.Add(row);

            // The reader is moved onto its single row so a converter can read it at once.
            IDataReader reader = data.CreateDataReader();
            Assert.True(reader.Read());
            return reader;
        }

        [Fact]
        public void ForumRowBecomesAForum()
        {
            // ThreadCatalogStatus 1 reads as Enable, and LogoUrl fills LogoSrc.
            Forum forum = ConvertData.ConvertToForum(Row("bx_Forums", "ForumID", 3, "ParentID", 1, "ForumType", (byte)0, "CodeName", "news",
                "ForumName", "新闻", "Description", "说明", "Readme", "自述", "LogoUrl", "/logo.gif", "ThemeID", "blue", "Password", "pw",
                "ExtendedAttributes", "a=1&b=%e4%b8%80", "ThreadCatalogStatus", (byte)1, "ColumnSpan", (byte)2, "SortOrder", 5, "TotalThreads", 7));

            Assert.Equal(new object[] { 3, 1, "news", "新闻", "说明", "自述", "/logo.gif", "blue", "pw", ThreadCatalogStatus.Enable, 2, 5, 7 },
                new object[] { forum.ForumID, forum.ParentID, forum.CodeName, forum.ForumName, forum.Description, forum.Readme, forum.LogoSrc,
                    forum.ThemeID, forum.Password, forum.ThreadCatalogStatus, forum.ColumnSpan, forum.SortOrder, forum.TotalThreads });
            // ExtendedAttributes is read as a query string: "a=1&b=%e4%b8%80" gives a=1, and b is
            // decoded from its percent escapes.
            Assert.Equal(new Dictionary<string, string> { { "a", "1" }, { "b", "一" } }, forum.ExtendedAttribute);
        }

        [Fact]
        public void ForumRowWithNullTextsHasNoExtendedAttributes()
        {
            // This is the recycle-bin row, ID -1, as schema.sql inserts it. A NULL LogoUrl gives
            // null, and a NULL ExtendedAttributes gives an empty dictionary, not null.
            Forum forum = ConvertData.ConvertToForum(Row("bx_Forums", "ForumID", -1, "CodeName", "RecycleBin", "ForumName", "回收站"));

            Assert.Equal(-1, forum.ForumID);
            Assert.Null(forum.LogoSrc);
            Assert.Empty(forum.ExtendedAttribute);
        }

        [Fact]
        public void ThreadCatalogRowBecomesAThreadCatalog()
        {
            ThreadCatalog catalog = ConvertData.ConvertToThreadCatalog(Row("bx_ThreadCatalogs", "ThreadCatalogID", 4, "ThreadCatalogName", "求助", "LogoUrl", "/help.gif"));

            Assert.Equal(new object[] { 4, "求助", "/help.gif" }, new object[] { catalog.ThreadCatalogID, catalog.ThreadCatalogName, catalog.LogoUrl });
        }
    }
}
