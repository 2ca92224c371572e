/*
 * Static helpers shared across the forum. They read values from the current request with
 * fallbacks, parse and join comma-separated lists, measure and cut text by bytes in the system
 * ANSI code page, run small regex checks, wrap HttpUtility encoding, and render an info page in
 * place of the current response. The form readers pick Form, QueryString or the combined Request
 * indexer from a method string, and they need HttpContext.Current to be set. GetLength measures
 * text after HtmlDecode, and IsInList parses its input through ConvertToList. Two pieces of static
 * state are shared by all requests: the lock-guarded counters behind GetSortNumber and the
 * info-page type cached by ShowError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.IO;
using QuanoMex.quadeVia.Errors;
using System.Web.Compilation;

namespace QuanoMex.quadeVia.Common
{
    /// <summary>
    /// 一个包含用全局的属性与方法的类
    /// </summary>
    public class Bbs3Globals
    {
        /// <summary>
        /// 用于邮件验证的正则表达式
        /// </summary>
        public static Regex emailRegex =
            new Regex(@"^\w+((-\w+)|(\.\w+))*\@\w+((\.|-)\w+)*\.\w+$", RegexOptions.Compiled);
        /// <summary>
        /// 模板中用于嵌入外部模板文件的正则
        /// </summary>
        public static Regex themeReg_ExternalSource =
            new Regex("<%\r\n#End\\sExternalSource\r\n#ExternalSource\\(\"\\s*([\\w\\./\\\\~\\$\\:-]*)\\s*\",(\\d+)\\)\r\n(?is)(.*?|\\s*?)\r\n#End\\sExternalSource\r\n#ExternalSource\\(\"\",1\\)\r\n%\\>"
            , RegexOptions.Singleline | RegexOptions.Compiled);

        #region Application
        /// <summary>
        /// 获取当前网站的对应磁盘路径,如果是IIS的虚拟目录，将返回此目录的物理路径
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                // AppDomainAppPath ends with a directory separator, and dropping the last
                // character turns e.g. "D:\web\forum\" into "D:\web\forum", so callers append
                // "\file" themselves.
                string s = HttpRuntime.AppDomainAppPath;
                return s.Remove(s.Length - 1);
            }
        }
        /// <summary>
        /// 获取当前网站的虚拟路径
        /// </summary>
        public static string ApplicationVirtualPath
        {
            get
            {
                // A root application reports "/". Mapping it to an empty string lets callers write
                // ApplicationVirtualPath + "/page.aspx" and get "/page.aspx" at the root or
                // "/forum/page.aspx" under a virtual directory, never "//page.aspx".
                string app = HttpRuntime.AppDomainAppVirtualPath;
                if (app == "/")
                    return String.Empty;
                else
                    return app;
            }
        }
        #endregion

        #region GetValue Methods

        /// <summary>
        /// 用于获取Form中的检查选项是否被选中
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public static bool GetBoolean(string formName, string method)
        {
            // "post" and "get", in any case, restrict the lookup to Form or QueryString. Any other
            // value, null included, falls back to the Request indexer, which searches the query
            // string, form, cookies and server variables.
            string val;
            //获取需要操作的Collection
            if (string.Compare(method, "post", true) == 0)
                val = HttpContext.Current.Request.Form[formName];
            else if (string.Compare(method, "get", true) == 0)
                val = HttpContext.Current.Request.QueryString[formName];
            else
                val = HttpContext.Current.Request[formName];
            // An unchecked checkbox is not posted at all, so a missing or empty field reads as
            // false.
            if (string.IsNullOrEmpty(val))
                return false;
            // Trimming lets " on " match. Only "true" or "on" in any case, or exactly "1", count
            // as checked, so "yes" or "2" give false; browsers post "on" for a checkbox that has
            // no value attribute.
            val = val.Trim();
            if (string.Compare(val, "true", true) == 0)
                return true;
            if (string.Compare(val, "on", true) == 0)
                return true;
            if (val == @"1")
                return true;
            return false;
        }

        /// <summary>
        /// 将一个字符串转换为Int32
        /// </summary>
        /// <param name="text">需要转换的字符串</param>
        /// <param name="defaultValue">如果转换失败需要返回的值</param>
        /// <returns></returns>
        public static int GetInt32(string text, int defaultValue)
        {
            // Null or empty text returns defaultValue without parsing. int.TryParse accepts
            // surrounding whitespace and a sign but rejects fractions and out-of-range text, e.g.
            // "  42" gives 42 while "4.2" or "3000000000" give defaultValue.
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            int res;
            if (int.TryParse(text, out res))
                return res;
            return defaultValue;
        }

        /// <summary>
        /// 将一个字符串转换为Int64
        /// </summary>
        /// <param name="text">需要转换的字符串</param>
        /// <param name="defaultValue">如果转换失败需要返回的值</param>
        /// <returns></returns>
        public static long GetInt64(string text, int defaultValue)
        {
            // Same rules as the Int32 version but with a 64-bit range, so "3000000000" parses; the
            // int defaultValue is widened to long on return.
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            long res;
            if (long.TryParse(text, out res))
                return res;
            return defaultValue;
        }
        /// <summary>
        /// 统计字节的长度
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int GetLength(string text)
        {
            // Entities are decoded before counting, so "&amp;" counts as one byte. The byte count
            // follows the system ANSI code page of Encoding.Default.
            if (string.IsNullOrEmpty(text))
                return 0;
            else
                //统计时用的HTML Decode后的字符
                return Encoding.Default.GetByteCount(HtmlDecode(text));
        }
        /// <summary>
        /// 字符串截取
        /// </summary>
        /// <param name="text">源字符串</param>
        /// <param name="length">截取长度（按字节计算）</param>
        /// <returns></returns>
        public static string CutString(string text, int length)
        {
            // Null or empty input yields String.Empty rather than null.
            if (string.IsNullOrEmpty(text))
                return String.Empty;
            // A length below 1 turns truncation off and returns the text unchanged.
            if (length < 1)
                return text;
            //把字符串转换为字节
            byte[] srcBytes = Encoding.Default.GetBytes(text);
            //字符串字节数小于指定大小直接返回
            if (srcBytes.Length <= length)
                return text;
            //最终截取的字节数
            int realLength = length;
            //字符信息表：0-单字节字符，1-双字节字符高字节，2-双字节字符低字节
            int[] chInfo = new int[length];

            // Records each byte's place in a run of bytes above 0x7F: 1 for a lead byte, 2 for a
            // trail byte, wrapping back to 1 for the next pair, and 0 for any ASCII byte, which
            // also ends the run.
            int doubleCharCount = 0;    //双字节字符计数器
            // Only the first length bytes are classified; the early return above guarantees that
            // srcBytes holds more than length bytes.
            for (int i = 0; i < length; i++)
            {
                if (srcBytes[i] > 0x7F)     //双字节字符（127前的ANSI字符为单字节字符，其余为中文等双字节字符）
                {
                    doubleCharCount++;
                    if (doubleCharCount == 3)
                        doubleCharCount = 1;
                }
                else
                    doubleCharCount = 0;
                // Example: bytes 41 D6 D0 CE with length 4 give chInfo 0,1,2,1. The last byte is a
                // lead byte, so realLength becomes 5 and the two-byte character is kept whole
                // instead of split.
                chInfo[i] = doubleCharCount;
            }
            //如果最后一个字符是双字节字符的高字节，则多截取一个字符
            if (srcBytes[length - 1] > 0x7F && chInfo[length - 1] == 1)
                realLength = length + 1;
            //生成截断后的字符串
            byte[] dstBytes = new byte[realLength];
            // realLength is at most length + 1, which stays within srcBytes because that array
            // holds more than length bytes.
            Array.Copy(srcBytes, dstBytes, realLength);
            // The ellipsis is added after the cut bytes, so the result can be longer than length,
            // e.g. "ABCDEF" with length 4 gives "ABCD...".
            return Encoding.Default.GetString(dstBytes) + "...";
        }
        /// <summary>
        /// 获取一个指定长度的随机字符串
        /// </summary>
        /// <param name="isNumber">是否包含数字</param>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public static string GetRandString(bool isNumber, int length)
        {
            // Digits come from Next(0, 10000) % 10 and letters from Next(0, 26000) % 26 added to
            // 'A'. isNumber therefore picks all digits 0-9 or all capitals A-Z, never a mix, and a
            // length of 0 yields "".
            StringBuilder sb = new StringBuilder(length);
            Random rand = new Random();
            for (int i = 0; i < length; i++)
                if (isNumber)
                    sb.Append(rand.Next(0, 10000) % 10);
                else
                    sb.Append((char)(rand.Next(0, 26000) % 26 + 'A'));
            return sb.ToString();
        }


        /// <summary>
        /// 获取Request的QueryString指定项目并尝试转换为Int32，如果出错将返回默认值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static bool TryGetRequestInt(string key, out int returnValue)
        {
            // Only the query string is read; a form field with the same key is ignored.
            string val = HttpContext.Current.Request.QueryString[key];
            // An absent key reports failure and sets returnValue to 0.
            if (val == null)
            {
                returnValue = 0;
                return false;
            }
            // int.Parse throws on empty, non-numeric or overflowing text, and every exception
            // becomes false with 0. For example "" or "12a" give false, while " 7 " gives true
            // with 7.
            try
            {
                returnValue = int.Parse(val);
            }
            catch
            {
                returnValue = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取Request的QueryString指定项目并尝试转换为Int32，如果出错将返回默认值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int GetRequestInt(string key, int defaultValue)
        {
            // Reads only the query string and returns defaultValue, instead of a flag, both when
            // the key is missing and when int.Parse throws, as it does for "" or "abc".
            string val = HttpContext.Current.Request.QueryString[key];
            if (val == null)
                return defaultValue;
            try
            {
                return int.Parse(val);
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// 获取Form中指定的值
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="method"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int GetInt32(string formName, string method, int defaultValue)
        {
            // Picks the collection the same way GetBoolean does.
            string val;
            //获取需要操作的Collection
            if (string.Compare(method, "post", true) == 0)
                val = HttpContext.Current.Request.Form[formName];
            else if (string.Compare(method, "get", true) == 0)
                val = HttpContext.Current.Request.QueryString[formName];
            else
                val = HttpContext.Current.Request[formName];

            if (string.IsNullOrEmpty(val))
                return defaultValue;
            // Whitespace-only input such as "   " trims to empty and returns defaultValue.
            val = val.Trim();
            if (val == string.Empty)
                return defaultValue;

            int returnValue;
            // Values like "+5" parse; "5.0" or out-of-range text returns defaultValue.
            if (int.TryParse(val, out returnValue))
                return returnValue;
            return defaultValue;
        }

        /// <summary>
        /// 获取Form中指定的值
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="method"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public long GetInt64(string formName, string method, long defaultValue)
        {
            // This is an instance member rather than a static one, so it is reached through a
            // Bbs3Globals object. Otherwise it mirrors the Int32 form reader, with a 64-bit range.
            string val;
            //获取需要操作的Collection
            if (string.Compare(method, "post", true) == 0)
                val = HttpContext.Current.Request.Form[formName];
            else if (string.Compare(method, "get", true) == 0)
                val = HttpContext.Current.Request.QueryString[formName];
            else
                val = HttpContext.Current.Request[formName];

            if (string.IsNullOrEmpty(val))
                return defaultValue;
            val = val.Trim();
            if (val == string.Empty)
                return defaultValue;

            long returnValue;
            if (long.TryParse(val, out returnValue))
                return returnValue;
            return defaultValue;
        }

        /// <summary>
        /// 获取Form中指定的值
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="method"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetString(string formName, string method, string defaultValue)
        {
            // Picks the collection the same way GetBoolean does.
            string val;
            //获取需要操作的Collection
            if (string.Compare(method, "post", true) == 0)
                val = HttpContext.Current.Request.Form[formName];
            else if (string.Compare(method, "get", true) == 0)
                val = HttpContext.Current.Request.QueryString[formName];
            else
                val = HttpContext.Current.Request[formName];
            // Only a missing key gives defaultValue. A field that is present but blank returns ""
            // untouched, with no trimming or encoding.
            if (val == null)
                return defaultValue;
            return val;
        }

        /// <summary>
        /// 获取表单中的SmiName值
        /// </summary>
        /// <param name="likeFormName"></param>
        /// <param name="containString"></param>
        /// <returns></returns>
        public static string GetStringForSmiName(string likeFormName, string containString)//Max_SmilieName_selectSmilieType_id_SmilieSrc
        {
            // Keys are scanned in Form order and matched by case-sensitive substring. The value of
            // the first key that contains likeFormName, and also containString when that is not
            // empty, is returned. For example, keys "x_abc_1" and "x_abc_2" with "abc" and "_2"
            // return the value of "x_abc_2", and no match returns string.Empty.
            string[] allKeys = HttpContext.Current.Request.Form.AllKeys;
            foreach (string keyName in allKeys)
            {
                if (keyName.Contains(likeFormName))
                {
                    if (containString == string.Empty)
                    {
                        return HttpContext.Current.Request.Form[keyName];
                    }
                    else
                    {
                        if (keyName.Contains(containString))
                        {
                            return HttpContext.Current.Request.Form[keyName];
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取Request的QueryString指定项目,如果失败将返回默认值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetRequestString(string key, string defaultValue)
        {
            // The value comes back raw, unlike GetRequestFiltrateString, and an empty parameter
            // stays "".
            string val = HttpContext.Current.Request.QueryString[key];
            if (val == null)
                return defaultValue;
            return val;
        }

        /// <summary>
        /// 获取Request中的过滤的字符串（用于在URL中传递的参数）,如果失败将返回默认值
        /// </summary>
        /// <param name="key">查询关键字</param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetRequestFiltrateString(string key, string defaultValue)
        {
            string val = HttpContext.Current.Request.QueryString[key];
            if (val == null)
                return defaultValue;
            // Strips everything except word characters, digits, CJK ideographs in U+4E00–U+9FA5
            // and dots, e.g. "a b/c.d?e" becomes "abc.de".
            return Regex.Replace(val, @"[^\w\d\u4E00-\u9FA5\.]", "");
        }

        /// <summary>
        /// 获取指定Key的Request累加值
        /// </summary>
        /// <param name="key">Request检索键值</param>
        /// <returns></returns>
        public static int GetSortNumber(string key)
        {
            // Each key has a counter that cycles from 0 to 99. The first call for a key returns 0,
            // later calls return 1, 2 and so on up to 99, and then it wraps back to 0.
            int nowCount;
            // The dictionary is static and shared by all request threads, so each lookup and
            // update happens under one lock.
            lock (sortNumbers)
            {
                if (sortNumbers.TryGetValue(key, out nowCount))
                {
                    if (nowCount >= 99) nowCount = 0;
                    else nowCount++;
                    sortNumbers[key] = nowCount;
                    return nowCount;
                }
                sortNumbers.Add(key, 0);
                return 0;
            }
        }

        /// <summary>
        /// Keys compare without regard to case, so "Post" and "post" share a counter. One entry is
        /// added per distinct key, and entries are never removed.
        /// </summary>
        private static Dictionary<string, int> sortNumbers = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 获取当前的页码，如果此页码不存在（&lt;=0）地无法转换则返回0
        /// </summary>
        /// <returns></returns>
        public static int GetPageIndex()
        {
            // Converts the 1-based "Page" query value into a 0-based index; a missing or empty
            // value gives 0.
            string page = HttpContext.Current.Request.QueryString["Page"];
            if (string.IsNullOrEmpty(page))
                return 0;
            int pIndex;
            // Unparseable text counts as page 1 and values below 1 are raised to 1, so "abc", "0"
            // and "-3" all give 0, while "3" gives 2.
            try
            {
                pIndex = int.Parse(page);
            }
            catch
            {
                pIndex = 1;
            }
            if (pIndex < 1)
                pIndex = 1;
            return pIndex - 1;
        }

        #endregion
        #region Explode and Join

        /// <summary>
        /// 将一个以逗号分隔的字符串分解成一个List
        /// </summary>
        /// <param name="identitiesString">要分割的字符串</param>
        /// <returns></returns>
        public static List<int> GetIdList(string identitiesString)
        {
            // Leading and trailing commas are trimmed before the split, and segments that fail
            // int.TryParse are dropped silently, so ",1,x,,3," yields [1, 3].
            string[] strArray = identitiesString.Trim(',').Split(',');
            List<int> result = new List<int>();
            int i;
            foreach (string str in strArray)
                if (int.TryParse(str, out i))
                    result.Add(i);
            return result;
        }
        /// <summary>
        /// 将一个以逗号分隔的字符串分解成一个数组
        /// </summary>
        /// <param name="identitiesString">要分割的字符串</param>
        /// <returns></returns>
        public static int[] GetIdArray(string identitiesString)
        {
            // Segments that don't parse are skipped. Parsed values fill a buffer sized to the
            // segment count, and the first j are copied out, e.g. "5,a,7" fills [5, 7, 0] and
            // returns [5, 7]; input with no numbers returns an empty array.
            string[] strArray = identitiesString.Split(',');
            int[] result = new int[strArray.Length];
            int i;
            int j = 0;
            foreach (string str in strArray)
                if (int.TryParse(str, out i))
                {
                    result[j] = i;
                    j++;
                }
            if (j == 0)
                return new int[0];
            else
            {
                int[] trimmed = new int[j];
                Array.Copy(result, trimmed, j);
                return trimmed;
            }
        }

        /// <summary>
        /// 将一个以逗号分隔的List
        /// </summary>
        /// <typeparam name="T">List中的类型</typeparam>
        /// <param name="strs">要分割的字符串</param>
        /// <returns></returns>
        public static List<T> ConvertToList<T>(string strs)
        {
            return ConvertToList<T>(strs, ',');
        }
        /// <summary>
        /// 将一个以指定字符分隔的字符串转换为List
        /// </summary>
        /// <typeparam name="T">List中的类型</typeparam>
        /// <param name="strs">要分割的字符</param>
        /// <param name="separator">分隔符</param>
        /// <returns></returns>
        public static List<T> ConvertToList<T>(string strs, params char[] separator)
        {
            // Only an exactly empty string yields an empty list. Otherwise every segment, even an
            // empty one, goes through Convert.ChangeType, which throws when the text can't become
            // T. So "1,,2" fails for int but gives "1", "", "2" for string.
            if (strs == string.Empty)
                return new List<T>();

            string[] strArray = strs.Split(separator);
            List<T> result = new List<T>();
            for (int i = 0; i < strArray.Length; i++)
                result.Add((T)Convert.ChangeType(strArray[i], typeof(T)));
            return result;
        }

        /// <summary>
        /// 将一个List使用","拼接为一个字符串
        /// </summary>
        /// <typeparam name="T">List中的类型</typeparam>
        /// <param name="list">需要转换的List</param>
        /// <returns></returns>
        public static string JoinList<T>(List<T> list)
        {
            return JoinList<T>(list,",");
        }
        /// <summary>
        /// 将一个List拼接为一个字符串
        /// </summary>
        /// <typeparam name="T">List中的类型</typeparam>
        /// <param name="list">需要转换的List</param>
        /// <param name="separator">分割线</param>
        /// <returns></returns>
        public static string JoinList<T>(List<T> list, string separator)
        {
            // A null list gives an empty string.
            if (list == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            // The isFirst flag puts the separator only between items, so [1, 2, 3] becomes "1,2,3"
            // and an empty list gives "".
            bool isFirst = true;
            foreach (T t in list)
            {
                if (isFirst)
                    isFirst = false;
                else
                    sb.Append(separator);
                sb.Append(t.ToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// 将字符串List转化为SqlString
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string ConvertSqlString(List<string> list)
        {
            // Builds a comma-separated list of SQL string literals. Each item is wrapped in single
            // quotes with any inner quote doubled, and a null item becomes '', e.g. ["a", "it's",
            // null] gives 'a','it''s',''. An empty list gives "".
            StringBuilder sb = new StringBuilder();
            bool isFirst = true;
            foreach (string str in list)
            {
                if (!isFirst)
                    sb.Append(",");
                sb.Append("'" + (str == null ? null : str.Replace("'", "''")) + "'");
                isFirst = false;
            }
            return sb.ToString();
        }
        #endregion



        /// <summary>
        /// 判断访问者是否为搜索引擎
        /// </summary>
        /// <returns>如果是搜索引擎返回true，否则返回false</returns>
        public static bool IsBrowserSearchEngine()
        {
            // Outside a request, or when no user agent is sent, the visitor is treated as not a
            // crawler.
            if (HttpContext.Current == null || HttpContext.Current.Request == null)
                return false;
            string userAgent = HttpContext.Current.Request.UserAgent;
            if (userAgent == null)
                return false;
            // A case-sensitive IndexOf is run against a fixed list of crawler signatures and stops
            // at the first hit, so an agent string that differs only in letter case does not
            // match.
            return userAgent.IndexOf("Googlebot") >= 0 //Google
                || userAgent.IndexOf("SideWinder") >= 0
                || userAgent.IndexOf("inktomi") >= 0
                || userAgent.IndexOf("ZyBorg") >= 0
                || userAgent.IndexOf("FAST-WebCrawler") >= 0
                || userAgent.IndexOf("Lycos") >= 0
                || userAgent.IndexOf("Scooter") >= 0
                || userAgent.IndexOf("NPBot") >= 0
                || userAgent.IndexOf("Gigabot") >= 0
                || userAgent.IndexOf("MSNBOT") >= 0
                || userAgent.IndexOf("SearchSpider") >= 0
                || userAgent.IndexOf("Vagabondo") >= 0
                || userAgent.IndexOf("almaden") >= 0 //IBM search
                || userAgent.IndexOf("CipinetBot") >= 0
                || userAgent.IndexOf("QuepasaCreep") >= 0
                || userAgent.IndexOf("Gaisbot") >= 0
                || userAgent.IndexOf("DoCoMo") >= 0
                || userAgent.IndexOf("grub-client") >= 0
                || userAgent.IndexOf("Openbot") >= 0
                || userAgent.IndexOf("Ask Jeeves") >= 0
                || userAgent.IndexOf("Girafabot") >= 0;
        }




        #region Regex

        /// <summary>
        /// 判断字符串是否是URL
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsUrl(string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;
            string pattern = @"http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?";
            // A new Regex is built on every call.
            Regex reg = new Regex(pattern);
            return reg.IsMatch(input);
        }

        /// <summary>
        /// 判断字符串是否由纯数字组成
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNumber(string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;
            // The pattern spans the whole string, so signs, decimal points and spaces fail ("-1",
            // "1.5"), while \d also accepts non-ASCII Unicode digits.
            string pattern = @"^\d*$";
            Regex reg = new Regex(pattern);
            return reg.IsMatch(input);
        }
        #endregion
        #region HTML&URL

        /// <summary>
        /// HTML编码（请不要将编码后的内容再次进行编码）
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string HtmlEncode(string text)
        {
            // Encoding text that is already encoded doubles it, e.g. "&amp;" becomes "&amp;amp;".
            return HttpUtility.HtmlEncode(text);
        }
        /// <summary>
        /// HTML解码
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string HtmlDecode(string text)
        {
            // GetLength counts the bytes of this decoded form.
            return HttpUtility.HtmlDecode(text);
        }
        /// <summary>
        /// URL编码
        /// </summary>
        /// <param name="str">需要编码的字符串</param>
        /// <returns></returns>
        public static string UrlEncode(string str)
        {
            // HttpUtility.UrlEncode uses UTF-8 and writes spaces as "+".
            return HttpUtility.UrlEncode(str);
        }
        /// <summary>
        /// URL解码
        /// </summary>
        /// <param name="str">需要解码的字符串</param>
        /// <returns></returns>
        public static string UrlDecode(string str)
        {
            // "+" decodes back to a space.
            return HttpUtility.UrlDecode(str);
        }

        #endregion

        /// <summary>
        /// 判断一个List中的任何一个对象是否存在于一个字符串中
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">一个List源</param>
        /// <param name="listString">需要判断的字符串</param>
        /// <returns>需要判断的字符串中若包含任何一个List内的任何一个字符串 则返回True，否则返回False</returns>
        public static bool IsInList<T>(List<T> source, string listString)
        {
            // listString is parsed with ConvertToList<T>, so each comma item must convert to T or
            // an exception is thrown. Items are then compared as whole values by their ToString
            // text, e.g. source [3] with "1,3" is true but with "13" is false; an empty listString
            // yields false.
            List<T> list = ConvertToList<T>(listString);
            foreach(T item in source)
            {
                foreach (T listItem in list)
                {
                    if (item.ToString() == listItem.ToString())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null until the first ShowError; after that, later calls reuse the compiled page type
        /// stored here.
        /// </summary>
        static Type infoPageType = null;
        /// <summary>
        /// 快速转向显示消息的提示页（返回码参考QuanoMex.quadeVia.Enums.ErrorCode值）
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="key"></param>
        /// <param name="autoReturnSeconds"></param>
        /// <param name="returnUrls"></param>
        public static void ShowError(string mode, string key, int autoReturnSeconds, params string[] returnUrls)
        {
            // Runs the info page as a handler against a synthetic request to capture its output,
            // then replaces the current response with that output.
            HttpContext context = HttpContext.Current;

            const string routePath = "~/max-templates/default/forums/info.aspx";

            StringBuilder sb = new StringBuilder();
            // The StringWriter writes into sb, so everything the info page renders is collected
            // there.
            using (StringWriter tw = new StringWriter(sb))
            {
                if (infoPageType == null)
                    infoPageType = BuildManager.GetCompiledType(routePath);
                // A fresh page instance is created for each call.
                object info = Activator.CreateInstance(infoPageType);

                // Builds the synthetic query string. mode is added as given, while key and the
                // "|"-joined return URLs pass through UrlEncodeUnicode, e.g. "m", "k", 3 and "/a",
                // "/b" give "mode=m&key=k&second=3&returnurls=%2fa%7c%2fb".
                StringBuilder qb = new StringBuilder();
                qb.Append("mode=");
                qb.Append(mode);
                qb.Append("&key=");
                qb.Append(HttpUtility.UrlEncodeUnicode(key));
                qb.Append("&second=");
                qb.Append(autoReturnSeconds);
                if (returnUrls != null && returnUrls.Length > 0)
                {
                    string returnUrlParam = string.Join("|", returnUrls);
                    qb.Append("&returnurls=");
                    qb.Append(HttpUtility.UrlEncodeUnicode(returnUrlParam));
                }
                // The synthetic request keeps the current physical path and URL but carries the
                // new query string, and its response writes to tw. The info page therefore reads
                // its parameters from here and renders into sb.
                HttpRequest req = new HttpRequest(context.Request.PhysicalPath, context.Request.Url.ToString(), qb.ToString());
                ((IHttpHandler)info).ProcessRequest(new HttpContext(req, new HttpResponse(tw)));

                // Clearing drops any output already buffered for the original page before the info
                // page is written.
                context.Response.Clear();
                context.Response.Write(sb.ToString());
                // Response.End stops the request by throwing ThreadAbortException, so code after a
                // ShowError call does not run.
                context.Response.End();
            }
        }
    }
}
