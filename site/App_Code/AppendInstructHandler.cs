/*
 * Handles type-1 instructions by appending one tab-separated line per instruction, with the time
 * in 24-hour yyyy-MM-dd HH:mm:ss form. File.AppendAllText creates the file under App_Data if it
 * does not exist.
 */
using System;
using System.IO;
using System.Web.Hosting;
using QuanoMex.Passport.Client;

/// <summary>
/// 示例指令处理器：把收到的类型为 1 的每条指令（目标、时间、数据）追加为 App_Data/instructs.txt 的一行
/// </summary>
public class AppendInstructHandler : InstructHandlerBase
{
    public override int InstructType
    {
        get { return 1; }
    }

    public override void Execute(int targetID, DateTime instructDateTime, string datas)
    {
        File.AppendAllText(HostingEnvironment.MapPath("~/App_Data/instructs.txt"),
            targetID + "\t" + instructDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + datas + Environment.NewLine);
    }
}
