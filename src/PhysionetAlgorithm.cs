using ZedGraph;

namespace LanviRio
{
    public class PhysionetAlgorithm
    {
        public const double AHA_CU_ESC_DEFFREQ = 250;
        public const double MIT_NST_DEFFREQ = 360;
        protected const double START_DEFSEC = 300;
        protected const double WINDOW_DEFSEC = 0.15;
        protected const int MIT_SAMPLE_NUM = 650000;

        public static string AHA_DB = "AHA";
        public static string MIT_DB = "MIT-BIH";
        public static string NST_DB = "NST";
        public static string CU_DB = "CU";
        public static string ESC_DB = "ESC";

        /// <summary>
        /// "MIT-BIH" and "NST" give 360 Hz. Every other name, including unknown ones, gives 250 Hz.
        /// The comparison is case-sensitive.
        /// </summary>
        public static double GetDBFreq(string database)
        {
            if ((database == MIT_DB)
                || (database == NST_DB))
            {
                return MIT_NST_DEFFREQ;
            }
            else
            {
                return AHA_CU_ESC_DEFFREQ;
            }
        }
    }


}
