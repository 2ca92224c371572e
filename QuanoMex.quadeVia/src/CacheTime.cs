namespace QuanoMex.quadeVia
{
    /// <summary>
    /// 缓存时间
    /// </summary>
    public enum CacheTime
    {
        Default,
        Long
    }
}
