namespace ZalleDor
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>Telnet client to a DX cluster: logs in with the callsign and hands each line on.</summary>
    public class clsTelnet
    {
        public delegate void UpdateLogCallback(string text);

        private UpdateLogCallback subscribers;

        public void Subscribe(UpdateLogCallback callback)
        {
            subscribers += callback;
        }

        public void Unsubscribe(UpdateLogCallback callback)
        {
            subscribers -= callback;
        }

        /// <summary>Connects and reads the cluster's lines on a background thread.</summary>
        public void Connect(string host, int port, string callsign)
        {
            // Errors are shown on the caller's UI thread: a box from this thread can crash Mono's drawing.
            var ui = SynchronizationContext.Current ?? new SynchronizationContext();
            new Thread(() =>
            {
                try
                {
                    using (var client = new TcpClient(host, port))
                    using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    {
                        byte[] login = Encoding.ASCII.GetBytes(callsign + "\r\n");
                        client.GetStream().Write(login, 0, login.Length);
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            DXFiltering.StoreSpot(line);
                            subscribers?.Invoke(line);
                        }
                    }
                }
                catch (Exception error)
                {
                    ui.Post(_ => MessageBox.Show(error.Message, "DX Cluster", MessageBoxButtons.OK, MessageBoxIcon.Asterisk), null);
                }
            }) { IsBackground = true }.Start();
        }
    }
}
