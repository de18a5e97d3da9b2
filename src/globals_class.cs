namespace DALDAVEL
{
    /// <summary>
    /// Holds the app settings behind get and set pairs; nothing is set until set_defaults runs, so
    /// the integers start at 0 and the strings at null.
    /// </summary>
    public class globals_class
    {
        // undisplayed for now.
        private bool rescan_devices;
        private string irr_threshold_low;
        private string power_off_timer;
        private string threshold_pause;
        private string dev_ids_tb_contents;
        private string home_directory;

        // displayed in preferences menu

        // Transport type - choose serial or TCP
        private int transport_type;  // 0=serial, 1=Ethernet, 2=Wifi

        // serial discovery type - choose to return first active device, or list of all devices
        private int discovery_type; // only applies to serial transport. When using TCP, will always return all devices

        // what type of labels to display on graphing devices.
        private int friendly_name_type;  // 0 = serial number (last 4 digits), 1 = friendly name

        // the current friedly name in use by the system
        private string active_device_friendly_name;

        // Network retries when UDP transport is used
        private int udp_retries;

        public globals_class()
        {
        }

        /// <summary>
        /// udp_retries becomes the retry limit for each UDP device. With retries at 20, the 100 ms
        /// waits start after the 16th failed try.
        /// </summary>
        public void set_defaults()
        {
            home_directory = "TALDERIX";         
            rescan_devices = true;         
            irr_threshold_low = "";       
            power_off_timer = "5";         
            threshold_pause = "2";          
            dev_ids_tb_contents = null;     
            // 0 selects serial transport in Multi_Device and RTG_Interface; 2 selects UDP.
            transport_type = 0;                    // serial, but this will be overwritten with stored variables in stream core later
            // Value 1 makes initialize_rtgoms stop after the first serial port that opens.
            discovery_type = 1;               // serial, only return one (of multiple) 
            // 1 asks each device for its friendly name; 0 uses the port id or IP address.
            friendly_name_type = 1;           // default, use friendly name not serial number
            udp_retries = 20;
        }

        public void set_rescan_devices(bool x)
        {
            rescan_devices = x;
        }

        public bool get_rescan_devices()
        {
            return rescan_devices;
        }

        public void set_dev_ids_tb_contents(string x)
        {
            dev_ids_tb_contents = x;
        }

        /// <summary>
        /// Appending to null starts from an empty string, so this works straight after
        /// set_defaults.
        /// </summary>
        public void append_dev_ids_tb_contents(string x)
        {
            dev_ids_tb_contents += x; 
        }

        public string get_dev_ids_tb_contents()
        {
            return dev_ids_tb_contents;
        }

        public void set_irr_threshold_low(string x)
        {
            irr_threshold_low = x;
        }

        public string get_irr_threshold_low()
        {
            return irr_threshold_low;
        }

        public void set_power_off_timer(string x)
        {
            power_off_timer = x;
        }

        public string get_power_off_timer()
        {
            return power_off_timer;
        }

        public void set_threshold_pause(string x)
        {
            threshold_pause = x;
        }

        public string get_threshold_pause()
        {
            return threshold_pause;
        }


        public void set_home_directory(string x)
        {
            home_directory = x;
        }

        public string get_home_directory()
        {
            return home_directory;
        }


        public void set_friendly_name_type(int x)
        {
            friendly_name_type = x;
        }

        public int get_friendly_name_type()
        {
            return friendly_name_type;
        }

        public void set_discovery_type(int x)
        {
            discovery_type = x;
        }

        public int get_discovery_type()
        {
            return discovery_type;
        }

        public void set_transport_type(int x)
        {
            transport_type = x;
        }

        public int get_transport_type()
        {
            return transport_type;
        }


        public void set_active_device_friendly_name(string x)
        {
            active_device_friendly_name = x;
        }

        public string get_active_device_friendly_name()
        {
            return active_device_friendly_name;
        }

        public void set_udp_retries(int x)
        {
            udp_retries = x;
        }

        public int get_udp_retries()
        {
            return udp_retries;
        }
    }
}
