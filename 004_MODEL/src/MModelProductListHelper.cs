/*
 * Bundles a product id with a buy count, size and colour text, and an optional full MProduct for
 * product detail queries. It has no logic of its own.
 */
using System;

namespace MODEL
{
    /// <summary>
    /// 详细产品里查询的模型辅助类
    /// </summary>
    [Serializable]
    public class MModelProductListHelper
    {
        private int _Priductid;

        /// <summary>
        /// 产品编号
        /// </summary>
        public int Priductid
        {
            get { return _Priductid; }
            set { _Priductid = value; }
        }

        /// <summary>
        /// CountBuy starts at 0 and is only a stored number; nothing here increments it.
        /// </summary>
        private int _CountBuy;


        /// <summary>
        /// 客户累计产品购买次数
        /// </summary>
        public int CountBuy
        {
            get { return _CountBuy; }
            set { _CountBuy = value; }
        }

        private string _Cima;

        /// <summary>
        /// 产品尺码
        /// </summary>
        public string Cima
        {
            get { return _Cima; }
            set { _Cima = value; }
        }

        private string _yanse;

        /// <summary>
        /// 产品颜色
        /// </summary>
        public string Yanse
        {
            get { return _yanse; }
            set { _yanse = value; }
        }

        /// <summary>
        /// Holds a reference to an MProduct that is null until set. The getter returns that same
        /// object, so edits made through it change the shared instance.
        /// </summary>
        private MProduct _model_product;

        /// <summary>
        /// 产品模型
        /// </summary>
        public MProduct Model_product
        {
            get { return _model_product; }
            set { _model_product = value; }
        }
    }
}
