/*
 * Data-contract record of one alert, with a numeric id, a title and a text, that
 * ActionInfo.AddAlert builds and appends.
 */
using System;
using System.Runtime.Serialization;

namespace Library.Engine
{
    /// <summary>
    /// 警告信息
    /// </summary>
    [DataContract]
    public class AlertInfo : IDisposable
    {
        [DataMember]
        public int AlertId;
        [DataMember]
        public string Title;
        [DataMember]
        public string Context;

        public void Dispose()
        {
        }
    }
}
