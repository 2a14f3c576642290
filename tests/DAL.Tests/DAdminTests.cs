/*
 * Integration tests that drive DAdmin's insert, update, delete and paged or filtered reads and
 * check the rows they give back. Each test keys its rows by its own userids or role id and finds
 * them again through ByUserid or a Roleid condition. Admin builds every inserted record, and
 * Fields gives every read the same column map.
 */
using System.Collections.Generic;
using MODEL;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel with each other.
    /// </summary>
    [Collection("SqlServer")]
    public class DAdminTests
    {
        private readonly DAdmin _dal = new DAdmin();

        private static Dictionary<string, string> Fields()
        {
            return new Dictionary<string, string> { { "id", "id" }, { "roleid", "Roleid" }, { "userid", "userid" }, { "username", "UserName" }, { "userstate", "UserState" } };
        }

        private static MAdmin Admin(string userid, int roleId)
        {
            // For userid "fit1" this gives UserName "fit1 name" and UserState "1", which
            // AllAdminByFiter_gives_the_rows_meeting_every_condition checks.
            return new MAdmin { Userid = userid, UserName = userid + " name", UserState = "1", RoleId = roleId };
        }

        private List<MAdmin> ByUserid(string userid)
        {
            // The userid is pasted between single quotes in the condition text, so this works only
            // for userids without a quote, as all used here are.
            return _dal.AllAdminByFiter(Fields(), new Dictionary<string, string> { { "userid", "userid='" + userid + "'" } });
        }

        [Fact]
        public void InsertAdmin_returns_the_new_id_and_0_for_a_taken_userid()
        {
            string id = _dal.InsertAdmin(Admin("ins1", 1));

            Assert.True(int.Parse(id) > 0);
            Assert.Equal(id, ByUserid("ins1")[0].Id.ToString());
            // A second insert with a taken userid is expected to give "0" rather than throw.
            Assert.Equal("0", _dal.InsertAdmin(Admin("ins1", 1)));
        }

        [Fact]
        public void UpdateAdmin_changes_the_row_of_the_id()
        {
            MAdmin admin = Admin("upd1", 1);
            admin.Id = int.Parse(_dal.InsertAdmin(admin));
            admin.UserName = "renamed";
            admin.UserState = "2";
            admin.RoleId = 5;

            Assert.True(_dal.UpdateAdmin(admin));
            MAdmin read = ByUserid("upd1")[0];
            Assert.Equal("renamed", read.UserName);
            Assert.Equal("2", read.UserState);
            Assert.Equal(5, read.RoleId);
        }

        [Fact]
        public void DeleteAdmin_removes_the_row()
        {
            string id = _dal.InsertAdmin(Admin("del1", 1));

            Assert.True(_dal.DeleteAdmin(id));
            Assert.Empty(ByUserid("del1"));
        }

        [Fact]
        public void AllAdmin_gives_the_page_and_the_counts()
        {
            for (int i = 0; i < 12; i++)
            {
                _dal.InsertAdmin(Admin("page" + i, 77));
            }
            Dictionary<string, string> outInfo = null;

            // There are twelve rows with role 77, and the assertions fit ten rows a page in
            // insertion order: page 2 holds page10 and page11, pageCount is 2 and Counts is 12.
            List<MAdmin> page = _dal.AllAdmin(Fields(), new Dictionary<string, string> { { "page", "2" }, { "role", "Roleid=77" } }, ref outInfo);

            Assert.Equal(new[] { "page10", "page11" }, page.ConvertAll(a => a.Userid));
            Assert.Equal("2", outInfo["pageCount"]);
            Assert.Equal("12", outInfo["Counts"]);
        }

        [Fact]
        public void AllAdminByFiter_gives_the_rows_meeting_every_condition()
        {
            _dal.InsertAdmin(Admin("fit1", 88));
            _dal.InsertAdmin(Admin("fit2", 88));
            _dal.InsertAdmin(Admin("fit3", 89));

            // The third condition holds for every row and only makes the filter text longer.
            List<MAdmin> rows = _dal.AllAdminByFiter(Fields(), new Dictionary<string, string> { { "role", "Roleid=88" }, { "name", "userid<>'fit2'" }, { "pad", "userid<>'" + new string('x', 100) + "'" } });

            MAdmin row = Assert.Single(rows);
            Assert.Equal("fit1", row.Userid);
            Assert.Equal("fit1 name", row.UserName);
            Assert.Equal("1", row.UserState);
        }

        [Fact]
        public void A_condition_on_an_unknown_column_gives_null()
        {
            Dictionary<string, string> outInfo = null;
            Dictionary<string, string> bad = new Dictionary<string, string> { { "page", "1" }, { "x", "nosuchcolumn=1" } };

            // Both reads are expected to give null rather than throw when a condition names a
            // column the table lacks.
            Assert.Null(_dal.AllAdmin(Fields(), bad, ref outInfo));
            Assert.Null(_dal.AllAdminByFiter(Fields(), new Dictionary<string, string> { { "x", "nosuchcolumn=1" } }));
        }
    }
}
