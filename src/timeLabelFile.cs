/*
 * Reads and writes plain-text annotation files in which each line holds a sample number and a
 * one-character label, separated by spaces or tabs, and converts them to and from WFDB_ann
 * records. Reading goes through getann, which skips malformed lines, stretches times by an
 * optional end delay, adds an offset and rescales from the file rate to the database rate. A
 * one-slot pushback buffer shared with ungetann and iannsettime lets callers peek and seek. Runs
 * of noise labels are collapsed into a start and an end record when reading, and putann writes
 * them back as a matching pair.
 */
using System;
using System.IO;
using System.Text;

namespace LanviRio
{
    class timeLabelFile : fileIF
    {
        StreamReader _reader = null;
        /// <summary>
        /// Sample offset added to each parsed time in file samples, before conversion to the
        /// database rate.
        /// </summary>
        int _offset = 0;
        /// <summary>
        /// Extra samples spread linearly over the file, so a label at _lastSample moves by the
        /// whole amount and a label at zero does not move.
        /// </summary>
        int _delaySample = 0;
        int _lastSample = 0;
        StreamWriter _writer = null;
        /// <summary>
        /// One-slot pushback buffer, filled by ungetann and by getann at the end of a noise run; an
        /// anntyp of 0 means it is empty.
        /// </summary>
        WFDB_ann pann = new WFDB_ann();

        FileType _type = FileType.FILE_TXT_TL_AAMI;
        double _dbHz = 250;
        /// <summary>
        /// A file rate of 0 means times are used without rate conversion.
        /// </summary>
        double _fileHz = 0;
        string _file;
        /// <summary>
        /// Set once the first noise label of a run has been returned, so later noise labels in the
        /// same run are absorbed.
        /// </summary>
        bool _hasGetNOISE = false;
        /// <summary>
        /// Set after a run-start noise label has been written, so that exactly one following noise
        /// label is accepted as the run end.
        /// </summary>
        bool _hasPutU = false;

        public timeLabelFile(FileType type)
        {
            _type = type;
        }

        public void SetDBSampleRate(double hz)
        {
            _dbHz = hz;
        }

        public void SetFileSampleRate(double hz)
        {
            _fileHz = hz;
        }

        public bool OpenFile(string file)
        {
            try
            {
                _reader = new StreamReader(file);
            }
            catch
            {
                return false;
            }
            _file = file;
            // Resetting the noise flag lets a file reopened by iannsettime start its noise
            // handling fresh.
            _hasGetNOISE = false;
            return true;
        }

        public bool CreateFile(string file)
        {
            try
            {
                _writer = new StreamWriter(file, false);
            }
            catch
            {
                return false;
            }
            _file = file;
            return true;
        }

        public void SetOffset(int sampleNum)
        {
            _offset = sampleNum;
        }

        /// <summary>
        /// Needs an open reader, because it scans every annotation to find the last time and then
        /// rewinds with iannsettime(0).
        /// </summary>
        public void SetEndDelay(double delaySec)
        {
            if (delaySec == 0)
            {
                _delaySample = 0;
                return;
            }
            int old_offset = _offset;
            // The offset and an earlier delay are cleared during the scan so that _lastSample
            // reflects raw file positions, which is what the stretch formula in getann scales.
            _offset = 0;
            _delaySample = 0;
            int last_time = 0;
            WFDB_ann tmpAnn = new WFDB_ann();
            while (0 == getann(ref tmpAnn))
            {
                last_time = tmpAnn.time;
            }
            if (_fileHz > 0 && _dbHz != _fileHz)
            {
                // getann has already converted times to the database rate, so this converts back
                // to file samples. For example, with a database rate of 250, a file rate of 500
                // and a last time of 1000, the result is 2000.
                last_time = (int)Math.Round(_fileHz * last_time / _dbHz);
            }
            // This value is the denominator of the stretch in getann.
            _lastSample = last_time;
            _offset = old_offset;
            iannsettime(0);
            // The delay is kept in file samples; for example, 2 seconds at a file rate of 500
            // gives 1000, and with no file rate the database rate is used.
            _delaySample = (int)(delaySec * (_fileHz == 0 ? _dbHz : _fileHz) + 0.5);
        }

        public void CloseFile()
        {
            if (_reader != null)
            {
                _reader.Close();
                _reader = null;
            }
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }
        }

