/*
 * Exercises DClassInfo against the database of the "SqlServer" collection. Each test inserts its
 * own class rows and reads them back through AllClassinfoByFiter with the Fields column list. The
 * checks cover the returned ids, the parent's child count, updates, deletes, paging and filtering.
 * Only the delete test removes rows, so the assertions pick out rows by the ids or names the test
 * created rather than counting the whole table.
 */
using System.Collections.Generic;
using MODEL;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Joining the collection makes xUnit start the database once through SqlServerStandIn and run
    /// these tests one after another with the other classes in that collection.
    /// </summary>
    [Collection("SqlServer")]
    public class DClassInfoTests
    {
        private readonly DClassInfo _dal = new DClassInfo();

        /// <summary>
        /// Keys are arbitrary; the values name the nine columns read back into MClassInfo.
        /// </summary>
        private static Dictionary<string, string> Fields()
        {
            return new Dictionary<string, string>
            {
                { "a", "ID" }, { "b", "Child" }, { "c", "ClassName" }, { "d", "Depth" }, { "e", "Intro" },
                { "f", "OrderId" }, { "g", "ParentId" }, { "h", "Readme" }, { "i", "RootId" }
            };
        }

        /// <summary>
        /// A top-level class (parentId 0) gets depth 0 and any other depth 1, and RootId is set to
        /// the parent id, so Class("x", 5, 2) gives Depth 1, RootId 5, OrderId 2.
        /// </summary>
        private static MClassInfo Class(string name, int parentId, int orderId)
        {
            return new MClassInfo { ClassName = name, ParentId = parentId, Depth = parentId == 0 ? 0 : 1, RootId = parentId, Readme = "readme", Intro = "intro", OrderId = orderId };
        }

        /// <summary>
        /// Indexing [0] makes the test fail with an exception if no row has that id.
        /// </summary>
        private MClassInfo ById(int id)
        {
            return _dal.AllClassinfoByFiter(Fields(), new Dictionary<string, string> { { "id", "ID=" + id } })[0];
        }

        [Fact]
        public void InsertClassInfo_returns_the_new_id_and_counts_it_in_the_parent()
        {
            // The insert answers with the new identity as a string; the next assertion expects the
            // child inserted right after to get the following value.
            int parent = int.Parse(_dal.InsertClassInfo(Class("数码产品", 0, 1)));
            int child = int.Parse(_dal.InsertClassInfo(Class("相机", parent, 1)));

            Assert.True(parent > 0);
            Assert.Equal(parent + 1, child);
            Assert.Equal("数码产品", ById(parent).ClassName);
            // Child holds the number of subclasses, so one insert under the parent raises it from
            // 0 to 1.
            Assert.Equal(1, ById(parent).Child);
            Assert.Equal(parent, ById(child).ParentId);
        }

        [Fact]
        public void UpdateClassInfo_changes_the_row_of_the_id()
        {
            MClassInfo info = Class("before", 0, 1);
            // The returned id is written back into info so that UpdateClassInfo targets the row
            // just inserted.
            info.ID = int.Parse(_dal.InsertClassInfo(info));
            info.ClassName = "after";
            info.Intro = "new intro";
            info.OrderId = 9;

            Assert.True(_dal.UpdateClassInfo(info));
            MClassInfo read = ById(info.ID);
            Assert.Equal("after", read.ClassName);
            Assert.Equal("new intro", read.Intro);
            Assert.Equal(9, read.OrderId);
        }

        [Fact]
        public void DelClassinfo_refuses_a_class_with_subclasses_and_deletes_a_leaf()
        {
            int parent = int.Parse(_dal.InsertClassInfo(Class("del parent", 0, 1)));
            int child = int.Parse(_dal.InsertClassInfo(Class("del child", parent, 1)));

            // A class that still has a subclass is refused with false, and the parent row stays.
            Assert.False(_dal.DelClassinfo(parent));
            Assert.True(_dal.DelClassinfo(child));
            // Deleting the leaf brings the parent's Child back to 0, after which the parent's own
            // delete succeeds.
            Assert.Equal(0, ById(parent).Child);
            Assert.True(_dal.DelClassinfo(parent));
            // The filter value is raw SQL, so one "in" list checks both ids at once; an empty list
            // means both rows are gone.
            Assert.Empty(_dal.AllClassinfoByFiter(Fields(), new Dictionary<string, string> { { "id", "ID in (" + parent + "," + child + ")" } }));
        }

        [Fact]
        public void AllClassInfo_gives_the_page_and_the_counts()
        {
            // Eleven rows share a name and have OrderId 100 to 110. Page 2 then holds only the
            // last one (OrderId 110), pageCount is 2 and Counts is 11, which fits 10 rows per
            // page.
            for (int i = 0; i < 11; i++)
            {
                _dal.InsertClassInfo(Class("paged", 0, 100 + i));
            }
            // outInfo starts null; AllClassInfo hands back the "pageCount" and "Counts" strings
            // through the ref argument.
            Dictionary<string, string> outInfo = null;

            List<MClassInfo> page = _dal.AllClassInfo(Fields(), new Dictionary<string, string> { { "page", "2" }, { "name", "ClassName='paged'" } }, ref outInfo);

            MClassInfo last = Assert.Single(page);
            Assert.Equal(110, last.OrderId);
            Assert.Equal("2", outInfo["pageCount"]);
            Assert.Equal("11", outInfo["Counts"]);
        }

        [Fact]
        public void AllClassinfoByFiter_gives_the_rows_meeting_every_condition()
        {
            int parent = int.Parse(_dal.InsertClassInfo(Class("fiter parent", 0, 1)));
            // The child with OrderId 2 is inserted before the one with OrderId 1, so the expected
            // order shows the rows come back sorted rather than in insertion order.
            _dal.InsertClassInfo(Class("fiter b", parent, 2));
            _dal.InsertClassInfo(Class("fiter a", parent, 1));

            // Both conditions must hold; the second only excludes a class named with 100 'x'
            // characters, so both children still match.
            List<MClassInfo> rows = _dal.AllClassinfoByFiter(Fields(), new Dictionary<string, string> { { "parent", "ParentId=" + parent }, { "pad", "ClassName<>'" + new string('x', 100) + "'" } });

            Assert.Equal(new[] { "fiter a", "fiter b" }, rows.ConvertAll(c => c.ClassName));
            Assert.Equal("readme", rows[0].Readme);
            // Depth 1 comes from the Class helper, since these rows have a non-zero parent.
            Assert.Equal(1, rows[0].Depth);
        }
    }
}
