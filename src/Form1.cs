using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;



namespace DALDAVEL
{
    /// <summary>
    /// Main window: it creates the settings, the configuration and the meter list, and starts each
    /// job from the Preferences menu, Connect and its tabs.
    /// </summary>
    public partial class Form1 : Form
    {
        private globals_class g;
        private config cfg;
        private Multi_Device md;
        private RTG_Interface rtg;     // the picked meter, null until one is picked
        private List<string> names = new List<string>();   // the meters' names, as get_rtgom_handle takes them

        public Form1()
        {
            InitializeComponent();

            g = new globals_class();
            g.set_defaults();
            cfg = new config();
            cfg.g = g;
            cfg.read_software_configuration();
            md = new Multi_Device();
            md.g = g;

            show_preferences();
            irr_tb.Text = g.get_irr_threshold_low();
            power_off_tb.Text = g.get_power_off_timer();
            pause_tb.Text = g.get_threshold_pause();
            dev_ids_tb.Text = g.get_dev_ids_tb_contents();
            // an empty box leaves g's list null, which the configuration cannot save
            g.set_dev_ids_tb_contents(dev_ids_tb.Text);
        }

        // tick the preferences that g holds
        private void show_preferences()
        {
            serialToolStripMenuItem.Checked = (g.get_transport_type() == 0);
            udpToolStripMenuItem.Checked = (g.get_transport_type() == 2);
            firstDeviceToolStripMenuItem.Checked = (g.get_discovery_type() == 1);
            allDevicesToolStripMenuItem.Checked = (g.get_discovery_type() == 0);
            friendlyNameToolStripMenuItem.Checked = (g.get_friendly_name_type() == 1);
            portOrIPToolStripMenuItem.Checked = (g.get_friendly_name_type() == 0);
            udpRetriesToolStripTextBox.Text = g.get_udp_retries().ToString();
        }

        private void preference_Click(object sender, EventArgs e)
        {
            if (sender == serialToolStripMenuItem) { g.set_transport_type(0); }
            if (sender == udpToolStripMenuItem) { g.set_transport_type(2); }
            if (sender == firstDeviceToolStripMenuItem) { g.set_discovery_type(1); }
            if (sender == allDevicesToolStripMenuItem) { g.set_discovery_type(0); }
            if (sender == friendlyNameToolStripMenuItem) { g.set_friendly_name_type(1); }
            if (sender == portOrIPToolStripMenuItem) { g.set_friendly_name_type(0); }
            show_preferences();
        }

        private void udpRetriesToolStripTextBox_TextChanged(object sender, EventArgs e)
        {
            int retries;
            if (int.TryParse(udpRetriesToolStripTextBox.Text, out retries))
            {
                g.set_udp_retries(retries);
            }
        }

        private void connect_button_Click(object sender, EventArgs e)
        {
            md.close_rtgoms();
            rtg = null;
            device_cb.Items.Clear();

            if (md.initialize_rtgoms(g.get_transport_type(), g.get_discovery_type(), g.get_friendly_name_type()) != 0)
            {
                MessageBox.Show("No meters found.");
                return;
            }

            names = new List<string>();
            md.get_friendly_names(g.get_friendly_name_type(), ref names);
            foreach (string name in names)
            {
                // a friendly name keeps the "\r" of the meter's reply line, which hides what follows it
                device_cb.Items.Add(name.Replace("\r", ""));
            }
            device_cb.SelectedIndex = 0;
        }

        private void device_cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            g.set_active_device_friendly_name(names[device_cb.SelectedIndex]);
            rtg = md.get_rtgom_handle(g.get_active_device_friendly_name());
        }

        // the picked meter, or null once the user is told to pick one
        private RTG_Interface picked_meter()
        {
            if (rtg == null)
            {
                MessageBox.Show("Connect and pick a meter first.");
            }
            return rtg;
        }

        private void get_raw_data_button_Click(object sender, EventArgs e)
        {
            if (picked_meter() == null) { return; }
            new raw_data(g.get_home_directory(), raw_data_tp, point1_tb, point2_tb, integral_tb, rtg, raw_column_rb.Checked ? 1 : 0);
        }

