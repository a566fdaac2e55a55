using System;
using System.Collections.Generic;
using System.IO;

namespace LanviRio
{
    /// <summary>
    /// Reads or writes a binary WFDB annotation file (.atr): 16-bit little-endian words with the
    /// code in bits 10-15 and the time increment in bits 0-9. Reading follows rdannFile in sample
    /// mode: the offset is in file samples, added before rate conversion, and the end delay
    /// stretches times linearly.
    /// </summary>
    public class anaFile : fileIF
    {
        const int SKIP = 59;
        const int NUM = 60;
        const int SUB = 61;
        const int CHN = 62;
        const int AUX = 63;

        FileType _type;
        List<WFDB_ann> _anns = null;
        int _pos = 0;
        WFDB_ann pann = new WFDB_ann();
        BinaryWriter _writer = null;
        int _lastPut = 0;
        sbyte _lastNum = 0;
        byte _lastChan = 0;

        int _offset = 0;
        int _delaySample = 0;
        int _lastSample = 0;
        double _dbHz = 250;
        double _fileHz;

        public anaFile(FileType type)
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

        public void SetOffset(int sampleNum)
        {
            _offset = sampleNum;
        }

        /// <summary>
        /// The stretch is counted in file samples, or in database samples when no file rate is set.
        /// </summary>
        public void SetEndDelay(double delaySec)
        {
            _lastSample = (_anns != null && _anns.Count > 0) ? _anns[_anns.Count - 1].time : 0;
            _delaySample = (delaySec == 0) ? 0 : (int)(delaySec * (_fileHz <= 0 ? _dbHz : _fileHz) + 0.5);
            iannsettime(0);
        }

