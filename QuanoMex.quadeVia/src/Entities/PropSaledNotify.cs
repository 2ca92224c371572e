/*
 * A NotifyBase subclass with no extra members, built from a DataReaderWrap.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class PropSaledNotify : NotifyBase
    {
        public PropSaledNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
