using System;

namespace LanviRio
{
    /// <summary>
    /// Maps WFDB annotation codes to their mnemonics, to the AAMI/AHA text letters and to the
    /// seven EC57 beat classes N S V F Q O X (reference upper case, test lower case).
    /// </summary>
    public static class ecgmap
    {
        public enum ANNOTATION
        {
            NOTQRS = 0, NORMAL, LBBB, RBBB, ABERR, PVC, FUSION, NPC, APC, SVPB, VESC, NESC, PACE,
            UNKNOWN, NOISE, ARFCT = 16, STCH = 18, TCH, SYSTOLE, DIASTOLE, NOTE, MEASURE, PWAVE, BBB,
            PACESP, TWAVE, RHYTHM, UWAVE, LEARN, FLWAV, VFON, VFOFF, AESC, SVESC, LINK, NAPC, PFUS,
            WFON, WFOFF, RONT
        }

        // WFDB mnemonics indexed by code; "" where a code has none.
        static readonly string[] _mitStr = {
            " ", "N", "L", "R", "a", "V", "F", "J", "A", "S", "E", "j", "/", "Q", "~", "", "|", "",
            "s", "T", "*", "D", "\"", "=", "p", "B", "^", "t", "+", "u", "?", "!", "[", "]", "e",
            "n", "@", "x", "f", "(", ")", "r" };

        // EC57 classes in matrix order; index 5 (O) is "no matching beat", 6 (X) a beat in shutdown.
        const string _amiiClasses = "NSVFQOX";

        /// <summary>
        /// AAMI class of a code as the WFDB code of its class: NORMAL, SVPB, PVC, FUSION or
        /// UNKNOWN for beats, NOTQRS for everything else.
        /// </summary>
        public static int map2(byte code)
        {
            switch ((ANNOTATION)code)
            {
                case ANNOTATION.NORMAL: case ANNOTATION.LBBB: case ANNOTATION.RBBB: case ANNOTATION.BBB:
                case ANNOTATION.NESC: case ANNOTATION.AESC:
                    return (int)ANNOTATION.NORMAL;
                case ANNOTATION.ABERR: case ANNOTATION.NPC: case ANNOTATION.APC: case ANNOTATION.SVPB:
                case ANNOTATION.SVESC: case ANNOTATION.NAPC:
                    return (int)ANNOTATION.SVPB;
                case ANNOTATION.PVC: case ANNOTATION.VESC: case ANNOTATION.RONT:
                    return (int)ANNOTATION.PVC;
                case ANNOTATION.FUSION:
                    return (int)ANNOTATION.FUSION;
                case ANNOTATION.PACE: case ANNOTATION.UNKNOWN: case ANNOTATION.PFUS: case ANNOTATION.LEARN:
                    return (int)ANNOTATION.UNKNOWN;
            }
            return (int)ANNOTATION.NOTQRS;
        }

        public static bool isqrs(sbyte code)
        {
            return map2((byte)code) != (int)ANNOTATION.NOTQRS;
        }

        /// <summary>
        /// EC57 class letter: N S V F Q for beats, 'U' for noise, 'O' for what is not a beat.
        /// </summary>
        public static char mitTOamii(byte code, bool isRef)
        {
            char c;
            switch ((ANNOTATION)map2(code))
            {
                case ANNOTATION.NORMAL: c = 'N'; break;
                case ANNOTATION.SVPB: c = 'S'; break;
                case ANNOTATION.PVC: c = 'V'; break;
                case ANNOTATION.FUSION: c = 'F'; break;
                case ANNOTATION.UNKNOWN: c = 'Q'; break;
                default: c = (code == (byte)ANNOTATION.NOISE) ? 'U' : 'O'; break;
            }
            return isRef ? c : char.ToLower(c);
        }

        /// <summary>
        /// Letter of the AAMI/AHA text formats; 'O' when the code has none.
        /// </summary>
        public static char mitTOamii＿aha(byte code)
        {
            switch ((ANNOTATION)code)
            {
                case ANNOTATION.VESC: return 'E';
                case ANNOTATION.PACE: return 'P';
                case ANNOTATION.NOISE: return 'U';
                case ANNOTATION.VFON: return '[';
                case ANNOTATION.VFOFF: return ']';
            }
            return mitTOamii(code, true);
        }

        /// <summary>
        /// Code of an AAMI/AHA text letter; 0 for a letter these formats do not use.
        /// </summary>
        public static int aami_ahaTOcode(char c)
        {
            switch (c)
            {
                case 'N': return (int)ANNOTATION.NORMAL;
                case 'S': return (int)ANNOTATION.SVPB;
                case 'V': return (int)ANNOTATION.PVC;
                case 'F': return (int)ANNOTATION.FUSION;
                case 'E': return (int)ANNOTATION.VESC;
                case 'P': return (int)ANNOTATION.PACE;
                case 'Q': return (int)ANNOTATION.UNKNOWN;
                case 'U': return (int)ANNOTATION.NOISE;
                case '{': case '}': return (int)ANNOTATION.RHYTHM;
                case '[': return (int)ANNOTATION.VFON;
                case ']': return (int)ANNOTATION.VFOFF;
            }
            return 0;
        }

        /// <summary>
        /// Code of a WFDB mnemonic; 0 when unknown.
        /// </summary>
        public static int mitTOcode(string s)
        {
            int code = Array.IndexOf(_mitStr, s);
            return code < 1 ? 0 : code;
        }

        public static string mitTOstr(sbyte code)
        {
            if (code < 0 || code >= _mitStr.Length || _mitStr[code] == "")
                return "[" + code + "]";
            return _mitStr[code];
        }

        public static char idxTOamii(int idx, bool isRef)
        {
            return isRef ? _amiiClasses[idx] : char.ToLower(_amiiClasses[idx]);
        }

        /// <summary>
        /// Matrix index of a class letter in either case; -1 when it is none of the seven.
        /// </summary>
        public static int amiiTOidx(char c)
        {
            return _amiiClasses.IndexOf(char.ToUpper(c));
        }
    }
}
