/*
 * Checks the fixed messages that error types produce, and the message and type name that the
 * BanUser log builds from its arguments.
 */
using System.Collections.Generic;
using QuanoMex.quadeVia.Errors;
using QuanoMex.quadeVia.Logs;
using QuanoMex.WebEngine;
using Xunit;

namespace QuanoMex.Tests
{
    public class MessageTests
    {
        /// <summary>
        /// Numbers passed to the constructors, such as 20, 200 and 15, appear in the expected
        /// messages.
        /// </summary>
        public static IEnumerable<object[]> Errors()
        {
            yield return new object[] { new EmailError("email"), "邮箱错误" };
            yield return new object[] { new EmoticonFileCountOverflow(20), "您的可用表情数总共20个， 目前已全部用完。" };
            yield return new object[] { new DoingContentInvilidLengthError("content", "很长的记录", 200), "记录长度不能大于200" };
            yield return new object[] { new InvilidIPLengthError("ip", "1.2.3.4.5", 15), "IP长度不能大于15" };
            yield return new object[] { new NoPermissionManageEmoticonError(), "您没有权限管理用户表情" };
            yield return new object[] { new NoPermissionValidateError(), "您没有权限进行实名与头像认证" };
            yield return new object[] { new NoPermissonExportEmoticonError(), "您没有权限导出表情" };
        }

        [Theory]
        [MemberData(nameof(Errors))]
        public void ErrorsGiveTheirMessages(ErrorInfo error, string message)
        {
            Assert.Equal(message, error.Message);
        }

        [Theory]
        [InlineData(null, "spam", "整站屏蔽 屏蔽原因：spam")]
        [InlineData(new string[0], "", "整站屏蔽 屏蔽原因：无")]
        [InlineData(new[] { "bbs", "A&B" }, null, "bbs,A&amp;B 屏蔽原因：无")]
        public void BanUserLogTellsWhoBannedWhomWhereAndWhy(string[] forums, string cause, string tail)
        {
            // The constructor without a forum list gives fixed text in place of forum names. A
            // null or empty cause gives the same fallback word, and both user names and forum
            // names are HTML-encoded.
            BanUser log = forums == null ? new BanUser(1, "admin<", 2, "bob", cause, "127.0.0.1")
                : new BanUser(1, "admin<", 2, "bob", forums, cause, "127.0.0.1");

            Assert.Equal("屏蔽用户", log.TypeName);
            Assert.Equal("<a href=\"/space/1\">admin&lt;</a>屏蔽了用户<a href=\"/space/2\">bob</a> 。版块：" + tail, log.Message);
        }
    }
}
