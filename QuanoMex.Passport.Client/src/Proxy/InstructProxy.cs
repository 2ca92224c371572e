using System;

namespace QuanoMex.Passport.Proxy
{
    /// <summary>
    /// 用户中心发送到应用程序的指令，以XML格式传输
    /// </summary>
    public class InstructProxy
    {
        /// <summary>
        /// 指令标识，按发送顺序递增
        /// </summary>
        public long InstructID { get; set; }

        /// <summary>
        /// 指令类型标识
        /// </summary>
        public int InstructType { get; set; }

        /// <summary>
        /// 指令目标标识
        /// </summary>
        public int TargetID { get; set; }

        /// <summary>
        /// 用户中心指令生成时间
        /// </summary>
        public DateTime CreateDateTime { get; set; }

        /// <summary>
        /// 用户中心指令数据
        /// </summary>
        public string Datas { get; set; }
    }
}