        private void get_baselines_button_Click(object sender, EventArgs e)
        {
            if (picked_meter() == null) { return; }
            new baselines(g.get_home_directory(), baselines_tp, device_id_cb.Text, rtg, bl_column_rb.Checked ? 1 : 0);
        }

        private void erase_baselines_button_Click(object sender, EventArgs e)
        {
            if (picked_meter() == null) { return; }
            if (rtg.erasebaselines(device_id_cb.Text) != 0)
            {
                MessageBox.Show("Error erasing the baselines.");
            }
        }

        private void irr_tb_TextChanged(object sender, EventArgs e)
        {
            g.set_irr_threshold_low(irr_tb.Text);
        }

        private void power_off_tb_TextChanged(object sender, EventArgs e)
        {
            g.set_power_off_timer(power_off_tb.Text);
        }

        private void pause_tb_TextChanged(object sender, EventArgs e)
        {
            g.set_threshold_pause(pause_tb.Text);
        }

        // the Baselines tab offers the IDs of g's device-ID list
        private void dev_ids_tb_TextChanged(object sender, EventArgs e)
        {
            g.set_dev_ids_tb_contents(dev_ids_tb.Text);
            device_id_cb.Items.Clear();
            foreach (string id in dev_ids_tb.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                device_id_cb.Items.Add(id);
            }
        }

        private void save_config_button_Click(object sender, EventArgs e)
        {
            if (cfg.write_software_configuration() != 0)
            {
                MessageBox.Show("Error saving the configuration.");
            }
        }

        private void load_ids_button_Click(object sender, EventArgs e)
        {
            if (cfg.read_device_ids_from_file() != 0)
            {
                MessageBox.Show("Error reading the device IDs.");
            }
            dev_ids_tb.Text = g.get_dev_ids_tb_contents();
        }

        private void save_ids_button_Click(object sender, EventArgs e)
        {
            if (cfg.write_device_ids_to_file() != 0)
            {
                MessageBox.Show("Error saving the device IDs.");
            }
        }

