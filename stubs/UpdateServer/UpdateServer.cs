// Stand-in for the web server of the editor's update check (BcfEditor.Core's
// UpdateCheckUtil.IsUpdateAvailable), which can't be reached from here. The editor's .config
// (EditorVersionsUrl) points the check at this server, which answers every request with
// EditorVersions.xml. Nothing is sent off this machine.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BcfEditor.Stubs
{
    public sealed class UpdateServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly byte[] _content;
        private readonly Thread _thread;

        public UpdateServer(int port, string contentFile)
        {
            _content = File.ReadAllBytes(contentFile);
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public int Requests { get; private set; }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = _listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        // The request line and headers are read up to the empty line; any GET is
                        // answered with the same file.
                        string line;
                        while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        {
                        }
                        var header = Encoding.ASCII.GetBytes(
                            "HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + _content.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(header, 0, header.Length);
                        stream.Write(_content, 0, _content.Length);
                        Requests++;
                    }
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        /// <summary>
        /// UpdateServer [port]: serves EditorVersions.xml from the program's folder on
        /// 127.0.0.1:port (default 8765) until Enter is pressed or the process ends.
        /// </summary>
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EditorVersions.xml");
            using (new UpdateServer(port, file))
            {
                Console.WriteLine("Update check stand-in listening on 127.0.0.1:" + port);
                if (Console.In.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
