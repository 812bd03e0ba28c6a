/*
 * Sets the shared paths, loads the song list and the saved library XML into Util, and then shows
 * MainForm. After that window closes, it writes the library back, saves the last SD path and
 * removes the temporary WAV.
 */
using System;
using System.Windows.Forms;

namespace BCSM_GUI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Util.PATH = System.Windows.Forms.Application.StartupPath;
            Util.SDPATH = Properties.Settings.Default.LastSDPath;
                     
            Util.readFilenameData();

            // A library.xml left in the library folder is moved up beside the program before it is
            // loaded.
            if (System.IO.File.Exists(@"library/library.xml"))
            {
                System.IO.File.Move(@"library/library.xml", @"library.xml");
            }
            if (System.IO.File.Exists(@"library.xml"))
            {
                Util.data.ReadXml("library.xml");
            }
            

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());

            Util.data.WriteXml("library.xml");

            Properties.Settings.Default.LastSDPath = Util.SDPATH;
            Properties.Settings.Default.Save();


            System.IO.File.Delete("tmp/dump.wav");
        }
    }
}
