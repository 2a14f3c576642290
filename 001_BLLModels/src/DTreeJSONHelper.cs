using System;
using System.Collections.Generic;
using System.Text;

namespace BLL
{
    /// <summary>
    /// 树节点JSON: a bare array of node objects, [{"id":"2","text":"..","leaf":true,...},...].
    /// leaf is written as a boolean (DB text True/1/-1 is true, anything else false); the other
    /// fields as strings.
    /// </summary>
    public class DTreeJSONHelper
    {
        private readonly List<string> items = new List<string>();
        private readonly StringBuilder item = new StringBuilder();

        public void AddItem(string name, string value)
        {
            JSONHelper.AppendName(item, name);
            if (name == "leaf")
            {
                string v = (value ?? string.Empty).Trim();
                bool leaf = v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "1" || v == "-1";
                item.Append(leaf ? "true" : "false");
            }
            else
            {
                JSONHelper.AppendString(item, value);
            }
        }

        public void ItemOk()
        {
            items.Add(JSONHelper.CloseItem(item));
        }

        public override string ToString()
        {
            return "[" + string.Join(",", items.ToArray()) + "]";
        }
    }
}
