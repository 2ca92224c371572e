/*
 * Wraps a fixed setting value; GetValue ignores the user ID and returns whatever was passed to the
 * constructor.
 */
namespace QuanoMex.quadeVia.Settings
{
    /// <summary>
    /// 一项设置的值，对每个用户都相同
    /// </summary>
    public class SettingValue<T>
    {
        private T m_Value;

        public SettingValue(T value)
        {
            m_Value = value;
        }

        /// <summary>
        /// 获取指定用户的设置值
        /// </summary>
        public T GetValue(int userID)
        {
            return m_Value;
        }
    }
}
