/*
 * Holds the logged-in user's account fields plus a Powers string and remarks as plain properties
 * with no logic. There is no constructor, so every member starts at null or 0.
 */
using System;

namespace MODEL
{

    /// <summary>
    /// 当前登陆者
    /// </summary>
    [Serializable]
    public class MMUser
    {

        private string _userid;
        private string _username;
        private string _userpwd;
        /// <summary>
        /// userState is an int, while MAdmin.UserState is a string, so copying between the two
        /// needs a conversion, for example "1" to 1.
        /// </summary>
        private int _userstate;
        private int _roleid;
        /// <summary>
        /// Powers is an opaque string here; this class never parses or splits it.
        /// </summary>
        private string _powers;
        private string _Remarks;
        /// <summary>
        /// 权限
        /// </summary>
        public string Powers
        {
            get
            {
                return _powers;
            }
            set
            {
                _powers = value;
            }
        }
        /// <summary>
        /// 登录账户
        /// </summary>
        public string userid
        {
            // Property names mix lower camel case (userid, userName, userPwd, userState, roleid)
            // with Pascal case (Powers, Remarks), so binding by name must use these exact
            // spellings.
            set { _userid = value; }
            get { return _userid; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string userName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string userPwd
        {
            set { _userpwd = value; }
            get { return _userpwd; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int userState
        {
            set { _userstate = value; }
            get { return _userstate; }
        }

        /// <summary>
        /// 权限编号
        /// </summary>
        public int roleid
        {
            set
            {
                _roleid = value;
            }
            get
            {
                return _roleid;
            }
        }
     


        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { _Remarks = value; }
            get { return _Remarks; }
        }

    }
}
