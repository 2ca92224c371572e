/*
 * Fills each thread's SubjectText from its stored Subject, masking banned keywords in
 * TryUpdateKeyword mode; the list overload applies the single-thread one to each thread in turn.
 */
using System.Collections.Generic;
using QuanoMex.quadeVia.Entities;
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.Settings;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 帖子业务逻辑类
    /// </summary>
    public class PostBO : BOBase<PostBO>
    {
        /// <summary>
        /// 处理主题的显示标题
        /// </summary>
        public void ProcessKeyword(List<Thread> threads, ProcessKeywordMode mode)
        {
            foreach (Thread thread in threads)
                ProcessKeyword(thread, mode);
        }

        /// <summary>
        /// 处理主题的显示标题：TryUpdateKeyword时将保存的标题中的禁用关键字替换为同样长度的“*”，
        /// FillOriginalText时显示保存的标题
        /// </summary>
        public void ProcessKeyword(Thread thread, ProcessKeywordMode mode)
        {
            string subject = thread.Subject;
            // A null Subject skips masking and leaves SubjectText null.
            if (mode == ProcessKeywordMode.TryUpdateKeyword && subject != null)
            {
                // Keywords are replaced in settings order; for example a banned "abc" turns
                // "xabcx" into "x***x".
                foreach (string keyword in AllSettings.Current.BbsSettings.BannedKeywords)
                    subject = subject.Replace(keyword, new string('*', keyword.Length));
            }
            thread.SubjectText = subject;
        }
    }
}
