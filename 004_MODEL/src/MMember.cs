/*
 * A serializable data holder for a member account. It carries the login fields, contact details,
 * profile values, registration and login times, and a point total. Every property is a plain
 * pass-through to its own private field. Nothing is checked, trimmed or converted on the way in or
 * out, so whatever a caller stores is what later readers get back.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 会员信息
    /// </summary>
    [Serializable]
    public class MMember
    {
        #region Model
        public MMember()
        { }
        /// <summary>
        /// Id starts at 0 and stays 0 until a caller sets it. The class gives it no other meaning.
        /// </summary>
        private int _Id;
        private string _UserName;
        /// <summary>
        /// UserPwd, UserPwdQuestion and UserPwdPwd are held exactly as assigned. Because of
        /// [Serializable], binary serialization writes every private field, these included.
        /// </summary>
        private string _UserPwd;
        private int _Roleid;
        private string _Intro;
        private string _Logo;
        /// <summary>
        /// Like the other int fields here, it defaults to 0 when the member is built with the empty
        /// constructor.
        /// </summary>
        private int _UserState;
        private int _ClassId;
        private string _Mobile;
        private string _Email;
        private string _Address;
        private string _Phone;
        private string _Qq;
        private string _Msn;
        private int _Sex;
        /// <summary>
        /// BirthDay, Regtime and LastLogtime are non-nullable DateTime values. An instance where
        /// they were never set holds DateTime.MinValue in each, not null.
        /// </summary>
        private DateTime _BirthDay;
        private string _ZipCode;
        private string _Fax;
        /// <summary>
        /// The bool defaults to false. There is no third state for an unknown value.
        /// </summary>
        private bool _Oline;
        private DateTime _Regtime;
        private DateTime _LastLogtime;
        /// <summary>
        /// LastLoginIp is a free string. No address format is enforced here.
        /// </summary>
        private string _LastLoginIp;
        private int _Areid;
        private string _Name;
        private string _UserPwdQuestion;
        private string _UserPwdPwd;
        /// <summary>
        /// Point is a plain int. The setter puts no floor or ceiling on it, so a negative value is
        /// stored as given.
        /// </summary>
        private int _Point;
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        public string UserPwd
        {
            set { _UserPwd = value; }
            get { return _UserPwd; }
        }
        public int Roleid
        {
            set { _Roleid = value; }
            get { return _Roleid; }
        }
        public string Intro
        {
            set { _Intro = value; }
            get { return _Intro; }
        }
        public string Logo
        {
            set { _Logo = value; }
            get { return _Logo; }
        }
        public int UserState
        {
            set { _UserState = value; }
            get { return _UserState; }
        }
        public int ClassId
        {
            set { _ClassId = value; }
            get { return _ClassId; }
        }
        public string Mobile
        {
            set { _Mobile = value; }
            get { return _Mobile; }
        }
        public string Email
        {
            set { _Email = value; }
            get { return _Email; }
        }
        public string Address
        {
            set { _Address = value; }
            get { return _Address; }
        }
        public string Phone
        {
            set { _Phone = value; }
            get { return _Phone; }
        }
        public string Qq
        {
            set { _Qq = value; }
            get { return _Qq; }
        }
        public string Msn
        {
            set { _Msn = value; }
            get { return _Msn; }
        }
        public int Sex
        {
            set { _Sex = value; }
            get { return _Sex; }
        }
        public DateTime BirthDay
        {
            set { _BirthDay = value; }
            get { return _BirthDay; }
        }
        public string ZipCode
        {
            set { _ZipCode = value; }
            get { return _ZipCode; }
        }
        public string Fax
        {
            set { _Fax = value; }
            get { return _Fax; }
        }
        public bool Oline
        {
            set { _Oline = value; }
            get { return _Oline; }
        }
        public DateTime Regtime
        {
            set { _Regtime = value; }
            get { return _Regtime; }
        }
        public DateTime LastLogtime
        {
            set { _LastLogtime = value; }
            get { return _LastLogtime; }
        }
        public string LastLoginIp
        {
            set { _LastLoginIp = value; }
            get { return _LastLoginIp; }
        }
        public int Areid
        {
            set { _Areid = value; }
            get { return _Areid; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public string UserPwdQuestion
        {
            set { _UserPwdQuestion = value; }
            get { return _UserPwdQuestion; }
        }
        public string UserPwdPwd
        {
            set { _UserPwdPwd = value; }
            get { return _UserPwdPwd; }
        }
        public int Point
        {
            set { _Point = value; }
            get { return _Point; }
        }
        #endregion Model
    }
}
