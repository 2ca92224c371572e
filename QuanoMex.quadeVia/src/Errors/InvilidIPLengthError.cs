/*
 * Error for an IP parameter that is too long. It keeps the caller's maximum length and builds its
 * message from that limit.
 */
namespace QuanoMex.quadeVia.Errors
{
    /// <summary>
    /// IP长度不合法
    /// </summary>
    public class InvilidIPLengthError : ParamError<string>
    {
        public InvilidIPLengthError(string target, string content, int MaxLength) : base(target, content) { m_MaxLength = MaxLength; }
        int m_MaxLength;
        int MaxLength
        {
            get
            {
                return m_MaxLength;
            }
        }

       
        public override string Message
        {
            get
            {
                // Only placeholder {1}, the limit, appears in the text, so the parameter value is
                // not shown.
                return string.Format("IP长度不能大于{1}", ParamValue, MaxLength);
            }
        }
    }
}
