/*
 * Pairs a product id with an attribute name id and its string value, as plain properties without
 * checks.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 产品详细
    /// </summary>
    [Serializable]
    public class MProductMore
    {
        #region Model
        public MProductMore()
        { }
        private int _Id;
        private int _ProductId;
        /// <summary>
        /// MoreNameId is an int key, not the name text. MoreValue is always a string, so a reader
        /// must parse any numbers it holds, for example "42" to 42.
        /// </summary>
        private int _MoreNameId;
        private string _MoreValue;
        /// <summary>
        /// 自增ID
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        public int ProductId
        {
            set { _ProductId = value; }
            get { return _ProductId; }
        }
        /// <summary>
        /// 主要内容
        /// </summary>
        public int MoreNameId
        {
            set { _MoreNameId = value; }
            get { return _MoreNameId; }
        }
        /// <summary>
        /// 参数值
        /// </summary>
        public string MoreValue
        {
            set { _MoreValue = value; }
            get { return _MoreValue; }
        }
        #endregion
    }
}
