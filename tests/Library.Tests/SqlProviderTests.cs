/*
 * Checks SqlLoading. It collects named conditions, raw condition text and sort columns, and
 * renders them as a WHERE tail and an ORDER BY clause. UniteSqlParameters separately builds the
 * matching SqlParameter array, optionally after parameters the caller passes in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Library.SqlProvider;
using Xunit;

namespace Library.Tests
{
    public class SqlProviderTests
    {
        [Fact]
        public void SqlLoading_BuildsWhereParametersAndOrder()
        {
            SqlLoading loading = new SqlLoading();
            loading.AddSqlParameter("userid", SqlDbType.Int, 5);
            // OperateSign gives the operator text, with {0} marking where the parameter name goes;
            // the Like type still sends the value as a parameter.
            loading.AddSqlParameter("name", "bob", new OperateSign(" like '%'+{0}+'%'", ParameterType.Like));
            // ParameterType.None writes the value straight into the SQL as "in (3)" and adds no
            // SqlParameter, which is why only two parameters come back.
            loading.AddSqlParameter("state", 3, new OperateSign(" in ({0})", ParameterType.None));
            // The text-only overload appends raw SQL after all the bracketed conditions.
            loading.AddSqlParameter(" and 1=1");
            loading.AddSqlSort("id");
            loading.AddSqlSort("name");

            // Each condition renders as " and  ( ... ) ", sorts default to asc, and sort columns
            // are joined with " , ".
            Assert.Equal(" and  ( userid = @userid )  and  ( name like '%'+@name+'%' )  and  ( state in (3) )  and 1=1 order by id asc , name asc", loading.GetSqlString());

            SqlParameter[] ps = loading.UniteSqlParameters();
            Assert.Equal(2, ps.Length);
            Assert.Equal("@userid", ps[0].ParameterName);
            Assert.Equal(5, ps[0].Value);
            Assert.Equal("@name", ps[1].ParameterName);
            Assert.Equal("bob", ps[1].Value);

            SqlParameter source = new SqlParameter("@page", 1);
            // Parameters passed in come first, as the same instances, followed by the collected
            // ones.
            ps = loading.UniteSqlParameters(new[] { source });
            Assert.Equal(3, ps.Length);
            Assert.Same(source, ps[0]);
        }

        [Fact]
        public void SqlLoading_WithoutConditionsGivesOtherConditionOnly()
        {
            SqlLoading loading = new SqlLoading();
            Assert.Equal("", loading.GetSqlString());
            loading.AddSqlParameter(" and a=1");
            Assert.Equal(" and a=1", loading.GetSqlWhereString());
            // With no sorts the order part is empty, so GetSqlString equals the where part alone.
            Assert.Equal("", loading.GetSqlOrderString());
        }

        [Fact]
        public void SqlLoading_RefusesBlankNames()
        {
            SqlLoading loading = new SqlLoading();
            // A blank or whitespace name, a blank second name argument, or an empty sort column
            // each throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => loading.AddSqlParameter(" ", SqlDbType.Int, 1));
            Assert.Throws<ArgumentNullException>(() => loading.AddSqlParameter("id", " ", SqlDbType.Int, 1));
            Assert.Throws<ArgumentNullException>(() => loading.AddSqlSort(""));
        }
    }
}
