/*
 * Carries one back-office account record as plain properties over private fields, with no
 * validation or other logic. It is marked for field-based serialization.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// Field-based serializers write the private fields, so renaming one changes the serialized
    /// shape.
    /// </summary>
    [Serializable]
    public class MAdmin
    {
        #region Model
        public MAdmin()
        { }
        private int _Id;
        private string _Userid;
        private string _UserName;
        /// <summary>
        /// State is kept as a string, so the documented 1 and 2 are held as text and any other text
        /// is accepted too.
        /// </summary>
        private string _UserState;
        private int _RoleId;
        private string _UserPwd;
        /// <summary>
        /// 编号
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 登录账户
        /// </summary>
        public string Userid
        {
            set { _Userid = value; }
            get { return _Userid; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        /// <summary>
        /// 状态  1正常  2锁定
        /// </summary>
        public string UserState
        {
            set { _UserState = value; }
            get { return _UserState; }
        }
        /// <summary>
        /// 权限编号
        /// </summary>
        public int RoleId
        {
            set { _RoleId = value; }
            get { return _RoleId; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string UserPwd
        {
            // The value is stored and returned exactly as given; this class does not transform it.
            set { _UserPwd = value; }
            get { return _UserPwd; }
        }
        #endregion
    }
}
