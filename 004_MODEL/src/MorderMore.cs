/*
 * Represents one order line: order and product ids, a time, a SessionId, price, quantity, points,
 * and product text and parameter fields. It has only plain properties, so any line total must be
 * computed by the caller, for example Price 19.90m times Count 3 gives 59.70m.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 订单详细
    /// </summary>
    [Serializable]
    public class MorderMore
    {
        #region Model
        public MorderMore()
        { }
        private int _Id;
        /// <summary>
        /// OrderId is an int, so it can match MOrder.Id but not the string MOrder.OrderNum. It
        /// stays 0 when unset.
        /// </summary>
        private int _OrderId;
        private int _Productid;
        /// <summary>
        /// The field and property keep the spelling OrderTiem, so name-based mapping must use it as
        /// written.
        /// </summary>
        private DateTime _OrderTiem;
        /// <summary>
        /// SessionId and OrderId are independent, so a line can carry either one without the other.
        /// </summary>
        private string _SessionId;
        private decimal _Price;
        /// <summary>
        /// Count accepts zero or negative values, because nothing here checks it.
        /// </summary>
        private int _Count;
        private string _Intro;
        /// <summary>
        /// Point is an int here, unlike the decimal MProduct.Point.
        /// </summary>
        private int _Point;
        private string _Content;
        /// <summary>
        /// ProductMoreInfo is free text, and its layout is not defined in this class.
        /// </summary>
        private string _ProductMoreInfo;
        /// <summary>
        /// 订单详细编号
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public int OrderId
        {
            set { _OrderId = value; }
            get { return _OrderId; }
        }
        /// <summary>
        /// 产品编号
        /// </summary>
        public int Productid
        {
            set { _Productid = value; }
            get { return _Productid; }
        }
        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime OrderTiem
        {
            set { _OrderTiem = value; }
            get { return _OrderTiem; }
        }
        /// <summary>
        /// SessionID
        /// </summary>
        public string SessionId
        {
            set { _SessionId = value; }
            get { return _SessionId; }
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
        /// 购买数量
        /// </summary>
        public int Count
        {
            set { _Count = value; }
            get { return _Count; }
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
        /// 产品积分
        /// </summary>
        public int Point
        {
            set { _Point = value; }
            get { return _Point; }
        }
        /// <summary>
        /// 产品内容
        /// </summary>
        public string Content
        {
            set { _Content = value; }
            get { return _Content; }
        }
        /// <summary>
        /// 产品详细参数
        /// </summary>
        public string ProductMoreInfo
        {
            set { _ProductMoreInfo = value; }
            get { return _ProductMoreInfo; }
        }
        #endregion
    }
}
