namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 系统版块，其ID为负数
    /// </summary>
    public enum SystemForum
    {
        UnapproveThreads = -2
    }
}
