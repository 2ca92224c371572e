/*
 * Adds nothing to NotifyBase; the constructor only forwards the DataReaderWrap to it.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class PropGivenNotify : NotifyBase
    {
        public PropGivenNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
