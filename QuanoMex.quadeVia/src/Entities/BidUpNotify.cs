/*
 * NotifyBase subtype built only from the current row, with no extra fields.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class BidUpNotify : NotifyBase
    {
        public BidUpNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
