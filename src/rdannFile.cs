/*
 * Reads and writes whitespace-separated text annotation files and converts their lines to and from
 * WFDB_ann records. Each line holds a clock time, a sample, a code, subtype, channel and number,
 * and may end with aux text. getann parses one line at a time, applies the offset, the end-delay
 * stretch and the file-to-database rate conversion, and maps the code through ecgmap. A one-slot
 * pushback buffer serves ungetann and iannsettime, which reopens the file to seek backwards.
 * putann writes the same columns, and static helpers sniff a file's format, first sample and
 * sample rate.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LanviRio
{
    class rdannFile : fileIF
    {
        /// <summary>
        /// One-slot pushback buffer: an anntyp of 0 marks it empty, ungetann fills it and getann
        /// drains it before reading new lines.
        /// </summary>
        WFDB_ann pann = new WFDB_ann();
        StreamReader _reader = null;
        /// <summary>
        /// Added to each parsed sample before rate conversion, so with a positive file rate it
        /// counts file samples and with a negative one it counts _dbHz samples.
        /// </summary>
        int _offset = 0;
        /// <summary>
        /// Total sample shift that SetEndDelay sets up and getann spreads linearly over the record;
        /// _lastSample is the sample that receives the whole shift.
        /// </summary>
        int _delaySample = 0;
        int _lastSample = 0;
        StreamWriter _writer = null;
        /// <summary>
        /// Current code dialect; getann may switch it partway through a file when the other mapping
        /// table recognises a code.
        /// </summary>
        FileType _type = FileType.FILE_TXT_AAMI;
        /// <summary>
        /// Noise pairing flags: _hasGetNOISE marks that a span-opening noise annotation was
        /// returned, and _hasPutU marks that one was written, so the next noise annotation closes
        /// the span.
        /// </summary>
        bool _hasGetNOISE = false;
        bool _hasPutU = false;

        /// <summary>
        /// Rate of returned times; _fileHz is the file's rate. Reading converts only when _fileHz
        /// is positive, and a negative _fileHz means samples come from the time column.
        /// </summary>
        double _dbHz = 250;
        double _fileHz;
        /// <summary>
        /// Kept so iannsettime can reopen the same file to seek backwards.
        /// </summary>
        string _file;
        public rdannFile(FileType type)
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

        /// <summary>
        /// Returns false if the file cannot be opened. The noise flag is reset here but the
        /// pushback slot is not, so iannsettime empties pann itself before reopening.
        /// </summary>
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
            _hasGetNOISE = false;
            return true;
        }

        public bool CreateFile(string file)
        {
            try
            {
                // Overwrites any existing file rather than appending.
                _writer = new StreamWriter(file, false);
            }
            catch
            {
                return false;
            }
            _file = file;
            _hasPutU = false;
            return true;
        }

        public void SetOffset(int sampleNum)
        {
            // With a negative file rate the offset is read as a 360 Hz sample count and rescaled
            // to _dbHz: 3600 at _dbHz 250 gives 3600/360*250+0.5 = 2500.5, stored as 2500.
            if (_fileHz < 0)
            {
                _offset = (int)(sampleNum / 360.0 * _dbHz + 0.5);
                return;
            }
            _offset = sampleNum;
        }

        /// <summary>
        /// Measures the record by reading every annotation, then turns delaySec into a sample shift
        /// that getann spreads in proportion to each sample. The first annotation barely moves and
        /// the last moves by the whole delay, and the reader is rewound afterwards.
        /// </summary>
        public void SetEndDelay(double delaySec)
        {
            if (delaySec == 0)
            {
                _delaySample = 0;
                return;
            }

            // The offset and an earlier delay are cleared during the scan so _lastSample covers only
            // the file's own samples.
            int offset = _offset;
            _offset = 0;
            _delaySample = 0;
            int lastSample = 0;
            WFDB_ann ann = new WFDB_ann();
            while (getann(ref ann) == 0)
            {
                lastSample = ann.time;
            }
            // getann returns times already converted to _dbHz, so the last time is converted back
            // to file samples to match the nSample values the stretch applies to: 5000 at 250 Hz
            // with a 500 Hz file gives 10000.
            if ((_fileHz > 0) && (_dbHz != _fileHz))
            {
                lastSample = (int)Math.Round(_fileHz * lastSample / _dbHz);
            }
            _lastSample = lastSample;
            _offset = offset;
            iannsettime(0);
            // The shift is counted in the units nSample uses: the file rate when it is positive,
            // otherwise _dbHz. So 2 s at 250 Hz gives 500.
            _delaySample = (int)(delaySec * (_fileHz <= 0 ? _dbHz : _fileHz) + 0.5);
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
        /// Parses m:s, m:s.fff, h:m:s or h:m:s.fff into seconds; "1:02:03.250" gives
        /// 3600+120+3+0.25 = 3723.25. Any other shape or a non-integer part returns false and
        /// leaves dTime untouched.
        /// </summary>
        public static bool _solveTime(string sTime, ref double dTime)
        {
            string[] sPart1 = sTime.Split(':');
            double dInterval = 0;
            if (sPart1.Length == 2)
            {
                try
                {
                    dInterval = int.Parse(sPart1[0]) * 60;
                    string[] sPart2 = sPart1[1].Split('.');
                    if (sPart2.Length == 2)
                    {
                        dInterval += int.Parse(sPart2[0]);
                        // The fraction is taken as a whole number of thousandths, so ".250" adds
                        // 0.25 s and ".5" adds 0.005 s.
                        dInterval += int.Parse(sPart2[1]) / 1000.0;
                    }
                    else
                    {
                        dInterval += int.Parse(sPart1[1]);
                    }
                }
                catch
                {
                    return false;
                }
            }
            else if (sPart1.Length == 3)
            {
                try
                {
                    dInterval = int.Parse(sPart1[0]) * 3600;
                    dInterval += int.Parse(sPart1[1]) * 60;
                    string[] sPart2 = sPart1[2].Split('.');
                    if (sPart2.Length == 2)
                    {
                        dInterval += int.Parse(sPart2[0]);
                        dInterval += int.Parse(sPart2[1]) / 1000.0;
                    }
                    else
                    {
                        dInterval += int.Parse(sPart1[2]);
                    }
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            dTime = dInterval;
            return true;
        }

        /// <summary>
        /// Returns false and leaves nSample unchanged when the text is not an integer.
        /// </summary>
        public static bool _solveSample(string sSample, ref int nSample)
        {
            try
            {
                nSample = int.Parse(sSample);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns -2 with no open file and -3 at end of file. Otherwise it fills annot from the
        /// pushback slot or from the next line of at least six tokens, skipping lines whose time or
        /// sample does not parse or whose adjusted time is negative.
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
                pann.anntyp = 0;    //设置为无效
                return (int)ANALYSIS_ERRNO.NO_ERROR;
            }

            // realExit and tempAnno hold a noise annotation that is withheld while the next
            // non-noise line is sought.
            bool realExit = false;
            WFDB_ann tempAnno = null;
            while (true)
            {
                string sLine;
                try
                {
                    // At end of file ReadLine returns null and Trim throws. The catch turns that
                    // into -3, or into the withheld noise annotation if one is pending.
                    sLine = _reader.ReadLine().Trim();
                }
                catch
                {
                    if (realExit)
                    {
                        tempAnno.assign(ref annot);
                        return (int)ANALYSIS_ERRNO.NO_ERROR;
                    }
                    return -3;
                }

                string[] sInfos = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (sInfos.Length >= 6)
                {
                    int nSample = 0;
                    // A negative file rate takes the sample from the clock column at _dbHz;
                    // otherwise the sample column is used as is.
                    if (_fileHz < 0)
                    {
                        double d = 0;
                        if (!_solveTime(sInfos[0], ref d))
                            continue;
                        nSample = (int)(d * _dbHz + 0.5);
                    }
                    else if (!_solveSample(sInfos[1], ref nSample))
                    {
                        continue;
                    }

                    // Applies the end-delay stretch, rounded away from zero. With a 500-sample
                    // delay and _lastSample 100000, sample 50000 gains (int)(250+0.5) = 250 and
                    // sample 100000 gains 500.
                    if (_delaySample != 0)
                    {
                        if (_delaySample < 0)
                        {
                            nSample += (int)(((double)_delaySample * (double)nSample / _lastSample) - 0.5);
                        }
                        else
                        {
                            nSample += (int)(((double)_delaySample * (double)nSample / _lastSample) + 0.5);
                        }
                    }

                    // The offset is added in file samples before the conversion to _dbHz, and
                    // annotations pushed before time 0 are dropped.
                    if (0 > (annot.time = nSample + _offset))
                        continue;   
                    if (_fileHz > 0 && (_dbHz != _fileHz))
                        annot.time = (int)Math.Round(_dbHz * annot.time / _fileHz);


                    // Each dialect tries its own table first and then the other one. A hit in the
                    // other table switches _type, so later lines start with that table; if neither
                    // table matches, anntyp is left 0.
                    switch (_type)
                    {
                        case FileType.FILE_TXT_AAMI:  //aha
                            sbyte sb;
                            annot.anntyp = sb = (sbyte)ecgmap.aami_ahaTOcode(sInfos[2][0]);
                            if (sb == 0)
                            {
                                if ((annot.anntyp = (sbyte)ecgmap.mitTOcode(sInfos[2])) != 0)
                                {
                                    _type = FileType.FILE_TXT_MIT;
                                }
                            }
                            break;

                        case FileType.FILE_TXT_MIT:
                            annot.anntyp = sb = (sbyte)ecgmap.mitTOcode(sInfos[2]);
                            if (sb == 0)
                            {
                                if ((annot.anntyp = (sbyte)ecgmap.aami_ahaTOcode(sInfos[2][0])) != 0)
                                {
                                    _type = FileType.FILE_TXT_AAMI;
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    annot.original = sInfos[2][0];

                    // Subtype, channel and number fall back to 0 when the token is not a number or
                    // does not fit in an sbyte or byte.
                    try
                    {
                        annot.subtyp = sbyte.Parse(sInfos[3]);
                    }
                    catch
                    {
                        annot.subtyp = 0;
                    }

                    try
                    {
                        annot.chan = byte.Parse(sInfos[4]);
                    }
                    catch
                    {
                        annot.chan = 0;
                    }

                    try
                    {
                        annot.num = sbyte.Parse(sInfos[5]);
                    }
                    catch
                    {
                        annot.num = 0;
                    }

                    annot.index = 0;

                    // A seventh token becomes a length-prefixed ASCII aux field. Rhythm codes
                    // without one get "(AFIB" for a '{' code and "(T" otherwise, in the same
                    // length-prefixed form that putann reads.
                    if (sInfos.Length == 7)
                    {
                        byte[] bb = System.Text.Encoding.ASCII.GetBytes(sInfos[6]);
                        annot.aux = new byte[bb.Length + 1];
                        annot.aux[0] = (byte)bb.Length;
                        bb.CopyTo(annot.aux, 1);
                    }
                    else if (annot.anntyp == (byte)ecgmap.ANNOTATION.RHYTHM)
                    {
                        if (sInfos[2][0] == '{')
                        {
                            annot.aux = new byte[6];
                            annot.aux[0] = 5;
                            annot.aux[1] = (byte)'(';
                            annot.aux[2] = (byte)'A';
                            annot.aux[3] = (byte)'F';
                            annot.aux[4] = (byte)'I';
                            annot.aux[5] = (byte)'B';
                        }
                        else
                        {
                            annot.aux = new byte[3];
                            annot.aux[0] = 2;
                            annot.aux[1] = (byte)'(';
                            annot.aux[2] = (byte)'T';
                        }
                    }
                    else
                    {
                        annot.aux = null;
                    }

                    // Noise lines (not MIT dialect, subtype 0) are paired. The first of a run is
                    // returned with subtype 0x30, the marker putann treats as opening a span. The
                    // next is withheld until a non-noise line or end of file is reached, so a run
                    // of several noise lines collapses to its last one.
                    if ((byte)ecgmap.ANNOTATION.NOISE == annot.anntyp && (_type != FileType.FILE_TXT_MIT) && (annot.subtyp == 0))
                    {
                        if (!_hasGetNOISE)
                        {
                            annot.subtyp = 0x30;
                            _hasGetNOISE = true;
                            break;
                        }

                        if (tempAnno == null)
                            tempAnno = new WFDB_ann();
                        annot.assign(ref tempAnno);
                        realExit = true;
                        continue;
                    }

                    // The withheld noise annotation is returned now and the newly parsed one is
                    // pushed back, so the two come out in file order.
                    if (realExit)
                    {
                        annot.assign(ref pann);
                        tempAnno.assign(ref annot);
                        realExit = false;
                    }
                    // Any annotation that is not a span-opening noise line ends the run, so the
                    // next noise line opens a new pair.
                    _hasGetNOISE = false;
                    break;
                }
            }
            return (int)ANALYSIS_ERRNO.NO_ERROR;
        }

        /// <summary>
        /// Only one annotation can be pushed back. Returns -1 when the slot is already full and -2
        /// with no open file.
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
            return (int)ANALYSIS_ERRNO.NO_ERROR;
        }

        /// <summary>
        /// Positions the reader so the next getann returns the first annotation at or after sample
        /// |t|. It peeks at the current position, reopens the file if that is already at or past t,
        /// then reads forward and pushes back the first annotation that reaches t. An error from
        /// getann means the end of the file came before t.
        /// </summary>
        public int iannsettime(int t)
        {
            int getret = (int)ANALYSIS_ERRNO.NO_ERROR;
            WFDB_ann ann = new WFDB_ann();
            if (t < 0)
                t = -t;
            int time;

            if (pann.anntyp != 0)
            {
                time = pann.time;

            }
            else if (getann(ref ann) == (int)ANALYSIS_ERRNO.NO_ERROR)
            {
                time = ann.time;
                ungetann(ann);
            }
            else
            {
                // At end of file the position is taken as t itself, which forces the rewind below.
                time = t;
            }

            if (time >= t)
            {
                pann.anntyp = 0;
                CloseFile();
                if (!OpenFile(_file))
                    return -1;
                getann(ref ann);
                time = ann.time;
                ungetann(ann);
            }

            while (time < t)
            {
                if ((getret = getann(ref ann)) != (int)ANALYSIS_ERRNO.NO_ERROR)
                {
                    break;
                }
                time = ann.time;
            }

            if (getret == (int)ANALYSIS_ERRNO.NO_ERROR)
            {
                ungetann(ann);
            }

            return getret;
        }

        /// <summary>
        /// Returns -2 with no output file and -3 for annotations the AAMI dialect cannot express;
        /// those are not written.
        /// </summary>
        public int putann(WFDB_ann annot)
        {
            if (_writer == null)
            {
                return -2;
            }

            // The clock column is annot.time divided by _fileHz: 90125 at 250 Hz is 360.5 s,
            // written " 0:06:00.500".
            TimeSpan t = TimeSpan.FromSeconds(annot.time / _fileHz);
            string sTime = string.Format("{0,2}:{1:D2}:{2:D2}.{3:D3}", t.Hours, t.Minutes, t.Seconds, t.Milliseconds);
            string sAnno = "";
            switch (_type)
            {
                case FileType.FILE_TXT_AAMI:
                    // A code the AAMI table maps to "O" is written only for rhythm annotations:
                    // '{' when the aux text starts with "(AF" and '}' otherwise.
                    if ("O" == (sAnno = ecgmap.mitTOamii＿aha((byte)annot.anntyp).ToString()))
                    {
                        if ((byte)ecgmap.ANNOTATION.RHYTHM == annot.anntyp)
                        {
                            if ((annot.aux != null) && System.Text.Encoding.UTF8.GetString(annot.aux, annot.index + 1, annot.aux[annot.index]).StartsWith("(AF"))
                            {
                                sAnno = "{";
                            }
                            else
                            {
                                sAnno = "}";
                            }
                        }
                        else
                        {
                            return -3;
                        }
                    }
                    else if ("U" == sAnno)
                    {
                        // A noise span is written only as an opener with subtype bits 0x30
                        // followed by one closing noise annotation; an unpaired closer is
                        // rejected. The subtype is cleared on the caller's annotation object
                        // before it is written.
                        if (0x30 == (annot.subtyp & 0x30))
                        {
                            _hasPutU = true;
                        }
                        else if (_hasPutU)
                        {
                            _hasPutU = false;
                        }
                        else
                        {
                            return -3;
                        }
                        annot.subtyp = 0;
                    }
                    else
                    {
                        // Any other code breaks a pending noise span.
                        _hasPutU = false;
                    }
                    break;
                case FileType.FILE_TXT_MIT:
                    sAnno = ecgmap.mitTOstr(annot.anntyp);
                    break;
                default:
                    break;
            }
            // The clock comes first, then sample, code, subtype, channel and number right-aligned
            // in widths 9, 6, 5, 5 and 5. Any aux text, read as a length-prefixed run starting at
            // annot.index, follows after five spaces.
            _writer.Write(string.Format("{0}{1,9}{2,6}{3,5}{4,5}{5,5}", sTime, annot.time.ToString(), sAnno, annot.subtyp.ToString(), annot.chan.ToString(), annot.num.ToString()));
            if (annot.aux != null)
            {
                _writer.Write("     ");
                string sText = System.Text.Encoding.UTF8.GetString(annot.aux, annot.index + 1, annot.aux[annot.index]);
                _writer.Write(sText);
            }
            _writer.WriteLine();
            return (int)ANALYSIS_ERRNO.NO_ERROR;
        }

        /// <summary>
        /// Copies every annotation from the reader's current position to a binary MIT file through
        /// anaFile, leaving the reader at end of file.
        /// </summary>
        public bool WriteAna(string file)
        {
            if (_reader == null)
                return false;

            anaFile sFile = new anaFile(FileType.FILE_BIN_MIT);
            if (!sFile.CreateFile(file))
                return false;

            WFDB_ann ann = new WFDB_ann();
            while (getann(ref ann) == (int)ANALYSIS_ERRNO.NO_ERROR)
            {
                sFile.putann(ann);
            }

            sFile.CloseFile();
            return true;
        }

        /// <summary>
        /// Reads up to 256 bytes and skips leading bytes above 128, such as a UTF-8 byte order
        /// mark. The first line must be printable ASCII or tab, at most 250 characters, and split
        /// into 6 or 7 tokens; MIT is chosen when the third token is "+", AAMI otherwise. Failing
        /// that, the second line is tested the same way, so one header line is allowed.
        /// </summary>
        public static bool TryMatch(string file, ref FileType eType)
        {
            BinaryReader reader = null;
            try
            {
                reader = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read));
                byte[] buff = new byte[256];
                int rlen = reader.Read(buff, 0, 256);
                reader.Close();
                reader = null;
                int i = 0;
                for (; i < rlen; i++)
                {
                    if (buff[i] > 128)
                        continue;
                    break;
                }

                string sLine = "";
                while (i < rlen)
                {
                    if (buff[i] == 0x0a || buff[i] == 0x0d)
                        break;
                    if (buff[i] < 32 && buff[i] != 0x09)
                    {
                        return false;
                    }

                    if (buff[i] > 126)
                        return false;
                    sLine += ((char)buff[i++]).ToString();
                }

                if (sLine.Length > 250)
                {
                    return false;
                }

                sLine = sLine.Trim();
                string[] sLines = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (sLines.Length == 6 || sLines.Length == 7)
                {
                    eType = FileType.FILE_TXT_AAMI;
                    if (sLines[2] == "+")
                        eType = FileType.FILE_TXT_MIT;
                    return true;
                }

                // Skips the line break that ended the first line, including a CR LF pair or blank
                // lines.
                do
                {
                    i++;
                }
                while (i < rlen && (buff[i] == 0x0a || buff[i] == 0x0d));

                sLine = "";
                for (int k = i; k < rlen; k++)
                {
                    if (buff[k] == 0x0a || buff[k] == 0x0d)
                        break;
                    if (buff[k] < 32 && buff[k] != 0x09)
                    {
                        return false;
                    }

                    if (buff[k] > 126)
                        return false;
                    sLine += ((char)buff[k]).ToString();
                }

                if (sLine.Length > 250)
                {
                    return false;
                }

                sLine = sLine.Trim();
                sLines = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (sLines.Length == 6 || sLines.Length == 7)
                {
                    eType = FileType.FILE_TXT_AAMI;
                    if (sLines[2] == "+")
                        eType = FileType.FILE_TXT_MIT;
                    return true;
                }

                return false;
            }
            catch
            {
                if (reader != null)
                    reader.Close();
                return false;
            }

        }

        /// <summary>
        /// Returns the first line's sample when that line has at least six tokens and a positive
        /// sample. Otherwise it returns the second line's sample if that line has 6 or 7 tokens,
        /// else 0; a file with fewer than two lines gives 0.
        /// </summary>
        public static int GetFirstLabelTime(string file)
        {
            string sLine;
            string sLine2;
            try
            {
                using (StreamReader reader = new StreamReader(file))
                {
                    sLine = reader.ReadLine().Trim();
                    sLine2 = reader.ReadLine().Trim();
                }
            }
            catch
            {
                return 0;
            }

            string[] sBuffer = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (sBuffer.Length < 6)
            {
                return 0;
            }

            int sample = 0;
            if (_solveSample(sBuffer[1], ref sample) && (sample > 0))
            {
                return sample;
            }

            sBuffer = sLine2.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (sBuffer.Length != 6 && sBuffer.Length != 7)
            {
                return 0;
            }
            _solveSample(sBuffer[1], ref sample);
            return sample;
        }

        /// <summary>
        /// Estimates the rate as sample difference over time difference, rounded: "0:01.000 250
        /// ..." and "0:03.000 750 ..." give 500/2 = 250. Lines one and two are used when the first
        /// parses, otherwise lines two and three, though the first line must still have six tokens.
        /// Fewer than three lines, equal times or unparsable lines give 0.
        /// </summary>
        public static int TryGetSampleRate(string file)
        {
            string sLine;
            string sLine2;
            string sLine3;
            try
            {
                using (StreamReader reader = new StreamReader(file))
                {
                    sLine = reader.ReadLine().Trim();
                    sLine2 = reader.ReadLine().Trim();
                    sLine3 = reader.ReadLine().Trim();
                }
            }
            catch
            {
                return 0;
            }

            string[] sBuffer = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (sBuffer.Length < 6)
            {
                return 0;
            }

            double tim1 = 0;
            double tim2 = 0;
            int sample1 = 0;
            int sample2 = 0;
            if (_solveTime(sBuffer[0], ref tim1) && _solveSample(sBuffer[1], ref sample1))
            {
                sBuffer = sLine2.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (sBuffer.Length != 6 && sBuffer.Length != 7)
                {
                    return 0;
                }

                if (!_solveTime(sBuffer[0], ref tim2) || !_solveSample(sBuffer[1], ref sample2))
                {
                    return 0;
                }
            }
            else
            {
                sBuffer = sLine2.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (sBuffer.Length != 6 && sBuffer.Length != 7)
                {
                    return 0;
                }

                if (!_solveTime(sBuffer[0], ref tim1) || !_solveSample(sBuffer[1], ref sample1))
                {
                    return 0;
                }

                sBuffer = sLine3.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (sBuffer.Length != 6 && sBuffer.Length != 7)
                {
                    return 0;
                }

                if (!_solveTime(sBuffer[0], ref tim2) || !_solveSample(sBuffer[1], ref sample2))
                {
                    return 0;
                }
            }

            double dTime = tim2 - tim1;
            int nSample = sample2 - sample1;
            if (dTime != 0)
            {
                return (int)(nSample / dTime + 0.5);
            }
            return 0;
        }
    }
}
