/*
 * Exercises the Bbs3Globals request helpers, text and list utilities and sort-number counters,
 * plus Bbs3Language lookup and the DictionaryIgnoreCase comparer. Tests that read the request
 * first call Request, which replaces HttpContext.Current with a fake request holding the given
 * query string and posted form. Sort-number counters persist across calls, so each test uses keys
 * that no other test touches.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using QuanoMex.quadeVia;
using QuanoMex.quadeVia.Common;
using Xunit;

namespace QuanoMex.Tests
{
    public class Bbs3GlobalsTests
    {
        enum SignOutStatus { Success }

        // A request with the given query string and posted form (both "a=1&b=2" strings).
        static void Request(string query, string form)
        {
            // HttpContext.Current must be set before Form is read, because Form comes from this
            // request.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/x.aspx", query), new HttpResponse(new StringWriter()));
            NameValueCollection posted = HttpContext.Current.Request.Form;
            // Request.Form is read-only, so the non-public IsReadOnly flag is cleared by
            // reflection to let the test add posted fields.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(posted, false);
            posted.Add(HttpUtility.ParseQueryString(form));
        }

        [Theory]
        [InlineData("Page=3", 2)]
        [InlineData("page=1", 0)]
        [InlineData("", 0)]
        [InlineData("Page=abc", 0)]
        [InlineData("Page=-5", 0)]
        public void PageIndexCountsFromZero(string query, int index)
        {
            // The query key is matched in any case, and the 1-based page becomes 0-based: Page=3
            // gives 2, while missing, non-numeric or negative values give 0.
            Request(query, "");
            Assert.Equal(index, Bbs3Globals.GetPageIndex());
        }

        [Theory]
        [InlineData("post", "form")]
        [InlineData("GET", "query")]
        [InlineData("any", "query")]
        public void FormHelpersReadTheCollectionTheMethodNames(string method, string expected)
        {
            // The key v is in both collections, so the result shows which one was read: "post"
            // reads the form, and any other method reads the query string.
            Request("v=query", "v=form");
            Assert.Equal(expected, Bbs3Globals.GetString("v", method, "none"));
            Assert.Equal("none", Bbs3Globals.GetString("missing", method, "none"));
        }

        [Theory]
        [InlineData("on", true)]
        [InlineData("TRUE", true)]
        [InlineData(" 1 ", true)]
        [InlineData("yes", false)]
        [InlineData("", false)]
        public void CheckedBoxesReadAsTrue(string posted, bool expected)
        {
            // The value is URL-encoded so that the spaces in " 1 " survive parsing. on, TRUE and a
            // trimmed 1 read as true; anything else reads as false.
            Request("", "c=" + HttpUtility.UrlEncode(posted));
            Assert.Equal(expected, Bbs3Globals.GetBoolean("c", "post"));
        }

        [Theory]
        [InlineData("n=+12+", 12)]
        [InlineData("n=+", -1)]
        [InlineData("n=x", -1)]
        [InlineData("", -1)]
        public void FormNumbersAreTrimmedOrDefaulted(string query, int expected)
        {
            // In a query string '+' decodes to a space, so +12+ becomes " 12 " and is trimmed to
            // 12. A lone + is a blank value and gives the default.
            Request(query, "");
            Assert.Equal(expected, Bbs3Globals.GetInt32("n", "get", -1));
        }

        [Theory]
        [InlineData("n=5", 5, true)]
        [InlineData("n=", -1, false)]
        [InlineData("n=99999999999", -1, false)]
        [InlineData("", -1, false)]
        public void QueryNumbersParseOrFail(string query, int expected, bool parsed)
        {
            Request(query, "");
            int value;
            // 99999999999 exceeds int.MaxValue (2147483647), so it fails just like an empty value.
            // On failure the out value is 0 and GetRequestInt returns its default.
            Assert.Equal(parsed, Bbs3Globals.TryGetRequestInt("n", out value));
            Assert.Equal(parsed ? expected : 0, value);
            Assert.Equal(expected, Bbs3Globals.GetRequestInt("n", -1));
        }

        [Theory]
        [InlineData("k=a+b%2fc.d%e4%b8%ad%3c", "abc.d中")]
        [InlineData("", "none")]
        public void FilteredQueryKeepsWordsAndDots(string query, string expected)
        {
            // Besides words and a dot, the decoded value holds a space, a slash and '<'; only the
            // words and the dot are kept.
            Request(query, "");
            Assert.Equal(expected, Bbs3Globals.GetRequestFiltrateString("k", "none"));
        }

        [Theory]
        [InlineData("Max_Smilie", "", "x")]
        [InlineData("Max_Smilie", "_b", "y")]
        [InlineData("Other", "", "")]
        public void SmilieNameIsTheFirstMatchingFormKey(string like, string contain, string expected)
        {
            // Both posted keys start with Max_Smilie. With no containment filter the first key
            // wins, "_b" selects the second, and a prefix that no key has gives an empty string.
            Request("", "Max_Smilie_1_a=x&Max_Smilie_2_b=y");
            Assert.Equal(expected, Bbs3Globals.GetStringForSmiName(like, contain));
        }

        // Encoding.Default is UTF-8 under Mono: "中" is three bytes above 0x7F, and a cut that ends on
        // the first byte of a two-byte pair takes one more byte.
        [Theory]
        [InlineData("abc", 2, "ab...")]
        [InlineData("abc", 3, "abc")]
        [InlineData("abc", 0, "abc")]
        [InlineData("", 5, "")]
        [InlineData("ab中文", 3, "ab\uFFFD...")]
        [InlineData("ab中文", 4, "ab\uFFFD...")]
        [InlineData("ab中文", 5, "ab中\uFFFD...")]
        public void CutStringCutsBytesAndAddsDots(string text, int length, string expected)
        {
            // Lengths count bytes, and "ab中文" is 2 + 3 + 3 = 8 bytes. Cutting at 3, 4 or 5 splits
            // a character, and its partial bytes decode to U+FFFD before the dots. A length of 0,
            // or one equal to the byte count, leaves the text unchanged.
            Assert.Equal(expected, Bbs3Globals.CutString(text, length));
        }

        [Fact]
        public void LengthCountsDecodedBytes()
        {
            // The HTML entity is decoded first, so "a&中" counts as 1 + 1 + 3 = 5 bytes.
            Assert.Equal(5, Bbs3Globals.GetLength("a&amp;中"));
            Assert.Equal(0, Bbs3Globals.GetLength(null));
        }

        [Fact]
        public void IdListsSkipWhatIsNotANumber()
        {
            // GetIdList and GetIdArray skip empty and non-numeric items. ConvertToList throws
            // FormatException on an empty item, yet returns an empty list for empty text.
            Assert.Equal(new List<int> { 1, 3 }, Bbs3Globals.GetIdList(",1,x,3,"));
            Assert.Equal(new[] { 1, 3 }, Bbs3Globals.GetIdArray("1,,3"));
            Assert.Empty(Bbs3Globals.GetIdArray("a"));
            Assert.Equal(new List<int> { 1, 2 }, Bbs3Globals.ConvertToList<int>("1,2"));
            Assert.Empty(Bbs3Globals.ConvertToList<int>(""));
            Assert.Throws<FormatException>(() => Bbs3Globals.ConvertToList<int>("1,,2"));
        }

        [Fact]
        public void ListsJoinIntoText()
        {
            // Comma is the default separator and a null list gives an empty string.
            // ConvertSqlString quotes each item, doubles embedded quotes and writes null as ''.
            Assert.Equal("1,2,3", Bbs3Globals.JoinList(new List<int> { 1, 2, 3 }));
            Assert.Equal("a|b", Bbs3Globals.JoinList(new List<string> { "a", "b" }, "|"));
            Assert.Equal("", Bbs3Globals.JoinList<int>(null));
            Assert.Equal("'a','O''Neil',''", Bbs3Globals.ConvertSqlString(new List<string> { "a", "O'Neil", null }));
        }

        [Theory]
        [InlineData("3,4", true)]
        [InlineData("5", false)]
        public void InListComparesItemsAsText(string list, bool expected)
        {
            Assert.Equal(expected, Bbs3Globals.IsInList(new List<int> { 1, 4 }, list));
        }

        [Theory]
        [InlineData("see http://a.example/x?y=1 here", true)]
        [InlineData("ftp://a.example", false)]
        [InlineData(null, false)]
        public void UrlIsFoundAnywhere(string input, bool expected)
        {
            Assert.Equal(expected, Bbs3Globals.IsUrl(input));
        }

        [Theory]
        [InlineData("0123", true)]
        [InlineData("12a", false)]
        [InlineData("", false)]
        public void NumberIsDigitsOnly(string input, bool expected)
        {
            Assert.Equal(expected, Bbs3Globals.IsNumber(input));
        }

        [Fact]
        public void SortNumbersCountPerKeyAndWrapAfter99()
        {
            // Each key has its own counter, matched in any case. The first call returns 0, the
            // next 99 return 1 to 99 while the key's case alternates, and the 101st call wraps
            // back to 0.
            Assert.Equal(0, Bbs3Globals.GetSortNumber("SortTestKey"));
            for (int i = 1; i <= 99; i++)
                Assert.Equal(i, Bbs3Globals.GetSortNumber(i % 2 == 0 ? "sorttestkey" : "SortTestKey"));
            Assert.Equal(0, Bbs3Globals.GetSortNumber("SortTestKey"));
        }

        [Fact]
        public void SortNumbersCountEveryCallOfRequestsThatComeTogether()
        {
            const int keys = 50000;
            List<int>[] numbers = Enumerable.Range(0, keys).Select(k => new List<int>()).ToArray();

            // Each of the four requests run together asks for every key once. The lock is needed
            // because List<int> is not safe for concurrent adds.
            Exception error = Requests.Together(4, r =>
            {
                for (int k = 0; k < keys; k++)
                {
                    int n = Bbs3Globals.GetSortNumber("TogetherKey" + k);
                    lock (numbers[k])
                        numbers[k].Add(n);
                }
            });

            Assert.Null(error);
            // Four calls per key must return 0, 1, 2 and 3 in some order, so no number was lost or
            // handed out twice.
            foreach (List<int> n in numbers)
                Assert.Equal(new[] { 0, 1, 2, 3 }, n.OrderBy(i => i));
        }

        [Theory]
        [InlineData(true, "^[0-9]{6}$")]
        [InlineData(false, "^[A-Z]{6}$")]
        public void RandomStringsAreDigitsOrCapitals(bool isNumber, string pattern)
        {
            Assert.Matches(pattern, Bbs3Globals.GetRandString(isNumber, 6));
        }

        [Fact]
        public void LanguageTextsAreFoundByKeyOrStatus()
        {
            // Key lookup ignores case, the enum value finds the same text, and an unknown key
            // yields an empty string.
            Assert.Equal("注销成功", Bbs3Language.GetText("signoutstatus.SUCCESS"));
            Assert.Equal("注销成功", Bbs3Language.GetText(SignOutStatus.Success));
            Assert.Equal("", Bbs3Language.GetText("NoSuch.Key"));
        }

        [Theory]
        [InlineData("Key", "kEY", true)]
        [InlineData("Key", "Kez", false)]
        public void DictionaryIgnoreCaseMatchesKeysOfAnyCase(string x, string y, bool same)
        {
            DictionaryIgnoreCase comparer = new DictionaryIgnoreCase();
            Assert.Equal(same, comparer.Equals(x, y));
            Assert.Equal(same, new Dictionary<string, int>(comparer) { { x, 1 } }.ContainsKey(y));
        }
    }
}
