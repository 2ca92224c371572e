/*
 * NotifyBase subtype built only from the current row, with no extra fields.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class HailNotify : NotifyBase
    {
        public HailNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
