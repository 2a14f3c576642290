/*
 * Turns the values of a string dictionary into text fragments: either one comma-separated list or
 * a chain of conditions each prefixed by " and ". Keys are ignored, and the order follows the
 * dictionary's enumeration order.
 */
using System.Collections.Generic;
using System.Text;

namespace COMM
{
    public class DalLib
    {
        public static string BuildRStr(System.Collections.Generic.Dictionary<string, string> refiles)
        {
            StringBuilder rs2 = new StringBuilder();
            string result = string.Empty;

            foreach (string s in refiles.Keys)
            {
                rs2.Append(refiles[s]);
                rs2.Append(",");
            }
            result = rs2.ToString();
            if (result.Length > 0)
            {
                // Drops the comma appended after the last value, so values "a","b" give "a,b";
                // with no entries the string stays empty and is not cut.
                result = result.Substring(0, result.Length - 1);
            }

            return result;
        }


        public static string BuildFStr(System.Collections.Generic.Dictionary<string, string> fiters)
        {
            string fstr = string.Empty;
            StringBuilder rs = new StringBuilder(); ;

            foreach (string s in fiters.Keys)
            {
                // Each value gets a leading " and ", so {"x":"id=1"} yields " and id=1", which can
                // follow an existing condition; an empty dictionary yields an empty string.
                rs.Append(" and ");
                rs.Append(fiters[s]);
            }

            fstr = rs.ToString();

            return fstr;
        }
    }
}
