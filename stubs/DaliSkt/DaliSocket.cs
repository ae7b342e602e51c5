// Stand-in for the gateway maker's DALI client library, written from the editor's calls alone.
// It talks to the controller stand-in (stubs/DaliController) over TCP on this machine: each
// DaliSend is one frame of five bytes (Loop, AddType, Address, Direct, Cmd), answered by two
// bytes (1 when a device answered, else 0; then the answer).
using System;
using System.IO;
using System.Net.Sockets;

namespace DaliSkt
{
    public class DaliSocket
    {
        /// <summary>
        /// The port the controller stand-in listens on.
        /// </summary>
        public const int Port = 50200;

        private TcpClient m_Client;
        private NetworkStream m_Stream;

        public string IPAddress { get; set; }

        /// <summary>
        /// The gateway's DALI line: 0 is DALI A, 1 is DALI B.
        /// </summary>
        public byte Loop { get; set; }

        public bool Open()
        {
            Close();
            try
            {
                m_Client = new TcpClient();
                m_Client.Connect(IPAddress, Port);
                m_Stream = m_Client.GetStream();
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        public void Close()
        {
            if (m_Client != null)
            {
                m_Client.Close();
            }
            m_Client = null;
            m_Stream = null;
        }

        /// <summary>
        /// Returns 1 when the addressed device answered, and puts the answer in Data[1] when Data
        /// is given; returns 0 when nothing answered. Throws when the socket is not open.
        /// </summary>
        public byte DaliSend(byte AddType, byte Address, bool Direct, byte Cmd, ref byte[] Data)
        {
            if (m_Stream == null)
            {
                throw new InvalidOperationException("The DALI socket is not open");
            }
            byte[] frame = { Loop, AddType, Address, (byte)(Direct ? 1 : 0), Cmd };
            m_Stream.Write(frame, 0, frame.Length);

            byte[] reply = new byte[2];
            for (int got = 0; got < reply.Length; )
            {
                int read = m_Stream.Read(reply, got, reply.Length - got);
                if (read == 0)
                {
                    throw new IOException("The gateway closed the connection");
                }
                got += read;
            }
            if (reply[0] == 1 && Data != null)
            {
                Data[1] = reply[1];
            }
            return reply[0];
        }
    }
}
