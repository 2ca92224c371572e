/*
 * Reports a string parameter whose content is too long, storing the limit passed at construction
 * and exposing it through MaxLength and the error message.
 */
namespace QuanoMex.quadeVia.Errors
{
    public class DoingContentInvilidLengthError : ParamError<string>
    {
        private int m_MaxLength;

        public DoingContentInvilidLengthError(string target, string content, int maxLength)
            : base(target, content)
        {
            m_MaxLength = maxLength;
        }

        public override string Message
        {
            get
            {
                // Only placeholder {1} appears, so the message shows MaxLength while ParamValue at
                // index 0 is not printed.
                return string.Format("记录长度不能大于{1}", ParamValue, MaxLength);
            }
        }

        public int MaxLength
        {
            get
            {
                return m_MaxLength;
            }
        }
    }
}
