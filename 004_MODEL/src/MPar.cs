/*
 * A serializable data holder for a payment method. It has a name, account user name, password, key
 * and extra key strings, an intro and an on/off flag. Each property wraps its field directly. With
 * [Serializable], every one of these private fields, PayPass and PayKey included, goes into a
 * binary-serialized copy. A new instance has Id 0, Flag false and null strings.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 支付方式
    /// </summary>
    [Serializable]
    public class MPar
    {
        #region Model
        public MPar()
        { }
        private int _Id;
        private string _Name;
        private string _PayUserName;
        private string _PayPass;
        private string _PayKey;
        private string _PayKeyMore;
        private string _Intro;
        private bool _Flag;
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public string PayUserName
        {
            set { _PayUserName = value; }
            get { return _PayUserName; }
        }
        public string PayPass
        {
            set { _PayPass = value; }
            get { return _PayPass; }
        }
        public string PayKey
        {
            set { _PayKey = value; }
            get { return _PayKey; }
        }
        public string PayKeyMore
        {
            set { _PayKeyMore = value; }
            get { return _PayKeyMore; }
        }
        public string Intro
        {
            set { _Intro = value; }
            get { return _Intro; }
        }
        public bool Flag
        {
            set { _Flag = value; }
            get { return _Flag; }
        }
        #endregion Model
    }
}
