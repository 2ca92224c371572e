/*
 * Checks how stored notification rows become notify objects. Row builds a one-row reader like a
 * database result and moves it onto that row. NotifyConverter.ConvertNotify then chooses a class
 * from the Type column. The club notifications are not produced by the converter, so they are
 * built directly, either from a row or from values, and their Content is compared with the exact
 * links and wording.
 */
using System;
using System.Data;
using QuanoMex.quadeVia;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using Xunit;

namespace QuanoMex.Tests
{
    public class NotifyTests
    {
        /// <summary>
        /// The converter and the notify constructors read the current row, so the wrapper is
        /// advanced with Next first; the assert ensures the row is there.
        /// </summary>
        static DataReaderWrap Row(NotifyType type, object content, object parameters)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Type", typeof(int));
            table.Columns.Add("Content", typeof(string));
            table.Columns.Add("Parameters", typeof(string));
            // Type is stored as the enum's int value. Content and Parameters may be DBNull.Value,
            // as in the database.
            table.Rows.Add((int)type, content, parameters);
            DataReaderWrap wrap = new DataReaderWrap(table.CreateDataReader());
            Assert.True(wrap.Next);
            return wrap;
        }

        [Fact]
        public void StoredBirthdayRowBecomesABirthdayNotify()
        {
            // Parameters is DBNull here, and the notify still reads; its Content is the stored
            // text unchanged.
            NotifyBase notify = NotifyConverter.ConvertNotify(Row(NotifyType.BirthdayNotify, "今天是张三的生日", DBNull.Value));

            Assert.IsType<BirthdayNotify>(notify);
            Assert.Equal(NotifyType.BirthdayNotify, notify.Type);
            Assert.Equal("通知", notify.TypeName);
            Assert.Equal("今天是张三的生日", notify.Content);
        }

        /// <summary>
        /// Several stored types map to a class whose name differs from the type name, for example
        /// LeaveNotify to BoardCommentNotify and DoingCommentNotify to DoingPostNotify.
        /// </summary>
        [Theory]
        [InlineData(NotifyType.AdminManage, "AdminManageNotify")]
        [InlineData(NotifyType.AppInviteNotify, "AppInviteNotify")]
        [InlineData(NotifyType.AppActionNotify, "AppActionNotify")]
        [InlineData(NotifyType.BidUpNotify, "BidUpNotify")]
        [InlineData(NotifyType.BirthdayNotify, "BirthdayNotify")]
        [InlineData(NotifyType.FriendNotify, "FriendNotify")]
        [InlineData(NotifyType.GroupInviteNotify, "GroupInviteNotify")]
        [InlineData(NotifyType.HailNotify, "HailNotify")]
        [InlineData(NotifyType.PostNotify, "PostNotify")]
        [InlineData(NotifyType.RatePost, "RatePostNotify")]
        [InlineData(NotifyType.LeaveNotify, "BoardCommentNotify")]
        [InlineData(NotifyType.PhotoCommentNotify, "PhotoCommentNotify")]
        [InlineData(NotifyType.DoingCommentNotify, "DoingPostNotify")]
        [InlineData(NotifyType.ShareCommentNotify, "SharePostNotify")]
        [InlineData(NotifyType.BlogCommentNotify, "BlogCommentNotify")]
        [InlineData(NotifyType.ImpressionNotify, "ImpressionNotify")]
        [InlineData(NotifyType.PropGivenNotify, "PropGivenNotify")]
        [InlineData(NotifyType.PropSaledNotify, "PropSaledNotify")]
        [InlineData(NotifyType.PropUsedNotify, "PropUsedNotify")]
        public void EachStoredTypeBecomesItsClass(NotifyType type, string className)
        {
            NotifyBase notify = NotifyConverter.ConvertNotify(Row(type, "c", "a"));

            Assert.Equal(className, notify.GetType().Name);
            Assert.Equal(type, notify.Type);
        }

        [Fact]
        public void TypeWithoutACaseGivesNull()
        {
            // ClubNotify has no case in the converter, so a stored club row gives null rather than
            // an object.
            Assert.Null(NotifyConverter.ConvertNotify(Row(NotifyType.ClubNotify, "c", "a")));
        }

        [Fact]
        public void GroupInviteGivesItsNameAndNeverNullContent()
        {
            // With both columns DBNull, Content comes back as "" rather than null.
            NotifyBase notify = NotifyConverter.ConvertNotify(Row(NotifyType.GroupInviteNotify, DBNull.Value, DBNull.Value));

            Assert.Equal("群组邀请", notify.TypeName);
            Assert.Equal("", notify.Content);
        }

