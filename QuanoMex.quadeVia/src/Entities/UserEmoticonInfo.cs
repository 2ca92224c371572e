/*
 * Per-user emoticon usage, meaning the emoticon count and total size, plus a keyed collection of
 * such records. The reader constructor copies named columns of the current row. The collection
 * constructor calls Next until it returns false and adds one entity per row, which GetKey keys by
 * UserID.
 */
using System;
using QuanoMex.quadeVia.DataAccess;

namespace QuanoMex.quadeVia.Entities
{
    /// <summary>
    /// 用户表情使用情况
    /// </summary>
    public class UserEmoticonInfo : IPrimaryKey<int>
    {
        /// <summary>
        /// 总表情占有的大小
        /// </summary>
        public long TotalSizes { get; set; }

        /// <summary>
        /// 当前使用数
        /// </summary>
        public int TotalEmoticons { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public String Username { get; set; }


        public UserEmoticonInfo()
        {
        }

        public UserEmoticonInfo(DataReaderWrap wrap)
        {
            this.UserID = wrap.Get<int>("UserID");
            this.Username = wrap.Get<String>("Username");
            this.TotalEmoticons = wrap.Get<int>("TotalEmoticons");
            // TotalSizes is read as an int column and widened into the long property.
            this.TotalSizes = wrap.Get<int>("TotalSizes");
        }


        public int GetKey()
        {
            return UserID;
        }
    }

    /// <summary>
    /// 用户表情使用情况集合
    /// </summary>
    public class UserEmoticonInfoCollection : EntityCollectionBase<int, UserEmoticonInfo>
    {
        public UserEmoticonInfoCollection()
        {
        }

        public UserEmoticonInfoCollection(DataReaderWrap wrap)
        {
            while (wrap.Next)
                this.Add(new UserEmoticonInfo(wrap));
        }
    }
}
