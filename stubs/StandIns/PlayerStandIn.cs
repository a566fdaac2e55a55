// Stand-in for the ECG player program that Automation (MECG_Panel) drives over TCP. It speaks the
// panel's protocol and plays nothing: its play time runs from StartPlay to the record's length.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace StandIns
{
    /// <summary>
    /// Commands end in '\r': LoadLocal_Physionet (a header file), AcceptLeads, StartPlay,
    /// QueryPlayTime, StopPlay. Each is answered "OK"; QueryPlayTime answers "OK mm:ss" until the
    /// record has played, then a bare "OK", which ends that record for the panel. Play time runs
    /// speed times faster than real time.
    /// </summary>
    public class PlayerStandIn : TcpStandIn
    {
        readonly double _speed;

        public PlayerStandIn(int port, double speed)
            : base(port)
        {
            _speed = speed;
        }

        protected override void Serve(TcpClient client)
        {
            double length = 0;
            DateTime? started = null;
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StringBuilder command = new StringBuilder();
                int b;
                while ((b = _read(stream)) >= 0)
                {
                    if (b != '\r')
                    {
                        command.Append((char)b);
                        continue;
                    }
                    string line = command.ToString().Trim();
                    command.Clear();
                    string reply = "OK";
                    if (line.StartsWith("LoadLocal_Physionet "))
                    {
                        length = _recordSeconds(line.Substring("LoadLocal_Physionet ".Length).Trim());
                        started = null;
                        if (length <= 0)
                            reply = "ERR";
                    }
                    else if (line == "StartPlay")
                    {
                        started = DateTime.Now;
                    }
                    else if (line == "StopPlay")
                    {
                        started = null;
                    }
                    else if (line == "QueryPlayTime" && started != null)
                    {
                        double played = (DateTime.Now - started.Value).TotalSeconds * _speed;
                        if (played < length)
                            reply = string.Format("OK {0:D2}:{1:D2}", (int)played / 60, (int)played % 60);
                    }
                    byte[] bytes = Encoding.ASCII.GetBytes(reply + "\n");
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        static int _read(NetworkStream stream)
        {
            try { return stream.ReadByte(); }
            catch (IOException) { return -1; }
        }

        /// <summary>
        /// Samples over rate, from the first line of a WFDB header: name, signals, rate, samples.
        /// </summary>
        static double _recordSeconds(string heaFile)
        {
            try
            {
                string[] fields = File.ReadAllLines(heaFile)[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                return double.Parse(fields[3]) / double.Parse(fields[2].Split('/')[0]);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
