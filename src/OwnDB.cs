/*
 * Loads a tab-separated list of user-supplied reference records from the file that
 * DBFileBase.GetOwnDBFile names, into one shared OwnDB instance. The first Get call builds the
 * instance, which reads the file. Reload clears the same Records list and reads the file again, so
 * any code holding Records sees the new contents. Each lookup scans Records in order, returns the
 * first record whose key matches, and returns a fixed default when none does.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LanviRio
{
    /// <summary>
    /// One parsed line of the file; DBFile stays null unless that line had exactly five fields.
    /// </summary>
    public class OwnDB_Rec
    {
        public string Key { get; set; }

        public string AnnFile { get; set; }

        public FileType AnnFormat { get; set; }

        public int SampleRate { get; set; }

        public string DBFile { get; set; }

        public DBFileType DBFormat { get; set; }

    }


    public class OwnDB
    {
        /// <summary>
        /// Kept in file order; duplicate keys are all kept, but lookups only ever find the first.
        /// </summary>
        public List<OwnDB_Rec> Records = new List<OwnDB_Rec>();
        
        private static OwnDB _singleton;
        public static OwnDB Get()
        {
            if (_singleton == null)
            {
                _singleton = new OwnDB();
            }

            return _singleton;
        }

        public string GetAnnFile(string Key)
        {
            for (int i = 0; i < Records.Count; i++)
            {
                if (Key == Records[i].Key)
                {
                    return Records[i].AnnFile;
                }
            }

            return "";
        }

        public FileType GetAnnFormat(string Key)
        {
            for (int i = 0; i < Records.Count; i++)
            {
                if (Key == Records[i].Key)
                {
                    return Records[i].AnnFormat;
                }
            }

            // A missing key gives the same value as a record that really has this format.
            return FileType.FILE_BIN_MIT;
        }

        public string GetDBFile(string Key)
        {
            for (int i = 0; i < Records.Count; i++)
            {
                if (Key == Records[i].Key)
                {
                    // DBFile is null for records read from lines without exactly five fields;
                    // these return "" just as a missing key does.
                    if (Records[i].DBFile != null)
                    {
                        return Records[i].DBFile;
                    }
                    else
                    {
                        return "";
                    }
                }
            }

            return "";
        }

        public int GetSampleRate(string Key)
        {
            for (int i = 0; i < Records.Count; i++)
            {
                if (Key == Records[i].Key)
                {
                    return Records[i].SampleRate;
                }
            }

            return 0;
        }

        private OwnDB()
        {
            _readFile();
        }

        public void Reload()
        {
            Records.Clear();
            _readFile();
        }

        void _readFile()
        {
            string fileName;
            fileName = DBFileBase.GetOwnDBFile();
            StreamReader readFile = null;
            try
            {
                readFile = new StreamReader(fileName);

                while (!readFile.EndOfStream)
                {
                    string line;
                    line = readFile.ReadLine();
                    string[] lineStrs = line.Split('\t');
                    // Blank lines and lines with fewer than three fields are skipped.
                    if (lineStrs.Length >= 3)
                    {
                        OwnDB_Rec rec = new OwnDB_Rec();

                        rec.AnnFile = lineStrs[0];
                        rec.AnnFormat = fileIF_Util.StrToFileType(lineStrs[1]);
                        // A non-numeric rate throws here and ends the whole read in the catch
                        // below; records added before that line stay in Records.
                        rec.SampleRate = Convert.ToInt32(lineStrs[2]);
                        string Key;
                        Key = Path.GetFileName(rec.AnnFile);
                        int index;
                        // Key is the file name without its last extension: "rec100.atr" has its
                        // last dot at 6 and gives "rec100", while ".atr", with its only dot at 0,
                        // is kept whole.
                        index = Key.LastIndexOf('.');
                        if (index > 0)
                        {
                            Key = Key.Substring(0, index);
                        }

                        rec.Key = Path.GetFileName(Key);

                        // Only exactly five fields set the DB file and format, which matches the
                        // two extra fields the panel's save writes.
                        if (lineStrs.Length == 5)
                        {
                            rec.DBFile = lineStrs[3];
                            rec.DBFormat = fileIF_Util.StrToDBFileType(lineStrs[4]);
                        }

                        Records.Add(rec);
                        
                    }
                }

                readFile.Close(); 
            }
            catch {
                // The reader of a file that failed to parse is closed here.
                if (readFile != null)
                    readFile.Close();
            }
        }

    }
}
