/*
 * Carries one request and its reply as a data contract: ActionType and Param travel in, and
 * handlers add callback entries and alerts before ToJSON echoes the whole object back. CallBack
 * and AlertInfoList create their collections on first read, so callers can add to them even when
 * deserialization left them unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Library.Engine
{
    /// <summary>
    /// Action信息
    /// </summary>
    [DataContract]
    public class ActionInfo : IDisposable
    {
        /// <summary>
        /// Action类型。决定数据流传输与处理方式。
        /// </summary>
        [DataMember]
        public string ActionType;
        /// <summary>
        /// Action参数。
        /// 
        /// 注意：通过此对象传递的参数将自动序列化变成JSON字符串。
        /// 如果业务逻辑由server实现，那么编程时候请特别注意：
        /// server与client之间的参数序列化/反序列化的对等性。通常要求自定义的参数类型定义类
        /// 的默认构造函数是公有的。
        /// </summary>
        [DataMember]
        public Dictionary<string, object> Param = new Dictionary<string, object>();
        private Dictionary<string, string> _CallBack;
        private List<AlertInfo> _AlertInfoList;
        /// <summary>
        /// 回调参数
        /// </summary>
        [DataMember]
        public Dictionary<string, string> CallBack
        {
            // DataContract deserialization runs no constructors or field initializers, so the
            // backing field may be null here; the getter fills it on first access.
            get { if (_CallBack == null) { _CallBack = new Dictionary<string, string>(); } return _CallBack; }
            set { _CallBack = value; }
        }
        [DataMember]
        public List<AlertInfo> AlertInfoList
        {
            get { if (_AlertInfoList == null) { _AlertInfoList = new List<AlertInfo>(); } return _AlertInfoList; }
            set { _AlertInfoList = value; }
        }
        /// <summary>
        /// ActionInfo的JSON字符串
        /// </summary>
        /// <returns></returns>
        public string ToJSON()
        {
            return JsonHelper.ToJSON<ActionInfo>(this);
        }
        /// <summary>
        /// 获取输入参数
        /// </summary>
        /// <param name="strKey">键。[区分大小写]</param>
        /// <returns></returns>
        public object GetParam(string strKey)
        {
            // Returns null both for a missing key and for a key stored with a null value; a null
            // key makes ContainsKey throw.
            if (Param.ContainsKey(strKey))
            {
                return Param[strKey];
            }
            return null;
        }
        /// <summary>
        /// 添加回调参数
        /// </summary>
        /// <param name="mKey">回调参数名称。</param>
        /// <param name="mValueJSON">回调参数值：JSON格式。</param>
        public void AddCallBackParam(string mKey, string mValueJSON)
        {
            // The first value for a key wins; a later call with the same key is ignored rather
            // than overwriting it.
            if (!CallBack.ContainsKey(mKey))
            {
                CallBack.Add(mKey, mValueJSON);
            }
        }
        public void AddAlert(int mAlertId, string mTitle, string mContext)
        {
            AlertInfo a = new AlertInfo();
            a.AlertId = mAlertId;
            a.Title = mTitle;
            a.Context = mContext;
            // Alerts are appended in call order, with no check for repeated ids.
            AlertInfoList.Add(a);
        }

        public void Dispose()
        {
        }
    }
}
