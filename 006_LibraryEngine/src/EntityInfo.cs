/*
 * Keeps an entity's loose attributes as XML attributes on a single root element, and Attributes
 * exposes that element as an XML string for storage or transport. Plain get and set go through
 * XMLHelper on the root. The time-scoped pairs store a value under "<name>_Time_Val" and a tick
 * count under "<name>_Time". GetAttributeByTime and SetAttributeByTime give values that expire
 * after a span, and GetAttributeByToday and SetAttributeByToday give values that reset each
 * calendar day. On a new day GetAttributeByToday must run before SetAttributeByToday, since only
 * it stamps today's date.
 */
using System;
using System.Xml;
using Library.Utils;
using System.Runtime.Serialization;

namespace Library.Engine
{
    /// <summary> 
    /// 实体信息抽象类
    /// </summary>
    [DataContract]
    public class EntityInfo
    {
        /// <summary> 
        /// Attributes节点.
        /// </summary>
        private XmlNode _AttributesNode;
        /// <summary> 
        /// 构造函数.
        /// </summary>
        public EntityInfo() { }
        /// <summary> 
        /// Attributes节点.
        /// </summary>
        public XmlNode AttributesNode
        {
            get
            {
                // Created lazily, so an instance that was never given XML still has a root to read
                // and write attributes on.
                if (_AttributesNode == null)
                {
                    _AttributesNode = XMLHelper.CreateXmlDocument("Root").DocumentElement;
                }
                return _AttributesNode;
            }
            set { _AttributesNode = value; }
        }
        /// <summary> 
        /// Attributes属性.
        /// </summary>
        public string Attributes
        {
            // Returns the root's full markup, which the setter below accepts back.
            get { return AttributesNode.OuterXml; }
            set
            {
                XmlDocument xXmlDocument = XMLHelper.CreateXmlDocument("Root");
                // A null resolver keeps LoadXml from fetching external resources such as DTDs.
                xXmlDocument.XmlResolver = null;
                try
                {
                    xXmlDocument.LoadXml(value);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Parse errors are swallowed, and the root is taken from whatever the document
                    // holds after the attempt, so a bad string does not throw.
                    _AttributesNode = xXmlDocument.DocumentElement;
                }
            }
        }
        /// <summary> 
        /// 获取实体属性。
        /// </summary>
        /// <param name="strAttrName">属性名。[xml属性, 区分大小写]</param>
        public string GetAttribute(string strAttrName)
        {
            return XMLHelper.GetXmlAttr(this.AttributesNode, strAttrName);
        }
        /// <summary> 
        /// 设置实体属性。
        /// </summary>
        /// <param name="strAttrName">属性名。[xml属性, 区分大小写]</param>
        /// <param name="strAttrVal">属性值。</param>
        public void SetAttribute(string strAttrName, string strAttrVal)
        {
            XMLHelper.SetXmlAttr(AttributesNode, strAttrName, strAttrVal);
        }
        /// <summary> 
        /// 获取实体属性[根据时间合理性]。
        /// </summary>
        /// <param name="strAttrName">属性名。[xml属性, 区分大小写]</param>
        /// <param name="ts">检查时间间隔。[时间单位]</param>
        public string GetAttributeByTime(string strAttrName, TimeSpan ts)
        {
            string strAttriName = strAttrName + "_Time";
            string strAttriVal = strAttrName + "_Time_Val";
            DateTime t1 = IntUtil.ToSafeDateTime(GetAttribute(strAttriName));
            // Example: with ts of one hour and a stamp at 10:00, a call at 10:30 returns the
            // stored value and a call at 11:30 returns "0".
            if ((DateTime.Now - t1) <= ts) { return GetAttribute(strAttriVal); }
            else { return "0"; }
        }
        /// <summary> 
        /// 获取实体属性[仅当天有效]。
        /// </summary>
        /// <param name="strAttrName">属性名。[xml属性, 区分大小写]</param>
        public string GetAttributeByToday(string strAttrName)
        {
            string strAttriName = strAttrName + "_Time";
            string strAttriVal = strAttrName + "_Time_Val";
            DateTime dtTime = IntUtil.ToSafeDateTime(GetAttribute(strAttriName));
            DateTime dtToday = DateTime.Today;
            if (dtToday.Year == dtTime.Year && dtToday.Month == dtTime.Month && dtToday.Day == dtTime.Day)
            { return GetAttribute(strAttriVal); }
            else
            {
                // A stamp from another day counts as expired: the value is reset to "0" and the
                // stamp moved to today's midnight, which is what lets SetAttributeByToday write
                // later today.
                SetAttribute(strAttriVal, "0");
                SetAttribute(strAttriName, dtToday.Ticks.ToString());
            }
            return "0";
        }
        /// <summary> 
        /// 设置实体属性。[仅对当天有效]
        /// </summary>
        /// <param name="strAttrName">属性名。[xml属性, 区分大小写]</param>
        /// <param name="strAttrVal">属性值。</param>
        public void SetAttributeByToday(string strAttrName, string strAttrVal)
        {
            string strAttriName = strAttrName + "_Time";
            string strAttriVal = strAttrName + "_Time_Val";
            DateTime dtTime = IntUtil.ToSafeDateTime(GetAttribute(strAttriName), DateTime.MinValue);
            DateTime dtToday = DateTime.Today;
            // Writes only when the stamp is already today; otherwise the call does nothing and the
            // value is not stored.
            if (dtToday.Year == dtTime.Year && dtToday.Month == dtTime.Month && dtToday.Day == dtTime.Day)
            {
                SetAttribute(strAttriVal, strAttrVal);
                SetAttribute(strAttriName, dtToday.Ticks.ToString());
            }
        }
        /// <summary> 
        /// 设置实体属性。[仅对 x 段时间内有效]
        /// </summary>
        /// <param name="strAttrName">属性名。[xml属性, 区分大小写]</param>
        /// <param name="strAttrVal">属性值。</param>
        public void SetAttributeByTime(string strAttrName, string strAttrVal)
        {
            string strAttriName = strAttrName + "_Time";
            string strAttriVal = strAttrName + "_Time_Val";
            SetAttribute(strAttriVal, strAttrVal);
            // Stamps the current time so GetAttributeByTime can measure the age of this value.
            SetAttribute(strAttriName, DateTime.Now.Ticks.ToString());
        }
        /// <summary> 
        /// 获取XmlNode。
        /// </summary>
        /// <param name="strPath">XmlNode路径。[xml路径]</param>
        protected XmlNode GetAttrXmlNode(string strPath)
        {
            // The XPath is evaluated relative to the root element, and the result is null when
            // nothing matches.
            return AttributesNode.SelectSingleNode(strPath);
        }
        /// <summary> 
        /// 获取XmlNodeList。
        /// </summary>
        /// <param name="strPath">XmlNode路径。[xml路径]</param>
        protected XmlNodeList GetAttrXmlNodeList(string strPath)
        {
            return AttributesNode.SelectNodes(strPath);
        }
        /// <summary> 
        /// 移除XmlNode。
        /// </summary>
        /// <param name="strPath">XmlNode路径。[xml路径]</param>
        public void RemoveAttrXmlNode(string strPath)
        {
            XmlNode xn = GetAttrXmlNode(strPath);
            if (xn != null)
            {
                // RemoveChild only removes a direct child of the root; a path that matches a
                // deeper node makes it throw.
                AttributesNode.RemoveChild(xn);
            }
        }
        /// <summary> 
        /// 转为安全的String。
        /// </summary>
        /// <param name="val">原数据。</param>
        protected string ToSafeString(object val)
        {
            // Null becomes an empty string; anything else uses its own ToString.
            if (val == null) { return ""; }
            return val.ToString();
        }
    }
}
