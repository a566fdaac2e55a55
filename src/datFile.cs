/*
 * Opens a sample file of format 212 or 16 using values read from a heaFile, and decodes a range of
 * frames into a signal-by-sample array divided by each signal's gain. OpenFile must succeed before
 * any read; it sets the format, sign-conversion limits, offset and gains that ReadSampleValue
 * uses. Only entries whose source file matches entry 1 are counted and kept, in entry order.
 */
using System.IO;

namespace LanviRio
{
    public class datFile
    {
        /// <summary>
        /// Number of entries whose source file equals that of entry 1; WFNN and the first index of
        /// each result follow that order.
        /// </summary>
        public int WFN { get; protected set; }
        public int WFSR { get; protected set; }
        public int WFSN { get; protected set; }
        public string[] WFNN { get; protected set; }

        /// <summary>
        /// Used only for its BaseStream; bytes are sought and read directly, not as text.
        /// </summary>
        private StreamReader F;
        private int WaveFormat;
        private int ADCOffset;
        private double[] GainArray;

        /// <summary>
        /// A decoded value above A2CL has A2CS subtracted; OpenFile sets both for the format.
        /// </summary>
        private int A2CL = 32767;

        private int A2CS = 65536;

        public bool OpenFile(string file, heaFile hea)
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
            int originWFN = hea.GetWavformlNum();
            int dupLicatedNum = 0;
            // Entries are numbered from 1; this counts the ones with a source file different from
            // entry 1's.
            for (int i = 1; i < originWFN + 1; ++i)
            {
                if (hea.GetSourceFile(1) != hea.GetSourceFile(i))
                    dupLicatedNum++;
            }
            // For example, 3 entries of which one has another source file give 3 - 1 = 2.
            WFN = originWFN - dupLicatedNum;
            WaveFormat = hea.GetFormat();
            // Any other format closes the reader and fails the open.
            if (WaveFormat != 212 && WaveFormat != 16)
            {
                F.Close();
                F = null;
                return false;
            }
            WFSR = hea.GetSampleRate();
            if (WaveFormat == 212)
            {
                // With these limits a raw 12-bit value of 4095 becomes 4095 - 4096 = -1.
                A2CL = 2047;
                A2CS = 4096;
            }
            if (WaveFormat == 16)
            {
                A2CL = 32767;
                A2CS = 65536;
            }
            ADCOffset = hea.GetADCOffset();
            WFNN = new string[WFN];
            GainArray = new double[WFN];
            int tempWFN = 0;
            // The same test as above, so WFNN and GainArray hold exactly WFN entries.
            for (int z = 1; z < originWFN + 1; ++z)
            {
                if (hea.GetSourceFile(1) == hea.GetSourceFile(z))
                {
                    WFNN[tempWFN] = hea.GetSignalName(z);
                    GainArray[tempWFN] = hea.GetADCGain(z);
                    tempWFN++;
                }
                
            }
                

            WFSN = hea.GetSampleNum();
            return true;
        }

        public void CloseFile()
        {
            if (F != null)
                F.Close();
        }
        public double[,] ReadAllValue(ref double Max, ref double Min, ref int readLen)
        {
            // Reads every sample from the first frame on.
            return ReadSampleValue(0, WFSN, ref Max, ref Min, ref readLen);
        }
        public double[,] ReadSampleValue(int sampleOffset, int sampleNeed, ref double Max, ref double Min, ref int readLen)
        {
            // Zeroed first so every null return leaves readLen at 0.
            readLen = 0;
            if (F == null)
                return null;
            if (WaveFormat != 212 && WaveFormat != 16)
                return null;
            if (sampleOffset + sampleNeed > WFSN)
            {
                // With WFSN 1000, offset 900 and 200 needed, readLen is cut to 100; an offset at
                // or past the end returns null.
                if (0 >= (readLen = WFSN - sampleOffset))
                    return null;
            }
            else
            {
                readLen = sampleNeed;
            }
            int pos = 0;
            // The byte offset of a frame in format 212 is frame × signals × 1.5, because two
            // 12-bit samples share 3 bytes. For example, frame 10 with 2 signals is at byte 30.
            // An odd sample count starts in the middle of a pair: the pair is read from its start
            // and its first sample skipped. Format 16 uses 2 bytes per sample.
            pos = sampleOffset * WFN;
            int skip = 0;
            if (WaveFormat == 212)
            {
                skip = pos % 2;
                pos /= 2;
                pos *= 3;
            }
            if(WaveFormat == 16)
                pos *= 2;
            try
            {
                F.BaseStream.Seek(pos, SeekOrigin.Begin);
            }
            catch
            {
                return null;
            }

            // Indexed [signal, frame].
            double[,] r = new double[WFN, readLen];
            // Each loop step in format 212 decodes two samples from 3 bytes, so the count is
            // halved, rounding up for a skipped first sample or an odd total.
            int toReadNum = readLen * WFN;
            if (WaveFormat == 212)
            {
                toReadNum = (toReadNum + skip + 1) / 2;
            }
            int byte1, byte2, byte3;
            double t1 = 0, t2 = 0;
            int i = 0, j = 0;
            for (int x = 0; x < toReadNum; ++x)
            {
                byte1 = F.BaseStream.ReadByte();
                byte2 = F.BaseStream.ReadByte();
                if (WaveFormat == 212)
                {
                    byte3 = F.BaseStream.ReadByte();
                    // The first sample's low 8 bits are byte1 and its high 4 bits the low nibble
                    // of byte2; the second takes its high 4 bits from byte2's high nibble and its
                    // low 8 from byte3. The offset is removed before the sign conversion.
                    t1 = Read2sCompliment(byte1 + (256 * (byte2 & 0xF)) - ADCOffset);
                    t2 = Read2sCompliment(((byte2 & 0XF0) * 16) + byte3 - ADCOffset);
                    if (skip == 1)
                    {
                        t1 = t2;
                    }
                }
                if (WaveFormat == 16)
                {
                    // Little-endian: byte1 is the low byte.
                    t1 = Read2sCompliment(byte1 + (byte2 * 256) - ADCOffset);
                }
                // Max and Min are only raised or lowered, never reset, so the caller's starting
                // values act as the initial bounds.
                r[i, j] = t1 / GainArray[i];
                if (r[i, j] > Max)
                    Max = r[i, j];
                if (r[i, j] < Min)
                    Min = r[i, j];
                // i runs over the signals of one frame and j moves to the next frame, matching the
                // file's frame-by-frame order.
                if (++i == WFN)
                {
                    i = 0;
                    j++;
                }
                // The second sample is not kept for a skipped first sample (t1 holds it) nor past
                // the last one asked for.
                if (WaveFormat == 212 && skip == 0 && j < readLen)
                {
                    r[i, j] = t2 / GainArray[i];
                    if (r[i, j] > Max)
                        Max = r[i, j];
                    if (r[i, j] < Min)
                        Min = r[i, j];
                    if (++i == WFN)
                    {
                        i = 0;
                        j++;
                    }
                }
                // Skipping applies only to the first pair read.
                skip = 0;
            }
            return r;
        }

        private int Read2sCompliment(int B2)
        {
            // For format 16, 65535 becomes 65535 - 65536 = -1, while 32767 stays as it is.
            if (B2 > A2CL)
            {
                B2 -= A2CS;
            }
            return B2;
        }
    }
}
