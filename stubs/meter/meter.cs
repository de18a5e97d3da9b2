// Stand-in meter: plays one light meter for DALDAVEL where no real meter is attached. It is no model
// of a real meter, only enough of its text protocol for every RTG_Interface call to run.
//
//   meter.exe DATA_FOLDER              answers on standard input and output (socat ties it to a pty)
//   meter.exe DATA_FOLDER --udp PORT   answers datagrams on 127.0.0.1:PORT
//
// What the meter measures comes from DATA_FOLDER: the command line, spaces made '_', names the file
// whose lines are the reply ("gi" reads gi.txt, "getbaselines 1001" reads getbaselines_1001.txt).
// A set command answers "0" and changes what its get command answers; the device IDs are 20 slots.
// An unknown command answers "-999". Reply lines end in "\r\n".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DALDAVEL.Stubs
{
    class meter
    {
        private string data_dir;
        private Dictionary<string, string> settings = new Dictionary<string, string>();
        private string[] device_ids = new string[20];

        static void Main(string[] args)
        {
            meter m = new meter();
            m.data_dir = args[0];
            if ((args.Length > 2) && (args[1] == "--udp"))
            {
                m.serve_udp(Convert.ToInt32(args[2]));
            }
            else
            {
                m.serve_stdio();
            }
        }

        private void serve_stdio()
        {
            Stream output = Console.OpenStandardOutput();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                byte[] reply = Encoding.ASCII.GetBytes(answer(line));
                output.Write(reply, 0, reply.Length);
                output.Flush();
            }
        }

        private void serve_udp(int port)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            while (true)
            {
                IPEndPoint from = null;
                string reply = answer(Encoding.ASCII.GetString(udp.Receive(ref from)));

                // whole lines, about 8 KB to a datagram
                int start = 0;
                while (start < reply.Length)
                {
                    int end = reply.IndexOf('\n', Math.Min(reply.Length - 1, start + 8000)) + 1;
                    if (end == 0) { end = reply.Length; }
                    byte[] data = Encoding.ASCII.GetBytes(reply.Substring(start, end - start));
                    udp.Send(data, data.Length, from);
                    start = end;
                }
            }
        }

        // the reply to one command line; "" where the meter sends none
        private string answer(string line)
        {
            string cmd = line.Trim();
            // the add-on prefix "wf with N " passes the command on to a peripheral, played alike
            if (cmd.StartsWith("wf with "))
            {
                cmd = cmd.Substring(cmd.IndexOf(' ', 8) + 1);
            }
            string[] parts = cmd.Split(new char[] { ' ' }, 2);
            string name = parts[0];
            string arg = (parts.Length > 1) ? parts[1] : "";

            try
            {
                if (name == "getdeviceids")
                {
                    string ids = "";
                    foreach (string id in device_ids)
                    {
                        ids += (id ?? "none") + "\r\n";
                    }
                    return ids;
                }
                if (name == "cleardeviceids")
                {
                    device_ids = new string[20];
                    return "0\r\n";
                }
                if ((name == "setdeviceid") || (name == "setdeviceidtemp"))
                {
                    string[] slot = arg.Split(new char[] { ' ' }, 2);
                    device_ids[Convert.ToInt32(slot[0]) - 1] = slot[1];
                    return "0\r\n";
                }
                if (name == "erasebaselines")
                {
                    File.Delete(Path.Combine(data_dir, "getbaselines_" + arg + ".txt"));
                    return "";
                }
                if (name.StartsWith("set"))
                {
                    // setsampletimetemp is read back by getsampletime
                    string key = "get" + name.Substring(3);
                    settings[key.EndsWith("temp") ? key.Substring(0, key.Length - 4) : key] = arg;
                    return "0\r\n";
                }
                if (settings.ContainsKey(name))
                {
                    return settings[name] + "\r\n";
                }

                string file = Path.Combine(data_dir, cmd.Replace(' ', '_') + ".txt");
                if (!File.Exists(file)) { return "-999\r\n"; }
                string reply = "";
                foreach (string l in File.ReadAllLines(file))
                {
                    reply += l + "\r\n";
                }
                // the raw capture and the baselines are read until "END"
                if ((name == "getrawdata") || (name == "getbaselines"))
                {
                    reply += "END\r\n";
                }
                return reply;
            }
            catch
            {
                return "-999\r\n";
            }
        }
    }
}
