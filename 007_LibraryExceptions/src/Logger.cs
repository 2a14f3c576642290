/*
 * Static wrapper over three named log4net loggers, Log_Info, Log_Error and Log_Debug. Before any
 * method runs, the static constructor fetches the loggers, reads an on/off switch and loads the
 * log4net XML config from the application base directory. Every public method checks that switch
 * first. Error with an exception also prefixes the message with the client IP and request path
 * through GetErrorName.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;
using System.Configuration;
using System.Web;

namespace Library.Exceptions
{
    /// <summary>
    /// 日志操作类
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Stays false unless the log4net-on app setting parses as a boolean, so logging is off by
        /// default.
        /// </summary>
        private static readonly bool Log_On = false;
        private static readonly ILog Log_Info;
        private static readonly ILog Log_Error;
        private static readonly ILog Log_Debug;

        #region 构造函数加载log4net配置
        static Logger()
        {
            //加载配置
            Log_Info = LogManager.GetLogger("Log_Info");
            Log_Error = LogManager.GetLogger("Log_Error");
            Log_Debug = LogManager.GetLogger("Log_Debug");

            try
            {
                // bool.Parse throws on a null or non-boolean value, and the empty catch keeps the
                // default false, so a missing key disables logging instead of failing type
                // initialization.
                Log_On = bool.Parse(ConfigurationManager.AppSettings["log4net-on"]);
            }
            catch { }

            string configFile = ConfigurationManager.AppSettings["log4net-config-file"];
            // The setting is taken as a path relative to the base directory: base C:\app\ plus
            // log4net.config gives C:\app\log4net.config.
            configFile = AppDomain.CurrentDomain.BaseDirectory + configFile;
            FileInfo configFileInfo = new FileInfo(configFile);
            XmlConfigurator.Configure(configFileInfo);
            // ConfigureAndWatch applies the same file and keeps watching it, so edits take effect
            // without a restart.
            XmlConfigurator.ConfigureAndWatch(configFileInfo);
        }
        #endregion

        #region Info 记录信息日志
        /// <summary>
        /// 记录信息日志
        /// </summary>
        /// <param name="obj">记录日志的对象</param>
        public static void Info(object obj)
        {
            if (Log_On)
                Log_Info.Info(obj);
        }
        /// <summary>
        /// 记录信息日志
        /// </summary>
        /// <param name="obj">记录日志的对象</param>
        /// <param name="e">异常类</param>
        public static void Info(object obj, Exception e)
        {
            if (Log_On)
                Log_Info.Info(obj, e);
        }
        #endregion

        #region Debug 记录跟踪日志
        /// <summary>
        /// 记录跟踪日志
        /// </summary>
        /// <param name="obj">记录日志的对象</param>
        public static void Debug(object obj)
        {
            if (Log_On)
                Log_Debug.Debug(obj);
        }
        /// <summary>
        /// 记录跟踪日志
        /// </summary>
        /// <param name="obj">记录日志的对象</param>
        /// <param name="e">异常类</param>
        public static void Debug(object obj, Exception e)
        {
            if (Log_On)
                Log_Debug.Debug(obj, e);
        }
        #endregion

        #region Error 记录错误日志
        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="obj">记录日志的对象</param>
        public static void Error(object obj)
        {
            if (Log_On)
                Log_Error.Error(obj);
        }
        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="obj">记录日志的对象</param>
        /// <param name="e">异常类</param>
        public static void Error(object obj, Exception e)
        {
            if (Log_On)
            {
                // Only this overload decorates the message; the exception goes separately so
                // log4net can render its details.
                Log_Error.Error(GetErrorName(obj), e);
            }
        }
        #endregion
        /// <summary>
        /// 获得错误日志的错误名称(附加客户IP和请求地址)
        /// </summary>
        /// <param name="obj">错误日志对象</param>
        /// <returns>返回</returns>
        private static object GetErrorName(object obj)
        {
            try
            {
                HttpRequest request = HttpContext.Current.Request;
                return String.Format("[{0}]-[{1}]-[{2}]",
                    request.UserHostAddress,
                    request.Url.PathAndQuery, obj);
            }
            catch
            {
                return obj;
            }
        }
    }
}
