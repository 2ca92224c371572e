/*
 * TryUpdateKeyword is 0, the default; PostBO.ProcessKeyword masks banned words only in that mode.
 */
namespace QuanoMex.quadeVia.Enums
{
    /// <summary>
    /// 处理主题关键字的方式
    /// </summary>
    public enum ProcessKeywordMode
    {
        TryUpdateKeyword,
        FillOriginalText
    }
}
