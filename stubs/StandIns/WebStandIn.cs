// Stand-in for the web servers the program talks to (PhysioNet and the AHA mirror for reference
// records, the live-update server, the licence server). It is an HTTP proxy target on 127.0.0.1:
// the program reaches it through http_proxy, so host names in the code stay as they are.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace StandIns
{
    /// <summary>
    /// GET serves root/host/path (a host's port after '_', e.g. apps.example_800), 404 when the
    /// file is not there. POST to the licence API refuses every login; logout answers result 0.
    /// </summary>
    public class WebStandIn : TcpStandIn
    {
        readonly string _root;

        public WebStandIn(int port, string root)
            : base(port)
        {
            _root = Path.GetFullPath(root);
        }

        protected override void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    string[] request = _readLine(stream).Split(' ');
                    string host = "";
                    int length = 0;
                    string header;
                    while ((header = _readLine(stream)).Length > 0)
                    {
                        int colon = header.IndexOf(':');
                        string name = colon < 0 ? "" : header.Substring(0, colon).Trim().ToLowerInvariant();
                        if (name == "host") host = header.Substring(colon + 1).Trim();
                        if (name == "content-length") length = int.Parse(header.Substring(colon + 1).Trim());
                    }
                    byte[] body = new byte[length];
                    for (int read = 0; read < length; )
                        read += stream.Read(body, read, length - read);

                    Uri uri = request[1].StartsWith("http://") ? new Uri(request[1]) : new Uri("http://" + host + request[1]);
                    if (request[0] == "POST")
                        _reply(stream, 200, "application/json", Encoding.UTF8.GetBytes(_post(uri.AbsolutePath)));
                    else
                        _get(stream, uri);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("web stand-in: " + ex.Message);
                }
            }
        }

        static string _post(string path)
        {
            if (path.EndsWith("/user/logout"))
                return "{\"result\":0,\"message\":\"Logged out\"}";
            return "{\"result\":1,\"message\":\"The licence server stand-in grants no licence.\"}";
        }

        void _get(NetworkStream stream, Uri uri)
        {
            string hostDir = uri.IsDefaultPort ? uri.Host : uri.Host + "_" + uri.Port;
            string file = Path.GetFullPath(Path.Combine(_root, hostDir, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
            if (!file.StartsWith(_root + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                _reply(stream, 404, "text/plain", Encoding.UTF8.GetBytes("Not Found"));
                return;
            }
            _reply(stream, 200, "application/octet-stream", File.ReadAllBytes(file));
        }

        static void _reply(NetworkStream stream, int status, string type, byte[] body)
        {
            string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                status, status == 200 ? "OK" : "Not Found", type, body.Length);
            byte[] h = Encoding.ASCII.GetBytes(head);
            stream.Write(h, 0, h.Length);
            stream.Write(body, 0, body.Length);
        }

        static string _readLine(NetworkStream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r')
                    line.Append((char)b);
            return line.ToString();
        }
    }
}