        // The parameters column holds URL-encoded values joined by "|": "a%7cb" is the club name "a|b".
        // (Names stay ASCII: Mono's WebUtility.HtmlEncode writes other letters as numeric references.)
        const string ClubParameters = "5|z%20s|7|a%7cb";

        [Theory]
        [InlineData("join", "<a href=\"/space/5\" target=\"_blank\">z s</a> 加入了群组“<a href=\"/club/7\" target=\"_blank\">a|b</a>”")]
        [InlineData("remove", "您已被管理员 <a href=\"/space/5\" target=\"_blank\">z s</a> 请出群组 “<a href=\"/club/7\" target=\"_blank\">a|b</a>”")]
        [InlineData("manager", "<a href=\"/space/5\" target=\"_blank\">z s</a> 申请成为群组“<a href=\"/club/7\" target=\"_blank\">a|b</a>”的管理员，"
            + "您可以到群组成员管理页进行审核。<a href=\"/club/7/members\" target=\"_blank\">打开</a>")]
        public void ClubNotifiesReadTheirParameters(string kind, string content)
        {
            // From "5|z%20s|7|a%7cb", the user ID 5 goes into /space/5 with the decoded name "z
            // s", and the club ID 7 into /club/7 with "a|b". Content is null here and not used.
            DataReaderWrap wrap = Row(NotifyType.ClubNotify, null, ClubParameters);
            // All three club classes take the same row and differ only in the wording and links
            // they build.
            NotifyBase notify = kind == "join" ? new ClubJoinNotify(wrap)
                : kind == "remove" ? (NotifyBase)new ClubRemoveMemberNotify(wrap) : new ClubPetitionManagerNotify(wrap);

            Assert.Equal(NotifyType.ClubNotify, notify.Type);
            Assert.Equal("群组通知", notify.TypeName);
            Assert.Equal(content, notify.Content);
        }

        [Fact]
        public void ClubNotifiesBuiltInCodeShowPetitionsAndEncodeNames()
        {
            // The final argument chooses the wording: true gives the petition-to-join text, false
            // the joined text.
            Assert.Equal("<a href=\"/space/5\" target=\"_blank\">张三</a> 申请加入群组“<a href=\"/club/7\" target=\"_blank\">摄影</a>”",
                new ClubJoinNotify(5, "张三", 7, "摄影", true).Content);
            // StartsWith is used because the rest of this text is the fixed tail already checked
            // in the row-based manager case. Names passed in code are HTML-encoded.
            Assert.StartsWith("<a href=\"/space/5\" target=\"_blank\">&lt;b&gt;</a> 申请成为群组“<a href=\"/club/7\" target=\"_blank\">a&amp;b</a>”",
                new ClubPetitionManagerNotify(5, "<b>", 7, "a&b").Content);
            Assert.Equal("<a href=\"/space/5\" target=\"_blank\">&lt;b&gt;</a> 加入了群组“<a href=\"/club/7\" target=\"_blank\">a&amp;b</a>”",
                new ClubJoinNotify(5, "<b>", 7, "a&b", false).Content);
            Assert.Equal("您已被管理员 <a href=\"/space/5\" target=\"_blank\">&lt;b&gt;</a> 请出群组 “<a href=\"/club/7\" target=\"_blank\">a&amp;b</a>”",
                new ClubRemoveMemberNotify(5, "<b>", 7, "a&b").Content);
        }

        [Fact]
        public void EmoticonUsageRowsReadIntoACollectionKeyedByUser()
        {
            DataTable table = new DataTable();
            table.Columns.Add("UserID", typeof(int));
            table.Columns.Add("Username", typeof(string));
            table.Columns.Add("TotalEmoticons", typeof(int));
            table.Columns.Add("TotalSizes", typeof(long));
            table.Rows.Add(3, "张三", 12, 40960L);
            table.Rows.Add(8, DBNull.Value, 0, 0L);

            // The collection is indexed by UserID, not by position. A DBNull user name reads as
            // null.
            UserEmoticonInfoCollection infos = new UserEmoticonInfoCollection(new DataReaderWrap(table.CreateDataReader()));

            Assert.Equal(2, infos.Count);
            Assert.Equal("张三", infos[3].Username);
            Assert.Equal(12, infos[3].TotalEmoticons);
            Assert.Equal(40960L, infos[3].TotalSizes);
            Assert.Null(infos[8].Username);

            // A second row with UserID 3 makes the collection throw ArgumentException, so user IDs
            // must be unique in the result.
            table.Rows.Add(3, "again", 1, 1L);
            Assert.Throws<ArgumentException>(() => new UserEmoticonInfoCollection(new DataReaderWrap(table.CreateDataReader())));
        }
    }
}
