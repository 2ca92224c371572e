/*
 * Administrator notification that reads all its data through NotifyBase's row constructor.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class AdminManageNotify : NotifyBase
    {
        public AdminManageNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
