/*
 * Represents a group-invite notification built from a data row, with a fixed type, a fixed display
 * name and content that is never null.
 */
using System;
using QuanoMex.quadeVia.Enums;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// NotifyConverter builds this class for records of NotifyType.GroupInviteNotify.
    /// </summary>
    public class GroupInviteNotify : NotifyBase
    {
        public GroupInviteNotify(DataAccess.DataReaderWrap wrap)
            : base(wrap)
        {
        }

        public override string Content
        {
            get
            {
                // m_content is inherited from NotifyBase; a null is replaced by an empty string
                // and stored, so later reads skip this branch.
                if (m_content == null)
                    m_content = "";
                return m_content;
            }
        }

        public override NotifyType Type
        {
            get { return NotifyType.GroupInviteNotify; }
        }

        public override string TypeName
        {
            get
            {
                return "群组邀请";
            }
        }

    }
}
