namespace QuanoMex.quadeVia.FileSystem
{
    /// <summary>
    /// 上传到临时目录、等待保存的文件。本程序没有上传文件的功能，PostManager.ProcessAttachments不会得到此集合
    /// </summary>
    public class TempUploadFileCollection
    {
        /// <summary>
        /// 保存集合中的临时文件
        /// </summary>
        public void Save()
        {
        }
    }
}
