/*
 * Builds a heart-rate annotation file from a beat annotation file. Run opens the source with the
 * reader for its format, applies the rate, offset and end-delay settings, and creates a binary or
 * text MIT output. If the source holds more than 100 MEASURE annotations, copying them is the
 * whole result. Otherwise the source is rewound and its other annotations are copied, while two
 * rates computed from QRS times are written as MEASURE annotations carrying the value as aux text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanviRio
{
    public class refhr
    {
        /// <summary>
        /// Returns 2 when the source cannot be opened, 3 when the output cannot be created,
        /// otherwise 0. A dstType of 0 selects binary output, and a dstFreq of 0 keeps the source
        /// rate for the output.
        /// </summary>
        public static int Run(string testAnnFile, FileType type, double fileFreq,  string dstPath, FileType dstType, double dstFreq = 0, int offset = 0, double delay = 0)
        {
            byte[] aux = new byte[20];
            double taf_freq = fileFreq;
            fileIF[] Files = new fileIF[2];
            switch (type)
            {
                case FileType.FILE_BIN_MIT:
                    Files[0] = new anaFile(FileType.FILE_BIN_MIT);
                    break;
                case FileType.FILE_TXT_AAMI:
                case FileType.FILE_TXT_MIT:
                    Files[0] = new rdannFile(type);
                    break;
                case FileType.FILE_TXT_TL_AAMI:
                    Files[0] = new timeLabelFile(FileType.FILE_TXT_TL_AAMI);
                    break;
            }

            if (!Files[0].OpenFile(testAnnFile))
            {
                return 2;
            }
            // Rates are set only when both are nonzero; times then come back at dstFreq, so the
            // heart rates are computed with that rate.
            if ((0 != fileFreq) && (0 != dstFreq))
            {
                Files[0].SetFileSampleRate(fileFreq);
                Files[0].SetDBSampleRate(dstFreq);
                if (dstFreq != fileFreq)
                {
                    taf_freq = dstFreq;
                }
            }
            if (0 != offset)
            {
                Files[0].SetOffset(offset);
            }
            if (0 != delay)
            {
                Files[0].SetEndDelay(delay);
            }
            if (dstType == 0)
            {
                Files[1] = new anaFile(FileType.FILE_BIN_MIT);
            }
            else
            {
                Files[1] = new rdannFile(FileType.FILE_TXT_MIT);
            }
            Files[1].SetFileSampleRate(dstFreq == 0 ? fileFreq : dstFreq);
            if (!Files[1].CreateFile(dstPath))
            {
                Files[0].CloseFile();
                return 3;
            }

            int hasBeat = 0;
            WFDB_ann ann = new WFDB_ann();
            while (Files[0].getann(ref ann) == (int)ANALYSIS_ERRNO.NO_ERROR)
            {
                if (ann.anntyp == (byte)ecgmap.ANNOTATION.MEASURE)
                {
                    Files[1].putann(ann);
                    hasBeat++;
                }
            }

            // With 100 or fewer, the MEASURE annotations already copied stay in the output and the
            // second pass adds the computed ones.
            if (hasBeat > 100)
            {
                Files[0].CloseFile();
                Files[1].CloseFile();
                return 0;
            }

            // One annotation and its 20-byte aux buffer are reused for every measure; aux[0] holds
            // the text length, as putann reads it.
            WFDB_ann auxAnn = new WFDB_ann();
            auxAnn.anntyp = (sbyte)ecgmap.ANNOTATION.MEASURE;
            auxAnn.aux = aux;

            int beat = 0;
            long RRn = 0;
            long RRn1 = 0;
            long RRn2 = 0;
            long RRx = 0;
            long RRnn = 0;
            long RRnn1 = 0;
            long RRnn2 = 0;
            long RRnn3 = 0;
            long RRnn4 = 0;
            Files[0].iannsettime(0);
            while (Files[0].getann(ref ann) == (int)ANALYSIS_ERRNO.NO_ERROR)
            {
                if (ann.anntyp != (byte)ecgmap.ANNOTATION.MEASURE)
                {
                    Files[1].putann(ann);
                }

                if (ecgmap.isqrs(ann.anntyp))
                {

                    // RRn2 is the beat three back, so three RR intervals span ann.time - RRn2
                    // samples. At 250 Hz with beats 200 apart, 180*250/600 = 75 per minute,
                    // written one sample after the beat with subtype 0.
                    if (RRn2 > 0)
                    {
                        double dAuxhr = 180d * taf_freq / (ann.time - RRn2);
                        byte[] buf = Encoding.ASCII.GetBytes(string.Format("{0:G}", dAuxhr));
                        buf.CopyTo(aux, 1);
                        aux[0] = (byte)buf.Length;
                        auxAnn.time = ann.time + 1;
                        auxAnn.subtyp = 0;
                        Files[1].putann(auxAnn);
                    }

                    RRn2 = RRn1;
                    RRn1 = RRn;
                    RRn  = ann.time;

                    // A second rate uses only intervals where this beat and the previous one both
                    // map to 1 under map2. Once five earlier such intervals are kept, all six give
                    // 360*rate over their sum; six of 250 at 250 Hz give 60, written two samples
                    // after the beat with subtype 1.
                    if ((ecgmap.map2((byte)ann.anntyp) == 1) && (beat == 1))
                    {
                        RRx = RRn - RRn1;
                        if (RRnn4 > 0)
                        {
                            double dAuxhr = 360d * taf_freq / (RRnn4 + RRnn3 + RRnn2 + RRnn1 + RRnn + RRx);
                            byte[] buf = Encoding.ASCII.GetBytes(string.Format("{0:G}", dAuxhr));
                            buf.CopyTo(aux, 1);
                            aux[0] = (byte)buf.Length;
                            auxAnn.time = ann.time + 2;
                            auxAnn.subtyp = 1;
                            Files[1].putann(auxAnn);
                        }
                        RRnn4 = RRnn3;
                        RRnn3 = RRnn2;
                        RRnn2 = RRnn1;
                        RRnn1 = RRnn;
                        RRnn = RRx;
                    }
                    beat = ecgmap.map2((byte)ann.anntyp);
                }
            }

            Files[0].CloseFile();
            Files[1].CloseFile();
            return 0;
        }
    }
}
