/*
 * A serializable data holder for a delivery method, with an id, a name, a decimal price, an intro
 * and a bool flag. It has plain pass-through properties, so a new instance has Price 0 and Flag
 * false.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 配送方式
    /// </summary>
    [Serializable]
    public class MEms
    {
        #region Model
        public MEms()
        { }
        private int _Id;
        private string _Name;
        private decimal _Price;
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
        public decimal Price
        {
            set { _Price = value; }
            get { return _Price; }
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
