/*
 * Drives Multi_Device and RTG_Interface against stub_meter instances and checks the answers they
 * produce. Each stub_meter is disposed to make a meter stop answering, so the tests can see
 * failure codes, "Error" texts and inactive flags. Values come back with the meter's trailing
 * carriage return, which the string asserts keep and the numeric reads drop. The serial test uses
 * the pty at /dev/ttyUSB0 instead of stub_meter objects.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace DALDAVEL.Tests
{
    /// <summary>
    /// Multi_Device and RTG_Interface against stand-in meters: over UDP, and over the serial pty that
    /// stubs/serial/with_meter.sh sets up at /dev/ttyUSB0.
    /// </summary>
    public class meter_tests
    {
        [Fact]
        public void udp_meters_are_named_uniquely_polled_and_a_stopped_one_goes_inactive()
        {
            using (stub_meter a = new stub_meter())
            using (stub_meter b = new stub_meter())
            {
                Multi_Device md = new Multi_Device();
                // stub_meter.settings builds a globals_class under a fresh temp directory that
                // points at both meters, and it must be assigned before initialize_rtgoms runs.
                md.g = stub_meter.settings(stub_meter.temp_dir(), a, b);
                Assert.Equal(0, md.initialize_rtgoms(2, 0, 1));

                List<string> names = new List<string>();
                md.get_friendly_names(1, ref names);
                // Both meters report the same name, so the second one gets "-0" appended to keep
                // the names unique, e.g. "Meter-A\r" and "Meter-A\r-0".
                Assert.Equal(new[] { "Meter-A\r", "Meter-A\r-0" }, names);
                Assert.NotSame(md.get_rtgom_handle(names[0]), md.get_rtgom_handle(names[1]));
                Assert.True(md.is_device_active(names[1]));

                b.Dispose();
                List<double> values = new List<double>();
                // The call still returns 0 with one meter gone: the live meter gives 0.0125, the
                // dead one a 0 in its slot, and that failure marks it inactive.
                Assert.Equal(0, md.get_all_vals("gi", ref values));
                Assert.Equal(new[] { 0.0125, 0 }, values);
                Assert.False(md.is_device_active(names[1]));

                // The meter is marked active again so the string poll tries it and records "Error"
                // for it rather than skipping it.
                md.set_device_active(names[1], true);
                List<string> strings = new List<string>();
                Assert.Equal(0, md.get_all_strings("gc", ref strings));
                Assert.Equal("152.4\r", strings[0]);
                Assert.Equal("Error", strings[1]);
                Assert.Equal(0, md.close_rtgoms());
            }
        }

        [Fact]
        public void serial_discovery_opens_the_meter_on_the_pty_first_or_all()
        {
            globals_class g = new globals_class();
            g.set_defaults();
            Multi_Device md = new Multi_Device();
            md.g = g;

            // transport 1 opens nothing, and ends
            int rc = 0;
            // Runs on a background thread with a 5 s join, so a call that never returns fails the
            // assert instead of hanging or keeping the test process alive.
            Thread ethernet = new Thread(() => rc = md.initialize_rtgoms(1, 0, 0)) { IsBackground = true };
            ethernet.Start();
            Assert.True(ethernet.Join(5000));
            Assert.Equal(1, rc);

            Assert.Equal(0, md.initialize_rtgoms(0, 1, 0));
            List<string> names = new List<string>();
            md.get_friendly_names(0, ref names);
            // With 0, get_friendly_names lists the port path. With 1 it lists the name the meter
            // reports, as the last block shows.
            Assert.Equal(new[] { "/dev/ttyUSB0" }, names);
            RTG_Interface rtg = md.get_rtgom_handle("/dev/ttyUSB0");
            Assert.Equal("0.0125\r", rtg.send_generic_rtgom_command_no_delay("gi"));
            List<string> ids = null;
            // ids starts as null, and the call must still leave it as an empty list.
            Assert.Equal(0, rtg.getdeviceids(ref ids));
            Assert.Empty(ids);
            List<double> values = new List<double>();
            Assert.Equal(0, md.get_all_vals("gc", ref values));
            // The "gc" text "152.4\r" comes back parsed as the number 152.4.
            Assert.Equal(new[] { 152.4 }, values);
            Assert.Equal(0, md.close_rtgoms());

            // the scan passes over the port it already holds, and ends
            Assert.Equal(0, md.initialize_rtgoms(0, 0, 1));
            names = new List<string>();
            md.get_friendly_names(1, ref names);
            Assert.Equal(new[] { "Meter-A\r" }, names);
            Assert.Equal(0, md.close_rtgoms());
        }

        [Fact]
        public void commands_retry_until_an_error_text_and_numbers_read_through_an_add_on()
        {
            using (stub_meter a = new stub_meter())
            {
                RTG_Interface rtg = a.open(6);
                rtg.set_addon(2);
                double value = 0;
                Assert.Equal(0, rtg.getlightlevel(ref value));
                Assert.Equal(0.0125, value);
                // "-999\r" is the error text that ends the retries. get_value treats that answer
                // as failure and returns 1.
                Assert.Equal("-999\r", rtg.send_generic_rtgom_command("nosuchcommand"));
                Assert.Equal(1, rtg.get_value("nosuchcommand", ref value));
                Assert.Equal("0\r", rtg.setsampletimetemp(1000));
                // Reading 1000 back shows the stub kept the sample time set by the previous
                // command.
                Assert.Equal("1000\r", rtg.send_generic_rtgom_command("getsampletime"));

                a.Dispose();
                // Once the meter is disposed, string reads carry "Error" and numeric reads return
                // 1.
                Assert.Contains("Error", rtg.getfriendlyname());
                Assert.Equal(1, rtg.getcurrent(ref value));
            }
        }

        [Fact]
        public void getrawdata_passes_over_a_bad_line()
        {
            using (stub_meter a = new stub_meter())
            {
                // The middle line has no comma-separated pair, so it is skipped. The pairs "0,1"
                // and "1,3" become x {0, 1} and y {1, 3}.
                File.WriteAllText(Path.Combine(a.data_dir, "getrawdata.txt"), "0,1\nbad\n1,3\n");
                List<double> x = null, y = null;
                Assert.Equal(0, a.open(6).getrawdata(ref x, ref y));
                Assert.Equal(new double[] { 0, 1 }, x);
                Assert.Equal(new double[] { 1, 3 }, y);
            }
        }

        [Fact]
        public void device_ids_are_set_read_back_without_none_and_cleared()
        {
            using (stub_meter a = new stub_meter())
            {
                RTG_Interface rtg = a.open(6);
                // Twenty-one null ids are rejected with 1. The three-id list is accepted.
                Assert.Equal(1, rtg.setdeviceids(new List<string>(new string[21]), true));
                Assert.Equal(0, rtg.setdeviceids(new List<string> { "A1", "", "C3" }, false));
                List<string> ids = null;
                Assert.Equal(0, rtg.getdeviceids(ref ids));
                // The empty id is dropped on read-back, leaving A1 and C3, each with the meter's
                // trailing "\r".
                Assert.Equal(new[] { "A1\r", "C3\r" }, ids);

                Assert.Equal("0\r", rtg.cleardeviceids());
                Assert.Equal(0, rtg.getdeviceids(ref ids));
                Assert.Empty(ids);
            }
        }

        [Fact]
        public void getlogdata_spaces_the_log_by_its_multiplier()
        {
            using (stub_meter a = new stub_meter())
            {
                double[][] log = null;
                Assert.Equal(0, a.open(6).getlogdata(ref log));
                Assert.Equal(6, log.Length);
                // Row 5 of six is expected at x 2.5, which fits a spacing of 0.5 per row from
                // zero.
                Assert.Equal(new[] { 2.5, 0.06 }, log[5]);
            }
        }
    }
}
