using System;
using System.Collections.Generic;
using System.Threading;

namespace DALDAVEL
{
    /// <summary>
    /// Wraps one meter on a serial or UDP transport and turns text commands into replies. Every
    /// command is prefixed with the add-on prefix set by set_addon.
    /// </summary>
    public class RTG_Interface
    {
        private int transport_type;
        private RTG_Serial_Transport rtg_serial;
        private RTG_UDP_Transport rtg_udp;
        private int udp_receive_time_out;     // used when doing a multi_line_response
        private int max_retries;

        private int add_on_number;           // number of active (selected) add ons. Is 0 if no add ons exist
        private string add_on_pre_cmd;      // holds the wireless command prefix used for communicating to the peripherals


        // initializes the transport layer of LTB
        // returns 0 for success or an error code  1 = transport error, 2 = commuication error
        public int initialize_interface(int transport)
        {            
            if ((transport < 0) || (transport > 2)) { return 1; }

            transport_type = transport;
            // max_retries bounds the retry loops; the UDP overload sets it from its caller
            // instead.
            max_retries = 10;  // serial defaults to 10
            
            if (transport_type == 0) // serial transport
            {
                // return the first active port id
                rtg_serial = new RTG_Serial_Transport(-1, true); // return 1st active
                if (rtg_serial.get_class_port_id() == "None") { return 2; }  // ui form knows when port id is None
                rtg_serial.config_and_open_rtgom_port(rtg_serial.get_class_port_id());
            }

            return 0;
        }


        /// <summary>
        /// Returns 1 for a bad transport, 2 when the port text is not a number or the connection
        /// throws, and 3 when the device did not respond. Any transport other than 2 also gives 3.
        /// </summary>
        public int initialize_interface(int transport, string ip_address, string udp_port, int retries)
        {
            if ((transport < 0) || (transport > 2)) { return 1; }

            transport_type = transport;
            max_retries = retries;

            int udp_int;
            bool device_responds = false;

            if (transport_type == 2) // NETWORK UDP transport
            {
                try
                {
                    udp_int = Convert.ToInt32(udp_port);
                    rtg_udp = new RTG_UDP_Transport(ip_address, udp_int, ref device_responds);
                }
                catch { return 2; }
            }

            if (device_responds == false) { return 3; }   // the udp port did not open up.
            return 0;
        }


        //
        // add_on_number = the number of currently configured add-on peripherals
        // add_on_wireless_prefix  =  the current selection of the peripheral to talk with (used in a -with- command)
        //
        public void set_addon(int add_on)
        {
            add_on_number = add_on;
            if (add_on == 0) // no add ons, no prefix needed
            {
                add_on_pre_cmd = "";
                return;
            }
            // add on = 1,2,3 or 4
            add_on_pre_cmd = "wf with " + add_on.ToString() + " ";  // the space here is magic for the infinite processor                       
        }



        public string get_network_name()
        {          
            if (transport_type == 0) // serial transport
            {
                return rtg_serial.get_class_port_id();
            }
            if (transport_type == 2) // network transport
            {
                return rtg_udp.get_class_ip_address();
            }
            return "Error";
        }

        public int get_transport_type()
        {
            return transport_type;
        }

        public int close_rtgom_port()
        {
            if (transport_type == 0) // serial transport
            {
                return rtg_serial.close_serial_port();
            }
            return 0;
        }

