/*
 * Adds nothing to NotifyBase; it only passes a data-row wrapper to the base constructor.
 */
using QuanoMex.quadeVia.Enums;
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class BirthdayNotify : NotifyBase
    {
        public BirthdayNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
