/*
 * A plain record of one error: the request's referrer, user agent, client address and path with
 * query, plus the exception message and source. Every property stays null until it is set.
 */
namespace Library.Exceptions
{
    /// <summary>
    /// 错误信息实体
    /// </summary>
    public class PelvonorExceptionEntity
    {
        public string HttpReferrer { get; set; }
        public string UserAgent { get; set; }
        public string IPAddress { get; set; }
        public string HttpPathAndQuery { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
    }
}
