/*
 * Wraps one per-forum node collection. TNode needs a parameterless constructor because the
 * collection builds its default node with it.
 */
namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 各版块的一类权限
    /// </summary>
    public class PermissionSet<TNode> where TNode : new()
    {
        private PermissionSetNodeCollection<TNode> m_Nodes = new PermissionSetNodeCollection<TNode>();

        /// <summary>
        /// 各版块的权限节点
        /// </summary>
        public PermissionSetNodeCollection<TNode> Nodes
        {
            get { return m_Nodes; }
        }
    }
}
