/*
 * A serializable data holder for an article. Each property reads and writes its own private field,
 * with no checks or conversion. The int fields start at 0 and the strings at null until they are
 * set.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 文章信息
    /// </summary>
    [Serializable]
    public class MArticle
    {
        #region Model
        public MArticle()
        { }
        private int _ID;
        private string _Name;
        private int _Classid;
        private string _Content;
        private int _Flag;
        private int _Istj;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public int Classid
        {
            set { _Classid = value; }
            get { return _Classid; }
        }
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        public int Flag
        {
            set { _Flag = value; }
            get { return _Flag; }
        }
        public int Istj
        {
            set { _Istj = value; }
            get { return _Istj; }
        }
        #endregion Model
    }
}
