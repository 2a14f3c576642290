/*
 * Carries one advertisement record as plain properties, each reading and writing its own private
 * field with no checks or side effects. The [Serializable] mark lets field-based .NET serializers
 * write those private fields directly.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 广告信息
    /// </summary>
    [Serializable]
    public class MAD
    {
        #region Model
        public MAD()
        { }
        /// <summary>
        /// Fields stay at 0 or null until set, because the empty constructor assigns nothing.
        /// </summary>
        private int _Id;
        private string _Adname;
        private string _Adurl;
        private string _Adpic;
        private int _Flag;
        private string _Adtitle;
        /// <summary>
        /// 广告ID自动编号
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 广告名称
        /// </summary>
        public string Adname
        {
            set { _Adname = value; }
            get { return _Adname; }
        }
        /// <summary>
        /// 广告链接
        /// </summary>
        public string Adurl
        {
            set { _Adurl = value; }
            get { return _Adurl; }
        }
        /// <summary>
        /// 广告图片URL
        /// </summary>
        public string Adpic
        {
            set { _Adpic = value; }
            get { return _Adpic; }
        }
        /// <summary>
        /// 状态 1显示 2不显示
        /// </summary>
        public int Flag
        {
            // Any integer is stored here. Nothing in this class limits Flag to the two documented
            // values, so other numbers pass through unchanged.
            set { _Flag = value; }
            get { return _Flag; }
        }
        /// <summary>
        /// 广告的说明
        /// </summary>
        public string Adtitle
        {
            set { _Adtitle = value; }
            get { return _Adtitle; }
        }
        #endregion
    }
}
