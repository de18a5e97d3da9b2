using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace DALDAVEL
{
    /// <summary>
    /// One meter on a serial port. Commands go out ending in "\r\n"; replies are read up to '\n',
    /// so each line keeps its "\r".
    /// </summary>
    public class RTG_Serial_Transport
    {
        // ports this program holds open; they are not active for discovery, as on Windows, where a
        // second open of a port fails.
        private static List<string> ports_in_use = new List<string>();

        private SerialPort port;
        private string class_port_id = "None";

        //
        // port - index of the port in GetPortNames to take as it is, -1 for none
        // first_active - take the first port whose meter answers a probe
        //
        public RTG_Serial_Transport(int port, bool first_active)
        {
            string[] names = SerialPort.GetPortNames();
            for (int i = 0; i < names.Length; i++)
            {
                if ((i == port) || (first_active && probe_port(names[i])))
                {
                    class_port_id = names[i];
                    return;
                }
            }
        }

        // a port is active when it opens and its meter answers the probe within half a second
        private bool probe_port(string port_id)
        {
            if (ports_in_use.Contains(port_id)) { return false; }
            try
            {
                using (SerialPort p = open_port(port_id, 500))
                {
                    p.Write("getfwversion\r\n");
                    p.ReadLine();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // the port opened for reply lines ending in '\n', reads and writes waiting up to timeout_ms
        private static SerialPort open_port(string port_id, int timeout_ms)
        {
            SerialPort p = new SerialPort(port_id, 115200);
            p.NewLine = "\n";
            p.ReadTimeout = timeout_ms;
            p.WriteTimeout = timeout_ms;
            p.Open();
            return p;
        }

        public string get_class_port_id()
        {
            return class_port_id;
        }

        // returns 0 when the port is open, 1 when it failed to open
        public int config_and_open_rtgom_port(string port_id)
        {
            try
            {
                port = open_port(port_id, 2000);
                port.DiscardInBuffer();
            }
            catch
            {
                return 1;
            }
            class_port_id = port_id;
            ports_in_use.Add(port_id);
            return 0;
        }

        public int close_serial_port()
        {
            try
            {
                port.Close();
            }
            catch
            {
                return 1;
            }
            ports_in_use.Remove(class_port_id);
            return 0;
        }

        // send a command and give the meter a short time to settle
        public int send_text(string cmd)
        {
            int rc = send_text_no_delay(cmd);
            Thread.Sleep(50);
            return rc;
        }

        public int send_text_no_delay(string cmd)
        {
            try
            {
                port.Write(cmd + "\r\n");
            }
            catch
            {
                return 1;
            }
            return 0;
        }

        // the next reply line, or an error text on a timeout or a failure
        public string receive_line()
        {
            try
            {
                return port.ReadLine();
            }
            catch (Exception e)
            {
                return "Error: " + e.Message;
            }
        }

        // all the text that has arrived
        public string receive_all()
        {
            try
            {
                return port.ReadExisting();
            }
            catch (Exception e)
            {
                return "Error: " + e.Message;
            }
        }
    }
}
