/*
 * Routes each instruction to the handlers registered for its instruction type. RegisterHandler
 * groups handlers into lists held in a static dictionary keyed by InstructType. ExecuteInstruct
 * looks up the list for a given type and passes the target, time and data to every handler in it.
 * The dictionary is shared by the whole application domain, so handlers have to be registered
 * before instructions arrive in order to receive them.
 */
using System;
using System.Collections.Generic;

namespace QuanoMex.Passport.Client
{
    /// <summary>
    /// 应用程序指令处理器，负责管理用户中心传来的指令信息
    /// </summary>
    public class InstructHandlerManager
    {
        private static Dictionary<int, List<InstructHandlerBase>> s_Processor = new Dictionary<int, List<InstructHandlerBase>>();

        private static object locker = new object();

        /// <summary>
        /// 将用户中心应用程序指令处理器登记到当前应用程序中，必须在初始化完成后注册
        /// </summary>
        public static void RegisterHandler(InstructHandlerBase handler)
        {
            //在每个处理器中注册。 
            List<InstructHandlerBase> list = null;
            lock (locker)
            {
                // Nothing checks for duplicates, so registering the same handler twice adds it
                // twice and it then runs twice for each instruction.
                if (s_Processor.ContainsKey(handler.InstructType))
                {
                    list = s_Processor[handler.InstructType];
                }
                else
                {
                    list = new List<InstructHandlerBase>();
                    s_Processor.Add(handler.InstructType, list);

                }
                list.Add(handler);
            }
        }

        /// <summary>
        /// 进行指令分配处理
        /// </summary>
        public static void ExecuteInstruct(string key, int instructType, int targetID, DateTime instructDateTime, string datas)
        {
            //用户中心的指令发送到应用程序后，则指令处理链开始对此指令进行处理
            //指令处理链会对指令类别进行识别，并分配给适当的处理者
            //处理者解析用户中心的数据，并进行实际的应用程序操作

            //分配处理 
            if (s_Processor.ContainsKey(instructType))
            {
                // An instruction whose type has no registered handler is dropped without any
                // error.
                List<InstructHandlerBase> list = s_Processor[instructType];

                // Handlers run in registration order. An exception from one handler propagates to
                // ReceiveInstruct and stops the remaining handlers and the rest of the batch.
                foreach (InstructHandlerBase h in list)
                {
                    h.Execute(targetID, instructDateTime, datas);
                }
            }
        } 
    }
}
