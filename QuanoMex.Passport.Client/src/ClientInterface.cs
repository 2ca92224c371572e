/*
 * Receives batches of instructions that the passport user center posts to this page. OnLoad reads
 * the "key" header and the UTF-8 request body, and DataReadWrap.Get deserializes the XML body into
 * an InstructProxy array. ReceiveInstruct then compares the key with the PassportKey app setting
 * before handing each instruction to InstructHandlerManager. A static counter of the highest
 * instruction ID seen is shared by all requests in the application domain, so an instruction runs
 * only if its ID is above every ID accepted before it.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Xml;
using System.Xml.Serialization;

using QuanoMex.Passport.Proxy;

namespace QuanoMex.Passport.Client
{
    /// <summary>
    /// 通行证用户中心的指令接收端点，提供将指令从用户中心发送到子应用程序的功能
    /// </summary>
    public class ClientInterface : System.Web.UI.Page
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string key = Request.Headers["key"];

            // A request without a key header is ignored: the body is never read and the default
            // response is returned.
            if (!string.IsNullOrEmpty(key))
            {
                using (StreamReader reader = new StreamReader(Request.InputStream, Encoding.UTF8))
                {
                    string instructData = reader.ReadToEnd();

                    InstructProxy[] instructs = null;

                    // An empty body is ignored, so only non-empty bodies reach the parser and
                    // ReceiveInstruct.
                    if (!string.IsNullOrEmpty(instructData))
                    {
                        try
                        {
                            instructs = DataReadWrap.Get<InstructProxy[]>(instructData);
                        }
                        catch
                        {
                            // Any deserialization failure, including a document rejected by the
                            // reader settings in DataReadWrap, answers 400 and skips
                            // ReceiveInstruct entirely.
                            Response.StatusCode = 400;
                            return; 
                        }

                        ReceiveInstruct(key, instructs);
                    }
                }
            }
        }

        private static long LastInstructID = 0;

        private static object locker = new object();

        /// <summary>
        /// 接收来自用户中心的指令信息数据，key 与设置 PassportKey 不同时不执行任何指令
        /// </summary>
        public void ReceiveInstruct(string key, InstructProxy[] instructs)
        {
            // The comparison is an exact, case-sensitive string match, and a mismatched key
            // returns without changing the response status.
            if (key != WebConfigurationManager.AppSettings["PassportKey"])
                return;

            foreach (InstructProxy instruct in instructs)
            {
                lock (locker)
                {
                    // Example: with LastInstructID at 5, a batch with IDs 4, 6, 6, 7 skips 4, runs
                    // 6, skips the second 6 and runs 7, leaving the counter at 7.
                    if (LastInstructID >= instruct.InstructID)
                        continue;

                    LastInstructID = instruct.InstructID;
                }

                // This call runs outside the lock, so the ID is already recorded before the
                // handlers run, and requests on other threads can execute handlers at the same
                // time.
                InstructHandlerManager.ExecuteInstruct(key, instruct.InstructType, instruct.TargetID, instruct.CreateDateTime, instruct.Datas);
            }
        }
    }

    /// <summary>
    /// 指令的传输采取XML格式来进行包装，此类用于使用反序列化功能来
    /// 从XML中获得传送的数据
    /// </summary>
    public class DataReadWrap
    {
        /// <summary>
        /// 将XML字符串中的信息拆包以获得封装的信息内容
        /// </summary>
        public static T Get<T>(string instructData)
        {
            object dataObj = null;
            XmlSerializer xs = new XmlSerializer(typeof(T));
            using (TextReader reader = new StringReader(instructData))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // With these settings, any document that contains a DTD makes the reader throw,
                // and the null resolver means no external resource is loaded.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    dataObj = xs.Deserialize(xmlReader);
                }
            }

            // The cast throws if the deserialized root does not match T. Callers in OnLoad catch
            // this and answer 400.
            return (T)dataObj;
        }
    }
}
