/*
 * Stateless helpers shared by the chart and configuration classes. They build file paths under the
 * user's Documents folder, read the wireless address list and push settings to a meter. They also
 * turn chart data into CSV and set up charts. The CSV path runs from a chart's exported series
 * through dataset_to_CSV, which calls datatable_to_CSV for each table. Menu handlers here and in
 * baselines rely on configure_generic_chart having added the chart area, series and title they
 * index at 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Drawing.Imaging;

namespace DALDAVEL
{
    class core_class
    {
        public core_class()
        {
        }

        /// <summary>
        /// Builds Personal folder\home directory\sub_folder\file, creating the folder if needed.
        /// With auto_file_name false, ("Inventory", "DALDAVEL_config", "txt") ends in
        /// Inventory\DALDAVEL_config.txt. With true, a space and the local time formatted
        /// "dd-MMM-yyyy HHmmss" follow the prefix. Any exception returns the string "Error" instead
        /// of a path.
        /// </summary>
        public String get_file_name(globals_class glb, String sub_folder, String prefix, String extension, bool auto_file_name)
        {
            try
            {
                String dir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), glb.get_home_directory()), sub_folder);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                String fname;
                if (auto_file_name)
                {
                    fname = prefix + " " + DateTime.Now.ToString("dd-MMM-yyyy HHmmss") + "." + extension;
                }
                else
                {
                    fname = prefix + "." + extension;
                }
                return Path.Combine(dir, fname);
            }
            catch
            {
                return "Error";
            }
        }

        /// <summary>
        /// Reads "wireless device list.csv", one "address,port" line per device, into temporary
        /// lists and assigns them only after the whole file is read. On failure, including a line
        /// with no comma, it returns 1 and leaves the caller's lists unchanged.
        /// </summary>
        public int read_network_address_file(globals_class g, ref List<String> IP_address, ref List<String> udp_port)
        {
            List<String> temp_IP_address = new List<String>();
            List<String> temp_udp_port = new List<String>();

            try
            {
                using (System.IO.StreamReader obj_sr = new System.IO.StreamReader(get_file_name(g, "Inventory", "wireless device list", "csv", false)))
                {
                    String line;
                    while ((line = obj_sr.ReadLine()) != null)
                    {
                        String[] parts = line.Split(',');
                        temp_IP_address.Add(parts[0]);
                        temp_udp_port.Add(parts[1]);
                    }
                    obj_sr.Close();
                }
            }
            catch
            {
                return 1;
            }

            IP_address = temp_IP_address;
            udp_port = temp_udp_port;
            return 0;
        }

        /// <summary>
        /// Sends g's irradiance threshold low, power-off timer and threshold pause to the meter,
        /// then g's device-ID list, a line an ID, to be stored in flash.
        /// </summary>
        public void apply_device_settings(Multi_Device md, RTG_Interface rtg, globals_class g)
        {
            rtg.setirrthresholdlow(g.get_irr_threshold_low());
            rtg.setpowerofftimer(g.get_power_off_timer());
            rtg.setthresholdpause(g.get_threshold_pause());

            // split as write_device_ids_to_file splits it, so the line number is the ID's slot
            List<String> dev_ids = g.get_dev_ids_tb_contents().Replace("\r", "").TrimEnd('\n').Split('\n').ToList();
            rtg.setdeviceids(dev_ids, true);
        }

        /// <summary>
        /// Writes a header of column names, then one line per row, with cells joined by commas and
        /// each line ending in "\n"; cell values are written through ToString without quoting.
        /// </summary>
        public String datatable_to_CSV(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                sb.Append(dt.Columns[i].ColumnName);
                sb.Append(i == dt.Columns.Count - 1 ? "\n" : ",");
            }

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    sb.Append(dr[i].ToString());
                    sb.Append(i == dt.Columns.Count - 1 ? "\n" : ",");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Appends each table's CSV, header included, one after another; with no tables it returns
        /// null.
        /// </summary>
        public String dataset_to_CSV(DataSet ds)
        {
            String csv = null;
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                csv += datatable_to_CSV(ds.Tables[i]);
            }
            return csv;
        }

        /// <summary>
        /// Menu handler: exports the series of the chart the menu was opened on, renames the first
        /// two columns of each table and writes the CSV; any failure shows one message.
        /// </summary>
        public void save_chart_to_CSV(Object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV File|*.csv";
            saveFileDialog1.CheckFileExists = false;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Chart c = (Chart)((MenuItem)sender).GetContextMenu().SourceControl;
                    DataSet ds = c.DataManipulator.ExportSeriesValues();
                    for (int i = 0; i < ds.Tables.Count; i++)
                    {
                        ds.Tables[i].Columns[0].ColumnName = "Time(s)";
                        ds.Tables[i].Columns[1].ColumnName = "W/cm2";
                    }
                    String csv = dataset_to_CSV(ds);
                    System.IO.File.WriteAllText(saveFileDialog1.FileName, csv);
                }
                catch
                {
                    MessageBox.Show("Error saving to CSV");
                }
            }
        }

        public void save_chart_to_clipboard(Object sender, EventArgs e)
        {
            // Renders the chart as a bitmap in memory and puts it on the clipboard; exceptions are
            // not caught here.
            Chart c = (Chart)((MenuItem)sender).GetContextMenu().SourceControl;
            MemoryStream ms = new MemoryStream();
            c.SaveImage(ms, ImageFormat.Bmp);
            Clipboard.SetImage(new Bitmap(ms));
        }

        /// <summary>
        /// Adds one chart area, a legend docked at the bottom and a title, plus a series only when
        /// series_name is not null; every chart configured here is named "chart1".
        /// </summary>
        public void configure_generic_chart(Chart c, String chart_title, String series_name)
        {
            // chart control
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Title title1;
            
            if (series_name != null)
            {
                Series dataSeries1 = new Series();
                dataSeries1.Name = series_name;
                c.Series.Add(dataSeries1);
            }
            title1 = new Title();
            chartArea1.Name = "ChartArea1";
            c.ChartAreas.Add(chartArea1);
            c.Legends.Add(legend1);
            legend1.Docking = Docking.Bottom;
            c.Location = new System.Drawing.Point(0, 0);
            c.Name = "chart1";
            title1.Name = "Title1";
            title1.Text = chart_title;
            c.Titles.Add(title1);
            // Anchoring left and right lets the chart widen with its parent while staying pinned
            // to the top.
            c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        }
    }
}
