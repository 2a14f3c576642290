using System;
using System.Collections.Generic;
using System.Text;

namespace BLL
{
    /// <summary>
    /// 列表JSON: AddItem for each field of a record, ItemOk to close the record, then ToString gives
    /// {"totalCount":N,"data":[{"key":"value",...},...]}.
    /// </summary>
    public class JSONHelper
    {
        private readonly List<string> items = new List<string>();
        private readonly StringBuilder item = new StringBuilder();
        private int? count;

        /// <summary>
        /// 总记录数 (grids set it to count(*) of the table); when never set, the number of records.
        /// </summary>
        public int totlalCount
        {
            set { count = value; }
            get { return count ?? items.Count; }
        }

        public void AddItem(string name, string value)
        {
            AppendName(item, name);
            AppendString(item, value);
        }

        public void ItemOk()
        {
            items.Add(CloseItem(item));
        }

        public override string ToString()
        {
            return "{\"totalCount\":" + totlalCount + ",\"data\":[" + string.Join(",", items.ToArray()) + "]}";
        }

        /// <summary>
        /// Opens the record or adds a comma, then writes the field name and its colon.
        /// </summary>
        internal static void AppendName(StringBuilder item, string name)
        {
            item.Append(item.Length == 0 ? "{" : ",");
            AppendString(item, name);
            item.Append(':');
        }

        /// <summary>
        /// The finished record ({} when it has no fields); the builder is emptied for the next one.
        /// </summary>
        internal static string CloseItem(StringBuilder item)
        {
            string record = item.Length == 0 ? "{}" : item.Append('}').ToString();
            item.Length = 0;
            return record;
        }

        /// <summary>
        /// 写入JSON字符串: quotes, backslash and control characters escaped.
        /// </summary>
        internal static void AppendString(StringBuilder sb, string value)
        {
            sb.Append('"');
            foreach (char c in value ?? string.Empty)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        // U+2028/U+2029 too: the client may eval the text as script.
                        if (c < ' ' || c == '\u2028' || c == '\u2029')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
