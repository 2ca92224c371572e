using System;
using QuanoMex.Passport.Proxy;

namespace QuanoMex.Passport.Client
{
    /// <summary>
    /// 通行证用户中心应用程序指令处理基类
    /// </summary>
    public abstract class InstructHandlerBase
    {
        /// <summary>
        /// 获取此处理处理器响应的指令类型标识
        /// </summary>
        public abstract int InstructType { get; }

        /// <summary>
        /// 执行响应指令操作
        /// </summary>
        /// <param name="targetID">指令目标标识</param>
        /// <param name="instructDateTime">用户中心指令生成时间</param>
        /// <param name="datas">用户中心指令数据</param>
        public abstract void Execute(int targetID, DateTime instructDateTime, string datas);
    }
}