        /// <summary>
        /// Wait in ms before reading a reply, built from substring tests that add up. Example:
        /// "setuserdark" matches "set" (+250), the set branch (+2000) and the dark rule (+80000),
        /// giving 82350.
        /// </summary>
        private int get_command_delay(string command_str)
        {
            // pre-delay value for serial transport - give the display time to prepare before displaying results.
            // this can be reduced to suit faster communicating devices.
            int command_delay_pre = 100;

            // add to the normal delay, if Add On modules are connected, or they are being interacted with.
            if ((add_on_number != 0) && command_str.Contains("getdeviceids" )) { command_delay_pre = command_delay_pre + 1000; }
            // Any command with "set" in it, such as "setdatetime", gets the extra 250 ms.
            if (command_str.Contains("set")) { command_delay_pre = command_delay_pre + 250; }           
            if ((command_str.Contains("set") && (!command_str.Contains("temp"))) ||
                 (command_str.Contains("help")) || 
                 (command_str.Contains("getinfo")) || 
                 (command_str.Contains("getpeak")) || 
                 (command_str.Contains("wf "))||
                 (command_str.Contains("wf9600 ")))
            {
                command_delay_pre = command_delay_pre + 2000;
            }
            if (command_str.Contains("stream")) { command_delay_pre = command_delay_pre + 5000; }
            if (command_str.Contains("getbaselines")) { command_delay_pre = command_delay_pre + 5000; }

            // UDP specific wireless scan.
            if (command_str.Contains("wf scan")) { command_delay_pre = command_delay_pre + 8000; }
            if (command_str.Contains("setfactorydark")) { command_delay_pre = command_delay_pre + 80000; }
            if (command_str.Contains("setuserdark")) { command_delay_pre = command_delay_pre + 80000; }

            return command_delay_pre;
        }

        // get the receive delay
        private void set_command_delay(string command_str)
        {
            // Each send stores its delay as the UDP receive timeout, so it must come before the
            // matching receive.
            udp_receive_time_out = get_command_delay(command_str);
        }



        //
        // send_rtgom_command  
        // Send a text command to the unit
        //
        public int send_rtgom_command(string rtg_cmd)
        {
            set_command_delay(rtg_cmd);

            if (transport_type == 0) // serial transport
            {
                return rtg_serial.send_text(add_on_pre_cmd + rtg_cmd);
            }

            if (transport_type == 2) // UDP transport
            {
                return rtg_udp.send_text(add_on_pre_cmd + rtg_cmd);
            }
            
            return 0;
        }


        //
        // receive_rtgom_response
        //
        // returns the next line of text as returned from the device.
        // use exclusively when receiving one line of data. Use receive_all when
        // receiving a structured block of data, such as with the getdeviceids command.
        //
        public string receive_rtgom_response()
        {
            if (transport_type == 0) // serial transport
            {
                return rtg_serial.receive_line();
            }
            
            if (transport_type == 2) // UDP transport
            {
                return rtg_udp.receive_line(udp_receive_time_out);
            }
            return "Error";
        }


