/*
 * Notification type whose construction from a DataReaderWrap is left entirely to NotifyBase.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class PostNotify : NotifyBase
    {
        public PostNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
