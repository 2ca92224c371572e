/*
 * Friend notification built entirely by NotifyBase's row constructor.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class FriendNotify : NotifyBase
    {
        public FriendNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
