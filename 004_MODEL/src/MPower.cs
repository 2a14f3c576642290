/*
 * Links one permission entry to a module id and an operation type, as three plain int properties
 * with no checks.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 权限管理
    /// </summary>
    [Serializable]
    public class MPower
    {
        #region Model
        public MPower()
        { }
        private int _Id;
        private int _Classid;
        private int _Type;
        /// <summary>
        /// 权限ID
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 模块ID
        /// </summary>
        public int Classid
        {
            set { _Classid = value; }
            get { return _Classid; }
        }
        /// <summary>
        /// 类型 1新增  2修改  3刪除 
        /// </summary>
        public int Type
        {
            // Type is a bare int, so values outside the documented 1 to 3 are stored unchanged.
            set { _Type = value; }
            get { return _Type; }
        }
        #endregion
    }
}
