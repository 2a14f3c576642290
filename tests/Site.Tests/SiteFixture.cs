/*
 * Builds a throwaway copy of the site with a freshly seeded database, starts its host on random
 * loopback ports and waits until it answers. Dispose kills the host's process group and deletes
 * the copy. Tests reach the host through Client, where each instance keeps its own cookies and so
 * acts as a separate browser session, and through Sql, which queries the same database file the
 * site uses. SiteCollection makes xUnit share one fixture across all classes in the site
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// Starts the built site (scripts/start.sh: nginx + fastcgi-mono-server4) on loopback ports
    /// against a copy of out/site with a fresh database, and stops it afterwards.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// Folder holding Shop.sln; scripts/start.sh and out/site are found relative to it.
        /// </summary>
        public readonly string Root;
        public readonly string SiteDir;
        public readonly string BaseUrl;
        private readonly Process host;

        public SiteFixture()
        {
            // Walks up from the test binary folder until Shop.sln appears. TrimEnd is needed
            // because BaseDirectory ends in a slash: GetDirectoryName of /r/bin/Debug/ gives
            // /r/bin/Debug, while /r/bin/Debug gives /r/bin.
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "Shop.sln"))) Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            // A unique temp folder per fixture means the site the tests change is a copy, not
            // out/site.
            SiteDir = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Run("cp", "-r " + Path.Combine(Root, "out/site") + " " + SiteDir);
            // The shipped database is replaced by one built from every .sql file in App_Data, fed
            // to sqlite3 in the shell's sorted glob order, so each run starts from the same seeded
            // data.
            File.Delete(Path.Combine(SiteDir, "App_Data/mcshop.mdb"));
            Run("bash", "-c \"cat " + SiteDir + "/App_Data/*.sql | sqlite3 " + SiteDir + "/App_Data/mcshop.mdb\"");

            // Web ports fall in 18000 to 18999 and FastCGI ports, 1000 higher, in 19000 to 19999,
            // so the two ranges cannot overlap.
            int port = 18000 + new Random().Next(1000);
            BaseUrl = "http://127.0.0.1:" + port;
            // setsid puts the script in its own process group, which Dispose signals as a whole.
            ProcessStartInfo psi = new ProcessStartInfo("setsid", "bash scripts/start.sh") { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["PORT"] = port.ToString();
            psi.EnvironmentVariables["FCGI_PORT"] = (port + 1000).ToString();
            psi.EnvironmentVariables["SITE_DIR"] = SiteDir;
            host = Process.Start(psi);
            // Both streams are read and discarded so that a full pipe cannot block the host.
            host.OutputDataReceived += (s, e) => { };
            host.ErrorDataReceived += (s, e) => { };
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();
            // Polls about once a second for up to 120 tries. Any response body, whatever its
            // status, means the host is up; connection errors are swallowed until the tries run
            // out.
            for (int i = 0; i < 120; i++)
            {
                try { if (new Client(this).Get("/showmessage.aspx") != null) return; }
                catch (Exception) { Thread.Sleep(1000); }
            }
            throw new Exception("the site did not start");
        }

        private static void Run(string file, string args)
        {
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>Runs SQL on the site's database (for checking what a job stored).</summary>
        public string Sql(string sql)
        {
            // Double quotes in the SQL are escaped because the statement is passed as one quoted
            // argument. sqlite3 prints columns joined by a bar and rows on separate lines, and the
            // output is trimmed, so a query with no rows yields an empty string.
            ProcessStartInfo psi = new ProcessStartInfo("sqlite3", Path.Combine(SiteDir, "App_Data/mcshop.mdb") + " \"" + sql.Replace("\"", "\\\"") + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            Process p = Process.Start(psi);
            string output = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return output;
        }

        public void Dispose()
        {
            // The negative id sends TERM to the whole process group, so processes the script
            // started in that group stop too.
            Run("kill", "-TERM -- -" + host.Id);
            host.WaitForExit(10000);
            Run("rm", "-rf " + SiteDir);
        }
    }

    /// <summary>A browser: keeps its cookies and follows redirects.</summary>
    public class Client
    {
        /// <summary>
        /// Each Client has its own cookie container, so a login stays with that one instance.
        /// </summary>
        private readonly HttpClient http;
        /// <summary>
        /// Status and Location describe the last response, after any redirects the handler
        /// followed.
        /// </summary>
        public HttpStatusCode Status;
        public Uri Location;

        public Client(SiteFixture site)
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.BaseUrl), Timeout = TimeSpan.FromSeconds(120) };
        }

        public string Get(string path)
        {
            // Result blocks until the response arrives; the body is returned whatever the status
            // code.
            return Read(http.GetAsync(path).Result);
        }

        public string Post(string path, params string[] nameValues)
        {
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            // Arguments alternate name, value, name, value, so their count has to be even.
            for (int i = 0; i < nameValues.Length; i += 2) form.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            return Read(http.PostAsync(path, new FormUrlEncodedContent(form)).Result);
        }

        private string Read(HttpResponseMessage response)
        {
            Status = response.StatusCode;
            // RequestMessage is the last request sent, so after redirects this is the page the
            // client ended on.
            Location = response.RequestMessage.RequestUri;
            return response.Content.ReadAsStringAsync().Result;
        }
    }

    /// <summary>
    /// Every class in the site collection gets this one shared fixture, and xUnit runs those
    /// classes' tests one at a time.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