        //
        // send_generic_rtgom_command - single line in order to support legacy code
        //
        // send any rtg single command and retrieve a response - attempt max_retries
        // Returns the string that came back from the device
        //
        public string send_generic_rtgom_command(string command_str)
        {
            string result = null;
            int retries = 0;
            bool done= false;

            while ((!done) && (retries < max_retries))
            {
                //send 
                if (send_rtgom_command(command_str) == 0)
                {
                    // receive
                    result = receive_rtgom_response();
                }
                else
                { result = "Send Error"; }

                if (result.Contains("Error") || result.Contains("-999"))
                {
                    retries++;

                    // artificial wait at the midpoint in order to provide time for the transport to clear
                    if (retries > max_retries - 5)
                    {
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    done = true;
                }
            } 

            return result;
        }

        //
        // send_rtgom_command_no_delay
        // Send a text command to the unit
        //
        public int send_rtgom_command_no_delay(string rtg_cmd)
        {
            if (transport_type == 0) // serial transport
            {
                return rtg_serial.send_text_no_delay(add_on_pre_cmd + rtg_cmd);
            }

            return 0;
        }

 

        //
        // send_generic_rtgom_command_no_delay
        //
        // send any rtg single command and retrieve a response once
        // Returns the string that came back from the device
        //
        public string send_generic_rtgom_command_no_delay(string command_str)
        {
            string result = null;

            //send 
            if (send_rtgom_command_no_delay(command_str) == 0)
            {
                // receive
                result = receive_rtgom_response();
            }
            else
            { result = "Send Error"; }

            return result;
        }



        //
        // receive_rtgom_response_all
        //
        // returns all available lines of text as returned from the device
        // use when receiving a structured block of data, such as with the 
        // getdeviceids command.
        //
        public string receive_rtgom_response_all()
        {
            if (transport_type == 0) // serial transport
            {
                return rtg_serial.receive_all();
            }

            if (transport_type == 2) // UDP transport
            {
                return rtg_udp.receive_all(udp_receive_time_out);
            }

            return "Error";
        }

        // only when the command includes these parameters, should the
        // receive_all command be used, otherwise it gets much much slower.
        private bool multi_line_response(string command_str)
        {
            if (command_str.Contains("getlogdata") ||
                 command_str.Contains("getall") ||
                 command_str.Contains("getinfo") ||
                 command_str.Contains("help") ||
                 command_str.Contains("getpeak") ||
                 command_str.Contains("wf") ||
                 command_str.Contains("getdeviceids") ||
                 command_str.Contains("getbaselines") ||
                 command_str.Contains("stream"))
            {
                return true;
            }
            return false;
        }


        //
        // send_generic_rtgom_command_receive_all 
        //
        // send any rtg single command and retrieve a response - attempt max_retries
        // Returns the string that came back from the device
        // use the receive_all command if the command is sent to get multi lines in response.
        //
        public string send_generic_rtgom_command_receive_all(string command_str)
        {
            string result = null;
            int retries = 0;
            bool done = false;
            bool multi_line = multi_line_response(command_str);

            while ((!done) && (retries < max_retries))
            {                
                //send 
                if (send_rtgom_command(command_str) == 0)
                {
                    // Serial multi-line replies need the full command delay before reading all
                    // lines.
                    if (transport_type == 0) // serial, give the display a chance to update itself
                    {
                        if (multi_line)
                        {
                            Thread.Sleep(get_command_delay(command_str));
                        }
                    }

                    // receive
                    if (multi_line )
                    {
                        result = receive_rtgom_response_all();
                    }
                    else
                    {
                        result = receive_rtgom_response();
                    }
                }
                else
                { result = "Send Error"; }
               

                if (result.Contains("Error") || result.Contains("-999"))
                {
                    retries++;

                    // artificial wait at the midpoint in order to provide time for the transport to clear
                    if (retries > (max_retries - 5 ))
                    {
                        Thread.Sleep(100);
                    }
                }
                else
                {
                    done = true;
                }
            }
            
            return result;
        }


        //
        // basic commands
        //

        // getfirmwareversion
        public string getfwversion()
        {
            return (send_generic_rtgom_command("getfwversion") );           
        }


        //
        // get the model name of the unit (either look or 800 or something else)
        //
        public string getmodelname()
        {
            return (send_generic_rtgom_command("getmodelname"));
        }


        //
        // set100perc
        //
        public string set100perc()
        {
            return (send_generic_rtgom_command("set100perc"));
        }


        //
        // getfriendlyname
        //
        public string getfriendlyname()
        {
            return ( send_generic_rtgom_command("getfriendlyname") );
        }

        //
        // getauxserialno
        //
        public string getauxserialno()
        {
            return ( send_generic_rtgom_command("getauxserialno"));
        }

        //
        // getdatetime
        //
        public string getdatetime()
        {
            return ( send_generic_rtgom_command("getdatetime") );
        }

        //
        // getecaldate
        //
        public string getecaldate()
        {
            return ( send_generic_rtgom_command("getecaldate") );
        }

        //
        // getambientlevel
        //
        public string getambientlevel()
        {
            return ( send_generic_rtgom_command("getambientlevel") );
        }

        //
        // usefeedbackres
        // Implements the Feedback Resistor command.
        //
        public string usefeedbackres()
        {
            return ( send_generic_rtgom_command("usefeedbackres") );
     
        }


        //
        // getfeedbackres
        // Returns the index of the currently used Feedback Resistor.
        //
        public string getfeedbackres()
        {
            return ( send_generic_rtgom_command("getfeedbackres") );
        }


        //
        // getsampletime
        // Returns the user sample time (in milliseconds)
        //
        public string getsampletime()
        {
            return ( send_generic_rtgom_command("getsampletime") );
        }

        //
        // getcurrent
        // Returns the current (current channel) on the photodiode (nA)
        //
        public string getcurrent()
        {
            return ( send_generic_rtgom_command("getcurrent") );
        }



        //
        // add on functions that support multiple devices are written as generic
        // into the send_generic_rtgom_command. Software can handle devices with or without
        // add ons. should no add on peripheral be present, the command gets sent and the
        // normal response is returned. Send_with or send_wireless are not required.
        //



        //
        // TEMP COMMANDS FUNCTIONS
        //

        //
        // usecalfactortemp: selects a calibration factor for current OR irradiance operational modes.
        // Returns: "0\r" or an error code (std err codes)
        // cal_factor_num: 1 - 26
        //
        // RTG Communication Quick Reference
        // Firmware 6.0
        //
        public string usecalfactortemp(int cal_factor_num)
        {
            string cmd_str = "usecalfactortemp " + cal_factor_num;
            return (send_generic_rtgom_command(cmd_str));            
            // returns: "0\r" or an error code
        }

        //
        // setsampletimetemp
        //
        public string setsampletimetemp(int sampletime_ms)
        {
            return (send_generic_rtgom_command("setsampletimetemp " + sampletime_ms.ToString()));  // retrun result            
        }

        //
        // setfriendlyname
        //
        public string setfriendlyname(string friendly_name)
        {
            return (send_generic_rtgom_command("setfriendlyname " + friendly_name));  // retrun result
                                                                                      // returns: "0\r" or an error code
        }

        //
        // usefeedbackres
        //
        public string usefeedbackrestemp(int rf_num)
        {
            return (send_generic_rtgom_command("usefeedbackrestemp " + rf_num.ToString("N0")));  // retrun result
                                                                                               // returns: "0\r" or an error code
        }





        //
        // User/Factory Cal Commands
        // function sends the command and returns the response.
        //

        //
        // erasecalfactors
        //
        public string erasecalfactor(int factor_no)
        {
            return (send_generic_rtgom_command("erasecalfactor " + factor_no.ToString("N0")));  // retrun result       
        }

        //
        // setdatetime
        // Sets the time and date of the instrument as per the present configuration.
        // "yyyymmddHHMMSS"
        //
        public string setdatetime(string dt_str)
        {
            return (send_generic_rtgom_command("setdatetime " + dt_str));       
        }

        //
        // getcalfactors
        // Returns all Calibration Factors as per the present configuration.
        //
        public string getcalfactor(int factor_no)
        {
            return (send_generic_rtgom_command("getcalfactor " + factor_no.ToString("N0")));
        }






        //
        // Dark Level Support
        // Functions just send the command and return the response.
        //

        //
        // set0vbias
        //
        public string set0vbias()
        {
            return (send_generic_rtgom_command("set0vbias"));
        }

        //
        // set5vbias
        //
        public string set5vbias()
        {
            return (send_generic_rtgom_command("set5vbias"));
        }

        //
        // clearambientlevel
        //
        public string clearambientlevel()
        {
            return (send_generic_rtgom_command("clearambientlevel"));
        }

        //
        // setambientlevel
        //
        public string setambientlevel()
        {
            return (send_generic_rtgom_command("setambientlevel"));
        }

        //
        // startpeak
        //
        public string startpeak()
        {
            return (send_generic_rtgom_command("startpeak"));
        }

        //
        // stoppeak
        //
        public string stoppeak()
        {
            return (send_generic_rtgom_command("stoppeak"));
        }

        //
        // startintergate
        //
        public string startintegrate()
        {
            return (send_generic_rtgom_command("startintegrate"));
        }

        //
        // stopintegrate
        //
        public string stopintegrate()
        {
            return (send_generic_rtgom_command("stopintegrate"));
        }





        //
        // settings cmd
        //

        //
        // getirrthresholdlow
        //
        public string getirrthresholdlow()
        {
            return (send_generic_rtgom_command("getirrthresholdlow"));
        }

        //
        // getpowerofftimer
        //
        public string getpowerofftimer()
        {
            return (send_generic_rtgom_command("getpowerofftimer"));
        }

        //
        // getthresholdpause
        //
        public string getthresholdpause()
        {
            return (send_generic_rtgom_command("getthresholdpause"));
        }


        //
        // getlogdata
        //
        public int getlogdata(ref double[][] getlogdata_results)
        {
            string result = null;

            //send 
            if (send_rtgom_command("getlogdata") != 0)
            {
                return 1; 
            }

            try
            {
                // get response, parse, return
                int data_points = System.Convert.ToInt16(receive_rtgom_response());
                int log_type = System.Convert.ToInt16(receive_rtgom_response());  // current or irradiance
                double multiplier = System.Convert.ToDouble(receive_rtgom_response());   // multiplier

                //set up the grid
                double[][] result_array = new double[data_points][];

                for (int i = 0; i < data_points; i++)
                {
                    result_array[i] = new double[2];

                    // get a data point and parse it
                    result = receive_rtgom_response();
                    string[] temp = result.Split(',');

                    result_array[i][0] = i * multiplier;
                    result_array[i][1] = System.Convert.ToDouble(temp[1]);
                }

                getlogdata_results = result_array;
            }
            catch { return 2; }  // there was a parsing error.

            return 0;
        }

        //
        // get_value
        // send a command and convert the single line response to a number
        //
        public int get_value(string cmd_str, ref double result_val)
        {
            string result = send_generic_rtgom_command(cmd_str);

            if (result.Contains("Error") || result.Contains("-999"))
            {
                return 1;
            }

            result_val = 0;
            try
            {
                result_val = System.Convert.ToDouble(result);
            }
            catch
            {
                return 1;
            }
           return 0;

        }

        //
        // getcurrent
        // v6 current command to get the active current level, irrespective of unit type
        // "You can read the current with \"gc\" at any time."
        //
        public int getcurrent(ref double return_val)
        {
            return (get_value("gc", ref return_val));
        }

        //
        // getlightlevel
        // v6 current command to get the active irradiance level, irrespective of unit type
        //
        public int getlightlevel(ref double return_val)
        {
            return (get_value("gi", ref return_val));
        }


        //
        // getod
        public int getod(ref double return_val)
        {
            return (get_value("getod", ref return_val));
        }

        //
        // gettrans
        public int gettrans(ref double return_val)
        {
            return (get_value("gettrans", ref return_val));
        }

        //
        // getpeak
        public int getpeak(ref double return_val)
        {
            return ( get_value("getpeak", ref return_val));
        }

        //
        // getintegrate
        public int getintegrate(ref double return_val)
        {
            return (get_value("getintegrate", ref return_val));
        }

        //
        // getambienttemp
        public int getambienttemp(ref double return_val)
        {
            return (get_value("getambienttemp", ref return_val));
        }

        //
        // gettemp
        public int gettemp(ref double return_val)
        {
            return (get_value("gettemp", ref return_val));
        }


        //
        // getnumaddons
        //
        public int getnumaddons()
        {
            double response = 0;
            if (get_value( "getnumaddons", ref response) == 0)
            {
                // The double reply is cut down to an int; any failure counts as no add-ons.
                return (int)response;
            }
            return 0;  // no add ons
        }


        //
        // getdeviceids
        //
        // returns the list of device ids, leaving out any entry reported as none.
        //
        private static bool ContainsNone(string s)
        {
            return s.ToLower().Contains("none");
        }

        public int getdeviceids(ref List<string> dev_ids)
        {
            string response = send_generic_rtgom_command_receive_all("getdeviceids");

            // On failure dev_ids is set to null, not to an empty list.
            if (response.Contains("-999") || response.Contains("Error"))
            {
                dev_ids = null;
                return 1;
            }

            // Splits on "\n" only, so each id may keep a trailing "\r".
            List<string > items = new List<string>(response.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));

            // remove any items with the word "none"
            items.RemoveAll(ContainsNone);

            dev_ids = items;  // return the list
            return 0;
        }


