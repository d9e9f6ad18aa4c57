// The UDP side shared by the camera's WS-Discovery responder and the gateway's SSDP responder:
// listens on 127.0.0.1 and sends back to each datagram the answer the subclass gives.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIns.Camera
{
    /// <summary>
    /// A background thread loops on Receive until Stop closes the client or another socket error
    /// occurs; a connection reset is skipped, and an exception from Answer is logged without ending
    /// the loop.
    /// </summary>
    internal abstract class UdpResponder
    {
        private readonly int m_Port;
        private readonly string m_Name;
        private UdpClient m_Udp;
        private Thread m_Thread;

        protected UdpResponder(int port, string name)
        {
            m_Port = port;
            m_Name = name;
        }

        public void Start()
        {
            m_Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, m_Port));
            m_Thread = new Thread(Listen) { IsBackground = true, Name = m_Name };
            m_Thread.Start();
        }

        public void Stop()
        {
            if (m_Udp != null) m_Udp.Close();
            if (m_Thread != null) m_Thread.Join(2000);
        }

        /// <summary>
        /// The answer to a datagram; null when it gets none.
        /// </summary>
        protected abstract byte[] Answer(byte[] datagram);

        private void Listen()
        {
            while (true)
            {
                IPEndPoint sender = null;
                byte[] datagram;
                try
                {
                    datagram = m_Udp.Receive(ref sender);
                }
                catch (SocketException e)
                {
                    if (e.SocketErrorCode == SocketError.ConnectionReset) continue;
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                try
                {
                    byte[] answer = Answer(datagram);
                    if (answer != null)
                    {
                        m_Udp.Send(answer, answer.Length, sender);
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(m_Name + ": " + e.Message);
                }
            }
        }
    }
}
