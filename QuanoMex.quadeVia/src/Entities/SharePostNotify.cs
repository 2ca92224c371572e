/*
 * Hands the DataReaderWrap to NotifyBase unchanged and declares no members of its own.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class SharePostNotify : NotifyBase
    {
        public SharePostNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
