/*
 * Serializes and deserializes data-contract types as UTF-8 JSON through
 * DataContractJsonSerializer, with typeof(T) as the contract, so the static type passed in decides
 * which members are written.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace Library.Engine
{
    public class JsonHelper
    {
        public static string ToJSON<T>(T t)
        {
            DataContractJsonSerializer s = new DataContractJsonSerializer(typeof(T));
            MemoryStream stream = new MemoryStream();
            s.WriteObject(stream, t);
            string jsonString = UTF8Encoding.UTF8.GetString(stream.ToArray());

            // Any carriage-return and line-feed pair in the serialized text is replaced with
            // "<br/>" before returning.
            System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(@"\r\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
            if (regex1.IsMatch(jsonString))
            {
                jsonString = regex1.Replace(jsonString, "<br/>");
            }
            stream.Close();
            return jsonString;
        }
        public static T FromJSON<T>(string jsonString)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            // A null string makes GetBytes throw, and malformed JSON makes ReadObject throw;
            // neither is caught here.
            MemoryStream memoryStream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(jsonString));
            T jsonObject = (T)serializer.ReadObject(memoryStream);
            return jsonObject;
        }
    }
}
