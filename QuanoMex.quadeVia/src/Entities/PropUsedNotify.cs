/*
 * Forwards its DataReaderWrap to the NotifyBase constructor and defines nothing else.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class PropUsedNotify : NotifyBase
    {
        public PropUsedNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
