/*
 * Reads products through DProduct.AllClassinfoByFiter from rows the database is loaded with, not
 * rows the test inserts. The first test checks how decimals, dates, counts, booleans and empty
 * text are mapped onto MProduct. The second shows that a failing query comes back as null rather
 * than as an exception.
 */
using System;
using System.Collections.Generic;
using MODEL;
using Xunit;

namespace DAL.Tests
{
    [Collection("SqlServer")]
    public class DProductTests
    {
        private readonly DProduct _dal = new DProduct();

        /// <summary>
        /// Each column name is used as both key and value; all eighteen product columns are
        /// selected.
        /// </summary>
        private static Dictionary<string, string> Fields()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string f in new[] { "id", "adddate", "brand", "buycount", "classid", "clickcount", "content", "img_big", "img_logo", "intro", "ishtml", "point", "price", "productname", "state", "stock", "url", "username" })
            {
                fields.Add(f, f);
            }
            return fields;
        }

        [Fact]
        public void AllClassinfoByFiter_reads_the_products_meeting_the_conditions()
        {
            // The expected values describe the single loaded product that is in class 10 with
            // state 1.
            List<MProduct> rows = _dal.AllClassinfoByFiter(Fields(), new Dictionary<string, string> { { "class", "classid=10" }, { "state", "state=1" } });

            MProduct p = Assert.Single(rows);
            Assert.Equal(1, p.Id);
            Assert.Equal("示例商品", p.ProductName);
            Assert.Equal(99.50m, p.Price);
            Assert.Equal(9.5m, p.Point);
            Assert.Equal(new DateTime(2010, 5, 1, 10, 0, 0), p.AddDate);
            Assert.Equal(7, p.BuyCount);
            Assert.False(p.IsHtml);
            // An empty Url is read as an empty string, not null.
            Assert.Equal("", p.Url);
        }

        [Fact]
        public void AllClassinfoByFiter_gives_null_for_an_unknown_column()
        {
            // A column that does not exist makes the query fail, and the method answers null
            // instead of throwing.
            Assert.Null(_dal.AllClassinfoByFiter(Fields(), new Dictionary<string, string> { { "x", "nosuchcolumn=1" } }));
        }
    }
}
