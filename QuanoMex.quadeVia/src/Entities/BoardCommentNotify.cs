/*
 * Board comment notification built entirely by NotifyBase's row constructor.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class BoardCommentNotify : NotifyBase
    {
        public BoardCommentNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
