/*
 * Describes one product category node in a tree. ParentId, RootId and Depth place it in the
 * hierarchy, OrderId gives its sort position and Child its count of subcategories. All members are
 * plain get/set properties with no checks, so nothing here keeps these tree values consistent with
 * each other.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 产品分类
    /// </summary>
    [Serializable]
    public class MClassInfo
    {
        #region Model
        public MClassInfo()
        { }
        /// <summary>
        /// All int fields start at 0 and the strings at null until assigned.
        /// </summary>
        private int _ID;
        private string _ClassName;
        private int _ParentId;
        private int _Depth;
        private int _RootId;
        private int _OrderId;

        private string _Readme;
        private int _Child;
        private string _Intro;
        /// <summary>
        /// 自增ID
        /// </summary>
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string ClassName
        {
            set { _ClassName = value; }
            get { return _ClassName; }
        }

        /// <summary>
        /// 父节点编号
        /// </summary>
        public int ParentId
        {
            // The value is stored as given; nothing checks that the parent exists or that it
            // differs from ID.
            set { _ParentId = value; }
            get { return _ParentId; }
        }
        /// <summary>
        /// 类别级别
        /// </summary>
        public int Depth
        {
            // Depth is not derived from ParentId here, so it must be set together with ParentId
            // and RootId.
            set { _Depth = value; }
            get { return _Depth; }
        }
        /// <summary>
        /// 根节点编号
        /// </summary>
        public int RootId
        {
            set { _RootId = value; }
            get { return _RootId; }
        }
        /// <summary>
        /// 排序编号
        /// </summary>
        public int OrderId
        {
            set { _OrderId = value; }
            get { return _OrderId; }
        }
      
        /// <summary>
        /// 备注
        /// </summary>
        public string Readme
        {
            set { _Readme = value; }
            get { return _Readme; }
        }
        /// <summary>
        /// 子类数量
        /// </summary>
        public int Child
        {
            // Child is a stored count, not computed from other objects, so it changes only when
            // assigned.
            set { _Child = value; }
            get { return _Child; }
        }
        /// <summary>
        /// 类别简介
        /// </summary>
        public string Intro
        {
            set { _Intro = value; }
            get { return _Intro; }
        }
        #endregion
    }
}
