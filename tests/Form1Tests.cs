/*
 * Exercises Form1 end to end through FormTest: each test writes CSV logs into a fresh log folder,
 * starts the form, sets folders, options and selections through its controls by name, clicks
 * buttons, and then checks the output text box and the KML files read back from the output folder.
 * One test instead runs the built program under mono with a log path argument and waits for the
 * KML file to appear. Coordinates are compared as the exact strings in the coordinates elements,
 * so they fix the longitude, latitude, altitude order and the number format.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BrivoZo.Properties;
using Xunit;

namespace BrivoZo.Tests
{
    public class Form1Tests : FormTest
    {
        [Fact]
        public void Start_ShowsBannerOptionsAndDefaultOutputFolder()
        {
            Start();

            Assert.StartsWith("P/N 006-A-130-20\r\nFlight Log Converter v2.00.\r\n", Output);
            CheckedListBox options = Get<CheckedListBox>("checkedListBox_conv_options");
            Assert.True(options.GetItemChecked(0));
            Assert.False(options.GetItemChecked(1));
            // The default output folder only has to be among the list items, not selected.
            Assert.Contains(Settings.Default.dflt_output_dir, Get<ComboBox>("comboBox_output").Items.Cast<string>());
        }

        [Fact]
        public void StartWithLogFile_ConvertsItIntoTheOutputFolder()
        {
            string log = Log("flight.csv", Header + Rows(3));
            // The executable is looked for next to the test assembly, and both paths are quoted so
            // that spaces in temporary folder names don't split the arguments.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "BrivoZo.exe") + "\" \"" + log + "\"");
            info.UseShellExecute = false;
            info.WorkingDirectory = outDir;  // the default output folder is where the program starts
            info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(outDir, "settings");  // a first start: its first save must keep the defaults
            string kml = Path.Combine(outDir, "flight.kml");
            using (Process program = Process.Start(info))
            {
                // Polls every 100 ms for up to about 30 seconds and stops early once the program
                // exits or the KML file exists and is non-empty; a file that merely exists may
                // still be being written.
                for (int i = 0; i < 300 && !program.HasExited && !(File.Exists(kml) && new FileInfo(kml).Length > 0); i++)
                    Thread.Sleep(100);
                // A program still running after the wait is killed so the test doesn't leave it
                // behind.
                if (!program.HasExited)
                    program.Kill();
            }
            Assert.Equal(3, Coordinates(ReadKml("flight.kml")).Length);
        }

        [Fact]
        public void ScanLogFolder_ListsCsvFilesWithSizes_OrPrintsTheError()
        {
            // a.csv holds only the header and still counts as a file, while notes.txt is left out
            // by its extension.
            Log("a.csv", Header);
            Log("b.csv", Header + Rows(1));
            Log("notes.txt", "");
            Start();

            Pick("comboBox_input", logDir);

            // Items hold full paths, so only the file names are compared, and they are sorted
            // because the listing order isn't checked.
            Assert.Equal(new[] { "a.csv", "b.csv" }, FileList.Items.Cast<ListViewItem>().Select(it => Path.GetFileName(it.Text)).OrderBy(n => n));
            foreach (ListViewItem item in FileList.Items)
                Assert.Equal(new FileInfo(item.Text).Length.ToString(), item.SubItems[1].Text);
            Assert.Contains("Scanned directory " + logDir + " found 2 files\r\n", Output);
            Assert.True(Get<Button>("button_convert").Enabled);

            // Picking a folder that doesn't exist must empty the list and print a message naming
            // that path.
            string missing = Path.Combine(logDir, "missing");
            Pick("comboBox_input", missing);

            Assert.Empty(FileList.Items);
            // The search starts at the first scan's report because logDir is a prefix of the
            // missing path, so only the second pick can supply the match.
            Assert.Contains(missing, Output.Substring(Output.LastIndexOf("found 2 files")));
        }

        [Fact]
        public void FoldersAndOptions_AreRememberedForTheNextStart()
        {
            // Start disposes this form and shows a new one, which must restore the choices made
            // here from the saved settings.
            StartInTestFolders();
            Get<ComboBox>("comboBox_sec_per_pt").SelectedIndex = 4;
            CheckedListBox options = Get<CheckedListBox>("checkedListBox_conv_options");
            options.SetItemChecked(1, true);
            options.SelectedIndex = 1;
            Start();

            Assert.Contains(logDir, Get<ComboBox>("comboBox_input").Items.Cast<string>());
            // The output folder must come back selected, while the input folder only needs to be
            // listed.
            Assert.Equal(outDir, Get<ComboBox>("comboBox_output").SelectedItem);
            Assert.Equal(4, Get<ComboBox>("comboBox_sec_per_pt").SelectedIndex);
            Assert.True(Get<CheckedListBox>("checkedListBox_conv_options").GetItemChecked(1));
        }

        [Fact]
        public void ConvertToKml_WritesEachSelectedLogToTheOutputFolder()
        {
            Log("one.csv", Header + Rows(2));
            Log("two.csv", Header + Rows(3));
            StartInTestFolders();
            Select(0, 1);

            Get<Button>("button_convert").PerformClick();

            // Longitude and latitude keep the log's own text, and the AltMSL value 1000.0 comes
            // out as 304.80, which is 1000 × 0.3048 rounded to two decimals.
            Assert.Equal(new[] { "-97.6610000,30.1910000,304.80", "-97.6620000,30.1920000,304.80" }, Coordinates(ReadKml("one.kml")));
            Assert.Equal(3, Coordinates(ReadKml("two.kml")).Length);
            Assert.Contains("Converted " + Path.Combine(logDir, "two.csv") + " to " + Path.Combine(outDir, "two.kml") + "\r\n", Output);

            // a locale with a decimal comma reads and writes the same numbers
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so the second conversion, which overwrites
            // one.kml, must give identical strings no matter which thread culture is set.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Get<Button>("button_convert").PerformClick();
            }
            finally
            {
                // Restoring the culture in finally means a failed assertion can't leave the
                // culture changed for later tests on this thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(new[] { "-97.6610000,30.1910000,304.80", "-97.6620000,30.1920000,304.80" }, Coordinates(ReadKml("one.kml")));
        }

        [Fact]
        public void OpenInGoogleEarth_WritesTheKmlOfTheSelectedLog()
        {
            Log("one.csv", Header + Rows(2));
            Log("two.csv", Header + Rows(2));
            StartInTestFolders();
            // Finds the index of two.csv by its path because the list order isn't fixed.
            Select(FileList.Items.Cast<ListViewItem>().First(it => it.Text.EndsWith("two.csv")).Index);

            Get<Button>("button_open_ge").PerformClick();

            // Only two.kml may exist, so the button converts the selected log alone.
            Assert.Equal(new[] { "two.kml" }, Directory.GetFiles(outDir).Select(Path.GetFileName));
            Assert.Equal(2, Coordinates(ReadKml("two.kml")).Length);
        }

        [Fact]
        public void Open_HandsTheLogToTheShellAndPrintsItsAnswer()
        {
            Log("one.csv", Header + Rows(2));
            Start();
            Pick("comboBox_input", logDir);
            string before = Output;

            // What the shell does with a .csv depends on the machine, so the test only checks that
            // some success or error text was added.
            Get<Button>("button_open").PerformClick();

            Assert.NotEqual(before, Output);
        }

        [Fact]
        public void SecondsPerPoint_WritesTheFirstEveryNthAndTheLastRow()
        {
            Log("nine.csv", Header + Rows(9));
            StartInTestFolders();
            Get<ComboBox>("comboBox_sec_per_pt").SelectedIndex = 1;  // 2 seconds

            Get<Button>("button_convert").PerformClick();

            // Nine rows one second apart at 2 seconds per point keep rows 1, 2, 4, 6 and 8, and
            // also keep row 9 because it is the last row.
            Assert.Equal(new[] { 1, 2, 4, 6, 8, 9 }.Select(i => "-97.66" + i + "0000,30.19" + i + "0000,304.80"), Coordinates(ReadKml("nine.kml")));
        }

        [Fact]
        public void OutputOptions_KeepOneChecked_PointsDescribeTheirRows_BothWriteTracksThenPoints()
        {
            Log("one.csv", Header + Rows(3));
            StartInTestFolders();
            CheckedListBox options = Get<CheckedListBox>("checkedListBox_conv_options");
            Button convert = Get<Button>("button_convert");

            // Unchecking the only checked option must be undone by the time the selection moves to
            // another item.
            options.SetItemChecked(0, false);
            options.SelectedIndex = 1;
            Assert.True(options.GetItemChecked(0));

            // With points only, each row becomes its own Placemark and no LineString is written.
            options.SetItemChecked(0, false);
            options.SetItemChecked(1, true);
            convert.PerformClick();
            var points = ReadKml("one.kml").Descendants(Kml + "Placemark").ToArray();
            Assert.Equal(3, points.Length);
            // The third point's description lists the fields of its row as name=value lines.
            Assert.Contains("\nlatitude=30.1930000\n", points[2].Element(Kml + "description").Value);
            Assert.Empty(ReadKml("one.kml").Descendants(Kml + "LineString"));

            options.SetItemChecked(0, true);
            convert.PerformClick();
            // Skip(1) drops the first Folder in document order, which comes before the two named
            // ones.
            var folders = ReadKml("one.kml").Descendants(Kml + "Folder").Skip(1);
            Assert.Equal(new[] { "Tracks", "Points" }, folders.Select(f => f.Element(Kml + "name").Value));
            Assert.Equal(3, folders.Last().Elements(Kml + "Placemark").Count());
        }

        [Fact]
        public void Converter_SkipsCommentsFindsColumnsByNameAndReportsBadRows()
        {
            // The first line comes before any header. The real header has its columns in another
            // order and lacks most of them, so columns must be found by name. A '#' row is
            // skipped, two rows are short, one has an empty latitude, and the last line has no
            // newline.
            Log("rules.csv",
                "Early, row\n"
                + "HDG, Lcl Time, AltMSL, Longitude, Lcl Date, Latitude\n"
                + "#170.0, 10:00:00, 1000.0, -97.0, 2026-08-01, 30.0\n"
                + "170.0, 10:00:01, 1000.0, -97.1, 2026-08-01, 30.1\n"
                + "170.0, 10:00:02\n"
                + "170.0, 10:00:03, 1000.0, -97.3, 2026-08-01, \n"
                + "170.0, 10:00:04, 2000.0, -97.4, 2026-08-01, 30.4\n"
                + "170.0, 10:00:05");
            StartInTestFolders();

            Get<Button>("button_convert").PerformClick();

            XDocument kml = ReadKml("rules.kml");
            // Coordinates keep their text as written (-97.1, not padded), and the altitude is
            // converted: 1000.0 gives 304.80 and 2000.0 gives 609.61.
            Assert.Equal(new[] { "-97.1,30.1,304.80", "-97.4,30.4,609.61" }, Coordinates(kml));
            // The single Placemark is named after the Lcl Time of the first good row.
            Assert.Equal("10:00:01", kml.Descendants(Kml + "Placemark").Single().Element(Kml + "name").Value);
            Assert.Contains("\r\nno header found\r\n", Output);
            // Split on '\n' leaves the '\r' of each CRLF ending in place, so only a line holding
            // exactly this message matches, and exactly one such line must exist.
            Assert.Single(Output.Split('\n'), line => line == "missing columns\r");
        }
    }
}
