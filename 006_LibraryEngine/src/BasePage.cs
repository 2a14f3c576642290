using System;
using System.ServiceModel.Web;
using System.Web;


namespace Library.Engine
{
    /// <summary>
    /// 委托：数据流Deal服务
    /// </summary>
    /// <param name="mActionInfo"></param>
    public delegate void ActionOp(ActionInfo mActionInfo);
    /// <summary>
    /// 委托：字符串解析
    /// </summary>
    /// <param name="strVal">字符串。[原始值、只读]</param>
    /// <returns></returns>
    public delegate object DPaser(string strVal);
    /// <summary>
    /// 事件方法签名
    /// </summary>
    /// <param name="strEventID">事件标识</param>
    /// <param name="oSender">事件生产者</param>
    /// <param name="eventArgs">事件参数</param>
    /// <returns></returns>
    public delegate object Event(string strEventID, object oSender, object eventArgs);
    /// <summary>
    /// BasePage：服务处理
    /// </summary>
    public class BasePage : IHttpHandler
    {
        public HttpRequest Request;
        public HttpResponse Response;
        public ActionInfo ActionInfo = null;

        /// <summary>
        /// A missing or bad "data" value gives no response; an error in Deal comes back as an alert.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            try
            {
                Request = context.Request;
                Response = context.Response;
                context.Response.ContentType = "text/plain";
                string data = context.Request["data"];
                using (ActionInfo a = JsonHelper.FromJSON<ActionInfo>(data)) 
                {
                    try 
                    {
                        // An exception from Deal becomes an alert; the response still carries
                        // whatever callbacks and alerts were added before it.
                        Deal(a);
                    }
                    catch(Exception ex)
                    {
                        System.Console.WriteLine();
                        a.AddAlert(-1, "Error", ex.Message);
                    }
                    finally
                    {
                        context.Response.ContentType = "text/plain";
                        // The ActionInfo is echoed back with its callbacks and alerts, the error's
                        // alert included.
                        context.Response.Write(a.ToJSON());
                        // Response.End throws ThreadAbortException, which the outer catch
                        // swallows.
                        context.Response.End();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Subclasses override this to do the actual work and fill CallBack and AlertInfoList.
        /// </summary>
        protected virtual void Deal(ActionInfo mActionInfo) { }

        public bool IsReusable
        {
            // The handler keeps Request, Response and ActionInfo per request, so an instance must
            // not be shared.
            get { return false; }
        }
    }
}
