// Stand-in for the thermostat's LAN side: serves a Thermostat on 127.0.0.1:port over TCP; each chunk
// read goes to Thermostat.Process and its reply is written back.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PT32USB.Stubs
{
    public class ThermostatServer : IDisposable
    {
        public Thermostat Device;
        public int Port;   // 0 = pick a free one; holds the real port after Start
        TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();

        public ThermostatServer(Thermostat device, int port)
        {
            Device = device;
            Port = port;
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients) foreach (TcpClient c in clients) c.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    lock (clients) clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }   // the listener was stopped
        }

        void Serve(TcpClient c)
        {
            byte[] buffer = new byte[4096];
            try
            {
                NetworkStream s = c.GetStream();
                int n;
                while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
                {
                    byte[] reply = Device.Process(buffer, n);
                    if (reply.Length > 0) s.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception) { }   // the client or the server closed the connection
            c.Close();
            lock (clients) clients.Remove(c);
        }
    }
}
