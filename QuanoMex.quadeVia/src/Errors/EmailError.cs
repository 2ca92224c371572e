/*
 * Error info for a target whose Message is always the fixed Chinese text for an email error.
 */
using System.Web;
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Errors
{
    public class EmailError : ErrorInfo
    {
        public EmailError(string target) : base(target) { }

        public override string Message
        {
            get
            {
                return "邮箱错误";
            }
        }
    }
}
