/*
 * Checks DMember.Create and DMember.Login against the collection's database. Create answers with
 * the new id as a string, or "0" when the user name is already taken. Login is true only for an
 * existing name with the exact password. Each test uses its own user name, because of the "0"
 * answer for a taken name.
 */
using System;
using MODEL;
using Xunit;

namespace DAL.Tests
{
    [Collection("SqlServer")]
    public class DMemberTests
    {
        private readonly DMember _dal = new DMember();

        private static MMember Member(string name, string pwd)
        {
            // Every member gets a birthday of 1 January 1990 at midnight, so the stored value can
            // be compared as exact text.
            return new MMember { UserName = name, UserPwd = pwd, Roleid = 1, UserState = 1, Email = name + "@example.com", Oline = false, LastLoginIp = "127.0.0.1", BirthDay = new DateTime(1990, 1, 1) };
        }

        [Fact]
        public void Create_returns_the_new_id_and_0_for_a_taken_name()
        {
            string id = _dal.Create(Member("create1", "secret"));

            Assert.True(int.Parse(id) > 0);
            // Reads the stored BirthDay straight from the table with the mariadb command-line
            // client; -N drops the column header, so the output is just the value.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("mariadb", "-h 127.0.0.1 -P 33061 -u root -N test4 -e \"select BirthDay from TB_MC_Member where id=" + id + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            Assert.Equal("1990-01-01 00:00:00", System.Diagnostics.Process.Start(psi).StandardOutput.ReadToEnd().Trim());
            Assert.Equal("0", _dal.Create(Member("create1", "other")));
        }

        [Fact]
        public void Login_accepts_the_right_password_only()
        {
            MMember noBirthday = Member("login1", "Secret");
            // default(DateTime) checks that a member without a birthday can still be created.
            noBirthday.BirthDay = default(DateTime);
            Assert.True(int.Parse(_dal.Create(noBirthday)) > 0);

            Assert.True(_dal.Login("login1", "Secret", "10.0.0.1"));
            // The password differs only in letter case and is rejected, so the comparison is
            // case-sensitive.
            Assert.False(_dal.Login("login1", "secret", "10.0.0.1"));
            Assert.False(_dal.Login("nobody", "Secret", "10.0.0.1"));
        }
    }
}
