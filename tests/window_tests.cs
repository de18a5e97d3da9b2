/*
 * Drives Form1 the way a user would, with clicks, menu picks and typed text, and checks what
 * reaches its text boxes, charts, settings files and the stub_meter data files. connected_form
 * writes UDP settings for the given meters into the home directory, opens the form, picks the UDP
 * transport and presses Connect. click_point and mouse_down turn a data point into a real left
 * click on the chart. The config tests call config and globals_class directly to check how the
 * settings files are written and read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace DALDAVEL.Tests
{
    /// <summary>
    /// The window jobs through Form1 as a user drives it, and the settings files behind them. Form1
    /// keeps its files under the documents folder, which the README's test command sets to a
    /// folder of its own.
    /// </summary>
    public class window_tests
    {
        private static T find<T>(Form1 f, string name) where T : Control
        {
            // Searches all nested controls. If no control has the name, the index throws.
            return (T)f.Controls.Find(name, true)[0];
        }

        // Form1 on screen, Preferences set to UDP, Connect pressed: the first meter is picked
        private static Form1 connected_form(params stub_meter[] meters)
        {
            globals_class g = new globals_class();
            g.set_defaults();
            // The settings must be written before Form1 is built, because the form reads them from
            // the home directory.
            stub_meter.settings(g.get_home_directory(), meters);
            Form1 f = new Form1();
            // Show raises the form's Load, so its startup code runs before the menu and button
            // clicks.
            f.Show();
            // Takes the first entry of the first top-level menu and clicks item 1 of its submenu,
            // the UDP choice.
            ToolStripMenuItem transport = (ToolStripMenuItem)((ToolStripMenuItem)f.MainMenuStrip.Items[0]).DropDownItems[0];
            transport.DropDownItems[1].PerformClick();
            find<Button>(f, "connect_button").PerformClick();
            return f;
        }

        private static void mouse_down(Chart c, int x, int y)
        {
            // OnMouseDown is protected, so it is called through reflection. That raises the
            // chart's MouseDown handlers as a one-click left press at (x, y).
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        // click on the chart where it shows point i
        private static void click_point(Chart c, int i)
        {
            // Scans every pixel row by row and clicks the first one whose hit test is data point
            // i, which costs up to Width × Height HitTest calls.
            for (int y = 0; y < c.Height; y++)
            {
                for (int x = 0; x < c.Width; x++)
                {
                    HitTestResult hit = c.HitTest(x, y);
                    if ((hit.ChartElementType == ChartElementType.DataPoint) && (hit.PointIndex == i))
                    {
                        mouse_down(c, x, y);
                        return;
                    }
                }
            }
            throw new Exception("point " + i + " is not on the chart");
        }

        [Fact]
        public void start_shows_the_saved_configuration()
        {
            globals_class g = new globals_class();
            g.set_defaults();
            g.set_irr_threshold_low("0.05");
            g.set_dev_ids_tb_contents("A1\r\nB2\r\n");
            config cfg = new config();
            cfg.g = g;
            // The form is created but never shown, so the text boxes must already be filled from
            // the saved file by the constructor.
            Assert.Equal(0, cfg.write_software_configuration());

            using (Form1 f = new Form1())
            {
                Assert.Equal("0.05", find<TextBox>(f, "irr_tb").Text);
                Assert.Equal("A1\r\nB2\r\n", find<TextBox>(f, "dev_ids_tb").Text);
            }
        }

        [Fact]
        public void settings_files_read_back_and_a_missing_file_clears_only_the_configuration()
        {
            globals_class g = stub_meter.settings(stub_meter.temp_dir());
            config cfg = new config();
            cfg.g = g;
            g.set_dev_ids_tb_contents("X1\r\nX2\r\n");
            // With no device-id file in the fresh directory, the read returns 1 and leaves the
            // current contents untouched.
            Assert.Equal(1, cfg.read_device_ids_from_file());
            Assert.Equal("X1\r\nX2\r\n", g.get_dev_ids_tb_contents());
            Assert.Equal(0, cfg.write_device_ids_to_file());
            g.set_dev_ids_tb_contents(null);
            Assert.Equal(0, cfg.read_device_ids_from_file());
            Assert.Equal("X1\r\nX2\r\n", g.get_dev_ids_tb_contents());

            // A missing configuration file also returns 1, but unlike the device-id read it resets
            // the device ids to null.
            Assert.Equal(1, cfg.read_software_configuration());
            Assert.Null(g.get_dev_ids_tb_contents());
        }

        [Fact]
        public void connect_lists_the_meters_and_raw_data_integrates_between_two_clicked_points()
        {
            using (stub_meter a = new stub_meter())
            using (stub_meter b = new stub_meter())
            {
                // The points lie on y = 2x + 2, so between x 0 and 3 the trapezoids give 3 + 5 + 7
                // = 15, the expected integral.
                File.WriteAllText(Path.Combine(a.data_dir, "getrawdata.txt"), "0,2\n1,4\n2,6\n3,8\n");
                using (Form1 f = connected_form(a, b))
                {
                    // The combo shows the names without the meter's trailing "\r", and the
                    // duplicate still has its "-0".
                    Assert.Equal(new object[] { "Meter-A", "Meter-A-0" }, find<ComboBox>(f, "device_cb").Items.Cast<object>());
                    find<Button>(f, "get_raw_data_button").PerformClick();
                    Chart c = find<Chart>(f, "chart1");
                    click_point(c, 0);
                    click_point(c, 3);
                    Assert.Equal("0,2", find<TextBox>(f, "point1_tb").Text);
                    Assert.Equal("3,8", find<TextBox>(f, "point2_tb").Text);
                    Assert.Equal("15", find<TextBox>(f, "integral_tb").Text);
                }
            }
        }

        [Fact]
        public void baselines_chart_by_date_with_their_metadata_and_are_erased()
        {
            using (stub_meter a = new stub_meter())
            using (Form1 f = connected_form(a))
            {
                TabPage tp = find<TabPage>(f, "baselines_tp");
                find<TabControl>(f, "tabControl1").SelectedTab = tp;
                find<ComboBox>(f, "device_id_cb").Text = "1001";
                find<Button>(f, "get_baselines_button").PerformClick();
                find<Button>(f, "get_baselines_button").PerformClick();

                // After two presses the page is expected to hold ten controls, with charts at
                // indexes 8 and 9 for add-ons 2 and 1.
                Assert.Equal(10, tp.Controls.Count);
                Chart first = (Chart)tp.Controls[8];
                Assert.StartsWith("Device ID=1001; Add On=2; Add On Name=Probe 2; Date=", first.Titles[0].Text);
                Assert.Contains("; Add On=1;", ((Chart)tp.Controls[9]).Titles[0].Text);
                string[] csv = new core_class().dataset_to_CSV(first.DataManipulator.ExportSeriesValues()).Split('\n');
                Assert.Equal("X,Y", csv[0]);
                Assert.Equal("8,0", csv[250]);

                find<Button>(f, "erase_baselines_button").PerformClick();
                Thread.Sleep(500);
                // The check follows a fixed 500 ms pause, so it relies on the erase finishing
                // within that time.
                Assert.False(File.Exists(Path.Combine(a.data_dir, "getbaselines_1001.txt")));
            }
        }

        [Fact]
        public void apply_to_device_sends_the_settings_and_device_ids()
        {
            using (stub_meter a = new stub_meter())
            {
                using (Form1 f = connected_form(a))
                {
                    find<TabControl>(f, "tabControl1").SelectedTab = find<TabPage>(f, "settings_tp");
                    find<TextBox>(f, "irr_tb").Text = "0.07";
                    find<TextBox>(f, "power_off_tb").Text = "9";
                    find<TextBox>(f, "dev_ids_tb").Text = "X1\r\n\r\nX3\r\n";
                    find<Button>(f, "apply_button").PerformClick();
                }
                // A fresh handle reads back what Apply sent, after the form has been disposed.
                RTG_Interface rtg = a.open(6);
                Assert.Equal("0.07\r", rtg.getirrthresholdlow());
                Assert.Equal("9\r", rtg.getpowerofftimer());
                // The threshold pause is not edited in this test, yet 2 is expected on the meter
                // after Apply.
                Assert.Equal("2\r", rtg.getthresholdpause());
                List<string> ids = null;
                rtg.getdeviceids(ref ids);
                // The blank line typed between the ids is not stored as an id.
                Assert.Equal(new[] { "X1\r", "X3\r" }, ids);
            }
        }
    }
}
