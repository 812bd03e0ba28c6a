/*
 * Exercises the whole program through its static state: startup with a library folder, the SD scan
 * in MainForm, QueuedFile reading through the sox tool, the short-path error, songs.db export and
 * the clipboard export of ExportForm. Parallel runs are turned off because every test shares
 * Util.filenames, Util.data and Util.SDPATH, and one test changes the process's current directory.
 * The constructor resets those statics before each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BCSM_GUI.Tests
{
    // The tests' working directory is their output folder, an app folder with data/ and sox/.
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test.
        /// </summary>
        public JobTests()
        {
            Util.filenames.Clear();
            Util.data = new Data();
            Util.SDPATH = null;
        }

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Md5(string path)
        {
            // Produces uppercase hex with no dashes, which must equal the format of
            // Util.GetMD5HashFromFile for the Hash assertions to hold.
            return BitConverter.ToString(MD5.Create().ComputeHash(File.ReadAllBytes(path))).Replace("-", "");
        }

        [Fact]
        public void StartMovesReadsAndWritesBackTheLibrary()
        {
            string app = TempDir();
            Directory.CreateDirectory(Path.Combine(app, "data"));
            Directory.CreateDirectory(Path.Combine(app, "library"));
            Directory.CreateDirectory(Path.Combine(app, "tmp"));
            File.Copy("data/songs.txt", Path.Combine(app, "data/songs.txt"));
            // Seeds one SD row for A01.brstm named "Mine" and one library entry with the same hash
            // H1.
            File.WriteAllText(Path.Combine(app, "library/library.xml"),
                "<Data><SDLibrary><Filename>A01.brstm</Filename><Display_Name>Mine</Display_Name><Hash>H1</Hash><InLibrary>true</InLibrary></SDLibrary>" +
                "<BRSTMLibrary><Hash>H1</Hash><Display_Name>Lib Tune</Display_Name></BRSTMLibrary></Data>");
            // A leftover file in tmp that startup is expected to delete.
            File.WriteAllText(Path.Combine(app, "tmp/dump.wav"), "");
            string cwd = Environment.CurrentDirectory;
            // Once the message loop goes idle, this closes every open form so Main's message loop
            // returns and the invoke below finishes. ToArray copies the list first because closing
            // forms changes OpenForms.
            EventHandler close = (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close(); };
            Application.Idle += close;
            try
            {
                Environment.CurrentDirectory = app;
                // Runs Main with the temporary folder as working directory, so its relative paths
                // resolve there.
                typeof(Util).Assembly.EntryPoint.Invoke(null, null);
            }
            finally
            {
                Application.Idle -= close;
                // Restored in finally so later tests still find data/songs.txt even if Main
                // throws.
                Environment.CurrentDirectory = cwd;
            }

            // Expects library.xml to be gone from library/ and rewritten at the app root, keeping
            // both the SD display name and the library one.
            Assert.False(File.Exists(Path.Combine(app, "library/library.xml")));
            Assert.True(Util.data.SDLibrary.FindByFilename("A01.brstm").InLibrary);
            string written = File.ReadAllText(Path.Combine(app, "library.xml"));
            Assert.Contains("<Display_Name>Mine</Display_Name>", written);
            Assert.Contains("<Display_Name>Lib Tune</Display_Name>", written);
            Assert.False(File.Exists(Path.Combine(app, "tmp/dump.wav")));
        }

        [Fact]
        public void SDViewListsTheFolderAgainstTheLibrary()
        {
            // Loads the catalogue from data/songs.txt in the working directory. A01 maps to
            // "Battle Stages - Main Theme", and Z99 has no entry, so its song name is "Unknown".
            Util.readFilenameData();
            string sd = TempDir();
            File.WriteAllText(Path.Combine(sd, "A01.brstm"), "one");
            File.WriteAllText(Path.Combine(sd, "B02.brstm"), "two");
            File.WriteAllText(Path.Combine(sd, "Z99.brstm"), "three");
            // Registers B02's real hash so that B02, and only B02, counts as in the library.
            Util.data.BRSTMLibrary.Rows.Add(Md5(Path.Combine(sd, "B02.brstm")), "Lib Tune");
            Util.SDPATH = sd;
            // Constructing the form runs loadSD because SDPATH now exists. The form is disposed
            // without ever being shown.
            new MainForm().Dispose();

            Data.SDLibraryRow a = Util.data.SDLibrary.FindByFilename("A01.brstm");
            Assert.Equal("Battle Stages - Main Theme", a.SongName);
            Assert.Equal(Md5(Path.Combine(sd, "A01.brstm")), a.Hash);
            Assert.False(a.InLibrary);
            Assert.Equal("Unknown", a.Display_Name);
            Data.SDLibraryRow b = Util.data.SDLibrary.FindByFilename("B02.brstm");
            Assert.True(b.InLibrary);
            Assert.Equal("Lib Tune", b.Display_Name);
            Assert.Equal("Unknown", Util.data.SDLibrary.FindByFilename("Z99.brstm").SongName);

            // Second pass: a user-set name must survive the rescan, and the deleted Z99 must lose
            // its row, leaving 2.
            a.Display_Name = "Mine";
            File.Delete(Path.Combine(sd, "Z99.brstm"));
            new MainForm().Dispose();
            Assert.Equal("Mine", Util.data.SDLibrary.FindByFilename("A01.brstm").Display_Name);
            Assert.Null(Util.data.SDLibrary.FindByFilename("Z99.brstm"));
            Assert.Equal(2, Util.data.SDLibrary.Rows.Count);
        }

        [Fact]
        public async Task QueuedFileReadsTagsLengthAndChannelsThroughSox()
        {
            string file = Path.Combine(TempDir(), "b.flac");
            // sox synthesizes 0.5 s of stereo sine at 8000 Hz with two tags. That is 0.5 × 8000 =
            // 4000 samples, so the loop ends at index 3999.
            Process.Start("sox", "-n -r 8000 -c 2 --comment \"Title=Tune\" --add-comment \"Artist=Band\" \"" + file + "\" synth 0.5 sine 440").WaitForExit();
            QueuedFile q = new QueuedFile(file);
            Assert.Equal("b.flac", q.Filename);
            Assert.Equal(Md5(file), q.Hash);
            Assert.Equal("Tune", q.Title);
            Assert.Equal("Band", q.Artist);
            Assert.True(q.Loop);
            Assert.Equal(0, q.LoopBegin);
            Assert.Equal(3999, q.LoopEnd);
            Assert.Equal(2, q.Channels);

            // Held open by another reader, the file still hashes and queues.
            using (File.OpenRead(file))
                Assert.Equal(Md5(file), new QueuedFile(file).Hash);

            // Tag text larger than the pipe buffer neither hangs nor is cut short.
            string dir = TempDir(), big = Path.Combine(dir, "c.flac");
            // A 70000-character title is written to the tags file.
            File.WriteAllText(Path.Combine(dir, "tags.txt"), "Title=" + new string('x', 70000) + "\nArtist=Band\n");
            Process.Start("sox", "-n --comment-file \"" + Path.Combine(dir, "tags.txt") + "\" \"" + big + "\" synth 0.1 sine 440").WaitForExit();
            Task<QueuedFile> t = Task.Run(() => new QueuedFile(big));
            // If reading the tags blocks, the 30000 ms delay finishes first and Assert.Same fails
            // instead of the test hanging.
            Assert.Same(t, await Task.WhenAny(t, Task.Delay(30000)));
            Assert.Equal(70000, (await t).Title.Length);
        }

        [Fact]
        public void ShortPathOfAMissingFileRaisesItsOwnError()
        {
            // Assert.Throws requires exactly Exception, not a subclass.
            Exception e = Assert.Throws<Exception>(() => PathHelper.GetShortPathName("/no/such/file.wav"));
            Assert.Contains("doesn't exist yet", e.Message);
        }

        [Fact]
        public void SongsDbSwapsCatalogueNamesForSDDisplayNames()
        {
            Util.readFilenameData();
            // Values follow the column order: Filename, SongName, Display_Name, Hash, InLibrary.
            Util.data.SDLibrary.Rows.Add("A01.brstm", "Battle Stages - Main Theme", "Canción", "H1", false);
            string db = Path.Combine(TempDir(), "songs.db");
            Util.exportSongsDB(db);
            // Only the catalogue entry of A01 is replaced by its SD display name. Every other name
            // keeps its order, and each is followed by "\n". The accented name checks that the
            // file is written as UTF-8.
            Assert.Equal("Canción\nFinal Stage\nForest Path\nSky Castle\nOpening\nEnding\nMenu\n",
                System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(db)));
        }

        [Fact]
        public void ClipboardListsEachCategoryButSubspaceEmissary()
        {
            Util.readFilenameData();
            Util.data.BRSTMLibrary.Rows.Add("H2", "Lib Tune");
            Util.data.SDLibrary.Rows.Add("A01.brstm", "Battle Stages - Main Theme", "Mine", "H1", false);
            Util.data.SDLibrary.Rows.Add("B02.brstm", "Adventure Stages - Sky Castle", "Own", "H2", true);
            // A grid outside a form has no BindingContext of its own, and without one the
            // DataSource produces no rows.
            DataGridView grid = new DataGridView();
            grid.BindingContext = new BindingContext();
            grid.DataSource = Util.data.SDLibrary;
            // The handler is private, so it is reached by reflection with a null sender.
            typeof(ExportForm).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new ExportForm(grid), new object[] { null, EventArgs.Empty });

            string line = "\n----------------------------------------------\n";
            // Each category gets a heading and a dashed line. Each song name is padded to 38
            // characters and followed by " - " and a display name, or "None" when no SD row
            // matches. B02's expected entry is "Lib Tune", its library name, not "Own".
            Assert.Equal("\n\nBattle Stages" + line + "Main Theme".PadRight(38) + " - Mine\n" + "Final Stage".PadRight(38) + " - None\n" +
                "\n\nAdventure Stages" + line + "Forest Path".PadRight(38) + " - None\n" + "Sky Castle".PadRight(38) + " - Lib Tune\n",
                Clipboard.GetText());
            // After the export, the grid must list B02.brstm as its first row.
            Assert.Equal("B02.brstm", grid.Rows[0].Cells["Filename"].Value);
        }
    }
}
