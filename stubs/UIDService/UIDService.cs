// Stand-in for the UID service, which is not to be had: a small TCP server on port 6194 that
// speaks the protocol of RG.UniqueID.UIDClient. One request line per connection:
//   "UIDsvp" -> a new UID (digits only, never 0, never handed out twice; the last one is kept
//               in a state file so a restart goes on after it)
//   "MUsvp"  -> the licence count; this stand-in grants no licences and always answers 0.
// A connection that sends nothing (the client's probe) is simply closed.
// Usage: UIDService.exe [stateFile]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Stubs
{
    public static class UIDService
    {
        static long s_last;
        static string s_state;

        public static void Main(string[] args)
        {
            s_state = args.Length > 0 ? args[0] : "uid.state";
            s_last = File.Exists(s_state) ? long.Parse(File.ReadAllText(s_state).Trim()) : 10;
            var listener = new TcpListener(IPAddress.Loopback, 6194);
            listener.Start();
            Console.WriteLine("UID service stand-in listening on 127.0.0.1:6194");
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try { serve(client.GetStream()); }
                    catch (IOException) { }
                }
            }
        }

        static void serve(NetworkStream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                line.Append((char)b);
            string req = line.ToString().Trim();
            string reply;
            if (req == "UIDsvp")
            {
                s_last++;
                File.WriteAllText(s_state, s_last.ToString());
                reply = s_last.ToString();
            }
            else if (req == "MUsvp")
                reply = "0";
            else
                return;
            byte[] data = Encoding.ASCII.GetBytes(reply + "\n");
            stream.Write(data, 0, data.Length);
        }
    }
}
