/*
 * Gives each abstract data-access class a process-wide implementation. On first use it loads the
 * class of the same name from the SQL Server assembly and then reuses it.
 */
using System;

namespace QuanoMex.quadeVia.DataAccess
{
    /// <summary>
    /// 数据访问类的基类，Instance为QuanoMex.quadeVia.DataAccess.SqlServer中同名的实现类
    /// </summary>
    public abstract class DaoBase<T> where T : DaoBase<T>
    {
        private static T s_Instance;

        /// <summary>
        /// 数据访问类的实例，首次使用时按类名从SQL Server数据访问程序集中加载
        /// </summary>
        public static T Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    // For T = UserDao this resolves
                    // "QuanoMex.quadeVia.DataAccess.SqlServer.UserDao" in that assembly. Because
                    // of the true argument, a missing class throws instead of returning null.
                    Type type = Type.GetType("QuanoMex.quadeVia.DataAccess.SqlServer." + typeof(T).Name + ", QuanoMex.quadeVia.DataAccess.SqlServer", true);
                    // The true argument also allows a non-public parameterless constructor.
                    s_Instance = (T)Activator.CreateInstance(type, true);
                }
                return s_Instance;
            }
        }
    }
}
