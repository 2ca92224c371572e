/*
 * Looks up a forum's permission node by ID. For every forum without an entry it returns one shared
 * default node, built at construction.
 */
using System.Collections.Generic;

namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 以版块ID为键的权限节点，没有单独设置的版块使用默认节点
    /// </summary>
    public class PermissionSetNodeCollection<TNode> : Dictionary<int, TNode> where TNode : new()
    {
        private TNode m_DefaultNode = new TNode();

        /// <summary>
        /// 获取版块的权限节点
        /// </summary>
        public TNode GetPermission(int forumID)
        {
            TNode node;
            if (TryGetValue(forumID, out node))
                return node;
            return m_DefaultNode;
        }
    }
}
