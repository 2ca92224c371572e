/*
 * Application invite notification built entirely by NotifyBase's row constructor.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class AppInviteNotify : NotifyBase
    {
        public AppInviteNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
