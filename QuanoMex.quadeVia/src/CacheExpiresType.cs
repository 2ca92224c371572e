/*
 * Chooses how CacheUtil.Set expires an entry.
 */
namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 缓存过期的方式：从存入时算起，或从最后一次读取时算起
    /// </summary>
    public enum CacheExpiresType
    {
        /// <summary>
        /// A fixed deadline counted from when the entry is stored.
        /// </summary>
        Absolute,
        /// <summary>
        /// The window restarts on each read.
        /// </summary>
        Sliding
    }
}
