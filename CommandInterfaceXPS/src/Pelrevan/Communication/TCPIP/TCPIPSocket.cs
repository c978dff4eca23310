using System;
using System.Net.Sockets;
using System.Text;

namespace Pelrevan.Communication.TCPIP
{
    /// <summary>
    /// TCP/IP link to the XPS controller: one query at a time, each command sent as built and its
    /// reply read until the "EndOfAPI" marker.
    /// </summary>
    public class TCPIPSocket
    {
        /// <summary>
        /// Status returned by DeviceQuery.
        /// </summary>
        public enum ErrorCode
        {
            ERROR_NO_ERROR = 0,
            ERROR_EXCEPTION_RECEIVED = -1,
            ERROR_EXCEPTION_SEND = -2
        }

        private const string END_OF_API = "EndOfAPI";
        private readonly object m_lock = new object();
        private TcpClient m_client;
        private NetworkStream m_stream;
        private string m_lastError = string.Empty;

        /// <summary>
        /// Connects to the controller. Returns 0 when connected, -1 otherwise.
        /// </summary>
        public int DeviceOpen(string address, int port, int timeoutMs)
        {
            lock (m_lock)
            {
                DeviceClose();
                try
                {
                    m_client = new TcpClient();
                    if (!m_client.ConnectAsync(address, port).Wait(timeoutMs))
                        throw new TimeoutException("Connection to " + address + ":" + port + " timed out");
                    m_client.NoDelay = true;
                    m_client.SendTimeout = timeoutMs;
                    m_client.ReceiveTimeout = timeoutMs;
                    m_stream = m_client.GetStream();
                    m_lastError = string.Empty;
                    return (int)ErrorCode.ERROR_NO_ERROR;
                }
                catch (Exception ex)
                {
                    return Fail(ex);
                }
            }
        }

        public int DeviceClose()
        {
            lock (m_lock)
            {
                if (m_client != null)
                    m_client.Close();
                m_client = null;
                m_stream = null;
                return (int)ErrorCode.ERROR_NO_ERROR;
            }
        }

        public bool IsConnected()
        {
            return (m_client != null) && m_client.Connected;
        }

        public int DeviceTimeout(int sendMs, int readMs)
        {
            lock (m_lock)
            {
                if (!IsConnected())
                    return (int)ErrorCode.ERROR_EXCEPTION_SEND;
                m_client.SendTimeout = sendMs;
                m_client.ReceiveTimeout = readMs;
                return (int)ErrorCode.ERROR_NO_ERROR;
            }
        }

        /// <summary>
        /// Sends cmd and returns the whole reply, EndOfAPI included: 0 when a reply arrived, -2 when
        /// the link is not open, -1 when sending or receiving failed (see GetLastError).
        /// </summary>
        public int DeviceQuery(string cmd, out string response)
        {
            response = string.Empty;
            lock (m_lock)
            {
                if (!IsConnected())
                    return (int)ErrorCode.ERROR_EXCEPTION_SEND;
                StringBuilder received = new StringBuilder();
                try
                {
                    byte[] data = Encoding.ASCII.GetBytes(cmd);
                    m_stream.Write(data, 0, data.Length);
                    byte[] buffer = new byte[4096];
                    while (received.ToString().IndexOf(END_OF_API, StringComparison.Ordinal) < 0)
                    {
                        int count = m_stream.Read(buffer, 0, buffer.Length);
                        if (count == 0)
                            throw new SocketException((int)SocketError.ConnectionReset);
                        received.Append(Encoding.ASCII.GetString(buffer, 0, count));
                    }
                    response = received.ToString();
                    m_lastError = string.Empty;
                    return (int)ErrorCode.ERROR_NO_ERROR;
                }
                catch (Exception ex)
                {
                    // A partial reply would be taken as the next query's answer: drop the link.
                    return Fail(ex);
                }
            }
        }

        private int Fail(Exception ex)
        {
            m_lastError = (ex.InnerException ?? ex).Message;
            DeviceClose();
            return (int)ErrorCode.ERROR_EXCEPTION_RECEIVED;
        }

        public string GetLastError()
        {
            return m_lastError;
        }
    }
}
