/*
 * Thin static wrapper over MemoryCache.Default that maps a CacheTime to a duration and a
 * CacheExpiresType to an absolute or sliding policy. Reads are type-checked, so a wrong-typed
 * entry behaves like a missing one. Keys are shared across the whole process, so callers separate
 * their data by key prefix, which RemoveBySearch clears in bulk.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 缓存操作类，数据保存在MemoryCache.Default中
    /// </summary>
    public class CacheUtil
    {
        /// <summary>
        /// 存入缓存，默认时间后过期
        /// </summary>
        public static void Set(string key, object value)
        {
            // Expires 5 minutes after it is stored, whatever reads happen in between.
            Set(key, value, CacheTime.Default, CacheExpiresType.Absolute);
        }

        /// <summary>
        /// 存入缓存：默认时间为5分钟，长时间为1小时
        /// </summary>
        public static void Set(string key, object value, CacheTime cacheTime, CacheExpiresType expiresType)
        {
            // CacheTime.Long gives 1 hour. Every other value, including Default, falls back to 5
            // minutes.
            TimeSpan time = cacheTime == CacheTime.Long ? TimeSpan.FromHours(1) : TimeSpan.FromMinutes(5);

            CacheItemPolicy policy = new CacheItemPolicy();
            // Only one of the two expirations is set, because the policy uses a single mode. For
            // example, Sliding with Long evicts after 1 hour without a read.
            if (expiresType == CacheExpiresType.Sliding)
                policy.SlidingExpiration = time;
            else
                policy.AbsoluteExpiration = DateTimeOffset.Now.Add(time);

            // An existing entry with the same key is replaced, along with its policy.
            MemoryCache.Default.Set(key, value, policy);
        }

        /// <summary>
        /// 读取缓存，不存在或不是T类型时返回false
        /// </summary>
        public static bool TryGetValue<T>(string key, out T value)
        {
            object item = MemoryCache.Default.Get(key);
            // A missing key yields null, which fails the is test. An entry of another type fails
            // it too. Both cases return false.
            if (item is T)
            {
                value = (T)item;
                return true;
            }
            // The out parameter must be assigned on every path, so it gets default(T), which is
            // null or 0.
            value = default(T);
            return false;
        }

        /// <summary>
        /// 读取缓存，不存在时为default(T)
        /// </summary>
        public static T Get<T>(string key)
        {
            T value;
            // The bool result is dropped, so a missing entry and a cached default value look the
            // same.
            TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// 缓存中是否有此项
        /// </summary>
        public static bool Contains(string key)
        {
            return MemoryCache.Default.Contains(key);
        }

        /// <summary>
        /// 移除缓存
        /// </summary>
        public static void Remove(string key)
        {
            MemoryCache.Default.Remove(key);
        }

        /// <summary>
        /// 移除所有键以prefix开头的缓存
        /// </summary>
        public static void RemoveBySearch(string prefix)
        {
            List<string> keys = new List<string>();
            // Matching keys are gathered first and removed in a second pass, separate from the
            // enumeration of the cache.
            foreach (KeyValuePair<string, object> item in MemoryCache.Default)
            {
                // Ordinal comparison is case-sensitive, so the prefix "user_" does not match
                // "User_1".
                if (item.Key.StartsWith(prefix, StringComparison.Ordinal))
                    keys.Add(item.Key);
            }
            foreach (string key in keys)
                MemoryCache.Default.Remove(key);
        }
    }
}
