/*
 * Application action notification built entirely by NotifyBase's row constructor.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class AppActionNotify : NotifyBase
    {
        public AppActionNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