        /// <summary>
        /// Reads the whole file; modifiers (NUM, SUB, CHN, AUX) belong to the annotation before
        /// them, and channel and number carry over to the annotations that follow.
        /// </summary>
        public bool OpenFile(string file)
        {
            List<WFDB_ann> anns = new List<WFDB_ann>();
            try
            {
                using (BinaryReader reader = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read)))
                {
                    long len = reader.BaseStream.Length;
                    int time = 0;
                    sbyte num = 0;
                    byte chan = 0;
                    WFDB_ann cur = null;
                    while (reader.BaseStream.Position + 2 <= len)
                    {
                        ushort word = reader.ReadUInt16();
                        int code = word >> 10;
                        int value = word & 0x3ff;
                        if (word == 0)
                            break;
                        switch (code)
                        {
                            case SKIP:
                                int high = reader.ReadUInt16();
                                int low = reader.ReadUInt16();
                                time += (high << 16) | low;
                                break;
                            case NUM:
                                if (cur != null) cur.num = num = unchecked((sbyte)value);
                                break;
                            case SUB:
                                if (cur != null) cur.subtyp = unchecked((sbyte)value);
                                break;
                            case CHN:
                                if (cur != null) cur.chan = chan = (byte)value;
                                break;
                            case AUX:
                                byte[] text = reader.ReadBytes(value + (value & 1));
                                if (cur == null)
                                    break;
                                cur.aux = new byte[value + 1];
                                cur.aux[0] = (byte)value;
                                Array.Copy(text, 0, cur.aux, 1, Math.Min(value, text.Length));
                                break;
                            default:
                                time += value;
                                if (code == 0)
                                    break;
                                cur = new WFDB_ann();
                                cur.time = time;
                                cur.anntyp = (sbyte)code;
                                cur.num = num;
                                cur.chan = chan;
                                cur.original = ecgmap.mitTOstr(cur.anntyp)[0];
                                anns.Add(cur);
                                break;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            _anns = anns;
            _pos = 0;
            pann.anntyp = 0;
            return true;
        }

        public bool CreateFile(string file)
        {
            try
            {
                _writer = new BinaryWriter(File.Open(file, FileMode.Create, FileAccess.Write));
            }
            catch
            {
                return false;
            }
            _lastPut = 0;
            _lastNum = 0;
            _lastChan = 0;
            return true;
        }

        /// <summary>
        /// A written file is ended with a zero word.
        /// </summary>
        public void CloseFile()
        {
            _anns = null;
            if (_writer != null)
            {
                _writer.Write((ushort)0);
                _writer.Close();
                _writer = null;
            }
        }

        /// <summary>
        /// Returns 0 with the next annotation, -2 when no file is open, and -3 at the end. A
        /// pushed-back annotation is returned first; annotations moved before zero are skipped.
        /// </summary>
        public int getann(ref WFDB_ann annot)
        {
            if (_anns == null)
            {
                return -2;
            }

            if (pann.anntyp != 0)
            {
                pann.assign(ref annot);
                pann.anntyp = 0;
                return (int)ANALYSIS_ERRNO.NO_ERROR;
            }

            while (_pos < _anns.Count)
            {
                WFDB_ann src = _anns[_pos++];
                int nSample = src.time;
                if (_delaySample != 0)
                {
                    nSample += (int)(((double)_delaySample * nSample / _lastSample) + (_delaySample < 0 ? -0.5 : 0.5));
                }
                int time = nSample + _offset;
                if (time < 0)
                    continue;
                if (_fileHz > 0 && (_dbHz != _fileHz))
                    time = (int)Math.Round(_dbHz * time / _fileHz);
                src.assign(ref annot);
                annot.time = time;
                return (int)ANALYSIS_ERRNO.NO_ERROR;
            }
            return -3;
        }

        /// <summary>
        /// One-slot push-back; returns -1 if the slot is already taken.
        /// </summary>
        public int ungetann(WFDB_ann annot)
        {
            if (_anns == null)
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
        /// Positions the reader so the next getann returns the first annotation at or after |t|;
        /// a t of 0 always rewinds to the start.
        /// </summary>
        public int iannsettime(int t)
        {
            if (_anns == null)
            {
                return -2;
            }
            if (t < 0)
                t = -t;
            pann.anntyp = 0;
            _pos = 0;
            if (t == 0)
                return (int)ANALYSIS_ERRNO.NO_ERROR;

            WFDB_ann ann = new WFDB_ann();
            int ret;
            while ((ret = getann(ref ann)) == (int)ANALYSIS_ERRNO.NO_ERROR)
            {
                if (ann.time >= t)
                {
                    ungetann(ann);
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes the annotation at its time as given. An increment that does not fit in ten bits
        /// goes into a SKIP before it; number and channel are written when they change.
        /// </summary>
        public int putann(WFDB_ann annot)
        {
            if (_writer == null)
            {
                return -2;
            }

            int delta = annot.time - _lastPut;
            if (delta < 0 || delta > 0x3ff)
            {
                _putWord(SKIP, 0);
                _writer.Write((ushort)(delta >> 16));
                _writer.Write((ushort)(delta & 0xffff));
                delta = 0;
            }
            _putWord(annot.anntyp, delta);
            if (annot.num != _lastNum)
            {
                _putWord(NUM, annot.num);
                _lastNum = annot.num;
            }
            if (annot.subtyp != 0)
            {
                _putWord(SUB, annot.subtyp);
            }
            if (annot.chan != _lastChan)
            {
                _putWord(CHN, annot.chan);
                _lastChan = annot.chan;
            }
            if (annot.aux != null && annot.aux[annot.index] > 0)
            {
                int len = annot.aux[annot.index];
                _putWord(AUX, len);
                _writer.Write(annot.aux, annot.index + 1, len);
                if ((len & 1) != 0)
                    _writer.Write((byte)0);
            }
            _lastPut = annot.time;
            return (int)ANALYSIS_ERRNO.NO_ERROR;
        }

        void _putWord(int code, int value)
        {
            _writer.Write((ushort)((code << 10) | (value & 0x3ff)));
        }
    }
}
