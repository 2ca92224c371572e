/*
 * NotifyBase subtype built only from the current row, with no extra fields.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class ImpressionNotify : NotifyBase
    {
        public ImpressionNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
