/*
 * A serializable data holder for a site configuration entry. It has the same fields as MBrand plus
 * a Value string. Each property passes straight through to its private field, with no validation.
 * An unset MConfig therefore has Id 0 and null in each of its six string properties.
 */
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
        private string _Name;
        private string _Content;
        private string _Img_Logo;
        private string _Img_LogoB;
        private string _Intro;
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
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        public string Img_Logo
        {
            set { _Img_Logo = value; }
            get { return _Img_Logo; }
        }
        public string Img_LogoB
        {
            set { _Img_LogoB = value; }
            get { return _Img_LogoB; }
        }
        public string Intro
        {
            set { _Intro = value; }
            get { return _Intro; }
        }
        #endregion Model
    }
}
