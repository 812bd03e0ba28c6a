/*
 * Offers two exports of the song assignments built from Util.filenames and Util.data. One is a
 * plain-text listing copied to the clipboard. The other is a songs.db file that Util.exportSongsDB
 * writes to a path picked in the save dialog. The grid passed in is sorted but never read.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BCSM_GUI
{
    public partial class ExportForm : Form
    {
        DataGridView sdView;

        public ExportForm(DataGridView sdv)
        {
            InitializeComponent();
            sdView = sdv;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Util.exportSongsDB(saveFileDialog1.FileName);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            StringBuilder stow = new StringBuilder();
            // Sorting changes the order shown in the caller's grid, but the text below is built
            // from Util.filenames, so its order follows the categories and songs read from
            // songs.txt.
            sdView.Sort(sdView.Columns["SongName"], System.ComponentModel.ListSortDirection.Ascending);
            foreach (Util.Category c in Util.filenames)
            {
                if (c.name == "Subspace Emissary")
                {
                    continue;
                }
                stow.Append("\n\n" + c.name + "\n----------------------------------------------\n");
                for (int i = 0; i < c.filename.Count(); i++)
                {
                    // The -38 alignment left-justifies the song name in 38 columns, so a
                    // 10-character name is followed by 28 spaces before the dash.
                    stow.AppendFormat("{0,-38} - ", c.songname[i]);
                    Data.SDLibraryRow row = Util.data.SDLibrary.FindByFilename(c.filename[i] + ".brstm");
                    if (row == null)
                    {
                        stow.AppendFormat("None\n");
                        continue;
                    }
                    string title = row.Display_Name;

                    if (row.InLibrary)
                    {
                        // Library rows are found by hash, so an entry marked InLibrary shows the
                        // library copy's display name.
                        Data.BRSTMLibraryRow brow = (Data.BRSTMLibraryRow)Util.data.BRSTMLibrary.Rows.Find(row.Hash);
                        title = brow.Display_Name;
                    }
                    stow.AppendFormat("{0}\n", title);

                }
            }
            Clipboard.SetText(stow.ToString());
        }
    }
}
