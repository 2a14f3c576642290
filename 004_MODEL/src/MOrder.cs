/*
 * Represents one order header: identity and order number, buyer id, time, status, price and
 * points, payment type, recipient contact details, and shipping type, status, number, notes and
 * fee. Each property reads or writes its own private field without checks or conversions, so the
 * class only carries values. Being [Serializable], its private fields are what field-based
 * serializers write.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 订单管理
    /// </summary>
    [Serializable]
    public class MOrder
    {
        #region Model
        public MOrder()
        { }
        private int _Id;
        private string _OrderNum;
        /// <summary>
        /// This holds an int, so callers store a numeric user key here, not text.
        /// </summary>
        private int _Userid;
        /// <summary>
        /// An unset order time stays at DateTime.MinValue, not the current time.
        /// </summary>
        private DateTime _OrderTime;
        private int _State;
        /// <summary>
        /// decimal keeps currency amounts exact, and Price stays 0 until assigned.
        /// </summary>
        private decimal _Price;
        /// <summary>
        /// Point is an int here while MProduct.Point is a decimal, so carrying product points into
        /// an order needs a cast that drops any fraction, for example 2.7m becomes 2.
        /// </summary>
        private int _Point;
        private int _Paytype;
        private string _RecName;
        private string _RecAddress;
        /// <summary>
        /// Zip, phone and mobile are strings, so leading zeros and symbols are kept exactly as
        /// entered.
        /// </summary>
        private string _RecZip;
        private string _RecTel;
        private string _RecMobile;
        private int _RecArieid;
        private string _Intro;
        /// <summary>
        /// EmsType and EmsState accept any int; only 1 and 2 are described for the type, and no
        /// enum or range check exists.
        /// </summary>
        private int _EmsType;
        private int _EmsState;
        private string _EmsNo;
        private string _EmsIntro;
        private string _EmsInfo;
        private string _PayInfo;
        /// <summary>
        /// EmsPrice is a string while Price is a decimal, so adding the shipping fee to the order
        /// price needs parsing first, for example "12.50" to 12.50m and then 100m + 12.50m =
        /// 112.50m.
        /// </summary>
        private string _EmsPrice;
        /// <summary>
        /// 订单编号，自动增长
        /// </summary>
        public int Id
        {
            set { _Id = value; }
            get { return _Id; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNum
        {
            set { _OrderNum = value; }
            get { return _OrderNum; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public int Userid
        {
            set { _Userid = value; }
            get { return _Userid; }
        }
        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime OrderTime
        {
            set { _OrderTime = value; }
            get { return _OrderTime; }
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        public int State
        {
            // State is a bare int, and no enum or check limits which values it may hold.
            set { _State = value; }
            get { return _State; }
        }
        /// <summary>
        /// 订单价格
        /// </summary>
        public decimal Price
        {
            set { _Price = value; }
            get { return _Price; }
        }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public int Point
        {
            set { _Point = value; }
            get { return _Point; }
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int Paytype
        {
            set { _Paytype = value; }
            get { return _Paytype; }
        }
        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string RecName
        {
            set { _RecName = value; }
            get { return _RecName; }
        }
        /// <summary>
        /// 收货人地址
        /// </summary>
        public string RecAddress
        {
            set { _RecAddress = value; }
            get { return _RecAddress; }
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string RecZip
        {
            set { _RecZip = value; }
            get { return _RecZip; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string RecTel
        {
            set { _RecTel = value; }
            get { return _RecTel; }
        }
        /// <summary>
        /// 联系手机
        /// </summary>
        public string RecMobile
        {
            set { _RecMobile = value; }
            get { return _RecMobile; }
        }
        /// <summary>
        /// 地区
        /// </summary>
        public int RecArieid
        {
            set { _RecArieid = value; }
            get { return _RecArieid; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Intro
        {
            set { _Intro = value; }
            get { return _Intro; }
        }
        /// <summary>
        /// 物流方式 1 邮政 2 专快物流
        /// </summary>
        public int EmsType
        {
            set { _EmsType = value; }
            get { return _EmsType; }
        }
        /// <summary>
        /// 物流状态
        /// </summary>
        public int EmsState
        {
            set { _EmsState = value; }
            get { return _EmsState; }
        }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string EmsNo
        {
            set { _EmsNo = value; }
            get { return _EmsNo; }
        }
        /// <summary>
        /// 物流备注
        /// </summary>
        public string EmsIntro
        {
            set { _EmsIntro = value; }
            get { return _EmsIntro; }
        }
        /// <summary>
        /// 物流信息
        /// </summary>
        public string EmsInfo
        {
            set { _EmsInfo = value; }
            get { return _EmsInfo; }
        }
        /// <summary>
        /// 支付信息
        /// </summary>
        public string PayInfo
        {
            set { _PayInfo = value; }
            get { return _PayInfo; }
        }
        /// <summary>
        /// 运费
        /// </summary>
        public string EmsPrice
        {
            set { _EmsPrice = value; }
            get { return _EmsPrice; }
        }
        #endregion
    }
}
