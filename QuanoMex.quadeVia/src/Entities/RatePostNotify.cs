/*
 * All of this notification's construction happens in NotifyBase, given the DataReaderWrap.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class RatePostNotify : NotifyBase
    {
        public RatePostNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
