/*
 * Asks a remote server whether a requested feature is licensed for this machine and reports
 * problems in message boxes. On the first call, Checkout resolves a host ID: it reads a stored
 * registry value under the current user, or else takes the first network interface with a
 * 12-character physical address and stores it. Each call then sends that ID over TCP with 3-second
 * timeouts and parses a "days,features" reply into the shared static fields. GetInfo runs Checkout
 * quietly and turns the feature bits into a description. A host-ID failure returns false before
 * any connection is made.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

#pragma warning disable 1591

namespace LanviRio
{
    public class license
    {
        /// <summary>
        /// The values are bit flags tested against the server's feature mask. LICENSE_TRY sets no
        /// bit, so a request for it skips all feature and occupancy checks.
        /// </summary>
        public enum features
        {
            LICENSE_TRY = 0,
            LICENSE_BASIC = 0x01,
            LICENSE_OPTION = 0x02,
            LICENSE_OWN_DB = 0x04
        };
        /// <summary>
        /// Cached for the life of the process. It stays null until the first Checkout resolves it.
        /// </summary>
        public static String _sHostID;
        /// <summary>
        /// Both hold the values from the most recent server reply. Both are zeroed before each
        /// receive, so an empty or malformed reply is treated as expired.
        /// </summary>
        public static int _Day, _Feature;
        const string c_sKeyName = "Software\\Mivoza\\DB_Analyzer\\HostID";
        const string c_sHostID = "Key";
        const string CONTACT_STR = "Please Contact support@vendor.example with Host ID:\n";

        public static bool Checkout(features request, bool fromAbout = false)
        {
            if (_sHostID == null)
            {
                RegistryKey subKey = Registry.CurrentUser.OpenSubKey(c_sKeyName);
                if (subKey != null)
                {
                    object value = subKey.GetValue(c_sHostID);
                    if (value != null)
                        _sHostID = value.ToString();
                }
                if (_sHostID == null)
                {
                    NetworkInterface[] NetWorkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                    for (int i = 0; i < NetWorkInterfaces.Length; i++)
                    {
                        string sMac = NetWorkInterfaces[i].GetPhysicalAddress().ToString();
                        // A 12-character string matches a 6-byte hardware address written as hex
                        // digits without separators, so interfaces with an empty address are
                        // passed over.
                        if (sMac.Length == 12)
                        {
                            _sHostID = sMac;
                            break;
                        }
                    }
                    if (_sHostID == null) 
                    {
                        MessageBox.Show("Can Not Solve Host ID on this PC!");
                        return false;
                    }

                    // The resolved ID is stored so later runs read it from the registry instead of
                    // scanning interfaces.
                    if (subKey == null)
                        subKey = Registry.CurrentUser.CreateSubKey(c_sKeyName);
                    subKey.SetValue(c_sHostID, _sHostID);
                }
            }
            try
            {
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.SendTimeout = 3000;
                socket.ReceiveTimeout = 3000;
                socket.Connect("license.vendor.example", 60992);
                // The ID is sent with no terminator, and the reply is taken from a single Receive
                // of at most 64 bytes.
                socket.Send(System.Text.Encoding.Default.GetBytes(_sHostID));
                _Day = 0;
                _Feature = 0;
                Byte[] data = new Byte[64];
                int len = 0;
                // For example, the reply "30,3" sets _Day to 30 and _Feature to 3 (basic plus
                // optional). If parsing fails partway, the fields not yet parsed stay 0.
                if ((len = socket.Receive(data)) > 0)
                {
                    String[] sRlt = System.Text.Encoding.Default.GetString(data, 0, len).Split(',');
                    if (sRlt.Length == 2)
                    {
                        try
                        {
                            _Day = Convert.ToInt32(sRlt[0]);
                            _Feature = Convert.ToInt32(sRlt[1]);
                        }
                        catch { }
                    }
                }
                socket.Close();
                // With fromAbout set, the message is suppressed, but the call still returns false.
                if (_Day <= 0)
                {
                    if (!fromAbout)
                    {
                        String sCaption = "License Expired";
                        MessageBox.Show(CONTACT_STR + _sHostID, sCaption);
                    }
                    return false;
                }
                if (request != features.LICENSE_TRY)
                {
                    // A negative mask means the license is occupied by another host ID.
                    if (_Feature < 0)
                    {
                        MessageBox.Show("Another HostID has occupied the license.\nPlease wait 10 minutes to try again.",
                            "License Occupied");
                        return false;
                    }
                    // For example, _Feature 1 with a request for LICENSE_OPTION (2) gives 1 & 2 =
                    // 0, so the request is refused.
                    if ((_Feature & (int)request) == 0)
                    {
                        String sError = "";
                        if (request == features.LICENSE_BASIC)
                            sError = "Trial license only for QRS and VEB analyze!\n";
                        else if (request == features.LICENSE_OPTION)
                            sError = "OPTIONAL feature not included!\n";
                        else if (request == features.LICENSE_OWN_DB)
                            sError = "Other DB feature not included!\n";

                        MessageBox.Show(sError + CONTACT_STR + _sHostID, "Missing License Feature");
                        return false;
                    }
                }
                // The warning shows when fewer than 7 days remain, for any request, unless the
                // call comes from fromAbout or CmdCenter reports replay mode.
                if (!fromAbout && (_Day < 7) && (!CmdCenter.IsReplay()))
                {
                    String sWarn = "License Expire Soon";
                    MessageBox.Show("License will be expired in " + _Day + " days!\n" + CONTACT_STR + _sHostID, sWarn);
                }


            }
            catch (Exception err)
            {
                if (!fromAbout)
                {
                    String sCaption = "Connect License Server Failed";
                    MessageBox.Show(err.Message, sCaption);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both ref values are changed only on success. A mask of 0 reads as a trial license. Any
        /// other mask starts with "Basic" and adds suffixes, so a mask of 6 gives "Basic + Optional
        /// Set + Other DB".
        /// </summary>
        public static bool GetInfo(ref String sFeature, ref int nExpireDay)
        {
            if (Checkout(features.LICENSE_TRY, true))
            {
                if (_Feature == 0)
                    sFeature = "Trial License";
                else
                {
                    sFeature = "Basic";
                    if ((_Feature & (int)features.LICENSE_OPTION) != 0)
                        sFeature += " + Optional Set";
                    if ((_Feature & (int)features.LICENSE_OWN_DB) != 0)
                        sFeature += " + Other DB";
                }
                nExpireDay = _Day;
                return true;
            }
            return false;
        }

    }
}
