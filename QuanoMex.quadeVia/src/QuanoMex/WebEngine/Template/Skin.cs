namespace QuanoMex.WebEngine.Template
{
    /// <summary>
    /// 模板风格
    /// </summary>
    public class Skin
    {
        /// <summary>
        /// 风格ID
        /// </summary>
        public string SkinID { get; set; }
    }
}
