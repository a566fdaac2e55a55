/*
 * Reads a text header in which each line holds fields separated by single spaces, storing the
 * tokens in a 20 by 20 string table. Row 0 holds the first valid line, and each later row holds
 * one more line. OpenFile fills the table and closes the file. The getters then read fields from
 * it and return 0 when a value is missing or does not parse. While tokenizing, the text from a
 * token's last '/' onward is dropped, and the text inside its last parentheses is moved into
 * column 13 of that row. OpenFile must succeed before any getter is called.
 */
using System;
using System.Globalization;
using System.IO;

namespace LanviRio
{
    public class heaFile
    {
        StreamReader F;
        /// <summary>
        /// Column 13 of each row holds the parenthesized text captured from that line.
        /// </summary>
        string[,] WData;
        /// <summary>
        /// _IDX_WAVE_FORM, _IDX_SAMPLE_RATE and _IDX_SAMPLE_NUM index row 0. The other constants
        /// index the rows after it.
        /// </summary>
        private const int
                   _IDX_WAVE_FORM = 1,
                    _IDX_SAMPLE_RATE = 2,
                    _IDX_SAMPLE_NUM = 3,
                    _IDX_SOURCE_FILE = 0,
                    _IDX_FORMAT = 1,
                    _IDX_ADC_GAIN = 2,
                    _IDX_ADC_BITS = 3,
                    _IDX_ADC_OFFSET = 4,
                    _IDX_SIGNAL_NAME = 8;
        /// <summary>
        /// Returns false when the file is missing, cannot be opened, throws while being parsed, or
        /// yields fewer than two valid lines. The table is replaced on every call, even when the
        /// call fails.
        /// </summary>
        public bool OpenFile(string file)
        {
            if (!File.Exists(file))
                return false;
            try
            {
                F = new StreamReader(file);
            }
            catch
            {
                return false;
            }
            // A header that cannot be parsed is not a header: the reader is closed and false
            // returned.
            int rlt;
            try
            {
                rlt = prepareWData();
            }
            catch
            {
                rlt = 0;
            }
            F.Close();
            // At least row 0 and one following row are required.
            if (rlt < 2)
                return false;
            return true;
        }
        public int GetWavformlNum()
        {
            int wvNum = 0;
            try
            {
                wvNum = Convert.ToInt32(WData[0, _IDX_WAVE_FORM]);
            }
            catch { }
            return wvNum;
        }
        public string GetSourceFile(int lineIdx)
        {
            return WData[lineIdx, _IDX_SOURCE_FILE];
        }
        /// <summary>
        /// Only row 1 is consulted.
        /// </summary>
        public int GetFormat()
        {
            int format = 0;
            try
            {
                format = Convert.ToInt32(WData[1, _IDX_FORMAT]);
            }
            catch { }
            return format;
        }

        public int GetSampleRate()
        {
            int rate = 0;
            try
            {
                // The rate may be written with a fraction, e.g. "360.0".
                rate = (int)Math.Round(Convert.ToDouble(WData[0, _IDX_SAMPLE_RATE], CultureInfo.InvariantCulture));
            }
            catch { }
            return rate;
        }
        public int GetSampleNum()
        {
            int num = 0;
            try
            {
                num = Convert.ToInt32(WData[0, _IDX_SAMPLE_NUM]);
            }
            catch { }
            return num;
        }
        /// <summary>
        /// When a parenthesized value was captured on row 1, it overrides column 4. For example,
        /// the token "200(1024)/mV" leaves "200" in its own column and "1024" in column 13, so 1024
        /// is returned.
        /// </summary>
        public int GetADCOffset()
        {
            int ofs = 0;
            try
            {
                ofs = Convert.ToInt32(WData[1, _IDX_ADC_OFFSET]);
                if (WData[1, 13] != null)
                    ofs = Convert.ToInt32(WData[1, 13]);
            }
            catch { }
            return ofs;
        }
        /// <summary>
        /// Invariant culture makes "0.5" parse the same under any system locale.
        /// </summary>
        public double GetADCGain(int lineIdx)
        {
            double gain = 0;
            try
            {
                gain = Convert.ToDouble(WData[lineIdx, _IDX_ADC_GAIN], CultureInfo.InvariantCulture);
            }
            catch { }
            return gain;
        }
        public string GetSignalName(int lineIdx)
        {
            return WData[lineIdx, _IDX_SIGNAL_NAME];
        }
        int prepareWData()
        {
            WData = new string[20, 20];
            return ReadHeaderFileIntoArray();
        }
        /// <summary>
        /// Blank lines and lines starting with '#' are skipped and take no row.
        /// </summary>
        static bool ValidLine(string L)
        {
            return (L.Length != 0) && (L[0] != '#');
        }
        /// <summary>
        /// Fills Spaces with delimiter positions: -1 first, then each space, then the line length.
        /// It returns the token count. For example, "a bc d" gives [-1, 1, 4, 6] and 3. Consecutive
        /// spaces produce empty tokens. L.Length + 2 slots cover the worst case of a line made only
        /// of spaces.
        /// </summary>
        static int FindSpaces(string L, int[] Spaces)
        {
            Spaces[0] = -1;
            int i, count = 1;

            for (i = 0; i < L.Length; i++)
            {
                if (L[i] == ' ')
                {
                    Spaces[count++] = i;
                }
            }
            Spaces[count] = L.Length;
            return count;
        }
        int ReadHeaderFileIntoArray()
        {
            int columns, LineNum = 0;

            while (!F.EndOfStream)
            {
                String L = F.ReadLine();
                if (ValidLine(L))
                {
                    int[] Spaces = new int[L.Length + 2];
                    columns = FindSpaces(L, Spaces);
                    // A line with more than 19 tokens makes the whole read return 0, so OpenFile
                    // fails.
                    if (columns > 19)
                    {
                        return (LineNum = 0);
                    }
                    else
                    {
                        for (int i = 0; i < columns; i++)
                        {
                            // Each token is the text between two neighbouring delimiters.
                            string temp = L.Substring(Spaces[i] + 1, Spaces[i + 1] - Spaces[i] - 1);
                            // For example, "100/mV" becomes "100".
                            if (temp.LastIndexOf('/') != -1)
                            {
                                temp = temp.Substring(0, temp.LastIndexOf('/'));
                            }
                            // For example, "12(34)" stores "34" in column 13 and keeps "12". A
                            // later token on the same line with parentheses overwrites column 13.
                            if (temp.LastIndexOf('(') != -1)
                            {
                                int second = temp.LastIndexOf("(");
                                int end = temp.LastIndexOf(")");
                                WData[LineNum, 13] = temp.Substring(second + 1, end - second - 1);
                                temp = temp.Substring(0, temp.LastIndexOf('('));
                            }
                            WData[LineNum, i] = temp;
                        }
                        LineNum++;
                        // A 21st valid line would overflow the table, so the read returns 0
                        // instead.
                        if (LineNum > 19)
                        {
                            return (LineNum = 0);
                        }
                    }
                }
            }
            // The result is the number of valid lines stored.
            return LineNum;

        }
    }
}
