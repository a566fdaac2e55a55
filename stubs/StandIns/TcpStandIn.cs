// Shared part of the stand-ins that listen on this machine: accepts connections on the loopback
// address and serves each on its own thread.
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns
{
    public abstract class TcpStandIn
    {
        readonly TcpListener _listener;

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        protected TcpStandIn(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = _listener.AcceptTcpClient(); }
                    catch (SocketException) { return; }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        protected abstract void Serve(TcpClient client);
    }
}
