/*
 * Holds two related tables: SDLibrary, keyed by Filename, with song name, display name, hash and
 * an in-library flag, and BRSTMLibrary, keyed by Hash, with a display name. The constructor
 * creates both tables and adds them to Tables. The set name "Data" and the table and column names
 * are what XML loaded into the set is matched against. Each table overrides GetRowType and
 * NewRowFromBuilder, so NewRow and Rows.Find hand back the typed row classes. Those classes read
 * and write their columns by name.
 */
using System;
using System.Data;

namespace BCSM_GUI
{
    /// <summary>
    /// The library kept in library.xml: the files on the SD card and the known song files by hash.
    /// </summary>
    public class Data : DataSet
    {
        private SDLibraryDataTable tableSDLibrary;
        private BRSTMLibraryDataTable tableBRSTMLibrary;

        public Data()
        {
            this.DataSetName = "Data";
            this.tableSDLibrary = new SDLibraryDataTable();
            this.tableBRSTMLibrary = new BRSTMLibraryDataTable();
            this.Tables.Add(this.tableSDLibrary);
            this.Tables.Add(this.tableBRSTMLibrary);
        }

        public SDLibraryDataTable SDLibrary
        {
            get
            {
                return this.tableSDLibrary;
            }
        }

        public BRSTMLibraryDataTable BRSTMLibrary
        {
            get
            {
                return this.tableBRSTMLibrary;
            }
        }

        public class SDLibraryDataTable : DataTable
        {
            public SDLibraryDataTable() : base("SDLibrary")
            {
                // Columns.Add returns the column it creates, so Filename becomes the primary key.
                // Rows.Find searches on it, and adding a second row with the same Filename throws
                // a ConstraintException.
                this.PrimaryKey = new DataColumn[] { this.Columns.Add("Filename", typeof(string)) };
                this.Columns.Add("SongName", typeof(string));
                this.Columns.Add("Display_Name", typeof(string));
                this.Columns.Add("Hash", typeof(string));
                this.Columns.Add("InLibrary", typeof(bool));
            }

            public SDLibraryRow FindByFilename(string Filename)
            {
                // Find returns null when no row has this Filename, and the cast passes that null
                // through. Callers use that null to spot files that are new.
                return (SDLibraryRow)this.Rows.Find(Filename);
            }

            protected override Type GetRowType()
            {
                return typeof(SDLibraryRow);
            }

            /// <summary>
            /// This override is what lets loadSD cast the result of NewRow to SDLibraryRow. Without
            /// it that cast would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SDLibraryRow(builder);
            }
        }

        public class BRSTMLibraryDataTable : DataTable
        {
            public BRSTMLibraryDataTable() : base("BRSTMLibrary")
            {
                // Hash is the key here, so Rows.Find(hash) on this table answers whether a file's
                // content is already known.
                this.PrimaryKey = new DataColumn[] { this.Columns.Add("Hash", typeof(string)) };
                this.Columns.Add("Display_Name", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(BRSTMLibraryRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BRSTMLibraryRow(builder);
            }
        }

        /// <summary>
        /// Each getter casts the stored value directly. A column left unset holds DBNull, and
        /// reading it throws InvalidCastException instead of returning null or false.
        /// </summary>
        public class SDLibraryRow : DataRow
        {
            internal SDLibraryRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string Filename
            {
                get { return (string)this["Filename"]; }
                set { this["Filename"] = value; }
            }

            public string SongName
            {
                get { return (string)this["SongName"]; }
                set { this["SongName"] = value; }
            }

            public string Display_Name
            {
                get { return (string)this["Display_Name"]; }
                set { this["Display_Name"] = value; }
            }

            public string Hash
            {
                get { return (string)this["Hash"]; }
                set { this["Hash"] = value; }
            }

            public bool InLibrary
            {
                get { return (bool)this["InLibrary"]; }
                set { this["InLibrary"] = value; }
            }
        }

        public class BRSTMLibraryRow : DataRow
        {
            /// <summary>
            /// Rows are built from column values in table order: Hash, then Display_Name. That is
            /// why Display_Name is read-only here.
            /// </summary>
            internal BRSTMLibraryRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string Display_Name
            {
                get { return (string)this["Display_Name"]; }
            }
        }
    }
}
