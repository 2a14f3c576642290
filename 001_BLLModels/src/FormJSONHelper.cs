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
            JSONHelper.AppendName(item, name);
            JSONHelper.AppendString(item, value);
        }

        /// <summary>
        /// 记录完成: the form shows the first record.
        /// </summary>
        public void ItemOk()
        {
            string record = JSONHelper.CloseItem(item);
            data = data ?? record;
        }

        public override string ToString()
        {
            return "{\"success\":" + (success ? "true" : "false") + ",\"data\":" + (data ?? "{}") + "}";
        }
    }
}
