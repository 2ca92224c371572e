/*
 * Each control selects one of these through ExtendedFieldControlBase.OutputType, whose unset value
 * is Normal.
 */
namespace QuanoMex.quadeVia.ExtendedFieldControls
{
    /// <summary>
    /// 扩展字段控件的输出方式
    /// </summary>
    public enum OutputType
    {
        Normal,
        RawValue,
        OutputHtml,
        OutputJS
    }
}
