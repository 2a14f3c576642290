// Stands in for SQL Server on this machine: SQL Server can't be had here, so this small TDS 7.4 listener
// accepts SqlClient's login and runs each stored procedure call (RPC) as the MariaDB procedure of the
// same name. See Session.cs for what it speaks and Procedures.cs for how a call maps onto MariaDB.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Stands in for SQL Server.
    /// Usage: mono SqlServerStandIn.exe [port] [MariaDB connection string]
    /// (defaults: 1433 and "Server=127.0.0.1;Port=3306;User ID=root"). The login's Initial Catalog names
    /// the MariaDB database.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string mariaDb = args.Length > 1 ? args[1] : "Server=127.0.0.1;Port=3306;User ID=root";
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => new Session(client, mariaDb).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
