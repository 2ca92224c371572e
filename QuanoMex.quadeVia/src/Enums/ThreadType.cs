namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 主题类型
    /// </summary>
    public enum ThreadType
    {
    }
}
