// Stands in for the SMS gateway (www.smsgateway.example), which can't be had here. The site reaches it
// through Web.config's <defaultProxy>, so each request line carries the gateway's full URL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SmsGateway
{
    /// <summary>
    /// Usage: mono SmsGateway.exe [port] [file] (defaults: 8181 and $TMPDIR/sms-gateway.txt).
    /// Answers GET .../content/webservices/sms.ashx?no=&amp;x_content=&amp;x_passo=... with x_passo (the pass the
    /// site stores back) and appends "number TAB text" for each message to the file; other paths get 404.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8181;
            string file = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "sms-gateway.txt");
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SMS gateway stand-in on 127.0.0.1:" + port + ", messages in " + file);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    string url = request.Length > 1 ? request[1] : "";
                    int q = url.IndexOf('?');
                    string path = q < 0 ? url : url.Substring(0, q);
                    string status = "404 Not Found", body = "";
                    if (path.EndsWith("/content/webservices/sms.ashx", StringComparison.OrdinalIgnoreCase))
                    {
                        string no = "", content = "", pass = "";
                        foreach (string pair in (q < 0 ? "" : url.Substring(q + 1)).Split('&'))
                        {
                            int e = pair.IndexOf('=');
                            string name = e < 0 ? pair : pair.Substring(0, e), value = e < 0 ? "" : WebUtility.UrlDecode(pair.Substring(e + 1));
                            if (name == "no") no = value;
                            else if (name == "x_content") content = value;
                            else if (name == "x_passo") pass = value;
                        }
                        File.AppendAllText(file, no + "\t" + content + "\n", new UTF8Encoding(false));
                        Console.WriteLine(no + "\t" + content);
                        status = "200 OK";
                        body = pass;
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }
    }
}
