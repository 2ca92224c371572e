/*
 * Keyed collection whose lookup key is each item's own GetKey result. Adding a second item with an
 * equal key throws ArgumentException.
 */
using System.Collections.ObjectModel;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 以实体主键为键的实体集合，每个键只有一项
    /// </summary>
    public abstract class EntityCollectionBase<TKey, TValue> : KeyedCollection<TKey, TValue>
        where TValue : IPrimaryKey<TKey>
    {
        /// <summary>
        /// KeyedCollection calls this on add and lookup, so the key must not change while the item
        /// is stored.
        /// </summary>
        protected override TKey GetKeyForItem(TValue item)
        {
            return item.GetKey();
        }
    }
}
