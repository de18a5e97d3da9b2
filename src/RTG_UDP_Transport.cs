using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DALDAVEL
{
    /// <summary>
    /// One meter over UDP. A command goes out as one datagram; a reply datagram may hold several
    /// lines, which are handed out one at a time, each keeping its "\r".
    /// </summary>
    public class RTG_UDP_Transport
    {
        private UdpClient udp;
        private string class_ip_address;
        private Queue<string> pending_lines = new Queue<string>();   // lines received but not read yet

        // opens the socket to the meter; device_responds is set when it answers a probe
        public RTG_UDP_Transport(string ip_address, int port, ref bool device_responds)
        {
            class_ip_address = ip_address;
            udp = new UdpClient();
            udp.Connect(ip_address, port);
            device_responds = (send_text("getfwversion") == 0) && !receive_line(500).Contains("Error");
        }

        public string get_class_ip_address()
        {
            return class_ip_address;
        }

        // send a command and give the meter a short time to settle
        public int send_text(string cmd)
        {
            try
            {
                byte[] data = Encoding.ASCII.GetBytes(cmd);
                udp.Send(data, data.Length);
            }
            catch
            {
                return 1;
            }
            Thread.Sleep(50);
            return 0;
        }

        // one datagram's text, or null when none comes within timeout_ms
        private string receive_datagram(int timeout_ms)
        {
            try
            {
                udp.Client.ReceiveTimeout = timeout_ms;
                IPEndPoint from = null;
                return Encoding.ASCII.GetString(udp.Receive(ref from));
            }
            catch
            {
                return null;
            }
        }

        // the next reply line, or an error text when nothing comes within timeout_ms
        public string receive_line(int timeout_ms)
        {
            while (pending_lines.Count == 0)
            {
                string text = receive_datagram(timeout_ms);
                if (text == null) { return "Error: no reply from " + class_ip_address; }

                string[] lines = text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    // the piece after the last '\n' is no line
                    if ((i < lines.Length - 1) || (lines[i] != "")) { pending_lines.Enqueue(lines[i]); }
                }
            }
            return pending_lines.Dequeue();
        }

        // all lines that arrive until the meter goes quiet for 200 ms, the first within timeout_ms
        public string receive_all(int timeout_ms)
        {
            string all = "";
            while (pending_lines.Count > 0)
            {
                all += pending_lines.Dequeue() + "\n";
            }
            string text = receive_datagram(timeout_ms);
            while (text != null)
            {
                all += text;
                text = receive_datagram(200);
            }
            return (all == "") ? "Error: no reply from " + class_ip_address : all;
        }
    }
}
