// Stand-in for ASP.NET Membership's SQL Server provider (SqlMembershipProvider needs SQL Server's
// aspnet_* procedures, which can't be had here): keeps the accounts in App_Data/members.txt and
// answers only what the Account pages' Login, CreateUserWizard and ChangePassword controls call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;

namespace Stubs.Membership
{
    /// <summary>One line per account: user name, password, e-mail; tab-separated.</summary>
    public class StandInMembershipProvider : MembershipProvider
    {
        private static readonly object Gate = new object();
        private static string FilePath { get { return Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data/members.txt"); } }

        private static List<string[]> Read()
        {
            return File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToList() : new List<string[]>();
        }

        private static string[] Find(List<string[]> users, string username)
        {
            return users.FirstOrDefault(u => string.Equals(u[0], username, StringComparison.OrdinalIgnoreCase));
        }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            lock (Gate)
            {
                // Only a duplicate name, compared ignoring case, is refused. Unlike
                // SqlMembershipProvider, this stub does not check the password, e-mail or
                // question, and it stores the password as given.
                if (Find(Read(), username) != null) { status = MembershipCreateStatus.DuplicateUserName; return null; }
                File.AppendAllText(FilePath, username + "\t" + password + "\t" + email + "\n");
                status = MembershipCreateStatus.Success;
                // isApproved is ignored: the returned user is always approved.
                return new MembershipUser(Name, username, username, email, null, null, true, false, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.MinValue);
            }
        }

        public override bool ValidateUser(string username, string password)
        {
            lock (Gate)
            {
                string[] u = Find(Read(), username);
                // Compares the stored password as plain text, whereas SqlMembershipProvider by
                // default compares hashes and counts failed attempts toward lockout.
                return u != null && u[1] == password;
            }
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            lock (Gate)
            {
                List<string[]> users = Read();
                string[] u = Find(users, username);
                if (u == null || u[1] != oldPassword) return false;
                u[1] = newPassword;
                File.WriteAllLines(FilePath, users.Select(x => string.Join("\t", x)));
                return true;
            }
        }

        /// <summary>
        /// These three values are fixed whatever the configuration says, whereas
        /// SqlMembershipProvider reads them from its settings, with defaults of true, 7 and 1.
        /// </summary>
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override int MinRequiredPasswordLength { get { return 1; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }

        // Not called by the Account pages.
        public override string ApplicationName { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override bool RequiresUniqueEmail { get { throw new NotSupportedException(); } }
        public override string PasswordStrengthRegularExpression { get { throw new NotSupportedException(); } }
        public override MembershipUser GetUser(string username, bool userIsOnline) { throw new NotSupportedException(); }
        public override bool EnablePasswordRetrieval { get { throw new NotSupportedException(); } }
        public override bool EnablePasswordReset { get { throw new NotSupportedException(); } }
        public override int MaxInvalidPasswordAttempts { get { throw new NotSupportedException(); } }
        public override int PasswordAttemptWindow { get { throw new NotSupportedException(); } }
        public override MembershipPasswordFormat PasswordFormat { get { throw new NotSupportedException(); } }
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
    }
}
