namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 论坛统计的类型
    /// </summary>
    public enum StatType
    {
        Thread
    }
}
