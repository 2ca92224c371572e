namespace QuanoMex.quadeVia.PointActions
{
    /// <summary>
    /// 论坛中由用户指定积分值的操作
    /// </summary>
    public enum ForumPointValueType
    {
    }
}