        private void apply_button_Click(object sender, EventArgs e)
        {
            if (picked_meter() == null) { return; }
            new core_class().apply_device_settings(md, rtg, g);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            md.close_rtgoms();
        }
    }

    /// <summary>
    /// Holds one RTG_Interface per opened meter. The rtg, device_active and friendly name lists are
    /// kept index-aligned, so position i in each refers to the same device.
    /// </summary>
    public class Multi_Device
    {
        public globals_class g { get; set;}

        private List<RTG_Interface> rtg;
        private List<string> friendly_names;
        private List<bool> device_active; // this holds true for all ports and UDP connections, false if a port fails.
    
        // sets up the LTB Interface
        //      transport - 0=serial, 1=Ethernet, 2=Wifi
        //      discovery_type - sets if serial should return 1 device or all
        //      friendly_name_type - returns the com port or the result of get_friendly_name
        public int initialize_rtgoms(int transport, int discovery_type, int friendly_name_type)
        {
            bool go_flag = false;
            int cnt = 0;

            rtg = new List<RTG_Interface>();    // new instance of the looeyball transport
            device_active = new List<bool>();
            
            List<string> addresses = new List<string>();
            List<string> ports = new List<string>();

            // if the transport is UDP, then we need a list of devices to open up
            // read the IP address and port from the file
            if (transport == 2) // UDP Network transport
            {
                // Addresses and ports are read as parallel lists; ports[cnt] is used with
                // addresses[cnt], so both lists need the same length.
                core_class core = new core_class();
                core.read_network_address_file(g, ref addresses, ref ports);
                
                // ensure that the UDP list contains devices
                if (addresses.Count == 0) { return 1; }            
            }

            // only the serial and UDP transports open devices; any other would never end the loop
            if ((transport != 0) && (transport != 2)) { return 1; }

            while (go_flag == false)
            {
                // A fresh interface is appended before trying to open it, and removed again on
                // failure, so rtg only ever keeps opened devices.
                rtg.Add(new RTG_Interface());

                // now open up devices based on discovery types
                // serial port discovery for only one device
                if (transport == 0)            // serial transport
                {
                    // Serial discovery keeps opening the next active port until one fails; the
                    // first failure ends the scan.
                    if ( rtg[cnt].initialize_interface(transport) != 0)
                    {
                        rtg.RemoveAt(rtg.Count - 1);
                        go_flag = true;    // just return after assigning the first device.

                        // A failure on the very first device means nothing opened, so the caller
                        // gets 1 and rtg is left empty.
                        if (cnt == 0) { return 1; }
                    }
                    else
                    {
                        device_active.Add(true);

                        cnt = cnt + 1;

                        // discovery_type 1 stops after the first serial port; any other value
                        // keeps scanning until a port fails.
                        if (discovery_type == 1) { go_flag = true; } // open up only one serial port    
                    }
                }

                // Network UDP Transport
                if (transport == 2)
                {
                    // cnt doubles as the index into the address list and into rtg, which only
                    // works while every earlier device opened.
                    if (rtg[cnt].initialize_interface(transport, addresses[cnt], ports[cnt], g.get_udp_retries()) != 0)
                    {
                        rtg.RemoveAt(rtg.Count - 1);
                        go_flag = true;    // just return after assigning the first device.
                        if (cnt == 0) { return 1; }
                    }
                    else
                    {
                        device_active.Add(true);

                        cnt = cnt + 1;

                        // Stops after the last listed address, or after the first one when
                        // discovery_type is 3.
                        if ((cnt == addresses.Count) || (discovery_type == 3)) // open up connections to each device in the list
                        {
                            go_flag = true;    // just return after assigning the first device.
                        }  
                    }
                }
            } // while (go_flag == false)

            // if we do not have a list of friendly names from IP addresses, query them
            List<string> values = new List<string>();
            // The result code of the name query is dropped, so initialization still reports 0 if
            // the names cannot be read.
            get_friendly_names(friendly_name_type, ref values);
            return 0;
        }

        //
        // pull in a list of friendly names or serial numbers
        // returns a list of either all friendly names, 
        //      or all serial numbers with the possibility of adding add-on numbers
        //
        // for returning serial numbers, there is no way to query for devices with
        // addons unless each produce is queried individually. Serial numbers are 
        // not modified.
        //
        public int get_friendly_names(int type, ref List<string> values)
        {
            int return_val = 0;

            if (type == 0) // serial numbers
            {
                for (int i = 0; i < rtg.Count; i++)
                {
                    values.Add(rtg[i].get_network_name());
                }
            }
                            
            // Duplicate names get a suffix of the index of the earlier match, so lookups by name
            // can tell them apart. Example: "A","A","A" becomes "A","A-0","A-0-1".
            if (type == 1) // friendly names
            {
                // Get all friendly names   
                // not concerned with add ons as those are treated as peripherals
                
                List<string> friendly_names = new List<string>();
                return_val = get_all_strings("getfriendlyname", ref friendly_names);

                // add a unique identifier to each device based on position in the list

                values = friendly_names;
                // values and friendly_names are the same list object here, so renaming values[i]
                // also changes what later rows compare against.
                for (int i = 0; i < friendly_names.Count; i++)
                {
                    for (int j = 0; j < i; j++)
                    {
                        if (values[i] == friendly_names[j])
                        {
                            values[i] = values[i] + "-" + j.ToString();   
                        }
                    }
                }
            }
            // This sets the field, which get_rtgom_handle reads; the local friendly_names above
            // lives only inside the type 1 branch.
            friendly_names = values;
            return return_val;
        }

        // this returns all LTBs in the list, regardless of being active or not
        public int rtgom_count()
        {
            return rtg.Count;
        }

        // this returns the RTG handle for any LTBs in the list, regardless of being active or not
        public RTG_Interface get_rtgom_handle(string friendly_name)
        {
            if ((friendly_names == null) || (rtg == null))
            {
                return null;
            }
            for (int i = 0; i < rtg.Count; i++)
            {
                if (friendly_names[i] == friendly_name)
                {
                    return rtg[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Matching is by position in the name list; an unknown name reports inactive.
        /// </summary>
        public bool is_device_active(string friendly_name)
        {
            for (int i = 0; i < rtg.Count; i++)
            {
                if (friendly_names[i] == friendly_name)
                {
                    return device_active[i];
                }
            }
            return false;
        }

        /// <summary>
        /// Every entry with a matching name is changed, including duplicates.
        /// </summary>
        public void set_device_active(string friendly_name, bool active_level)
        {
            for (int i = 0; i < rtg.Count; i++)
            {
                if (friendly_names[i] == friendly_name)
                {
                    device_active[i] = active_level;
                }
            }
        }

        /// <summary>
        /// Returns 1 if any port close throws; the name and active lists are then left as they
        /// were.
        /// </summary>
        public int close_rtgoms()
        {
            if (rtg == null) { return 0; }
            if (rtg.Count == 0) { return 0; }
            try
            {
                for (int i = 0; i < rtg.Count; i++)
                {
                    rtg[i].close_rtgom_port();
                }
            }
            catch
            {
                return 1;
            }
            friendly_names.Clear();
            device_active.Clear();

            return 0;
        }


        // requests a common gc for any devices in the list device_active
        // handles errors for devices by clearing the device_active bit so that
        // a good list of active devices can be checked prior going into the menus.
        // 
        public int get_all_vals(string rtg_cmd, ref List<double> values)
        {
            if (rtg == null) { return 1; }
            if (rtg.Count == 0) { return 1; }
            
            // request gc from all active devices.
            int transport_type = rtg[0].get_transport_type(); // all RTGs will have the same type. 
            
            List<double> return_vals = new List<double>();  
            int start_dev = 0;
            int stop_dev = rtg.Count;

            if (transport_type == 0)
            {
                // On serial, all commands go out first and replies are read afterwards, so the
                // meters work in parallel rather than one after another.
                for (int i = start_dev; i < stop_dev; i++)  // send commands
                {
                    if (device_active[i])
                    {
                        if (rtg[i].send_rtgom_command(rtg_cmd) != 0)
                        {
                            device_active[i] = false;
                        }
                    }
                }
                for (int i = start_dev; i < stop_dev; i++)  // receive commands
                {
                    if (device_active[i])
                    {
                        string return_str = rtg[i].receive_rtgom_response();
                        double return_val = 0;
                        if (return_str.Contains("Error"))
                        {
                            device_active[i] = false; // a transport error occurred, so take this device off of the active list
                        }
                        else
                        {
                            try
                            {
                                // A reply that is not a number becomes 0 and the device stays
                                // active.
                                return_val = Convert.ToDouble(return_str);
                            }catch{}  // return val will be zero
                        } 
                       
                        return_vals.Add(return_val);  // fill every item so counts work out
                    }
                    else
                    {
                        return_vals.Add(0); // item is not active, but place a zero in the list so it aligns with the friendly names
                    }
                }
            }
            else  // Network devices.
            {
                for (int i = start_dev; i < stop_dev; i++)  // send and receive commands
                {
                    if (device_active[i])
                    {
                        // On the network, each device gets a full send, retry and receive before
                        // the next one.
                        string return_str = rtg[i].send_generic_rtgom_command(rtg_cmd);
                        if (return_str.Contains("Error"))
                        {
                            device_active[i] = false;
                        }
                        if(device_active[i])
                        {
                            double return_val = 0;
                            try
                            {
                                return_val = Convert.ToDouble(return_str);
                            }
                            catch { }  // return will be zero
                            return_vals.Add(return_val);  // fill every item so counts work out
                        }
                        else
                        {
                            return_vals.Add(0); // item is not active, but place a zero in the list so it aligns with the friendly names
                        }
                    }
                    else
                    {
                        return_vals.Add(0); // item is not active, but place a zero in the list so it aligns with the friendly names
                    }
                }
            }
               
            values = return_vals;
            
            return 0;
        }


        // requests a common gc for any devices in the list device_active
        // handles errors for devices by clearing the device_active bit so that
        // a good list of active devices can be checked prior going into the menus.
        // 
        public int get_all_strings(string rtg_cmd, ref List<string> string_values)
        {
            if (rtg == null) { return 1; }
            if (rtg.Count == 0) { return 1; }

            // request gc from all active devices.
            int transport_type = rtg[0].get_transport_type(); // all RTGs will have the same type. 

            List<string> return_vals = new List<string>();
            int start_dev = 0;
            int stop_dev = rtg.Count;
            
            if (transport_type == 0)  
            {
                for (int i = start_dev; i < stop_dev; i++)  // send commands
                {
                    if (device_active[i])
                    {
                        if (rtg[i].send_rtgom_command(rtg_cmd) != 0)
                        {
                            device_active[i] = false;
                        }
                    }
                }
                for (int i = start_dev; i < stop_dev; i++)  // receive commands
                {
                    if (device_active[i])
                    {
                        string return_str = rtg[i].receive_rtgom_response();
                        if (return_str.Contains("Error"))
                        {
                            device_active[i] = false; // a transport occurred, so take this device off of the active list
                        }
                        // On serial, a reply containing "Error" is still added as it is; it marks
                        // that device inactive for later calls.
                        return_vals.Add(return_str);  // fill every item so counts work out
                    }
                    else
                    {
                        return_vals.Add("Error"); //value in the list is not active, but place an "Error" in the list so it aligns with the friendly names
                    }
                }
            }
            else  // Network devices.
            {
                for (int i = start_dev; i < stop_dev; i++)  // send and receive commands
                {
                    if (device_active[i])
                    {
                        string return_str = rtg[i].send_generic_rtgom_command(rtg_cmd);
                        if (return_str.Contains("Error"))
                        {
                            device_active[i] = false;
                        }
                        if (device_active[i])
                        {
                            return_vals.Add(return_str);  // fill every item so counts work out
                        }
                        else
                        {
                            return_vals.Add("Error"); //value in the list is not active, but place an "Error" in the list so it aligns with the friendly names
                        }
                    }
                    else
                    {
                        return_vals.Add("Error"); //value in the list is not active, but place an "Error" in the list so it aligns with the friendly names
                    }
                }
            }

            string_values = return_vals;

            return 0;
        }

    }


    /// <summary>
    /// Raw-capture tab: it fetches one capture, charts it, and lets the user pick two points to
    /// integrate between.
    /// </summary>
    class raw_data
    {
        // raw data console
        private TabPage tp;
        private int chart_type;
        private List<Chart> charts;

        private string core_root_dir;
        private List<double> x_values;
        private List<double> y_values;
        private bool chart_point_1_selected;
        private bool both_points_selected;
        double chart_point_1_x;
        double chart_point_2_x;
        TextBox dp1_tb;
        TextBox dp2_tb;
        TextBox integral_tb;

        /// <summary>
        /// All work happens in the constructor; on a read error or an empty capture no chart is
        /// built, and the later click handlers must not be reached.
        /// </summary>
        public raw_data( string core_root, TabPage tab_page, 
            TextBox datapoint1_tb, TextBox datapoint2_tb, TextBox calcualte_integral_tb, 
            RTG_Interface rtg, int chart_type_in)
        {
            tp = tab_page;
            chart_type = chart_type_in;

            charts = new List<Chart>();
            core_root_dir = core_root;
            chart_point_1_selected = false;
            both_points_selected = false;
            chart_point_1_x = 0;
            chart_point_2_x = 0;

            dp1_tb = datapoint1_tb;
            dp2_tb = datapoint2_tb;
            integral_tb = calcualte_integral_tb;

            // add right click menu to copy or save the chart
            ContextMenu menu = new ContextMenu();
            core_class core = new core_class();

            menu.MenuItems.Add("Copy to Clipboard", core.save_chart_to_clipboard);
            menu.MenuItems.Add("Save to CSV", core.save_chart_to_CSV);


            //
            // Let's snag live raw data from any device and display it. 
            // this will help with finding faulty leads.
            //
            
            int rc;
            x_values = new List<double>();
            y_values = new List<double>();

            // x_values and y_values are filled as pairs by getrawdata, so they have the same
            // length.
            rc = rtg.getrawdata(ref x_values, ref y_values);

            if ((rc != 0) || (y_values.Count == 0))
            {
                MessageBox.Show("Error reading data or no data available.");
                return;
            }

            // remove exiting chart1, if it exists
            // causes an exception if chart1 does not exist. Gobble it up
            try
            {
                // Drops the chart named "chart1" before the new one is added, so repeated captures
                // do not stack on the tab.
                Chart c = tp.Controls["chart1"] as Chart;
                tp.Controls.Remove(c);
            }
            catch { }

            // get the last x_value and change the x axis accordingly
            
                charts.Add(new Chart());
                int chart_num = charts.Count - 1;
                
                string chart_title = "Raw Data (most recent capture)";
                core.configure_generic_chart(charts[chart_num], chart_title, "Raw Data");

                charts[chart_num].Location = new Point(0,185);
                charts[chart_num].Size = new Size(tp.Width, tp.Height - 120);

                charts[chart_num].ContextMenu = menu;
                tp.Controls.Add(charts[chart_num]);

                // add data to axis and make it look nice
                charts[chart_num].ChartAreas[0].AxisX.LabelStyle.Format = "{0:0.00}";
                // Assumes x values rise, so the last one is the full capture time. Example: 5.0
                // seconds gives grid lines every 0.5 seconds.
                double max_x = x_values[x_values.Count - 1];  // total time is the last x value
                
                // A capture ending at time 0 gives an interval of 0.
                charts[chart_num].ChartAreas[0].AxisX.MajorGrid.Interval = max_x/10;
                charts[chart_num].ChartAreas[0].AxisX.Interval = max_x / 10;

                charts[chart_num].ChartAreas[0].AxisX.Title = "Time (seconds)";
                charts[chart_num].ChartAreas[0].AxisY.Title = "Irradiance (W/cm2)";
                charts[chart_num].Series[0].Points.DataBindXY(x_values, y_values);  // make the chart
                // Clicks on the chart feed grab_xy_values, which records point 1 and then point 2.
                charts[chart_num].MouseDown += grab_xy_values; // this procedure adds to the labels when clicking on points

                // set the style of each series
                foreach (Series s in charts[chart_num].Series)
                {
                    if (chart_type == 0)
                    {
                        s.ChartType = SeriesChartType.Line;
                    }
                    else
                    {
                        s.ChartType = SeriesChartType.Column;
                    }

                    s.BorderWidth = 3;
                    s.ToolTip = "#SER: #VALX{0.00}, #VALY";
                    s.Font = new Font("Consolas", 8.0f); 
                }
        }

        /// <summary>
        /// Trapezoid rule over the steps between the two picked points. Example: x 0,1,2 with y
        /// 2,4,6 and points 0 and 2 sum (1-0)*(4+2)/2 + (2-1)*(6+4)/2 = 8.
        /// </summary>
        public void calculate_integral()
        {
            if ((!both_points_selected) || (chart_point_1_x >= chart_point_2_x))
            {
                MessageBox.Show("Please select Point 1 followed by selecting Point 2, where Point 2 is to the right of Point 1");
                return;
            }

            try
            {
                // calculate integral
                double integral = 0;            
                for (int i = 1; i < x_values.Count; i++)
                {
                    // each step that starts at or after point 1 and ends at or before point 2
                    if ( (x_values[i-1] >= chart_point_1_x) && (x_values[i] <= chart_point_2_x ))
                        integral += ( (x_values[i] - x_values[i-1]) * (y_values[i] + y_values[i-1]) / 2 );
                }

                integral_tb.Text = integral.ToString("G3");
            }
            catch
            {
                MessageBox.Show("Error calculating integral");
            }

        }

        /// <summary>
        /// Only clicks on a data point count. Clicks alternate: the first sets point 1 and clears
        /// the results, the second sets point 2 and integrates at once.
        /// </summary>
        public void grab_xy_values(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // variables
            HitTestResult result = charts[0].HitTest(e.X, e.Y);   // chart 1 is the current chart.
            double y_val = 0;
            double x_val = 0;

            // get the clicked data point
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                y_val = charts[0].Series[0].Points[result.PointIndex].YValues[0];
                x_val = charts[0].Series[0].Points[result.PointIndex].XValue;
                
            }
            else
            {
                return;
            }

            // record the first or the second point
            if (chart_point_1_selected == false)
            {                
                dp1_tb.Text = x_val.ToString("G3") + "," + y_val.ToString("G3");
                dp2_tb.Text = "";
                integral_tb.Text = "";
                chart_point_1_x = x_val;
                chart_point_1_selected = true;
                both_points_selected = false;
            }
            else
            {
                dp2_tb.Text = x_val.ToString("G3") + "," + y_val.ToString("G3");
                chart_point_2_x = x_val;
                chart_point_1_selected = false;
                both_points_selected = true;
                calculate_integral();
            }
        }



    }

}
