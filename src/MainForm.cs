/*
 * Main window that binds the upper grid to the shared SDLibrary table and fills it from the .brstm
 * files in Util.SDPATH. The table is rescanned at startup when that folder exists and again
 * whenever another folder is picked. Picked audio files become QueuedFile entries in a list shown
 * in the lower grid. Export opens ExportForm with the SD grid. Library state lives in Util's
 * static fields rather than in the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BCSM_GUI
{
    public partial class MainForm : Form
    {
        List<QueuedFile> queue = new List<QueuedFile>();

        public MainForm()
        {
            InitializeComponent();
            // Once bound, the grid shows rows as loadSD adds and removes them, with no rebinding.
            sdView.DataSource = Util.data.SDLibrary;
            // Directory.Exists is false for a null or missing path, so a run with no folder chosen
            // starts with an empty scan.
            if (Directory.Exists(Util.SDPATH))
            {
                loadSD();
            }
        }

        /// <summary>
        /// Lists the .brstm files of Util.SDPATH in SDLibrary; a row already there keeps its
        /// Display_Name, and the rows of files no longer in the folder are removed.
        /// </summary>
        private void loadSD()
        {
            List<string> found = new List<string>();
            foreach (string path in Directory.GetFiles(Util.SDPATH, "*.brstm"))
            {
                string name = Path.GetFileName(path);
                found.Add(name);
                Data.SDLibraryRow row = Util.data.SDLibrary.FindByFilename(name);
                bool isNew = row == null;
                if (isNew)
                {
                    row = (Data.SDLibraryRow)Util.data.SDLibrary.NewRow();
                    row.Filename = name;
                }
                // Song name, hash and library status are recomputed on every scan, even for rows
                // already present. A file replaced under the same name therefore gets its new
                // hash.
                row.SongName = Util.getSongName(Path.GetFileNameWithoutExtension(name), true);
                row.Hash = Util.GetMD5HashFromFile(path);
                Data.BRSTMLibraryRow brow = (Data.BRSTMLibraryRow)Util.data.BRSTMLibrary.Rows.Find(row.Hash);
                row.InLibrary = brow != null;
                if (isNew)
                {
                    // Only a new row gets a starting Display_Name. A row that already exists keeps
                    // any name the user set. For example, a file whose hash is in BRSTMLibrary as
                    // "Lib Tune" starts as "Lib Tune", and any other file starts as "Unknown".
                    row.Display_Name = row.InLibrary ? brow.Display_Name : "Unknown";
                    Util.data.SDLibrary.Rows.Add(row);
                }
            }
            // Select() returns an array copy of the rows, so removing rows inside this loop does
            // not disturb the enumeration.
            foreach (Data.SDLibraryRow row in Util.data.SDLibrary.Select())
            {
                if (!found.Contains(row.Filename))
                {
                    Util.data.SDLibrary.Rows.Remove(row);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current folder. Cancelling leaves both the path and the
            // table untouched.
            folderBrowserDialog1.SelectedPath = Util.SDPATH;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                Util.SDPATH = folderBrowserDialog1.SelectedPath;
                loadSD();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string path in openFileDialog1.FileNames)
                {
                    QueuedFile q = new QueuedFile(path);
                    // Duplicates are skipped as judged by QueuedFile's own equality. Sort then
                    // orders the list by its comparison.
                    if (!queue.Contains(q))
                    {
                        queue.Add(q);
                    }
                }
                queue.Sort();
                // A plain List raises no change events, so the grid is cleared and rebound to make
                // it re-read the list.
                queueView.DataSource = null;
                queueView.DataSource = queue;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            new ExportForm(sdView).ShowDialog();
        }
    }
}
