using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// the window tests share one display and the meters' settings files
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DALDAVEL.Tests
{
    /// <summary>
    /// A stand-in meter (stubs/meter) answering on a free UDP port of 127.0.0.1 from its own copy
    /// of the sample data; it ends when disposed.
    /// </summary>
    class stub_meter : IDisposable
    {
        public readonly string data_dir = temp_dir();
        public readonly int port;
        private Process process;

        public stub_meter()
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string f in Directory.GetFiles(Path.Combine(here, "meter_data")))
            {
                File.Copy(f, Path.Combine(data_dir, Path.GetFileName(f)));
            }
            using (UdpClient free = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                port = ((IPEndPoint)free.Client.LocalEndPoint).Port;
            }
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(here, "meter.exe") + "\" \"" + data_dir + "\" --udp " + port) { UseShellExecute = false });

            // ready once it answers
            using (UdpClient udp = new UdpClient())
            {
                udp.Connect(IPAddress.Loopback, port);
                udp.Client.ReceiveTimeout = 200;
                for (int i = 0; i < 50; i++)
                {
                    try
                    {
                        udp.Send(Encoding.ASCII.GetBytes("getfwversion"), 12);
                        IPEndPoint from = null;
                        udp.Receive(ref from);
                        return;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            throw new Exception("the stand-in meter did not start");
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        public static string temp_dir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        // the program's settings as set_defaults leaves them, home_directory given, with these
        // meters in its wireless device list
        public static globals_class settings(string home_directory, params stub_meter[] meters)
        {
            globals_class g = new globals_class();
            g.set_defaults();
            g.set_home_directory(home_directory);
            string list = "";
            foreach (stub_meter m in meters)
            {
                list += "127.0.0.1," + m.port + "\n";
            }
            File.WriteAllText(new core_class().get_file_name(g, "Inventory", "wireless device list", "csv", false), list);
            return g;
        }

        // one meter over UDP, as Multi_Device opens it
        public RTG_Interface open(int retries)
        {
            RTG_Interface rtg = new RTG_Interface();
            Assert.Equal(0, rtg.initialize_interface(2, "127.0.0.1", port.ToString(), retries));
            return rtg;
        }
    }
}
