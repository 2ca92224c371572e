/*
 * Checks schema.sql, the SQL Server schema script, against the code that uses it. SchemaStatements
 * parses the script with the ScriptDom T-SQL parser and flattens it into a statement list, which
 * ConvertDataTests also reads. ForumDaoProcedureCalls reads ForumDao.cs as text and lists each
 * stored procedure it runs with the parameters it passes; each must be declared exactly once with
 * the same parameters. A last test pins the rows the script inserts into bx_Forums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace QuanoMex.Tests
{
    public class SqlSchemaTests
    {
        /// <summary>
        /// Walks up from the test binaries' folder to the one holding QuanoMex.sln and resolves
        /// path there. If no ancestor has it, Parent becomes null and the loop throws.
        /// </summary>
        internal static string RepoFile(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "QuanoMex.sln")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, path);
        }

        internal static List<TSqlStatement> SchemaStatements()
        {
            IList<ParseError> errors;
            TSqlFragment script;
            using (TextReader reader = File.OpenText(RepoFile("QuanoMex.quadeVia.DataAccess.SqlServer/sql/schema.sql")))
                script = new TSql160Parser(true).Parse(reader, out errors);
            // Errors are asserted as "line: message" strings so a failure shows where the script
            // broke.
            Assert.Empty(errors.Select(e => e.Line + ": " + e.Message));
            return ((TSqlScript)script).Batches.SelectMany(b => b.Statements).ToList();
        }

        // Each ForumDao method that runs a stored procedure, read from ForumDao.cs: the procedure, the names of the
        // parameters it passes (those whose Direction is ReturnValue are the RETURN value, not parameters), marked
        // " OUTPUT" where the Direction is Output.
        public static IEnumerable<object[]> ForumDaoProcedureCalls()
        {
            string source = File.ReadAllText(RepoFile("QuanoMex.quadeVia.DataAccess.SqlServer/src/ForumDao.cs"));
            // Splitting on "public override " gives one chunk per method, plus the text before the
            // first. Chunks without an Execute call naming a "bx_" procedure are skipped, and only
            // the first such call in a chunk counts.
            foreach (string method in Regex.Split(source, @"public override "))
            {
                Match procedure = Regex.Match(method, @"SqlHelper\.Execute\w+\((?:CommandType\.StoredProcedure,\s*)?""(bx_\w+)""");
                if (!procedure.Success)
                    continue;

                // Maps each parameter index that is given a Direction to that direction's name.
                Dictionary<int, string> directions = Regex.Matches(method, @"\[(\d+)\]\.Direction\s*=\s*ParameterDirection\.(\w+)").Cast<Match>()
                    .ToDictionary(m => int.Parse(m.Groups[1].Value), m => m.Groups[2].Value);
                List<string> parameters = new List<string>();
                int index = 0;
                // Parameters are numbered in the order their constructors appear, and an index
                // with no Direction counts as input. For example, "@a", "@r" with [1] ReturnValue
                // and "@o" with [2] Output give "@a, @o OUTPUT".
                foreach (Match parameter in Regex.Matches(method, @"new SqlParameter\(""(@\w+)"""))
                {
                    string direction;
                    directions.TryGetValue(index++, out direction);
                    if (direction != "ReturnValue")
                        parameters.Add(parameter.Groups[1].Value + (direction == "Output" ? " OUTPUT" : ""));
                }
                // Both sides are sorted ordinally, so declaration order is ignored and only names
                // and OUTPUT marks must agree.
                yield return new object[] { procedure.Groups[1].Value, string.Join(", ", parameters.OrderBy(p => p, StringComparer.Ordinal)) };
            }
        }

        [Theory]
        [MemberData(nameof(ForumDaoProcedureCalls))]
        public void SchemaDeclaresEachProcedureForumDaoCallsWithTheParametersItPasses(string procedure, string parameters)
        {
            List<CreateProcedureStatement> declared = SchemaStatements().OfType<CreateProcedureStatement>()
                .Where(p => p.ProcedureReference.Name.BaseIdentifier.Value == procedure).ToList();

            CreateProcedureStatement statement = Assert.Single(declared);
            Assert.Equal(parameters, string.Join(", ", statement.Parameters
                .Select(p => p.VariableName.Value + (p.Modifier == ParameterModifier.Output ? " OUTPUT" : ""))
                .OrderBy(p => p, StringComparer.Ordinal)));
        }

        [Fact]
        public void SchemaInsertsTheSystemForumsRecycleBinAndUnapprovedThreads()
        {
            // Each INSERT into bx_Forums is rendered as its first column and first value, e.g.
            // "ForumID=-1". The cast assumes every INSERT targets a named table, and the list must
            // hold exactly these two rows in script order.
            List<string> rows = SchemaStatements().OfType<InsertStatement>()
                .Where(i => ((NamedTableReference)i.InsertSpecification.Target).SchemaObject.BaseIdentifier.Value == "bx_Forums")
                .Select(i => i.InsertSpecification.Columns[0].MultiPartIdentifier.Identifiers.Last().Value + "="
                    + Text(((ValuesInsertSource)i.InsertSpecification.InsertSource).RowValues[0].ColumnValues[0])).ToList();

            Assert.Equal(new[] { "ForumID=-1", "ForumID=-2" }, rows);
        }

        static string Text(TSqlFragment fragment)
        {
            // Rebuilds a fragment's source text from its tokens, first to last inclusive, so a
            // value such as -1 keeps the form it is written in.
            return string.Concat(fragment.ScriptTokenStream.Skip(fragment.FirstTokenIndex).Take(fragment.LastTokenIndex - fragment.FirstTokenIndex + 1).Select(t => t.Text));
        }
    }
}