        //
        // cleardeviceids
        // clears temporary device id values
        //
        public string cleardeviceids()
        {
            return (send_generic_rtgom_command("cleardeviceids"));
        }



        //
        // setdeviceids
        //
        // Function is not atomic. It has a sequence of commands it sends. Can take several seconds to complete.
        //
        public int setdeviceids(List<string> dev_ids, bool store_in_flash)  // up to 20 => list can have up to 20 items.
        {
            if (dev_ids.Count > 20)
            {
                return 1;
            }

            // build stream for each settings sequence.
            string dev_str;

            if (store_in_flash)
            {
                dev_str = "setdeviceid ";
            }
            else
            {
                dev_str = "setdeviceidtemp "; // temp setting
            }

            for (int i = 0; i < dev_ids.Count; i++)
            {
                if (dev_ids[i] != "")
                {
                    int j = i + 1;
                    string cmd_str = dev_str + j.ToString() + " " + dev_ids[i];

                    if (send_generic_rtgom_command(cmd_str) != "0\r")
                    {
                        return 2;
                    }
                }

            }

            return 0;
        }

        //
        // setirrthresholdlow
        // v6 send double as a string
        //
        public string setirrthresholdlow(string irr_low_str)
        {
            return (send_generic_rtgom_command("setirrthresholdlow " + irr_low_str));            
        }
       

