/*
 * Stand-in for a TNC (the TNC555, the SRLL TNC and the TNC multiplexer): a plain TCP server on
 * 127.0.0.1 that lets the 004 clients and the program run without the device. It is not a TNC.
 *
 *   TncStandIn <port> [framesFile]
 *
 * It prints every chunk a client sends as hex. It keeps a mode that the TNC555 commands
 * "mode 1200", "mode gmsk" and "mode cwe" set and answers a bare "mode" with it. Each line of the
 * frames file (hex bytes separated by '-' or ' ', e.g. a call-sign header "XX0BBB>XX0AAA:" and a
 * telemetry packet) goes to a client a second after it has asked for the mode; without a file,
 * each line typed on standard input goes to every connected client at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TncStandIn
{
    static class Program
    {
        static readonly List<NetworkStream> clients = new List<NetworkStream>();
        static string mode = "1200";
        static string[] frames = new string[0];

        static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("TNC stand-in listening on 127.0.0.1:" + args[0]);
            if (args.Length > 1)
            {
                frames = File.ReadAllLines(args[1]);
            }
            else
            {
                new Thread(() => { string line; while ((line = Console.ReadLine()) != null) Send(line, Clients()); }) { IsBackground = true }.Start();
            }
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static NetworkStream[] Clients()
        {
            lock (clients) return clients.ToArray();
        }

        static void Send(string line, NetworkStream[] to)
        {
            byte[] frame = line.Split(new[] { '-', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();
            if (frame.Length == 0) return;
            foreach (NetworkStream stream in to)
            {
                try { stream.Write(frame, 0, frame.Length); } catch (IOException) { }
            }
            Console.WriteLine("sent " + BitConverter.ToString(frame));
        }

        static void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            lock (clients) clients.Add(stream);
            Console.WriteLine("client connected: " + client.Client.RemoteEndPoint);
            StringBuilder text = new StringBuilder();
            byte[] buffer = new byte[1024];
            int n;
            try
            {
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    Console.WriteLine("received " + BitConverter.ToString(buffer, 0, n));
                    text.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    int end;
                    while ((end = text.ToString().IndexOf('\r')) >= 0)
                    {
                        string command = new string(text.ToString(0, end).Where(c => c >= ' ').ToArray()).Trim().ToLower();
                        text.Remove(0, end + 1);
                        Command(command, stream);
                    }
                }
            }
            catch (IOException) { }
            lock (clients) clients.Remove(stream);
            Console.WriteLine("client gone");
        }

        static void Command(string command, NetworkStream stream)
        {
            if (command == "mode")
            {
                byte[] answer = Encoding.ASCII.GetBytes("MODE " + mode.ToUpper() + "\r\n");
                stream.Write(answer, 0, answer.Length);
                new Thread(() => { Thread.Sleep(1000); foreach (string line in frames) Send(line, new[] { stream }); }) { IsBackground = true }.Start();
            }
            else if (command == "mode 1200" || command == "mode gmsk" || command == "mode cwe")
            {
                mode = command.Substring(5);
                Console.WriteLine("mode " + mode);
            }
        }
    }
}
