/*
 * Converts flight-log CSV files to KML from a WinForms window where the user picks an input
 * folder, an output folder and options. Form1_Load restores saved settings and fills the folder
 * lists. Selecting an input folder makes load_dir scan it for *.csv files into the list view, and
 * selecting rows there enables the action buttons. The convert and open-converted actions pass
 * each selected file through convert_to_kml, which streams the CSV and writes a KML document
 * holding a line track, point placemarks or both. Choices are written to
 * Properties.Settings.Default as they change, and textBox_output keeps a running log of scans,
 * conversions and errors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using System.Text;
using System.Xml;

namespace BrivoZo
{
    public partial class Form1 : Form
    {
        // Defines
        private const double UTL_MT_TO_FT = 3.2808;
        /// <summary>
        /// Multiplier applied to the log's altitude column before it is written to KML; for example
        /// 1000 becomes 304.80 after formatting.
        /// </summary>
        private const double UTL_FT_TO_MT = 0.30480370641307;
        private const UInt32 UTL_SCND_PER_MINUTE = 60;
        /// <summary>
        /// Used in convert_to_kml as a count of accepted records rather than a time: every 3600th
        /// accepted record ends the current track placemark and starts a new one.
        /// </summary>
        private const UInt32 UTL_SCND_PER_HOUR = 60 * 60;
        /// <summary>
        /// These indexes follow the item order set in the designer: 0 is the path option and 1 is
        /// the points option.
        /// </summary>
        private const int CHECK_KML_PATH_IDX = 0;
        private const int CHECK_KML_PTS_IDX = 1;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the file list from the *.csv files directly in dir_name, showing each file's
        /// full path and size in bytes. The buttons stay disabled until a row gets selected. Any
        /// exception, such as a missing folder, is only appended to the log, which leaves the list
        /// empty.
        /// </summary>
        private void load_dir(string dir_name)
        {
            this.button_convert.Enabled = false;
            this.button_open_ge.Enabled = false;
            this.button_open.Enabled = false;

            try 
            {

                // Clear removes the columns as well as the items, so both columns are added again
                // below.
                listView_filelist.Clear();
                DirectoryInfo dir_info = new DirectoryInfo(dir_name);
                FileInfo[] files = dir_info.GetFiles("*.csv");

                this.listView_filelist.Columns.Clear();
               
                // A width of -2 sizes each column to its header text for now; after items are
                // added, both columns are resized to their content.
                this.listView_filelist.Columns.Add("name", -2, HorizontalAlignment.Right);
                this.listView_filelist.Columns.Add("size", -2, HorizontalAlignment.Right);

                // The list is sorted in descending order of item text, which is the full path, so
                // index 0 below is the path that sorts last.
                this.listView_filelist.Sorting = SortOrder.Descending;

                if (files.Length == 0)
                {
                    this.button_convert.Enabled = false;
                    this.button_open_ge.Enabled = false;
                    this.button_open.Enabled = false;
                }
                else
                {
                    ListViewItem[] item = new ListViewItem[files.Length];
                    for (int i = 0; i < files.Length; i++)
                    {
                        item[i] = new ListViewItem(files[i].FullName, 0);
                        item[i].SubItems.Add(files[i].Length.ToString());
                    }
                
                    this.listView_filelist.Items.AddRange(item);

                    this.listView_filelist.SelectedIndices.Clear();
                    // Selecting a row raises listView_filelist_SelectedIndexChanged, which enables
                    // the convert and open buttons.
                    this.listView_filelist.SelectedIndices.Add(0);
                    this.listView_filelist.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    this.listView_filelist.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                }

                this.textBox_output.Text = this.textBox_output.Text + "Scanned directory " + dir_info
                                         + " found " + files.Length.ToString() + " files\r\n";
            }
            catch (Exception ex)
            {
                this.textBox_output.Text = this.textBox_output.Text + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Adds the chosen folder to the input list only if that exact string is not already there,
        /// then selects it. Selection goes through comboBox_input_SelectedIndexChanged, which
        /// rescans the folder. Picking the folder that is already selected leaves the index
        /// unchanged and raises no event, so no rescan happens.
        /// </summary>
        private void button_browse_Click(object sender, EventArgs e)
        {
            DialogResult result = this.folder_input.ShowDialog();
            if (DialogResult.OK == result)
            {
                string fileName = this.folder_input.SelectedPath;
                int i = comboBox_input.Items.IndexOf(fileName);
                if (i < 0)
                    i = comboBox_input.Items.Add(fileName);
                comboBox_input.SelectedIndex = i;
            }
        }

        /// <summary>
        /// Runs once when the window loads. It restores the option checks and the seconds-per-point
        /// choice, then fills both folder lists. It selects an input folder, which scans it, and
        /// only after that tries to match a command-line file against the scanned list.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            String[] cmd_line_args;
            int i;
            string cur_dir;

            textBox_output.Text += "P/N 006-A-130-20\r\nFlight Log Converter v2.00.\r\n";
            this.button_convert.Enabled = false;
            this.button_open_ge.Enabled = false;
            this.button_open.Enabled = false; 

            this.checkedListBox_conv_options.SetItemChecked(CHECK_KML_PATH_IDX, Properties.Settings.Default.check_box_kml_path);
            this.checkedListBox_conv_options.SetItemChecked(CHECK_KML_PTS_IDX, Properties.Settings.Default.check_box_kml_points);

            // A stored index of -1 leaves nothing selected, so the fallback selects index 1, the
            // "2" seconds entry.
            this.comboBox_sec_per_pt.SelectedIndex = Properties.Settings.Default.comboBox_sec_per_pt_sel_idx;
            if (this.comboBox_sec_per_pt.SelectedIndex < 0)
                this.comboBox_sec_per_pt.SelectedIndex = 1;
            
            // Quotes and spaces are trimmed from the working directory. GetDirectoryName below
            // then gives its parent folder, which always becomes the first input entry.
            cur_dir = Environment.CurrentDirectory;
            cur_dir = cur_dir.Trim();
            cur_dir = cur_dir.TrimEnd('"');
            cur_dir = cur_dir.TrimStart('"');

            cmd_line_args = System.Environment.GetCommandLineArgs();

            // i holds the index of the most recently added entry. If the saved folder and the
            // argument's folder are both already listed or missing, the first entry is selected.
            i = comboBox_input.Items.Add(System.IO.Path.GetDirectoryName(cur_dir));

            string my_dir = Properties.Settings.Default.last_input_dir;
            if (System.IO.Directory.Exists(my_dir))
            {
                if (!comboBox_input.Items.Contains(my_dir))
                    i = comboBox_input.Items.Add(my_dir);
            }
            try 
            {
                // A single argument is taken as a file path, and its folder is offered as an input
                // folder. An exception from an invalid path is swallowed, so startup continues
                // without that folder.
                if (cmd_line_args.Length == 2)
                {
                    string dir_name = System.IO.Path.GetDirectoryName(cmd_line_args[1]);
                    my_dir = dir_name;
                    if ((dir_name != null) && System.IO.Directory.Exists(my_dir))
                    {
                        if (!comboBox_input.Items.Contains(my_dir))
                            i = comboBox_input.Items.Add(my_dir);
                    }

                }
            }
            catch {}
            
            // Setting the index raises comboBox_input_SelectedIndexChanged, which runs load_dir.
            // That must happen before the command-line match further down, which searches the list
            // view.
            comboBox_input.SelectedIndex = i;

            // The default output folder is listed only when it differs from the last one used. The
            // last-used folder is always added afterwards and selected, which saves it back
            // through comboBox_output_SelectedIndexChanged.
            my_dir = Properties.Settings.Default.dflt_output_dir;
            if (my_dir != Properties.Settings.Default.last_output_dir)
            {
                i = comboBox_output.Items.Add(my_dir);
            }
            my_dir = Properties.Settings.Default.last_output_dir;
            i = comboBox_output.Items.Add(my_dir);
            comboBox_output.SelectedIndex = i;

            // Only an argument that equals a listed full path, ignoring case, matches. That file
            // is then converted and opened straight away.
            if (cmd_line_args.Length == 2)
            {
                string fargv = cmd_line_args[1].ToLower();

                for (int idx = 0; idx < listView_filelist.Items.Count; idx++)
                {
                    if (fargv.CompareTo(this.listView_filelist.Items[idx].Text.ToLower()) == 0)
                    {
                        this.listView_filelist.SelectedIndices.Clear();
                        this.listView_filelist.SelectedIndices.Add(idx);
                        this.open_in_ge_Click(null, null);  // just open the file
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Scans the newly selected input folder, stores it as last_input_dir and points the browse
        /// dialog at it, so the next Browse starts there.
        /// </summary>
        private void comboBox_input_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dir_name = comboBox_input.Items[comboBox_input.SelectedIndex].ToString();
            load_dir(dir_name);

            dir_name = comboBox_input.Items[comboBox_input.SelectedIndex].ToString();
            Properties.Settings.Default.last_input_dir = dir_name;
            Properties.Settings.Default.Save();

            this.folder_input.SelectedPath = dir_name;
        }
        /// <summary>
        /// Streams in_file line by line and writes out_file as KML. Lines starting with '#' are
        /// skipped. A line containing "Latitude" that comes before the first accepted point is read
        /// as the header. Every other line must have the header's column count to be used. With the
        /// path option, accepted records build LineString coordinates, split into a new placemark
        /// every 3600 records. With the points option, every gap_sec-th record becomes its own
        /// Placemark with a description of all its columns. When both are checked, a second pass
        /// over the stream writes the points.
        /// </summary>
        private void convert_to_kml(string in_file, string out_file)
        {
            // These defaults are used when the header does not name a column; they are reset
            // before each pass.
            int alt_msl_idx = 6, hdg_true_idx = 14; // altmsl, hdg
            int latitude_idx = 4, longitude_idx = 5;
            int date_idx = 1, time_idx = 1;
            string[] fields = null;
            string str, str1;
            bool at_1st_point = true;
            int rec_num = 0;
            int i;
            Int64 cnt = 0L;

            bool bKmlPath = checkedListBox_conv_options.GetItemChecked(CHECK_KML_PATH_IDX);
            bool bKmlPts = checkedListBox_conv_options.GetItemChecked(CHECK_KML_PTS_IDX);

            int gap_sec;
            // A failed parse leaves 0, which the range check turns into 1, so every record is
            // written.
            int.TryParse(this.comboBox_sec_per_pt.Text, out gap_sec);
            if (gap_sec < 1 || gap_sec > 1000) gap_sec = 1;
            
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(out_file));
            // FileMode.Create overwrites an existing KML file of the same name.
            System.IO.Stream str_out = new System.IO.FileStream(out_file, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite, 8192);
            XmlTextWriter xr_out = new XmlTextWriter(str_out, System.Text.Encoding.UTF8);
            System.IO.Stream str_in = new System.IO.FileStream(in_file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite, 8192);
            System.IO.StreamReader sr_in = new System.IO.StreamReader(str_in);
            xr_out.Indentation = 2;
            xr_out.Formatting = Formatting.Indented;

            xr_out.WriteStartDocument();
            xr_out.WriteStartElement("kml", "http://earth.google.com/kml/2.2");
            xr_out.WriteStartElement("Document");
            xr_out.WriteElementString("name", "Dorleren Flight Data " + System.IO.Path.GetFileNameWithoutExtension(in_file));
            xr_out.WriteElementString("description", "Flight Log");

            xr_out.WriteStartElement("Style");
            xr_out.WriteAttributeString("id", "line_style");
            xr_out.WriteStartElement("LineStyle");
            xr_out.WriteElementString("color", "7feeee17");
            xr_out.WriteElementString("width", "6");
            xr_out.WriteEndElement();
            xr_out.WriteStartElement("PolyStyle");
            xr_out.WriteElementString("color", "7feeee17");
            xr_out.WriteEndElement();
            xr_out.WriteEndElement();

            xr_out.WriteStartElement("Folder");
            xr_out.WriteElementString("name", System.IO.Path.GetFileNameWithoutExtension(out_file));

            // Each pass writes one inner Folder. The first pass is named "Tracks" if the path
            // option is on and "Points" otherwise; the loop ends after one pass unless both
            // options are on.
            while(true)
            {
                xr_out.WriteStartElement("Folder");
                if (bKmlPath)
                {
                    xr_out.WriteElementString("name", "Tracks");
                }
                else
                {
                    xr_out.WriteElementString("name", "Points");
                }
                xr_out.WriteElementString("open", "1");
            
                at_1st_point = true;
                alt_msl_idx = 6; hdg_true_idx = 14; // altmsl, hdg
                latitude_idx = 4; longitude_idx = 5;
                date_idx = 1; time_idx = 1;
                cnt = 0;
                rec_num = 0;

                fields = null;

                str = sr_in.ReadLine();
                while (str != null)
                {
                    rec_num++;
                    
                    str1 = str;
                    // The next line is read ahead, so the end-of-stream test further down can tell
                    // whether str1 is the final record.
                    str = sr_in.ReadLine();

                    if (!str1.StartsWith("#"))
                    {
                        string[] split = str1.Split(new Char[] { ',' });

                        // The header test matches "Latitude" with exact case on the raw line, and
                        // only before the first accepted point. A header repeated later is handled
                        // as a data line.
                        if (at_1st_point && str1.Contains("Latitude"))
                        {
                            bool[] got_format = { false, false, false, false, false, false }; // latitude, longitude, altmsl, hdg, time, date

                            // fields is the same array as split, so the lowercasing below also
                            // makes the header names used in point descriptions lowercase.
                            fields = split;
                            for (i = 0; i < split.Length; i++)
                            {
                                split[i] = split[i].ToLower();
                                // Each column is matched at most once, to the first unclaimed name
                                // it contains, tested in this order: latitude, longitude, altmsl,
                                // hdg, time, date. For example, a column named "datetime" is
                                // claimed as time, so a later column is needed for date.
                                if ((!got_format[0]) && split[i].Contains("latitude"))
                                {
                                    got_format[0] = true;
                                    latitude_idx = i;
                                }
                                else if ((!got_format[1]) && split[i].Contains("longitude"))
                                {
                                    got_format[1] = true;
                                    longitude_idx = i;
                                }
                                else if ((!got_format[2]) && split[i].Contains("altmsl"))
                                {
                                    got_format[2] = true;
                                    alt_msl_idx = i;
                                }
                                else if ((!got_format[3]) && split[i].Contains("hdg"))
                                {
                                    got_format[3] = true;
                                    hdg_true_idx = i;
                                }
                                else if ((!got_format[4]) && split[i].Contains("time"))
                                {
                                    got_format[4] = true;
                                    time_idx = i;
                                }
                                else if ((!got_format[5]) && split[i].Contains("date"))
                                {
                                    got_format[5] = true;
                                    date_idx = i;
                                }
                            }
                        }
                        else
                        {
                            int j;

                            if (fields == null)
                            {
                                //ignore until we get the header
                                this.textBox_output.Text = this.textBox_output.Text + "no header found\r\n";
                            }
                            else if (split.Length != fields.Length)
                            {
                                // the last line may not be complete
                                if (!sr_in.EndOfStream)
                                    this.textBox_output.Text = this.textBox_output.Text + "missing columns\r\n";                            
                            }
                            else if (split.Length > hdg_true_idx)
                            {
                                try
                                {
                                    String alt_str;

                                    // trim what we need
                                    split[longitude_idx] = split[longitude_idx].Trim();
                                    split[latitude_idx] = split[latitude_idx].Trim();
                                    split[date_idx] = split[date_idx].Trim();
                                    split[time_idx] = split[time_idx].Trim();
                                    alt_str = split[alt_msl_idx].Trim();

                                    // check the valid options
                                    if ((split[latitude_idx].Length == 0) || (split[longitude_idx].Length == 0))
                                    {
                                        // Records with an empty position are skipped before cnt is
                                        // incremented, so they do not count toward the gap or the
                                        // 3600-record split.
                                        continue;
                                    }

                                    // The result is discarded; the parse only rejects a
                                    // non-numeric longitude by throwing into the catch, which
                                    // skips the record.
                                    double.Parse(split[longitude_idx], System.Globalization.CultureInfo.InvariantCulture);

                                    // convert the units
                                    if (alt_str.Length == 0)
                                        alt_str = "0";
                                    double alt = Double.Parse(alt_str, System.Globalization.CultureInfo.InvariantCulture);
                                    alt *= UTL_FT_TO_MT;
                                    alt_str = alt.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

                                    // cnt counts only records that got this far, not file lines.
                                    // With gap_sec 5, the first record is written and then records
                                    // 5, 10, 15 and so on.
                                    cnt++;
                                    if (bKmlPath)
                                    {
                                        // On the first record a placemark is opened. On every
                                        // 3600th record after that, the open coordinates,
                                        // LineString and Placemark are closed and a new placemark
                                        // is opened, named by the record's time and viewed from
                                        // its position and heading. Its coordinates element stays
                                        // open for the records that follow.
                                        if (at_1st_point || ((cnt % UTL_SCND_PER_HOUR) == 0))
                                        {
                                            if (!at_1st_point)
                                            {
                                                xr_out.WriteEndElement();
                                                xr_out.WriteEndElement();
                                                xr_out.WriteEndElement();
                                            }
                                            // start new placemark
                                            xr_out.WriteStartElement("Placemark");
                                            xr_out.WriteElementString("name", split[time_idx]);
                                            xr_out.WriteElementString("styleUrl", "#line_style");
                                            xr_out.WriteStartElement("LookAt");
                                            xr_out.WriteElementString("longitude", split[longitude_idx]);
                                            xr_out.WriteElementString("latitude", split[latitude_idx]);
                                            xr_out.WriteElementString("altitude", alt_str);

                                            xr_out.WriteElementString("range", "100000");
                                            xr_out.WriteElementString("tilt", "45.0");
                                            xr_out.WriteElementString("heading", split[hdg_true_idx].Trim());
                                            xr_out.WriteEndElement();

                                            xr_out.WriteStartElement("LineString");
                                            xr_out.WriteElementString("extrude", "1");
                                            xr_out.WriteElementString("tessellate", "1");
                                            xr_out.WriteElementString("altitudeMode", "absolute");
                                            xr_out.WriteStartElement("coordinates");
                                        }
                                    }

                                    // A record is written if it is the first one, a multiple of
                                    // gap_sec, or, once the reader has reached the end, a record
                                    // with no line after it or with a following line shorter than
                                    // itself.
                                    if (at_1st_point
                                        || ((cnt % gap_sec) == 0)
                                        || ((sr_in.EndOfStream && ((str == null) || str.Length < str1.Length))))
                                    {
                                        if (!bKmlPath)
                                        {
                                            // start new placemark
                                            xr_out.WriteStartElement("Placemark");
                                            xr_out.WriteElementString("name", split[time_idx]);

                                            // The description lists every non-empty column as
                                            // name=value, one per line, using the lowercased
                                            // header names; it is wrapped in CDATA.
                                            xr_out.WriteStartElement("description");
                                            string desc = "\n";
                                            for (j = 0; (j < fields.Length && j < split.Length); j++)
                                            {
                                                split[j] = split[j].Trim();
                                                if (split[j].Length > 0)
                                                    desc = desc + fields[j].Trim() + "=" + split[j].Trim() + "\n";
                                            }
                                            xr_out.WriteCData(desc);
                                            xr_out.WriteEndElement();

                                            xr_out.WriteElementString("styleUrl", "#line_style");
                                            xr_out.WriteStartElement("Point");
                                            xr_out.WriteElementString("extrude", "1");
                                            xr_out.WriteElementString("altitudeMode", "absolute");
                                            xr_out.WriteStartElement("coordinates");

                                        }

                                        // Each coordinate is written as
                                        // longitude,latitude,altitude followed by a space, which
                                        // is the separator between KML coordinate tuples. In path
                                        // mode these build up inside the open coordinates element.
                                        xr_out.WriteString(split[longitude_idx] + "," + split[latitude_idx]
                                                                + "," + alt_str + " ");

                                        if (!bKmlPath)
                                        {
                                            xr_out.WriteEndElement();
                                            xr_out.WriteEndElement();
                                            xr_out.WriteEndElement();
                                        }
                                    }
                                    at_1st_point = false;
                                }
                                catch
                                {
                                    // Any parse or index failure drops only this record;
                                    // at_1st_point keeps its value, so the next good record can
                                    // still open the first placemark.
                                    split = null;
                                }

                            }
                            split = null;
                        }
                    }
                }
                // Closes the coordinates, LineString and Placemark left open by the track, but
                // only if at least one record was accepted in this pass.
                if (!at_1st_point)
                {
                    if (bKmlPath)
                    {
                        xr_out.WriteEndElement();
                        xr_out.WriteEndElement();
                        xr_out.WriteEndElement();
                    }
                }
                xr_out.WriteEndElement();

                // Only when both options are checked does a second pass run. The stream is rewound
                // and bKmlPath is cleared, so the second pass writes a "Points" folder.
                if ((!bKmlPath) || (!bKmlPts))
                    break;
                else
                {
                    // re-read the file to create the points take 2
                    sr_in.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    bKmlPath = false;
                }
           
            }
            // These close the outer Folder and the Document; WriteEndDocument closes the kml root.
            xr_out.WriteEndElement();
            xr_out.WriteEndElement();
            xr_out.WriteEndDocument();
            // Closing the reader and the writer also closes the input and output file streams
            // underneath them.
            sr_in.Close();
            sr_in = null;
            xr_out.Close();
            xr_out = null;
            this.textBox_output.Text = this.textBox_output.Text + "Converted " + in_file + " to " + out_file + "\r\n";
            this.textBox_output.ScrollToCaret();
        }

        /// <summary>
        /// Converts every selected file into the selected output folder, naming each one after its
        /// input with a .kml extension. It then opens Explorer with the last converted file
        /// selected. An exception from a conversion is not caught here.
        /// </summary>
        private void button_convert_Click(object sender, EventArgs e)
        {
            if (listView_filelist.SelectedIndices.Count > 0)
            {
                string out_file, in_file;

                String out_file_base = comboBox_output.Items[this.comboBox_output.SelectedIndex] + System.IO.Path.DirectorySeparatorChar.ToString();
                out_file = out_file_base;

                for (int idx = 0; idx < listView_filelist.SelectedIndices.Count; idx++)
                {
                    out_file = out_file_base;
                    in_file = this.listView_filelist.Items[this.listView_filelist.SelectedIndices[idx]].Text;
                    out_file = out_file + System.IO.Path.GetFileNameWithoutExtension(in_file);
                    out_file = out_file + ".kml";
                    convert_to_kml(in_file, out_file);
                }                
            
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = "explorer.exe";
                info.Arguments = "/select,\"" + out_file + "\"";

                Process.Start(info);
            }
        }

        /// <summary>
        /// Converts each selected file in the same way as the convert button, then opens each
        /// result with the program the shell associates with .kml. Double-clicking the list runs
        /// this too. The first failure is logged and ends the loop, so later selections are not
        /// processed.
        /// </summary>
        private void open_in_ge_Click(object sender, EventArgs e)
        {
            string out_file, in_file;

            String out_file_base = comboBox_output.Items[this.comboBox_output.SelectedIndex] + System.IO.Path.DirectorySeparatorChar.ToString();

            try
            {
                for (int idx = 0; idx < listView_filelist.SelectedIndices.Count; idx++)
                {
                    out_file = out_file_base;
                    in_file = this.listView_filelist.Items[this.listView_filelist.SelectedIndices[idx]].Text;
                    out_file = out_file + System.IO.Path.GetFileNameWithoutExtension(in_file);
                    out_file = out_file + ".kml";
                    this.convert_to_kml(in_file, out_file);

                    // open the new kml file in ge
                    Process.Start(out_file);
                }
            }
            catch (Exception ex)
            {
                this.textBox_output.Text = this.textBox_output.Text + ex.Message + "\r\n";
            }
        }

        /// <summary>
        /// Adds the chosen output folder only if it is not already listed, then selects it;
        /// comboBox_output_SelectedIndexChanged saves it.
        /// </summary>
        private void button_browse_output_Click(object sender, EventArgs e)
        {
            DialogResult result = this.folder_output.ShowDialog();
            if (DialogResult.OK == result)
            {
                string fileName = this.folder_output.SelectedPath;
                int i = comboBox_output.Items.IndexOf(fileName);
                if (i < 0)
                    i = comboBox_output.Items.Add(fileName);
                comboBox_output.SelectedIndex = i; 
            }
        }

        /// <summary>
        /// The three action buttons are enabled exactly when at least one file row is selected.
        /// </summary>
        private void listView_filelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView_filelist.SelectedIndices.Count == 0)
            {
                this.button_convert.Enabled = false;
                this.button_open_ge.Enabled = false;
                this.button_open.Enabled = false;
            }
            else
            {
                this.button_convert.Enabled = true;
                this.button_open_ge.Enabled = true;
                this.button_open.Enabled = true;
            }
        }

        /// <summary>
        /// With no selection the action buttons are disabled. Otherwise the folder is saved as
        /// last_output_dir and becomes the output dialog's starting path.
        /// </summary>
        private void comboBox_output_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox_output.SelectedIndex < 0)
            {
                this.button_convert.Enabled = false;
                this.button_open_ge.Enabled = false;
                this.button_open.Enabled = false;
                return;
            }
            string dir_name = comboBox_output.Items[comboBox_output.SelectedIndex].ToString();
            Properties.Settings.Default.last_output_dir = dir_name;
            Properties.Settings.Default.Save();

            this.folder_output.SelectedPath = dir_name;
        }
        /// <summary>
        /// Opens each selected CSV file itself with its shell-associated program; the first failure
        /// is logged and ends the loop.
        /// </summary>
        private void button_open_Click(object sender, EventArgs e)
        {
            try
            {
                if (listView_filelist.SelectedIndices.Count > 0)
                {
                    string in_file;

                    for (int idx = 0; idx < listView_filelist.SelectedIndices.Count; idx++)
                    {
                        in_file = this.listView_filelist.Items[this.listView_filelist.SelectedIndices[idx]].Text;
                        Process.Start(in_file);
                    }
                }
            }
            catch (Exception ex)
            {
                this.textBox_output.Text = this.textBox_output.Text + ex.Message + "\r\n";
            }

        }

        /// <summary>
        /// Resets a cleared selection to index 0, the "1" entry. The setting is saved only when the
        /// index actually differs from the stored one.
        /// </summary>
        private void comboBox_sec_per_pt_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox_sec_per_pt.SelectedIndex < 0)
                this.comboBox_sec_per_pt.SelectedIndex = 0;

            if (Properties.Settings.Default.comboBox_sec_per_pt_sel_idx != this.comboBox_sec_per_pt.SelectedIndex)
            {
                Properties.Settings.Default.comboBox_sec_per_pt_sel_idx = this.comboBox_sec_per_pt.SelectedIndex;
                Properties.Settings.Default.Save();
            }

        }

        /// <summary>
        /// Saves both option checks. If both are cleared, the path option is checked again, so a
        /// conversion always writes at least one kind of output.
        /// </summary>
        private void checkedListBox_conv_options_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.check_box_kml_path = this.checkedListBox_conv_options.GetItemChecked(CHECK_KML_PATH_IDX);
            Properties.Settings.Default.check_box_kml_points = this.checkedListBox_conv_options.GetItemChecked(CHECK_KML_PTS_IDX);

            if (!Properties.Settings.Default.check_box_kml_path && !Properties.Settings.Default.check_box_kml_points)
            {
                Properties.Settings.Default.check_box_kml_path = true;
                this.checkedListBox_conv_options.SetItemChecked(CHECK_KML_PATH_IDX, Properties.Settings.Default.check_box_kml_path);
            }

            Properties.Settings.Default.Save();
        }


    }
}
