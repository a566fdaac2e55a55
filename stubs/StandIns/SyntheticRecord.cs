// Makes the reference record that the web stand-in serves. It is synthetic, made for this
// project: a beat a second at 360 Hz, every tenth one ventricular, and a spike at each beat.
using System.Collections.Generic;
using System.IO;

namespace StandIns
{
    public static class SyntheticRecord
    {
        const int NORMAL = 1, PVC = 5, SKIP = 59;

        /// <summary>
        /// Writes record.hea, record.dat (format 16, two signals) and record.atr into dir.
        /// </summary>
        public static void Write(string dir, string record, int seconds)
        {
            const int freq = 360;
            Directory.CreateDirectory(dir);
            int samples = seconds * freq;
            File.WriteAllText(Path.Combine(dir, record + ".hea"), string.Format(
                "{0} 2 {1} {2}\n{0}.dat 16 200 16 0 0 0 0 MLII\n{0}.dat 16 200 16 0 0 0 0 V5\n", record, freq, samples));

            byte[] dat = new byte[samples * 4];
            using (BinaryWriter atr = new BinaryWriter(File.Create(Path.Combine(dir, record + ".atr"))))
            {
                int last = 0;
                for (int k = 1; k * freq < samples; k++)
                {
                    int time = k * freq;
                    dat[time * 4] = dat[time * 4 + 2] = 200;
                    // A time increment that needs more than 10 bits goes into a SKIP first.
                    int delta = time - last;
                    if (delta > 1023)
                    {
                        atr.Write((ushort)(SKIP << 10));
                        atr.Write((ushort)(delta >> 16));
                        atr.Write((ushort)(delta & 0xffff));
                        delta = 0;
                    }
                    atr.Write((ushort)(((k % 10 == 0 ? PVC : NORMAL) << 10) | delta));
                    last = time;
                }
                atr.Write((ushort)0);
            }
            File.WriteAllBytes(Path.Combine(dir, record + ".dat"), dat);
        }
    }
}
