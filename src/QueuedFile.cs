/*
 * Represents one audio file waiting to be processed. Construction reads its tags and MD5 hash
 * through Util.GetSongData and asks sox for its sample count and channel count, so every instance
 * costs three sox runs plus a full read of the file. Loop settings start as a loop over the whole
 * file and stay editable. Equality and ordering go by the full file path.
 */
using System;
using System.IO;

namespace BCSM_GUI
{
    public enum ReplaceType { Replace, Move };

    /// <summary>
    /// Value type filled by Util.GetSongData; title and artist fall back to Unknown when sox
    /// reports no tags.
    /// </summary>
    public struct SongData
    {
        public string artist;
        public string title;
        public string filename;
        public string hash;
    }

    public class QueuedFile : IComparable<QueuedFile>
    {
        public SongData songdata;
        private bool loop;
        private long loopend;
        private long loopbegin;
        private int channels;

        public QueuedFile(string fname)
        {
            songdata = Util.GetSongData(fname);
            loop = true;
            loopbegin = 0;
            // sox --i -s prints the number of samples, so the last valid index is one less: a
            // 44100-sample file gets loopend 44099. Both calls pass the short path form, so the
            // file must already exist.
            loopend = long.Parse(Util.commandLine("sox/sox.exe", string.Format("--i -s \"{0}\"", PathHelper.GetShortPathName(songdata.filename))))-1;

            channels = short.Parse(Util.commandLine("sox/sox.exe", string.Format("--i -c \"{0}\"", PathHelper.GetShortPathName(songdata.filename))));
        }


        /// <summary>
        /// Returns only the name part of the path, so two files in different folders can share it
        /// and still be unequal.
        /// </summary>
        public string Filename
        {
            get
            {
                return Path.GetFileName(songdata.filename);
                
            }
        }

        public string Hash
        {
            get
            {
                return songdata.hash;

            }
        }

        public string Title
        {
            get
            {
                return songdata.title;

            }
        }

        public string Artist
        {
            get
            {
                return songdata.artist;

            }
        }

        /// <summary>
        /// Culture-sensitive comparison of the full paths, matching the path-based equality below.
        /// </summary>
        public int CompareTo(QueuedFile other)
        {
            return songdata.filename.CompareTo(other.songdata.filename);
        }

        public bool Loop
        {
            get
            {
                return this.loop;
            }
            set
            {
                this.loop = value;
            }
        }

        public long LoopBegin
        {
            get
            {
                return this.loopbegin;
            }
            set
            {
                this.loopbegin = value;
            }
        }

        public long LoopEnd
        {
            get
            {
                return this.loopend;
            }
            set
            {
                this.loopend = value;
            }
        }

        public int Channels
        {
            get
            {
                return this.channels;
            }
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to QueuedFile return false.
            QueuedFile p = obj as QueuedFile;
            if ((object)p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return songdata.filename == p.songdata.filename;
        }

        public bool Equals(QueuedFile p)
        {
            // If parameter is null return false:
            if ((object)p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return songdata.filename == p.songdata.filename;
        }


    }
}
