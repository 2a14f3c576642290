/*
 * Maps a product id to a string code under its own int Id, as three plain properties without
 * checks.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 产品编号
    /// </summary>
    [Serializable]
    public class MproductidMore
    {
        #region Model
        public MproductidMore()
        { }
        private int _Id;
        /// <summary>
        /// The member is spelled PRoductId, so name-based mapping must match that casing.
        /// ProductGID is kept as text and never parsed.
        /// </summary>
        private int _PRoductId;
        private string _ProductGID;
        /// <summary>
        /// 产品编号
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        public int PRoductId
        {
            set { _PRoductId = value; }
            get { return _PRoductId; }
        }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductGID
        {
            set { _ProductGID = value; }
            get { return _ProductGID; }
        }
        #endregion
    }
}
