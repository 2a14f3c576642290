/*
 * Carries one product's catalogue data: name, category id, price, state, stock, brand id, image
 * paths, texts, publish time, click and buy counters, publisher id, reward points and static page
 * settings. Every property is a direct get/set over a private field with no validation. Counts can
 * therefore go negative and paths may be null unless the caller prevents it.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 产品信息
    /// </summary>
    [Serializable]
    public class MProduct
    {
        #region Model
        public MProduct()
        { }
        private int _Id;
        private string _ProductName;
        private int _Classid;
        /// <summary>
        /// decimal keeps the price exact, and it stays 0 until assigned.
        /// </summary>
        private decimal _Price;
        private int _State;
        /// <summary>
        /// Stock is a plain int. This class never decrements it on a sale or keeps it at or above
        /// zero.
        /// </summary>
        private int _Stock;
        private int _Brand;
        private string _Img_Logo;
        /// <summary>
        /// Image fields hold path text only; no file or URL check is made.
        /// </summary>
        private string _Img_Big;
        private string _Intro;
        private string _Content;
        /// <summary>
        /// AddDate stays at DateTime.MinValue when it is never assigned.
        /// </summary>
        private DateTime _AddDate;
        /// <summary>
        /// The counters change only when assigned, because the class never increments them.
        /// </summary>
        private int _ClickCount;
        private int _BuyCount;
        /// <summary>
        /// _UserName is an int, so it holds a numeric publisher key rather than a name string.
        /// </summary>
        private int _UserName;
        /// <summary>
        /// Point is a decimal here but an int in MOrder and MorderMore. Copying it there needs an
        /// explicit cast that truncates, for example (int)2.7m gives 2.
        /// </summary>
        private decimal _Point;
        /// <summary>
        /// IsHtml and Url are set independently, so nothing ties a true IsHtml to a non-null Url.
        /// </summary>
        private bool _IsHtml;
        private string _Url;
        private string _IntroMore;
        /// <summary>
        /// 产品序列号
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            set { _ProductName = value; }
            get { return _ProductName; }
        }
        /// <summary>
        /// 所属分类
        /// </summary>
        public int Classid
        {
            set { _Classid = value; }
            get { return _Classid; }
        }
        /// <summary>
        /// 产品价格
        /// </summary>
        public decimal Price
        {
            set { _Price = value; }
            get { return _Price; }
        }
        /// <summary>
        /// 产品状态
        /// </summary>
        public int State
        {
            set { _State = value; }
            get { return _State; }
        }
        /// <summary>
        /// 产品库存
        /// </summary>
        public int Stock
        {
            set { _Stock = value; }
            get { return _Stock; }
        }
        /// <summary>
        /// 产品品牌
        /// </summary>
        public int Brand
        {
            set { _Brand = value; }
            get { return _Brand; }
        }
        /// <summary>
        /// 产品小图URL
        /// </summary>
        public string Img_Logo
        {
            set { _Img_Logo = value; }
            get { return _Img_Logo; }
        }
        /// <summary>
        /// 产品大图URL
        /// </summary>
        public string Img_Big
        {
            set { _Img_Big = value; }
            get { return _Img_Big; }
        }
        /// <summary>
        /// 产品简介
        /// </summary>
        public string Intro
        {
            set { _Intro = value; }
            get { return _Intro; }
        }
        /// <summary>
        /// 产品详细
        /// </summary>
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime AddDate
        {
            set { _AddDate = value; }
            get { return _AddDate; }
        }
        /// <summary>
        /// 产品点击次数
        /// </summary>
        public int ClickCount
        {
            set { _ClickCount = value; }
            get { return _ClickCount; }
        }
        /// <summary>
        /// 产品购买次数
        /// </summary>
        public int BuyCount
        {
            set { _BuyCount = value; }
            get { return _BuyCount; }
        }
        /// <summary>
        /// 发布人
        /// </summary>
        public int UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        /// <summary>
        /// 购买赠送积分
        /// </summary>
        public decimal Point
        {
            set { _Point = value; }
            get { return _Point; }
        }
        /// <summary>
        /// 是否生成为静态页面
        /// </summary>
        public bool IsHtml
        {
            set { _IsHtml = value; }
            get { return _IsHtml; }
        }
        /// <summary>
        /// 产品静态页面URL
        /// </summary>
        public string Url
        {
            set { _Url = value; }
            get { return _Url; }
        }
        /// <summary>
        /// 简介
        /// </summary>
        public string IntroMore
        {
            set { _IntroMore = value; }
            get { return _IntroMore; }
        }
        #endregion
    }
}
