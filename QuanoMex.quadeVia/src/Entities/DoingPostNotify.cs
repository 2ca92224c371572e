/*
 * NotifyBase subtype built only from the current row, with no extra fields.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class DoingPostNotify : NotifyBase
    {
        public DoingPostNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
