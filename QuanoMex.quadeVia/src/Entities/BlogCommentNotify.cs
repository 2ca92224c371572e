/*
 * Blog comment notification built entirely by NotifyBase's row constructor.
 */
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    public class BlogCommentNotify : NotifyBase
    {
        public BlogCommentNotify(DataReaderWrap wrap) : base(wrap)
        { }
    }
}
