/*
 * Fetches a device's stored baselines through RTG_Interface, parses them into records and shows
 * each one as an irradiance-versus-time chart on a tab page, with menu commands to copy or export.
 * The constructor drives the whole flow. It clears earlier charts and asks getbaselines for text
 * lines. It passes those lines to move_baseline_data_to_structure, which finds each record start
 * and has load_bl_struct fill a baseline_info. It then sorts the records by date and builds one
 * stacked chart per record. The single-chart export reads metadata back from a chart's title,
 * while the export-all handler and CSV_metadata read the shared bl_data list directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DALDAVEL
{
    /// <summary>
    /// Built once per device load; the constructor does all the work, and the remaining public
    /// methods are context-menu handlers.
    /// </summary>
    class baselines
    {
        /// <summary>
        /// Page that receives the charts; construction removes every control past the first eight
        /// before adding new ones.
        /// </summary>
        private TabPage tp;
        private int chart_type = 0;
        /// <summary>
        /// One chart per bl_data entry, in the same sorted order, so charts[i] shows bl_data[i].
        /// </summary>
        List<Chart> charts;
        private String core_root_dir = null;
        private String device_id = null;
        /// <summary>
        /// Parsed baselines, filled by move_baseline_data_to_structure and then sorted by date; the
        /// export methods read it afterwards.
        /// </summary>
        List<baseline_info> bl_data;

        /// <summary>
        /// One parsed baseline: seven metadata values plus 250 samples, where y_values holds the
        /// irradiance readings and x_values holds times derived from dose_time.
        /// </summary>
        private struct baseline_info
        {
            public DateTime baseline_date;
            public int add_on_num;
            public String add_on_name;
            public double dose;
            public double dose_time;
            public double peak_irradiance;
            public double device_temp;
            public List<double> x_values;
            public List<double> y_values;
        }

        public baselines(String core_root, TabPage tab_page, String dev_id, RTG_Interface rtg, int chart_type_in)
        {
            tp = tab_page;
            chart_type = chart_type_in;
            charts = new List<Chart>();
            core_root_dir = core_root;
            device_id = dev_id;
            bl_data = new List<baseline_info>();

            // context menu for bottom irradiance chart
            ContextMenu m = new ContextMenu();
            // The same menu object is shared by every chart; each handler finds the chart it was
            // opened on through the menu's SourceControl.
            core_class core_c = new core_class();
            m.MenuItems.Add("Copy to Clipboard", new EventHandler(core_c.save_chart_to_clipboard));
            m.MenuItems.Add("Save to CSV", new EventHandler(save_metadata_and_chart_to_CSV));
            m.MenuItems.Add("Save all to CSV", new EventHandler(save_all_charts_to_CSV));

            // clean out existing charts on controls
            while (tp.Controls.Count > 8)
            {
                // Removes from the end until eight controls remain, so the first eight stay and
                // anything added after them goes.
                tp.Controls.RemoveAt(tp.Controls.Count - 1);
            }
            // Lets the form process pending messages so the removal is repainted before the device
            // read that follows.
            Application.DoEvents();

            List<String> bl_bytes = new List<String>();
            // A nonzero return from getbaselines or an empty list both end construction with no
            // charts.
            if ((rtg.getbaselines(device_id, ref bl_bytes) != 0) || (bl_bytes.Count == 0))
            {
                MessageBox.Show("Error reading data or no baselines found for this device ID.");
                return;
            }
            // A nonzero result means the scan itself threw; records that fail to load are skipped
            // silently, which is why the count is checked again below.
            if (move_baseline_data_to_structure(bl_bytes) != 0)
            {
                MessageBox.Show("Error parsing data.");
                return;
            }

            if (bl_data.Count == 0)
            {
                MessageBox.Show("No baselines found for this device ID.");
                return;
            }

            // sort by baseline date and time
            bl_data.Sort(delegate(baseline_info s1, baseline_info s2)
            {
                // Ascending, oldest first; chart positions and export columns both follow this
                // order.
                return s1.baseline_date.CompareTo(s2.baseline_date);
            });

            for (int i = 0; i < bl_data.Count; i++)
            {
                charts.Add(new Chart());
                // The title is "key=value" pairs joined by "; ", and
                // save_metadata_and_chart_to_CSV splits it back on ';' and '=' to write its
                // metadata rows, so this format and that parser must change together.
                String chart_title = "Device ID=" + dev_id + "; Add On=" + bl_data[i].add_on_num + "; Add On Name=" + (bl_data[i].add_on_name.Replace("\r","")) + "; Date=" + bl_data[i].baseline_date + "; Dose=" + bl_data[i].dose + "; Dose Time=" + bl_data[i].dose_time + "; Peak Irr=" + bl_data[i].peak_irradiance;
                core_c.configure_generic_chart(charts[i], chart_title, "Data");
                // Charts stack 310 pixels apart, each 300 high, under a 50-pixel margin; the third
                // chart (i = 2) starts at y = 670.
                charts[i].Location = new System.Drawing.Point(0, 50 + (i * 310));
                charts[i].Size = new System.Drawing.Size(tp.Width, 300);
                charts[i].ChartAreas[0].AxisX.LabelStyle.Format = "{0:0.00}";
                // Splits the time axis into ten steps, so a dose time of 20 s gives grid lines
                // every 2 s; a zero or negative dose time leaves the default interval.
                if (bl_data[i].dose_time > 0)
                {
                    charts[i].ChartAreas[0].AxisX.MajorGrid.Interval = bl_data[i].dose_time / 10;
                    charts[i].ChartAreas[0].AxisX.Interval = bl_data[i].dose_time / 10;
                }
                charts[i].ChartAreas[0].AxisX.Title = "Time (seconds)";
                charts[i].ChartAreas[0].AxisY.Title = "Irradiance (W/cm2)";


                charts[i].ContextMenu = m;
                tp.Controls.Add(charts[i]);


                // Series[0] is the "Data" series that configure_generic_chart adds because a
                // series name is passed.
                charts[i].Series[0].Points.DataBindXY(bl_data[i].x_values, bl_data[i].y_values);
                foreach (Series s in charts[i].Series)
                {
                    // chart_type 0 draws lines; any other value draws columns.
                    if (chart_type == 0)
                        s.ChartType = SeriesChartType.Line;
                    else
                        s.ChartType = SeriesChartType.Column;
                    s.BorderWidth = 3;
                    s.ToolTip = "#SER: #VALX{0.00}, #VALY";
                    s.Font = new System.Drawing.Font("Consolas", 8f);
                }
            }
        }

        /// <summary>
        /// Exports the chart the menu was opened on: one "key,value" row per title pair, then its
        /// series with renamed columns. A failure before the file write, such as a title piece with
        /// no '=', shows one message and writes nothing.
        /// </summary>
        public void save_metadata_and_chart_to_CSV(Object sender, EventArgs e)
        {
            String csv = null;
            core_class core_c = new core_class();
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV File|*.csv";
            saveFileDialog1.CheckFileExists = false;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Chart c = (Chart)((MenuItem)sender).GetContextMenu().SourceControl;
                    foreach (String line in c.Titles[0].Text.Split(';'))
                    {
                        String[] lineparts = line.Trim().Split('=');
                        // csv starts as null; concatenating onto null yields just the appended
                        // text.
                        csv += lineparts[0] + "," + lineparts[1] + "\n";
                        if (lineparts[0] == "Dose Time")
                        {
                            double dose_time_in_seconds = Convert.ToDouble(lineparts[1]);
                        }
                    }
                    System.Data.DataSet ds = c.DataManipulator.ExportSeriesValues();
                    for (int i = 0; i < ds.Tables.Count; i++)
                    {
                        // Assumes each exported table holds X in column 0 and Y in column 1.
                        ds.Tables[i].Columns[0].ColumnName = "Time(s)";
                        ds.Tables[i].Columns[1].ColumnName = "W/cm2";
                    }
                    csv += core_c.dataset_to_CSV(ds);
                    System.IO.File.WriteAllText(saveFileDialog1.FileName, csv);
                }
                catch
                {
                    MessageBox.Show("Error saving to CSV");
                }
            }
        }

        /// <summary>
        /// Builds one metadata row for the export-all file: a label cell, then each baseline's
        /// value with ",," between values, so each value sits above the time column of its
        /// baseline's pair. For two baselines and var_id 3, this gives
        /// "Dose,&lt;d0&gt;,,&lt;d1&gt;". Only var_id 0 to 5 adds a label and values; any other
        /// value adds only separators.
        /// </summary>
        private String CSV_metadata(int var_id)
        {
            String s = null;
            switch (var_id)
            {
                case 0:
                    s += "Add On Number,";
                    break;
                case 1:
                    s += "Add On Name,";
                    break;
                case 2:
                    s += "Acquisition Time Stamp,";
                    break;
                case 3:
                    s += "Dose,";
                    break;
                case 4:
                    s += "Dose Time,";
                    break;
                case 5:
                    s += "Peak Irradiance,";
                    break;
            }
            for (int i = 0; i < bl_data.Count; i++)
            {
                switch (var_id)
                {
                    case 0:
                        s += bl_data[i].add_on_num.ToString();
                        break;
                    case 1:
                        s += bl_data[i].add_on_name.Replace("\r","");
                        break;
                    case 2:
                        s += bl_data[i].baseline_date.ToString();
                        break;
                    case 3:
                        s += bl_data[i].dose.ToString();
                        break;
                    case 4:
                        s += bl_data[i].dose_time.ToString();
                        break;
                    case 5:
                        s += bl_data[i].peak_irradiance.ToString();
                        break;
                }
                if (i < bl_data.Count - 1)
                    s += ",,";
            }
                    
            return s;
        }

        // save the charts in all visible tabs to a single CSV file
        public void save_all_charts_to_CSV(Object sender, EventArgs e)
        {
            // Writes every baseline in bl_data side by side: a device-ID row, six metadata rows, a
            // header row, then one row per sample index. Column 0 holds the row labels, and each
            // baseline takes two columns, time and irradiance.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV File|*.csv";
            saveFileDialog1.CheckFileExists = false;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileDialog1.FileName, false);

                    // device ids row
                    String s = "Device ID,";
                    for (int i = 0; i < bl_data.Count; i++)
                    {
                        s += device_id;
                        if (i < bl_data.Count - 1)
                            s += ",,";
                    }
                    sw.WriteLine(s);

                    // metadata rows
                    for (int i = 0; i < 6; i++)
                    {
                        sw.WriteLine(CSV_metadata(i));
                    }

                    // Time(s),W/cm2,,Time(s),W/cm2,,Time(s),W/cm2, etc.
                    s = ",";
                    for (int i = 0; i < bl_data.Count; i++)
                    {
                        s += "Time(s),W/cm2";
                        if (i < bl_data.Count - 1)
                            s += ",";
                    }
                    sw.WriteLine(s);
                    // the data rows
                    for (int i = 0; i < bl_data[0].x_values.Count; i++)
                    {
                        // The row count comes from the first baseline, which lines up with the
                        // others because load_bl_struct gives every record exactly 250 samples; an
                        // empty bl_data throws here and ends in the error message.
                        s = ",";
                        for (int j = 0; j < bl_data.Count; j++)
                        {
                            s += bl_data[j].x_values[i] + "," + bl_data[j].y_values[i];
                            if (j < bl_data.Count - 1)
                                s += ",";
                        }
                        sw.WriteLine(s);
                    }


                    sw.Close();

                }
                catch
                {
                    MessageBox.Show("Error saving to CSV");
                }
            }
        }

        /// <summary>
        /// Reads the 257 lines starting at idx and keeps the text after the first comma of each.
        /// The first seven are add-on number, name, date, dose, dose time, peak irradiance and
        /// device temperature; the other 250 are irradiance samples. It returns 1 on any exception,
        /// such as too few lines left, a line with no comma or an unparsable value, leaving bl_in
        /// partly filled.
        /// </summary>
        private int load_bl_struct(ref baseline_info bl_in, List<String> bd, int idx)
        {
            List<String> parts = new List<String>();
            try
            {
                for (int i = idx; i < idx + 257; i++)
                {
                    String[] chunks = bd[i].Split(',');
                    parts.Add(chunks[1]);
                }
                bl_in.add_on_num = Convert.ToInt32(parts[0]);
                bl_in.add_on_name = parts[1];
                bl_in.baseline_date = Convert.ToDateTime(parts[2]);
                bl_in.dose = Convert.ToDouble(parts[3]);
                bl_in.dose_time = Convert.ToDouble(parts[4]);
                bl_in.peak_irradiance = Convert.ToDouble(parts[5]);
                bl_in.device_temp = Convert.ToDouble(parts[6]);
                bl_in.x_values = new List<double>();
                bl_in.y_values = new List<double>();
                for (int i = 0; i < 250; i++)
                {
                    // Spreads the samples evenly from 0 to dose_time inclusive: with a dose time
                    // of 10, the step is 10/249 ≈ 0.0402 s and sample 249 lands on 10.
                    double tim = ((double)i / 249) * bl_in.dose_time;
                    double irr = Convert.ToDouble(parts[7 + i]);
                    bl_in.x_values.Add(tim);
                    bl_in.y_values.Add(irr);
                }
            }
            catch
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Scans every line and treats each one whose first field is "Add On" as a record start,
        /// passing its index to load_bl_struct. Only records that load are added; it returns 1 only
        /// when the scan itself throws.
        /// </summary>
        private int move_baseline_data_to_structure(List<String> bd)
        {
            try
            {
                for (int i = 0; i < bd.Count; i++)
                {
                    String[] parts = bd[i].Split(',');
                    if (parts[0] == "Add On")
                    {
                        baseline_info bl = new baseline_info();
                        if (load_bl_struct(ref bl, bd, i) == 0)
                        {
                            bl_data.Add(bl);
                        }
                    }
                }
            }
            catch
            {
                return 1;
            }
            return 0;
        }
    }
}
