/*
 * Holds the program's shared state and helpers. readFilenameData fills filenames with categories
 * parsed from data/songs.txt. The export and lookup methods then map between those song codes, the
 * display names in the data tables, and the lines of data/base.txt. GetSongData,
 * GetMD5HashFromFile and commandLine read the tags and hashes of audio files, running sox with
 * PATH as its working directory, so PATH must be set before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace BCSM_GUI
{
    public class Util
    {      
        static public string PATH;
        static public string SDPATH;

        /// <summary>
        /// filename and songname are parallel lists: the entry at index i of one belongs to index i
        /// of the other.
        /// </summary>
        public class Category
        {
            public string name;
            public List<string> filename = new List<string>();
            public List<string> songname = new List<string>();
        }
        
        static public Data data = new Data();


        static public List<Category> filenames = new List<Category>();


        static public void readFilenameData() 
        {
            StreamReader sr = new StreamReader(File.OpenRead("data/songs.txt"));

            string line = sr.ReadLine();
            while (!sr.EndOfStream)
            {
                Category c = new Category();
                c.name = line;
                line = sr.ReadLine();
                // A song line has a dash at index 4. For "X01 - Song", the first three characters
                // give filename "X01" and the text from index 6 gives songname "Song". Any other
                // line ends the category and is taken as the next category's name.
                while (line != null && line.IndexOf('-') == 4)
                {
                    c.filename.Add(line.Substring(0, 3));
                    c.songname.Add(line.Substring(6));
                    line = sr.ReadLine();
                }
                filenames.Add(c);
            }

            sr.Close();

        }

 
        static public void exportSongsDB(string filename)
        {
            StreamReader sr = new StreamReader(File.OpenRead("data/base.txt"), UTF8Encoding.UTF8);
            List<string> sl = new List<string>();
            while (!sr.EndOfStream)
            {
                sl.Add(sr.ReadLine());
            }
            sr.Close();

            // Written as UTF-8 without a byte-order mark and with bare \n line endings. Each line
            // of base.txt that equals a known song name is replaced by that song's SDLibrary
            // display name when a row exists. A line matching several entries is written once per
            // match, and unmatched lines are copied unchanged and echoed to the console.
            StreamWriter sw = new StreamWriter(File.Create(filename), new UTF8Encoding(false));
            for (int i = 0; i < sl.Count; i++ )
            {
                bool found = false;
                foreach (Category c in filenames)
                {
                    for (int j = 0; j < c.songname.Count; j++)
                    {
                        if (sl[i] == c.songname[j])
                        {
                            found = true;
                            Data.SDLibraryRow row = data.SDLibrary.FindByFilename(c.filename[j] + ".brstm");
                            if (row != null)
                            {
                                sw.Write(row.Display_Name + "\n");
                            }
                            else
                            {
                                sw.Write(sl[i] + "\n");
                            }

                        }
                    }
                }
                if (!found)
                {
                    sw.Write(sl[i] + "\n");
                    Console.WriteLine(sl[i]);
                }
            }

            sw.Close();
        }


        //Pass in filename, return songname  
        static public string getSongName(string filename, bool both)
        {
            // Returns the first match in category order. With both set the result is "Category -
            // Song", and an unknown code gives "Unknown".
            foreach (Util.Category c in Util.filenames)
            {
                for (int i = 0; i < c.filename.Count; i++)
                {
                    if (filename == c.filename[i])
                    {
                        if (both)
                        {
                            return c.name + " - " + c.songname[i];
                        }
                        return c.songname[i];
                    }
                }

            }
            return "Unknown";
        }

        static public SongData GetSongData(string filename)
        {
            SongData sd = new SongData();
            sd.filename = filename;
            sd.hash = Util.GetMD5HashFromFile(filename);
            string data = Util.commandLine("sox/sox.exe", String.Format("--i -a \"{0}\"", filename));
            string[] chunks = data.Split('\n');
            sd.title = "Unknown";
            sd.artist = "Unknown";
            // If the output splits into fewer than two lines, both fields stay Unknown. The tags
            // are only taken when Title is on the first line and Artist on the second.
            if (chunks.Count() > 1)
            {
                if (chunks[0] != "" && chunks[0].Contains("Title"))
                {
                    // Skips the "Title=" prefix, 6 characters; "Artist=" below is 7.
                    sd.title = chunks[0].Substring(6);
                }
                if (chunks[1] != "" && chunks[1].Contains("Artist"))
                {
                    sd.artist = chunks[1].Substring(7);
                }
                
            }
            return sd;
        }

        static public string GetMD5HashFromFile(string fileName)
        {

            byte[] retVal;
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                retVal = md5.ComputeHash(file);
            }

            StringBuilder sb = new StringBuilder();
            // Each byte becomes two uppercase hex digits (0x0A gives "0A"), so the 16-byte digest
            // yields a 32-character string.
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("X2"));
            }

            return sb.ToString(); // Return the hexadecimal string. 

        }
        static public string commandLine(string app, string arguements)
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(app, arguements);
            startInfo.RedirectStandardOutput = true;
            // Only standard output is returned; stderr is not captured.
            startInfo.RedirectStandardError = false;
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.WorkingDirectory = PATH;
            startInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(startInfo))
            {
                StreamReader output = process.StandardOutput;
                // Output is read before waiting for exit, so a full pipe buffer can't stall the process.
                string result = output.ReadToEnd();
                process.WaitForExit();


                return result;
            }
        }

      


    }
}
