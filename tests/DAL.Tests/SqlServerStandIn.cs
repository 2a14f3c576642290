/*
 * Collection fixture whose constructor runs the script with "start" and whose Dispose runs it with
 * "stop". Every test class tagged [Collection("SqlServer")] therefore shares one running database.
 * Run throws when the script exits non-zero, which fails the collection's setup or teardown with
 * the script's error output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace DAL.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (scripts/sqlserver-standin.sh: MariaDB with 003_DAL/sql loaded,
    /// TDS on 127.0.0.1:1433) once for the collection and stops it afterwards.
    /// </summary>
    public class SqlServerStandIn : IDisposable
    {
        public SqlServerStandIn()
        {
            Run("start");
        }

        public void Dispose()
        {
            Run("stop");
        }

        private static void Run(string verb)
        {
            // Climbs from the test binary folder to the folder holding Shop.sln, so the relative
            // script path and working directory resolve against the repository root.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Shop.sln")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            ProcessStartInfo psi = new ProcessStartInfo("bash", "scripts/sqlserver-standin.sh " + verb);
            psi.WorkingDirectory = root;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                // Standard output is drained and discarded; standard error is kept for the
                // exception message.
                p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("sqlserver-standin.sh " + verb + " failed: " + error);
                }
            }
        }
    }

    /// <summary>
    /// Ties the name "SqlServer" used in the Collection attributes to SqlServerStandIn; the class
    /// carries only the attribute and the interface.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerStandIn>
    {
    }
}
