/*
 * Checks DalLib's two string builders. BuildRStr joins the dictionary's values with commas into a
 * column list. BuildFStr puts " and " before each value so the result can follow an existing WHERE
 * condition. Both give "" for an empty dictionary, and the keys never appear in the output.
 */
using System.Collections.Generic;
using COMM;
using Xunit;

namespace Library.Tests
{
    public class CommTests
    {
        [Fact]
        public void DalLib_BuildsFieldListAndFilter()
        {
            Dictionary<string, string> files = new Dictionary<string, string> { { "a", "id" }, { "b", "UserName" } };
            Assert.Equal("id,UserName", DalLib.BuildRStr(files));
            Assert.Equal("", DalLib.BuildRStr(new Dictionary<string, string>()));

            Dictionary<string, string> fiters = new Dictionary<string, string> { { "x", "id=1" }, { "y", "name='a'" } };
            Assert.Equal(" and id=1 and name='a'", DalLib.BuildFStr(fiters));
            Assert.Equal("", DalLib.BuildFStr(new Dictionary<string, string>()));
        }
    }
}
