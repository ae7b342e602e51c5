// Stand-in for the DALI gateway and the input controllers on its two lines. It is not the
// gateway: it listens on 127.0.0.1 at DaliSocket.Port and answers the frames of the DaliSocket
// stand-in as the editor's frames imply.
//
//   mono DaliController.exe 20 21     a controller at short address 20 and 21 on both lines
//
// A line on standard input "ADDRESS BITS", such as "20 0101", sets that controller's input bits
// on both lines (leftmost is input 4).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DaliSkt;

namespace DaliController
{
    class Device
    {
        public int CurrentInput;
        // The registers that SET codes 225 to 235 write, for each of the four inputs.
        public byte[,] Registers = new byte[4, 11];
        public byte Inputs;
    }

    class Line
    {
        public byte Dtr;
        public bool TypeEnabled;
        public Dictionary<byte, Device> Devices = new Dictionary<byte, Device>();

        /// <summary>
        /// Applies one frame to the line. Returns true, with the answer, when a device answers.
        /// </summary>
        public bool Handle(byte AddType, byte Address, bool Direct, byte Cmd, out byte Answer)
        {
            Answer = 0;
            if (Direct)
            {
                return false;
            }
            if (AddType == 3)
            {
                // Special commands reach every device of the line.
                if (Address == 163)
                    Dtr = Cmd;
                else if (Address == 193 && Cmd == 234)
                    TypeEnabled = true;
                return false;
            }
            if (AddType != 2)
            {
                return false;
            }
            // ENABLE DEVICE TYPE holds for the next addressed command only.
            bool enabled = TypeEnabled;
            TypeEnabled = false;
            Device device;
            if (!Devices.TryGetValue(Address, out device))
            {
                return false;
            }
            if (Cmd == 160)
            {
                Answer = device.Inputs;
                return true;
            }
            if (!enabled)
            {
                return false;
            }
            if (Cmd == 224)
            {
                if (Dtr < 4) device.CurrentInput = Dtr;
            }
            else if (Cmd >= 225 && Cmd <= 235)
            {
                device.Registers[device.CurrentInput, Cmd - 225] = Dtr;
            }
            else if (Cmd == 241)
            {
                Answer = (byte)device.CurrentInput;
                return true;
            }
            else if (Cmd >= 242 && Cmd <= 252)
            {
                Answer = device.Registers[device.CurrentInput, Cmd - 242];
                return true;
            }
            return false;
        }
    }

    class Program
    {
        static Line[] m_Lines = { new Line(), new Line() };
        static object m_Lock = new object();

        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                byte address = byte.Parse(arg);
                foreach (Line line in m_Lines)
                {
                    line.Devices[address] = new Device();
                }
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, DaliSocket.Port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + DaliSocket.Port);
            Thread accept = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            });
            accept.IsBackground = true;
            accept.Start();

            string text;
            while ((text = Console.ReadLine()) != null)
            {
                string[] fields = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    byte address = byte.Parse(fields[0]);
                    byte bits = Convert.ToByte(fields[1], 2);
                    lock (m_Lock)
                    {
                        foreach (Line line in m_Lines)
                        {
                            Device device;
                            if (line.Devices.TryGetValue(address, out device)) device.Inputs = bits;
                        }
                    }
                    Console.WriteLine("Inputs " + address + " = " + fields[1]);
                }
                catch (Exception)
                {
                    Console.WriteLine("Usage: ADDRESS BITS, e.g. 20 0101");
                }
            }
            // Without standard input it serves until it is ended.
            accept.Join();
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                byte[] frame = new byte[5];
                try
                {
                    while (true)
                    {
                        for (int got = 0; got < frame.Length; )
                        {
                            int read = stream.Read(frame, got, frame.Length - got);
                            if (read == 0) return;
                            got += read;
                        }
                        byte answer = 0;
                        bool answered = false;
                        lock (m_Lock)
                        {
                            if (frame[0] < m_Lines.Length)
                                answered = m_Lines[frame[0]].Handle(frame[1], frame[2], frame[3] != 0, frame[4], out answer);
                        }
                        stream.Write(new byte[] { (byte)(answered ? 1 : 0), answer }, 0, 2);
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
