namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 用户
    /// </summary>
    public class User
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public int Points { get; set; }
    }
}
