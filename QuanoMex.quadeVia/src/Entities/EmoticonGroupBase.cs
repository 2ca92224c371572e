/*
 * Holds an emoticon group's count, name, default flag, ID and preview URL; each property is
 * virtual.
 */
using QuanoMex.WebEngine;

namespace QuanoMex.quadeVia.Entities
{
    public class EmoticonGroupBase
    {
        public virtual int TotalEmoticons { get; set; }
        public virtual string GroupName { get; set; }
        public virtual bool IsDefault { get; set; }
        public virtual int GroupID { get; set; }
        public virtual string PreviewUrl { get; set; }
    }
}
