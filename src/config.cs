/*
 * Keeps the settings and the device-ID list in two text files in the "Inventory" folder that
 * core_class.get_file_name resolves, moving values between those files and the shared
 * globals_class g. The read methods clear g's device-ID text, then append one "\r\n"-ended line
 * per ID. The write methods split that text back on '\n'. g must be assigned before the read and
 * write methods run. Each returns 0 on success and 1 when its file work throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALDAVEL
{
    class config
    {
        private core_class core_c;
        public globals_class g { get; set; }

        public config()
        {
            core_c = new core_class();
        }

        /// <summary>
        /// Lines are "key,value"; a line with a known key but no comma throws on parts[1], and the
        /// read stops there, closing the file.
        /// </summary>
        public void interpret_configuration_line(String cfg_line)
        {
            String[] parts = cfg_line.Split(',');

            // Keys are matched exactly and independently; lines with other keys, blank lines
            // included, are ignored.
            if (parts[0].Equals("Irradiance Threshold Low"))
            {
                g.set_irr_threshold_low(parts[1]);
            }

            if (parts[0].Equals("Device ID"))
            {
                // Each ID becomes its own text-box line, so the write methods can split the text
                // back on '\n'.
                g.append_dev_ids_tb_contents(parts[1] + "\r\n");
            }
        }

        /// <summary>
        /// Device IDs come from text box contents split on '\n'; the newline that ends the list is
        /// trimmed first, so it writes no empty "Device ID," line.
        /// </summary>
        public int write_software_configuration()
        {
            try
            {
                System.IO.StreamWriter obj_sw = new System.IO.StreamWriter(core_c.get_file_name(g, "Inventory", "DALDAVEL_config", "txt", false), false);
                obj_sw.WriteLine("Irradiance Threshold Low," + g.get_irr_threshold_low());
                List<String> dev_ids = g.get_dev_ids_tb_contents().TrimEnd('\n').Split('\n').ToList();
                for (int i = 0; i < dev_ids.Count; i++)
                {
                    obj_sw.WriteLine("Device ID," + dev_ids[i]);
                }
                obj_sw.Close();
            }
            catch
            {
                return 1;
            }
            return 0;
        }

        public int read_software_configuration()
        {
            // The ID list is cleared before the file is opened, so the file's Device ID lines
            // replace the list, and a missing file still leaves it empty.
            g.set_dev_ids_tb_contents(null);
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(core_c.get_file_name(g, "Inventory", "DALDAVEL_config", "txt", false)))
                {
                    String line;

                    while ((line = sr.ReadLine()) != null)
                    {
                        interpret_configuration_line(line);
                    }
                    sr.Close();
                }
            }
            catch
            {
                return 1;
            }
            return 0;
        }

        public int read_device_ids_from_file()
        {
            try
            {
                // The reader opens before the list is cleared, so a missing file returns 1 and
                // leaves the current IDs in place.
                System.IO.StreamReader sr = new System.IO.StreamReader(core_c.get_file_name(g, "Inventory", "DALDAVEL_device_ids", "txt", false));
                g.set_dev_ids_tb_contents(null);
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    g.append_dev_ids_tb_contents(line + "\r\n");
                }
                sr.Close();
            }
            catch
            {
                return 1;
            }
            return 0;
        }

        public int write_device_ids_to_file()
        {
            try
            {
                System.IO.StreamWriter obj_sw = new System.IO.StreamWriter(core_c.get_file_name(g, "Inventory", "DALDAVEL_device_ids", "txt", false), false);
                List<String> dev_ids = g.get_dev_ids_tb_contents().TrimEnd('\n').Split('\n').ToList();
                for (int i = 0; i < dev_ids.Count; i++)
                {
                    // Splitting "\r\n"-ended text on '\n' leaves a trailing '\r' on each ID;
                    // removing it writes each ID as a plain line.
                    String line = dev_ids[i].Replace("\r", "");
                    obj_sw.WriteLine(line);
                }
                obj_sw.Close();
            }
            catch
            {
                return 1;
            }
            return 0;
        }

    }
}