        /// <summary>
        /// Returns 0 with the next annotation, -2 when no file is open, or -3 at the end of the
        /// file; a pushed-back annotation is returned before any new line is read.
        /// </summary>
        public int getann(ref WFDB_ann annot)
        {
            if (_reader == null)
            {
                return -2;
            }
            if (pann.anntyp != 0)
            {
                pann.assign(ref annot);
                pann.anntyp = 0;
                return 0;
            }
            bool hasNoise = false;
            WFDB_ann savedAnn = null;
            while (true)
            {
                string strLocal = "";
                try
                {
                    // At the end of the stream ReadLine returns null and Trim throws, so the catch
                    // handles end of file; a noise run still open at that point is closed by
                    // returning its last saved label.
                    strLocal = _reader.ReadLine().Trim();
                }
                catch
                {
                    if (hasNoise == true)
                    {
                        savedAnn.assign(ref annot);
                        return 0;
                    }
                    else
                    {
                        return -3;
                    }
                }

                string[] signals = strLocal.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                // Only lines with exactly two fields are used; blank lines and any other lines are
                // skipped silently, as are lines whose first field fails to parse.
                if (signals.Length == 2)
                {
                    int iLocal;

                    try
                    {
                        iLocal = int.Parse(signals[0]);
                        if (_delaySample != 0)
                        {
                            // The shift is proportional to the position and rounded away from
                            // zero; for example, a delay of 500, a last sample of 10000 and a time
                            // of 4000 give 4000 + 200 = 4200.
                            if (_delaySample < 0)
                                iLocal += (int)(_delaySample * (double)iLocal / _lastSample - 0.5);
                            else
                                iLocal += (int)(_delaySample * (double)iLocal / _lastSample + 0.5);
                        }
                    }
                    catch
                    {
                        continue;
                    }

                    // If the result is negative the loop keeps reading, so that label is dropped.
                    if (0 <= (annot.time = iLocal + _offset))
                    {
                        if (_fileHz != 0 && _dbHz != _fileHz)
                        {
                            // For example, with a file rate of 500 and a database rate of 250, a
                            // time of 1000 becomes 500.
                            annot.time = (int)Math.Round(_dbHz * annot.time / _fileHz);
                        }
                        annot.anntyp = (sbyte)ecgmap.aami_ahaTOcode(signals[1][0]);//定位annot的标注类型
                        annot.original = signals[1][0];
                        annot.subtyp = 0;        //为以防未知错误。逃逸二联律一般无此类标注
                        annot.chan = 0;          //为以防未知错误。逃逸二联律一般无此类标注
                        annot.num = 0;           //为以防未知错误。逃逸二联律一般无此类标注
                        annot.index = 0;
                        if (annot.anntyp == 28)            //AUX = 28，有辅助信息
                        {
                            // A '{' label gets the aux text (AFIB and any other character that
                            // maps to type 28 gets (T.
                            if (signals[1][0] == '{')
                            {
                                annot.aux = new byte[6];
                                annot.aux[0] = (byte)5;                        //辅助信息的长度
                                annot.aux[1] = (byte)'(';                      // !!!!!!!!请注意括号要保留,第一个字符
                                annot.aux[2] = (byte)'A';
                                annot.aux[3] = (byte)'F';
                                annot.aux[4] = (byte)'I';
                                annot.aux[5] = (byte)'B';
                            }
                            else
                            {
                                annot.aux = new byte[3];                        //辅助信息
                                annot.aux[0] = (byte)2;                         //辅助信息的长度
                                annot.aux[1] = (byte)'(';                       // !!!!!!!!请注意括号要保留,第一个字符
                                annot.aux[2] = (byte)'T';
                            }
                        }
                        else
                        {
                            annot.aux = null;
                        }
                        // The first noise label of a run is returned at once with subtyp 48 as the
                        // run start; later ones are copied into savedAnn and reading continues, so
                        // only the last one survives as the run end.
                        if (14 == annot.anntyp)
                        {
                            // _hasGetNOISE is cleared when a non-noise label is returned and when
                            // the file is opened again. It marks that the start of the run has
                            // already been reported.
                            if (!_hasGetNOISE)
                            {
                                annot.subtyp = 48;
                                _hasGetNOISE = true;
                                return 0;
                            }
                            if (savedAnn == null) savedAnn = new WFDB_ann();
                            annot.assign(ref savedAnn);
                            hasNoise = true;
                            continue;
                        }
                        break;
                    }
                }
            }

            if (hasNoise)
            {
                // The label that ended the noise run is parked in pann and the last noise label is
                // returned instead, so the caller sees the run end first and gets that label on
                // the next call.
                annot.assign(ref pann);
                savedAnn.assign(ref annot);
                hasNoise = false;
            }
            _hasGetNOISE = false;
            return 0;
        }

        /// <summary>
        /// Holds one annotation for the next getann; returns -1 if the slot is already full and -2
        /// when no file is open.
        /// </summary>
        public int ungetann(WFDB_ann annot)
        {
            if (_reader == null)
            {
                return -2;
            }
            if (pann.anntyp != 0)
            {
                return -1;
            }
            annot.assign(ref pann);
            return 0;
        }

