/*
 * Data-contract wrapper holding one string-keyed dictionary of values; CreateParam returns a new
 * instance whose ParamList starts empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Library.Engine
{
    /// <summary>
    /// 输入/输出参数封装类
    /// </summary>
    [DataContract]
    public class Param
    {
        [DataMember]
        public Dictionary<string, object> ParamList = new Dictionary<string, object>();

        /// <summary>
        /// 创建参数对象
        /// </summary>
        /// <returns></returns>
        public static Param CreateParam()
        {
            return new Param();
        }
    }
}