        //
        // setpowerofftimer
        // v6 send string as integer string
        //
        public string setpowerofftimer(string power_off_mins)
        {
            return (send_generic_rtgom_command("setpowerofftimer " + power_off_mins));
        }


        //
        // setthresholdpause
        // v6 send string as integer string
        //
        public string setthresholdpause(string threshold_pause_secs)
        {
            return (send_generic_rtgom_command("setthresholdpause " + threshold_pause_secs));
        }


        //
        // getrawdata
        // Sometimes, this gets truncated on transport...
        //
        public int getrawdata(ref List<double> x_data, ref List<double> y_data)
        {
            List<double> result_x = new List<double>();
            List<double> result_y = new List<double>();
            
            //send 
            if (send_rtgom_command("getrawdata") != 0)
            {
                return 2;
            }

            // get response, parse, return
                
            string in_data = null;
            bool read_complete = false;

            // If "END\r" never comes and no error text appears, this loop never ends.
            while (!read_complete)
            {
                // get a data point and parse it
                in_data = receive_rtgom_response();

                // exit if we get a transport error
                if ((in_data.Contains("Error")) || (in_data.Contains("-999"))
                    || (in_data.ToLower().Contains("inf")))
                {
                    // discontinue reading data from the device and return
                    return 1;
                }

                if (in_data == "END\r")
                {
                    read_complete = true;
                }
                else
                {
                    try
                    {
                        // looks like we're getting good data...
                        string[] temp = in_data.Split(',');
                        double temp_x = System.Convert.ToDouble(temp[0]);
                        result_x.Add(temp_x);
                        double temp_y = System.Convert.ToDouble(temp[1]);
                        result_y.Add(temp_y);
                    }
                    catch { }  // single bad conversions don't mean disregarding the entire raw data             
                }
            }
            x_data = result_x;
            y_data = result_y;

            return 0;
        }


