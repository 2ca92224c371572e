namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 版块类型
    /// </summary>
    public enum ForumType
    {
    }
}
