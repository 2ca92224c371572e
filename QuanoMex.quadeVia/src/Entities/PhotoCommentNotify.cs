/*
 * Passes the DataReaderWrap straight to NotifyBase and adds no members of its own.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class PhotoCommentNotify : NotifyBase
    {
        public PhotoCommentNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
