/*
 * Runs member procedures on the ZenderenConfig.ConnectionStringDE connection: Login checks
 * credentials through USP_CheckUser and Create registers a member through CreateUser. Both fill a
 * parameter array, call the procedure once, and turn a SqlException into a plain result, false or
 * an empty string, instead of passing it to the caller.
 */
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    public class DMember : IDAL.IMember
    {
        /// <summary>
        /// 验证登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userpwd"></param>
        /// <param name="loginip"></param>
        /// <returns></returns>
        public bool Login(string username, string userpwd, string loginip)
        {
            // False covers both a failed match and a SqlException, so the caller cannot tell them
            // apart from the result.
            bool flag = false;
            SqlParameter[] prams =
            {
                new SqlParameter("@username",SqlDbType.VarChar,100),
                new SqlParameter("@userpwd",SqlDbType.VarChar,100),
                new SqlParameter("@loginip",SqlDbType.VarChar,100)
            };
            prams[0].Value = username;
            prams[1].Value = userpwd;
            prams[2].Value = loginip;

            try
            {
                DataSet data = Library.SqlProvider.SqlServer.Instance.ExecuteDataset(COMM.ZenderenConfig.ConnectionStringDE,
                    CommandType.StoredProcedure, "USP_CheckUser",
                    prams);
                // A login counts as valid when the first result table has at least one row; the
                // row's content is not read. Checking the table count first gives false instead of
                // throwing when the procedure returns no table.
                if (data.Tables.Count>0 && data.Tables[0].Rows.Count>0)
                {
                    flag = true;
                }
            }
            catch (SqlException ex)
            {

            }
            return flag;

        }
        /// <summary>
        /// 注册会员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string Create(MODEL.MMember model)
        {
            // Holds the @retvalue text from CreateUser, or stays empty when the call raises a
            // SqlException.
            string retValue = string.Empty;
            // The trailing numbers are the array indexes used in the assignments below; adding or
            // reordering a parameter means shifting every later index, including the output
            // parameter at 22.
            SqlParameter[] prams =
            {
                new SqlParameter("@UserName",SqlDbType.VarChar,100),//0
                new SqlParameter("@UserPwd",SqlDbType.VarChar,100),//1
                new SqlParameter("@Roleid",SqlDbType.Int),//2
                new SqlParameter("@Intro",SqlDbType.VarChar,1000),//3
                new SqlParameter("@logo",SqlDbType.VarChar,50),//4
                new SqlParameter("@UserState",SqlDbType.Int),//5
                new SqlParameter("@Classid",SqlDbType.Int),//6  
                new SqlParameter("@Mobile",SqlDbType.VarChar,100),//7
                new SqlParameter("@Email",SqlDbType.VarChar,200),//8
                new SqlParameter("@Address",SqlDbType.VarChar,200),//9
                new SqlParameter("@Phone",SqlDbType.VarChar,100),//10
                new SqlParameter("@QQ",SqlDbType.VarChar,50),//11
                new SqlParameter("@Msn",SqlDbType.VarChar,50),//12
                new SqlParameter("@Sex",SqlDbType.Int),//13
                new SqlParameter("@BirthDay",SqlDbType.DateTime),//14
                new SqlParameter("@ZipCode",SqlDbType.VarChar,50),//15
                new SqlParameter("@Fax",SqlDbType.VarChar,50),//16
                new SqlParameter("@Oline",SqlDbType.Bit),//17
                new SqlParameter("@Regtime",SqlDbType.DateTime),//18
                new SqlParameter("@LastLogintime",SqlDbType.DateTime),//19
                new SqlParameter("@LastLoginIp",SqlDbType.VarChar,50),//20
                new SqlParameter("@Areid",SqlDbType.Int),//21
                new SqlParameter("@retvalue",SqlDbType.VarChar,100)//22
            };
            prams[0].Value = model.UserName;
            prams[1].Value = model.UserPwd;
            prams[2].Value = model.Roleid;
            prams[3].Value = model.Intro;
            prams[4].Value = model.Logo;
            prams[5].Value = model.UserState;
            prams[6].Value = model.ClassId;
            prams[7].Value = model.Mobile;
            prams[8].Value = model.Email;
            prams[9].Value = model.Address;
            prams[10].Value = model.Phone;
            prams[11].Value = model.Qq;
            prams[12].Value = model.Msn;
            prams[13].Value = model.Sex;
            // DateTime.MinValue is treated as no birthday and sent as SQL NULL, any other value as
            // is; the cast to object gives both branches of the conditional one type.
            prams[14].Value = model.BirthDay == System.DateTime.MinValue ? (object)System.DBNull.Value : model.BirthDay;
            prams[15].Value = model.ZipCode;
            prams[16].Value = model.Fax;
            prams[17].Value = model.Oline;
            // Registration time and last login time both come from the local clock of the machine
            // running this code, not from the model.
            prams[18].Value = System.DateTime.Now;
            prams[19].Value = System.DateTime.Now;
            prams[20].Value = model.LastLoginIp;
            prams[21].Value = model.Areid;
            prams[22].Direction = ParameterDirection.Output;

            try
            {
                Library.SqlProvider.SqlServer.Instance.ExecuteNonQuery(COMM.ZenderenConfig.ConnectionStringDE,
                    CommandType.StoredProcedure, "CreateUser", prams);
                // @retvalue is a VarChar output, so the procedure's text is returned unchanged.
                retValue = prams[22].Value.ToString();
            }
            catch (SqlException ex)
            {
                
            }
            return retValue;
        }
    }
}
