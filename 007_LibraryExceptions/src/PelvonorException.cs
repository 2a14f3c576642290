/*
 * Builds a small XML fragment describing a failed request: a Configuration element with referer,
 * useragent, ipaddress, httppathandquery, message and source children. One overload copies the
 * fields of a PelvonorExceptionEntity, and the other reads the current HttpContext request and the
 * given exception. Each value is HTML-encoded before it goes between tags, so markup characters in
 * URLs or messages are escaped instead of breaking the element structure. Both overloads return an
 * empty string when there is nothing to describe.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace Library.Exceptions
{
    public class PelvonorException
    {
        /// <summary>
        /// 自定义错误实例
        /// </summary>
        /// <param name="_mPelvonorExceptionEntity">实体类</param>
        /// <returns>返回拼接好的字符串</returns>
        public static string getLogxml(PelvonorExceptionEntity _mPelvonorExceptionEntity)
        {
            // A null entity skips the block below and yields an empty string, not an empty
            // Configuration element.
            StringBuilder sbr = new StringBuilder();
            if (_mPelvonorExceptionEntity != null)
            {
                sbr.Append(@"<Configuration>");
                // Fields are copied as given, with no placeholder text, unlike the request-based
                // overload.
                sbr.Append(@"<referer>" + HttpUtility.HtmlEncode(_mPelvonorExceptionEntity.HttpReferrer) + "</referer>");
                sbr.Append(@"<useragent>" + HttpUtility.HtmlEncode(_mPelvonorExceptionEntity.UserAgent) + "</useragent>");
                sbr.Append(@"<ipaddress>" + HttpUtility.HtmlEncode(_mPelvonorExceptionEntity.IPAddress) + "</ipaddress>");
                sbr.Append(@"<httppathandquery>" + HttpUtility.HtmlEncode(_mPelvonorExceptionEntity.HttpPathAndQuery) + "</httppathandquery>");
                sbr.Append(@"<message>" + HttpUtility.HtmlEncode(_mPelvonorExceptionEntity.Message) + "</message>");
                sbr.Append(@"<source>" + HttpUtility.HtmlEncode(_mPelvonorExceptionEntity.Source) + "</source>");
                sbr.Append(@"</Configuration>");
            }
            return sbr.ToString();
        }

        /// <summary>
        /// 根据当前请求和异常拼接错误xml
        /// </summary>
        /// <param name="ex">异常类</param>
        /// <returns>返回拼接好的字符串</returns>
        public static string getLogxml(Exception ex)
        {

            StringBuilder sbr = new StringBuilder();

            HttpContext context = HttpContext.Current;

            // Outside a web request no element is written and the result is an empty string.
            if (context != null && context.Request != null)
            {
                //Referer value for filter
                sbr.Append(@"<Configuration>");
                // A missing value is written as the literal text empty, so all six child elements
                // are present. For example, a visit with no Referer header produces
                // <referer>empty</referer>.
                if (context.Request.UrlReferrer != null)
                    sbr.Append(@"<referer>" + HttpUtility.HtmlEncode(context.Request.UrlReferrer.ToString()) + "</referer>");
                else
                    sbr.Append(@"<referer>empty</referer>");

                //获取客户浏览器
                if (context.Request.UserAgent != null)
                    sbr.Append(@"<useragent>" + HttpUtility.HtmlEncode(context.Request.UserAgent) + "</useragent>");
                else
                    sbr.Append(@"<useragent>empty</useragent>");
        
                //获取客户IP
                if (context.Request.UserHostAddress != null)
                    sbr.Append(@"<ipaddress>" + HttpUtility.HtmlEncode(context.Request.UserHostAddress) + "</ipaddress>");
                else
                    sbr.Append(@"<ipaddress>empty</ipaddress>");

                if (context.Request.Url.PathAndQuery != null)
                    sbr.Append(@"<httppathandquery>" + HttpUtility.HtmlEncode(context.Request.Url.PathAndQuery) + "</httppathandquery>");
                else
                    sbr.Append(@"<httppathandquery>empty</httppathandquery>");

                // Message and Source are compared with the empty string rather than null, so only
                // an empty value gets the placeholder.
                if (ex.Message != "")
                    sbr.Append(@"<message>" + HttpUtility.HtmlEncode(ex.Message) + "</message>");
                else
                    sbr.Append(@"<message>empty</message>");

                if (ex.Source != "")
                    sbr.Append(@"<source>" + HttpUtility.HtmlEncode(ex.Source) + "</source>");
                else
                    sbr.Append(@"<source>empty</source>");

                sbr.Append(@"</Configuration>");
            }
            return sbr.ToString();
        }
    }
}
