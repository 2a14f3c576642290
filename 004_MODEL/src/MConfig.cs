using System;

namespace MODEL
{
    /// <summary>
    /// 网站配置
    /// </summary>
    [Serializable]
    public class MConfig
    {
        #region Model
        public MConfig()
        { }
        private int _Id;
        private string _Value;
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        public string Value
        {
            set { _Value = value; }
            get { return _Value; }
        }
        #endregion Model
    }
}
