using System;
using System.Text;

namespace BLL
{
    /// <summary>
    /// 表单JSON: one record for a form load, {"success":true,"data":{"key":"value",...}};
    /// with no record (ItemOk never called) data is {}.
    /// </summary>
    public class FormJSONHelper
    {
        private readonly StringBuilder item = new StringBuilder();
        private string data;

        public bool success;

        public void AddItem(string name, string value)
        {
            item.Append(item.Length == 0 ? "{" : ",");
            JSONHelper.AppendString(item, name);
            item.Append(':');
            JSONHelper.AppendString(item, value);
        }

        /// <summary>
        /// 记录完成: the form shows the first record.
        /// </summary>
        public void ItemOk()
        {
            if (data == null)
            {
                data = item.Length == 0 ? "{}" : item.Append('}').ToString();
            }
            item.Length = 0;
        }

        public override string ToString()
        {
            return "{\"success\":" + (success ? "true" : "false") + ",\"data\":" + (data ?? "{}") + "}";
        }
    }
}