        //
        // seterasedata
        //
        //
        public string seterasedata(string erase_timing)
        {
            return (send_generic_rtgom_command("seterasedata " + erase_timing));
        }

        



        //
        // erasebaselines
        //
        public int erasebaselines(string device_id)
        {
            // Sent once with no retry and no reply read; returns the send code.
            return (send_rtgom_command("erasebaselines " + device_id));
        }


        /// <summary>
        /// Collects raw lines until "END\r"; returns 2 on send failure and 1 on an error line,
        /// dropping what was read so far.
        /// </summary>
        public int getbaselines(string dev_id , ref List<string> baseline_data)
        {
            // getbaselines only works for detectors really.

            List<string> result = new List<string>();
            //send 
            if (send_rtgom_command("getbaselines " + dev_id) != 0)
            {
                return 2;
            }

            // get response, parse, return

            string in_data = null;
            bool read_complete = false;

            while (!read_complete)
            {
                // get a data point and parse it
                in_data = receive_rtgom_response();

                // exit if we get a transport error
                if ((in_data.Contains("Error")) || (in_data.Contains("-999")))
                {
                    return 1;  // get out with an error on return
                }

                if (in_data == "END\r")
                {
                    read_complete = true;  // return all the data
                }
                else
                {
                    try
                    {
                        // add to the list to extract later
                        result.Add(in_data);
                    }
                    catch { }  // single bad conversions don't mean disregarding the entire raw data             
                }
            }
            //return results
            baseline_data = result;
            return 0;

        }   


    }

}
