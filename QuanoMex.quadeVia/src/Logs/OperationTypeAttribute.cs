/*
 * Attribute applied to Operation subclasses with their TYPE_NAME constant.
 */
using System;

namespace QuanoMex.quadeVia.Logs
{
    /// <summary>
    /// 标记操作日志的类型名称
    /// </summary>
    public class OperationTypeAttribute : Attribute
    {
        public OperationTypeAttribute(string typeName)
        {
        }
    }
}
