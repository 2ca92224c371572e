namespace QuanoMex.quadeVia.ExtendedFieldControls
{
    /// <summary>
    /// 地址的显示方式
    /// </summary>
    public enum AddressType
    {
        DisplayAll
    }
}
