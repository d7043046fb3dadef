/*
 * Base for the form tests. The constructor gives each test its own temporary folder with logs and
 * kml subfolders and resets the saved settings. Start replaces any open form with a newly shown
 * one, and helpers find controls by name among the form's top-level controls, write logs, pick
 * folders and select list rows. KML is read back from the output folder, and its coordinates are
 * split into tuples. Dispose closes the form and deletes the whole temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BrivoZo.Properties;

namespace BrivoZo.Tests
{
    // Drives Form1 as a user does: its controls by name, each test with fresh settings and folders.
    public abstract class FormTest : IDisposable
    {
        /// <summary>
        /// This is a '#' comment line followed by the column header, and Row writes its values in
        /// this column order.
        /// </summary>
        protected const string Header =
            "#airframe_info, log_version=\"1.00\", airframe_name=\"Cessna 172S\", mode=NORMAL,\n"
            + "  Lcl Date, Lcl Time, UTCOfst, AtvWpt,     Latitude,    Longitude,    AltB, BaroA,  AltMSL,   OAT,    IAS, GndSpd,    VSpd,  Pitch,   Roll,  LatAc, NormAc,   HDG,   TRK\n";

        protected readonly string logDir, outDir;
        protected Form1 form;

        protected FormTest()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            logDir = Directory.CreateDirectory(Path.Combine(dir, "logs")).FullName;
            outDir = Directory.CreateDirectory(Path.Combine(dir, "kml")).FullName;
            // Resetting restores the default settings so that folders and options chosen in an
            // earlier test don't reach the next form.
            Settings.Default.Reset();
        }

        public void Dispose()
        {
            form?.Dispose();
            // Deleting the parent of logDir removes both the logs and kml folders.
            Directory.Delete(Path.GetDirectoryName(logDir), true);
        }

        protected void Start()
        {
            // The previous form is disposed first, which lets a test start a second form to check
            // what it remembers.
            form?.Dispose();
            form = new Form1();
            form.Show();
        }

        /// <summary>
        /// Only direct children of the form are searched; a missing name yields null, and a control
        /// of another type makes the cast throw.
        /// </summary>
        protected T Get<T>(string name) where T : Control => (T)form.Controls[name];

        protected string Output => Get<TextBox>("textBox_output").Text;

        protected ListView FileList => Get<ListView>("listView_filelist");

        // row i (1 to 9) of a G1000-style log, all rows of one length
        protected static string Row(int i) =>
            "2026-08-01, 10:00:0" + i + ",  -05:00,   KAUS,   30.19" + i + "0000,  -97.66" + i + "0000,   500.0, 30.01,  1000.0,  25.0,   90.0,   92.0,   500.0,    5.0,    0.0,   0.00,   1.00, 170.0, 170.0";

        protected string Log(string name, string text)
        {
            string path = Path.Combine(logDir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Rows are joined with '\n' alone, and the text ends with a newline so more lines can
        /// follow.
        /// </summary>
        protected static string Rows(int count) =>
            string.Join("\n", Enumerable.Range(1, count).Select(Row)) + "\n";

        // starts with the test's log folder and output folder picked
        protected void StartInTestFolders()
        {
            Start();
            Pick("comboBox_input", logDir);
            Pick("comboBox_output", outDir);
        }

        // picks a folder in a folder list as Browse does
        protected void Pick(string list, string folder)
        {
            ComboBox box = Get<ComboBox>(list);
            // Add returns the new item's index, and selecting that item raises the selection
            // change the form reacts to.
            box.SelectedIndex = box.Items.Add(folder);
        }

        protected void Select(params int[] indices)
        {
            // The list is cleared first so only the given rows end up selected.
            FileList.SelectedIndices.Clear();
            foreach (int i in indices)
                FileList.SelectedIndices.Add(i);
        }

        /// <summary>
        /// Output elements are in this namespace, so every element lookup has to combine it with
        /// the local name.
        /// </summary>
        protected static XNamespace Kml = "http://earth.google.com/kml/2.2";

        protected XDocument ReadKml(string name) => XDocument.Load(Path.Combine(outDir, name));

        /// <summary>
        /// Each coordinates element holds space-separated tuples, and all of them are flattened
        /// into one array in document order, so track and point tuples both count.
        /// </summary>
        protected static string[] Coordinates(XDocument kml) =>
            kml.Descendants(Kml + "coordinates").SelectMany(c => c.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
    }
}
