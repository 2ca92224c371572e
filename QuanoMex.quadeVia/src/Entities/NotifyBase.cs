/*
 * Base for notifications. It reads type, content and parameters from one data row and exposes them
 * through overridable properties. Subclasses can override Type, TypeName and Content, or set the
 * protected m_content.
 */
using System.Web;
using QuanoMex.quadeVia.DataAccess;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 通知的基类
    /// </summary>
    public abstract class NotifyBase
    {
        /// <summary>
        /// Set only by the row constructor and exposed read-only through Type.
        /// </summary>
        private NotifyType m_type;
        /// <summary>
        /// Protected so that subclasses can replace the content Content returns.
        /// </summary>
        protected string m_content;

        /// <summary>
        /// This constructor leaves Parameters null and m_type at its default value.
        /// </summary>
        public NotifyBase()
        {
        }

        /// <summary>
        /// 从当前行的Type、Content、Parameters列读取通知；Parameters列的各值经URL编码后以“|”连接
        /// </summary>
        public NotifyBase(DataReaderWrap wrap)
        {
            // The stored number becomes the enum value through DataReaderWrap.Get.
            m_type = wrap.Get<NotifyType>("Type");
            m_content = wrap.Get<string>("Content");

            string parameters = wrap.Get<string>("Parameters");
            // A NULL or empty column gives an empty array rather than one empty parameter.
            if (string.IsNullOrEmpty(parameters))
                Parameters = new string[0];
            else
            {
                // Decoding happens after splitting, so an encoded "|" stays inside its value. For
                // example, "a%7Cb|c" becomes ["a|b", "c"].
                Parameters = parameters.Split('|');
                for (int i = 0; i < Parameters.Length; i++)
                    Parameters[i] = HttpUtility.UrlDecode(Parameters[i]);
            }
        }

        /// <summary>
        /// 通知的参数值
        /// </summary>
        public string[] Parameters { get; private set; }

        /// <summary>
        /// 通知类型
        /// </summary>
        public virtual NotifyType Type
        {
            get { return m_type; }
        }

        /// <summary>
        /// 通知类型的名称
        /// </summary>
        public virtual string TypeName
        {
            // A generic default for any notification whose subtype doesn't override this name.
            get { return "通知"; }
        }

        /// <summary>
        /// 通知内容
        /// </summary>
        public virtual string Content
        {
            get { return m_content; }
        }
    }
}
