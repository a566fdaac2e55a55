/*
 * Keeps one lazily created settings object whose RAFwithHR string is read from a per-user registry
 * key when the object is first requested and written back to that key on every SetRAFwithHR call.
 * Get must be used to reach it, since the constructor is private.
 */
using System.Windows.Forms;

namespace LanviRio
{
    public class setting
    {
        // Registry
        private const string c_sKeyName = @"Software\Mivoza\DB_Analyzer\Setting";

        private const string c_sRAFwithHR = "RAFwithHR";

        // singleton
        private static setting _singleton;

        // get instance
        public static setting Get()
        {
            if (_singleton == null)
            {
                _singleton = new setting();
            }

            return _singleton;
        }

        //
        // members
        //

        public string RAFwithHR { get; protected set; }

        //
        // method
        //

        public void SetRAFwithHR(string value)
        {
            RAFwithHR = value;

            // CreateSubKey opens the key or creates it, so the first save works even when the
            // constructor found no key.
            using (var hkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(c_sKeyName))
            {
                hkey.SetValue(c_sRAFwithHR, value);
            }

        }

        private setting()
        {
            // Stays empty when the key or the value is absent, so RAFwithHR is never null after
            // construction.
            RAFwithHR = "";

            // read registry
            Microsoft.Win32.RegistryKey hkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(c_sKeyName);
            if (hkey != null)
            {
                object val = hkey.GetValue(c_sRAFwithHR);
                if (val != null)
                {
                    RAFwithHR = val.ToString();
                }
                hkey.Close();
            }
        }
    }
}
