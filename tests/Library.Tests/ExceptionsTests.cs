/*
 * Tests for Library.Exceptions. getLogxml builds a fixed-order XML fragment with escaped values,
 * either from an entity or from an exception plus the current HttpContext. Logger writes through
 * log4net only when the "log4net-on" app setting is true. Each Logger run happens in a new
 * AppDomain with its own configuration file, so the setting and the log4net setup are read afresh
 * for both runs.
 */
using System;
using System.IO;
using System.Web;
using Library.Exceptions;
using Xunit;

namespace Library.Tests
{
    public class ExceptionsTests
    {
        [Fact]
        public void GetLogxml_EncodesEntityValues()
        {
            PelvonorExceptionEntity entity = new PelvonorExceptionEntity { HttpReferrer = "http://a/?x=1&y=<2>", Message = "m" };
            // Element order is fixed, properties left unset give empty elements, and &, < and >
            // inside values become entities.
            Assert.Equal("<Configuration><referer>http://a/?x=1&amp;y=&lt;2&gt;</referer><useragent></useragent><ipaddress></ipaddress>"
                + "<httppathandquery></httppathandquery><message>m</message><source></source></Configuration>",
                PelvonorException.getLogxml(entity));
            // A null entity gives an empty string.
            Assert.Equal("", PelvonorException.getLogxml((PelvonorExceptionEntity)null));
        }

        [Fact]
        public void GetLogxml_DescribesTheCurrentRequest()
        {
            // With no current HttpContext, an exception alone gives "".
            Assert.Equal("", PelvonorException.getLogxml(new Exception("x")));

            // HttpContext.Current is static, so it is set only inside the try and cleared in
            // finally, leaving other tests without a context.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/list.aspx", "id=1&k=<"), new HttpResponse(new StringWriter()));
            try
            {
                string xml = PelvonorException.getLogxml(new Exception("bad <id>"));
                // A request without a referrer or user agent reports "empty" for both.
                Assert.StartsWith("<Configuration><referer>empty</referer><useragent>empty</useragent>", xml);
                Assert.Contains("<httppathandquery>/list.aspx", xml);
                Assert.Contains("<message>bad &lt;id&gt;</message>", xml);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// Deriving from MarshalByRefObject makes the call cross into the other AppDomain, so
        /// Logger runs there under that domain's configuration file.
        /// </summary>
        public class LogRun : MarshalByRefObject
        {
            public void Write(string text)
            {
                Logger.Info(text);
                Logger.Error(text, new Exception("boom"));
            }
        }

        private static string LogInDomain(bool on)
        {
            // A new temporary folder per run keeps the log files of the on and off runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "logtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string log = Path.Combine(dir, "out.log");
            // The log4net configuration sends every level to one file with a "%logger %message"
            // layout, which is why lines read as "Log_Info hello".
            File.WriteAllText(Path.Combine(dir, "log4net.config"),
                "<log4net><appender name='f' type='log4net.Appender.FileAppender'><file value='" + log + "'/>"
                + "<layout type='log4net.Layout.PatternLayout'><conversionPattern value='%logger %message%newline'/></layout></appender>"
                + "<root><level value='ALL'/><appender-ref ref='f'/></root></log4net>");
            string config = Path.Combine(dir, "test.config");
            File.WriteAllText(config, "<configuration><appSettings><add key='log4net-on' value='" + on.ToString().ToLower()
                + "'/><add key='log4net-config-file' value='log4net.config'/></appSettings></configuration>");
            // Logger appends the setting to the base directory as it is, so that ends with a separator here.
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("log", null, setup);
            try
            {
                // The log4net configuration is also copied into the binary folder, where Logger
                // looks for the file named by "log4net-config-file".
                File.Copy(Path.Combine(dir, "log4net.config"), Path.Combine(bin, "log4net.config"), true);
                LogRun run = (LogRun)domain.CreateInstanceAndUnwrap(typeof(LogRun).Assembly.FullName, typeof(LogRun).FullName);
                run.Write("hello");
            }
            finally
            {
                // The domain is unloaded even when the call throws.
                AppDomain.Unload(domain);
            }
            // A missing file means nothing was logged and is reported as "".
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        [Fact]
        public void Logger_WritesOnlyWhenSwitchedOn()
        {
            string written = LogInDomain(true);
            Assert.Contains("Log_Info hello", written);
            Assert.Contains("Log_Error hello", written);
            Assert.Contains("boom", written);
            // With the switch off the log file is not even created.
            Assert.Equal("", LogInDomain(false));
        }
    }
}
