/*
 * Turns a template file into page code. It reads the whole file from disk, then passes the text,
 * the skin ID and the TemplateFile itself to SkinFileHelper.FormatSkin.
 */
using System.IO;

namespace QuanoMex.WebEngine.Template
{
    /// <summary>
    /// 模板管理
    /// </summary>
    public class TemplateManager
    {
        /// <summary>
        /// 获取指定ID的风格
        /// </summary>
        internal static Skin GetSkin(string skinID)
        {
            // Builds a new Skin from the given ID alone on every call, without looking anything up
            // or checking anything.
            return new Skin { SkinID = skinID };
        }

        /// <summary>
        /// 读取模板文件，并把它转换为页面代码
        /// </summary>
        /// <param name="templateFile">模板文件</param>
        /// <param name="skinID">风格ID</param>
        public static string ParseTemplate(TemplateFile templateFile, string skinID)
        {
            return new SkinFileHelper().FormatSkin(File.ReadAllText(templateFile.FilePath), skinID, templateFile);
        }
    }
}