        /// <summary>
        /// Positions the reader so the next getann returns the first annotation at or after time t,
        /// with a negative t taken as its absolute value. The current position is the pending
        /// annotation, a peeked one, or t itself when nothing is left.
        /// </summary>
        public int iannsettime(int t)
        {
            int res = 0;
            WFDB_ann annot = new WFDB_ann();
            if (t < 0) t = -t;
            int pos = 0;
            if (pann.anntyp != 0)
                pos = pann.time;
            else if (0 == getann(ref annot))
            {
                pos = annot.time;
                ungetann(annot);
            }
            else
                pos = t;
            // The reader cannot seek backwards, so an earlier or equal target closes and reopens
            // the file and peeks its first annotation.
            if (pos >= t)
            {
                pann.anntyp = 0;
                CloseFile();
                if (!OpenFile(_file))
                    return -1;
                getann(ref annot);
                pos = annot.time;
                ungetann(annot);
            }
            // The annotation that reaches t is pushed back so it is not lost; a non-zero getann
            // code stops the loop and is returned.
            while (pos < t)
            {
                if ((res = getann(ref annot)) != 0) break;
                pos = annot.time;
            }
            if (res == 0) ungetann(annot);
            return res;
        }

        /// <summary>
        /// Writes one line of time, tab and label, with the time as given and no offset or rate
        /// conversion; returns -2 without a writer and -3 for labels the format does not accept.
        /// </summary>
        public int putann(WFDB_ann annot)
        {
            if (_writer == null)
            {
                return -2;
            }
            string tmpSt = "";
            // A mapping result of "O" means there is no direct label; only type 28 is kept,
            // written as '{' when its aux text starts with "(AF" and '}' otherwise.
            if ("O" == (tmpSt = ecgmap.mitTOamii＿aha((byte)annot.anntyp).ToString()))
            {
                if (28 == annot.anntyp)
                {
                    if (annot.aux != null && Encoding.UTF8.GetString(annot.aux, annot.index+1, annot.aux[annot.index]).StartsWith("(AF"))
                        tmpSt = "{";
                    else
                        tmpSt = "}";
                }
                else
                {
                    return -3;
                }
            }
            else if ("U" == tmpSt)
            {
                // A U is written when subtyp has both bits of 48 set, which marks a run start, or
                // as the single label after such a start; a lone U is refused, and any other label
                // clears the pending start.
                if (48 == (annot.subtyp & 48))
                { _hasPutU = true; }
                else if (_hasPutU)
                { _hasPutU = false; }
                else
                { return -3; }
            }
            else
            { _hasPutU = false; }
            System.Text.StringBuilder strLocal = new StringBuilder(annot.time.ToString() + "\t" + tmpSt);
            _writer.WriteLine(strLocal);
            return 0;
        }

        /// <summary>
        /// Copies the annotations from the current read position to an MIT binary file through
        /// anaFile; each putann result is ignored, so true only means the file was created.
        /// </summary>
        public bool WriteAna(string file)
        {
            if (_reader == null)
            {
                return false;
            }
            anaFile _anaFile = new anaFile(FileType.FILE_BIN_MIT);
            if (!_anaFile.CreateFile(file))
            {
                return false;
            }
            WFDB_ann annot = new WFDB_ann();
            while (getann(ref annot) == 0)
            {
                _anaFile.putann(annot);
            }
            _anaFile.CloseFile();
            return true;
        }

        /// <summary>
        /// Accepts a file only if its first line, after any leading bytes above 128 such as a UTF-8
        /// byte order mark, holds at most 250 printable ASCII characters or tabs and splits into
        /// exactly two fields. Any exception gives false.
        /// </summary>
        static public bool TryMatch(string file)
        {
            BinaryReader _reader = null;
            try
            {
                _reader = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read));
                byte[] data = new byte[256];   //BufferSize要大,看看其开头的编码情况
                int cnt = _reader.Read(data, 0, 256);
                _reader.Close();

                _reader = null;
                int i = 0;
                while (data[i] > 128) i++;
                string str = "";
                for (int j = i; j < cnt; j++)
                {
                    if ((char)data[j] == '\n' || (char)data[j] == '\r')
                        break;
                    if ((char)data[j] < 32 && (char)data[j] != 9)
                        return false;
                    if ((char)data[j] > 126)
                        return false;
                    str += ((char)data[j]).ToString();
                }
                if (str.Length > 250) return false;

                str = str.Trim();
                if (str.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Length != 2)
                    return false;
            }
            catch
            {
                if (_reader != null) _reader.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the raw first field of the first line, without offset, delay or rate conversion,
        /// or 0 when that line lacks two fields or anything fails.
        /// </summary>
        static public int GetFirstLabelTime(string file)
        {
            try
            {
                string str;
                using (StreamReader _reader = new StreamReader(file))
                {
                    str = _reader.ReadLine().Trim();
                }
                string[] signals = str.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (signals.Length != 2)
                    return 0;
                return int.Parse(signals[0]);
            }
            catch
            {
                return 0;
            }
        }
    }
}
