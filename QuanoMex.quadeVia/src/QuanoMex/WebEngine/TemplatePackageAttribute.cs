using System;

namespace QuanoMex.WebEngine
{
    /// <summary>
    /// 标记为模板可以使用的成员包
    /// </summary>
    public class TemplatePackageAttribute : Attribute
    {
    }
}
