namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 有主键的实体
    /// </summary>
    /// <typeparam name="TKey">主键的类型</typeparam>
    public interface IPrimaryKey<TKey>
    {
        /// <summary>
        /// 获取实体的主键
        /// </summary>
        TKey GetKey();
    }
}
