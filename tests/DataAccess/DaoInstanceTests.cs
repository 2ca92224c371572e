/*
 * Checks each DAO with nothing installed. Its Instance must resolve to the class of the same name
 * in QuanoMex.quadeVia.DataAccess.SqlServer, and that object must be of the DAO type. The private
 * static s_Instance of DaoBase<T> is cleared through reflection first so the lookup runs afresh.
 */
using System;
using System.Reflection;
using QuanoMex.quadeVia.DataAccess;
using Xunit;

namespace QuanoMex.Tests
{
    public class DaoInstanceTests
    {
        [Theory]
        [InlineData(typeof(ForumDao))]
        [InlineData(typeof(PostDao))]
        [InlineData(typeof(UserDao))]
        [InlineData(typeof(LogDao))]
        public void InstanceIsTheSqlServerClassOfTheSameName(Type dao)
        {
            // s_Instance and Instance are statics of the closed generic DaoBase<dao>, so each DAO
            // type has its own pair.
            Type daoBase = typeof(DaoBase<>).MakeGenericType(dao);
            daoBase.GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); // other tests install in-memory DAOs

            object instance = daoBase.GetProperty("Instance").GetValue(null);

            Assert.Equal("QuanoMex.quadeVia.DataAccess.SqlServer." + dao.Name, instance.GetType().FullName);
            Assert.IsAssignableFrom(dao, instance);
        }
    }
}
