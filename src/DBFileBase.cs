/*
 * Finds, and when needed downloads, the annotation, header and data files of records in the named
 * databases. Paths are built under a cached resource directory as DB, then the database name, then
 * the record ID plus a suffix. The "OTHER" database is the exception: its paths come from OwnDB
 * and it is never downloaded. The MakeXxxFileExist methods return at once for an existing file;
 * otherwise they call networkDownload, which starts an asynchronous WebClient download and blocks
 * until the static completed handler clears s_IsDownloading. ConfirmDownload asks the user once
 * per source and keeps the answer in the current user's registry; networkDownload does not consult
 * it.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel;
using System.Net;
using LanviRio;
using System.Threading;

namespace LanviRio
{
    class DBFileBase
    {
        #region 从磁盘上/网上寻找需要的文件

        /// <summary>
        /// Ends with a separator, so every derived path appends its name directly without adding
        /// one.
        /// </summary>
        const string ROOT_DIR_PATH = @"C:\RDCA\DB_Analyzer\";

        #region 文件后缀名
        public const string ANN_FILE_POSIX = ".atr";
        public const string HEA_FILE_POSIX = ".hea";
        public const string DAT_FILE_POSIX = ".dat";
        public const string HRANN_REF_FILE_POSIX = ".hrr";
        public const string HRANN_TST_FILE_POSIX = ".hrt";
        #endregion

        #region 库的名字
        public const string DB_AHA_NAME = "AHA";
        public const string DB_MIT_NAME = "MIT-BIH";
        public const string DB_NST_NAME = "NST";
        public const string DB_CU_NAME = "CU";
        public const string DB_ESC_NAME = "ESC";
        #endregion

        private const string DB_DIR_NAME = "DB";
        private const string TEST_DIR_NAME = "test";
        private const string RUN_DIR_NAME = "run";
        private const string OWN_DB_FILE_NAME = "OwnDB.txt";

        /// <summary>
        /// Null means not resolved yet; once set, it is never recomputed for the life of the
        /// process.
        /// </summary>
        private static string _RscDir = null;
        /// <summary>
        /// Sets the cache to the root before the existence check, so an existing or newly created
        /// root is kept. Only a failed CreateDirectory replaces it with the application base
        /// directory.
        /// </summary>
        public static string GetRscDir()
        {
            if (_RscDir == null)
            {
                _RscDir = ROOT_DIR_PATH;
                if (!Directory.Exists(_RscDir))
                {
                    try
                    {
                        Directory.CreateDirectory(_RscDir);
                    }
                    catch (Exception ex)
                    {
                        // no permission? use default directory
                        _RscDir = AppDomain.CurrentDomain.BaseDirectory;
                    }
                }
            }
            return _RscDir;
        }

        private static string _TestDir = null;
        /// <summary>
        /// The result is cached after the first call. It has no trailing separator, for example the
        /// resource directory followed by "test".
        /// </summary>
        public static string GetTestDir()
        {
            if (_TestDir == null)
            {
                _TestDir = GetRscDir() + TEST_DIR_NAME;
            }
            return _TestDir;
        }

        /// <summary>
        /// Unlike GetTestDir, this is rebuilt on every call, so it follows whatever GetRscDir
        /// returns.
        /// </summary>
        public static string GetRunDir()
        {
            return GetRscDir() + RUN_DIR_NAME;
        }

        /// <summary>
        /// For a built-in database, DB "MIT-BIH" and ID "100" give the resource directory plus
        /// DB\MIT-BIH\100.atr.
        /// </summary>
        public static string GetAnnFile(string DB, string ID)
        {
            if (DB == "OTHER")
            {
                return OwnDB.Get().GetAnnFile(ID);
            }
            return GetRscDir()
                + DB_DIR_NAME + Path.DirectorySeparatorChar
                + DB + Path.DirectorySeparatorChar
                + ID + ANN_FILE_POSIX;
        }

        public delegate void updateProgressCB(int percent);
        /// <summary>
        /// With forceCreate, an existing file is deleted first so that it is downloaded fresh. A
        /// failed delete shows the error and returns false without downloading. Without
        /// forceCreate, any existing file counts as present and returns true. "OTHER" files are
        /// never fetched, so a missing one returns false. progressCB receives percentages from the
        /// download.
        /// </summary>
        public static bool MakeAnnFileExist(string DB, string ID, bool forceCreate = false, updateProgressCB progressCB = null)
        {
            string filename = GetAnnFile(DB, ID);
            if (File.Exists(filename))
            {
                if (forceCreate)
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch (Exception ex)
                    {
                        string cap = "Remove original file failed";
                        MessageBox.Show(filename + "\n\n" + ex.Message, cap);
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }

            if (DB == "OTHER")
            {
                return false;
            }
            return networkDownload(DB, ID, ANN_FILE_POSIX, filename, progressCB);
        }

        /// <summary>
        /// For "OTHER", the header sits beside the registered data file with its extension replaced
        /// by .hea. Any exception from the lookup or the path functions yields an empty string.
        /// MakeHeaFileExist then finds no file and, because the database is "OTHER", returns false.
        /// </summary>
        public static string GetHeaFile(string DB, string ID)
        {
            if (DB == "OTHER")
            {
                try
                {
                    var path = System.IO.Path.GetDirectoryName(OwnDB.Get().GetDBFile(ID));
                    var file_without_ext = System.IO.Path.GetFileNameWithoutExtension(OwnDB.Get().GetDBFile(ID));
                    return Path.Combine(path, file_without_ext + HEA_FILE_POSIX);
                }
                catch
                {
                    return "";
                }
            }
            return GetRscDir()
                + DB_DIR_NAME + Path.DirectorySeparatorChar
                + DB + Path.DirectorySeparatorChar
                + ID + HEA_FILE_POSIX;
        }
        /// <summary>
        /// Same delete, keep or download logic as MakeAnnFileExist, applied to the .hea path.
        /// </summary>
        public static bool MakeHeaFileExist(string DB, string ID, bool forceCreate = false, updateProgressCB progressCB = null)
        {
            string filename = GetHeaFile(DB, ID);
            if (File.Exists(filename))
            {
                if (forceCreate)
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch (Exception ex)
                    {
                        string cap = "Remove original file failed";
                        MessageBox.Show(filename + "\n\n" + ex.Message, cap);
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }

            if (DB == "OTHER")
            {
                return false;
            }
            return networkDownload(DB, ID, HEA_FILE_POSIX, filename, progressCB);
        }
        /// <summary>
        /// For "OTHER", the registered file itself is the data file, whatever its extension.
        /// </summary>
        public static string GetDatFile(string DB, string ID)
        {
            if (DB == "OTHER")
            {
                return OwnDB.Get().GetDBFile(ID);
            }
            return GetRscDir()
                + DB_DIR_NAME + Path.DirectorySeparatorChar
                + DB + Path.DirectorySeparatorChar
                + ID + DAT_FILE_POSIX;
        }
        /// <summary>
        /// Same delete, keep or download logic as MakeAnnFileExist, applied to the data file path.
        /// </summary>
        public static bool MakeDatFileExist(string DB, string ID, bool forceCreate = false, updateProgressCB progressCB = null)
        {
            string filename = GetDatFile(DB, ID);
            if (File.Exists(filename))
            {
                if (forceCreate)
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch (Exception ex)
                    {
                        string cap = "Remove original file failed";
                        MessageBox.Show(filename + "\n\n" + ex.Message, cap);
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }

            if (DB == "OTHER")
            {
                return false;
            }
            return networkDownload(DB, ID, DAT_FILE_POSIX, filename, progressCB);
        }

        public static string GetOwnDBFile()
        {
            return GetRscDir() + OWN_DB_FILE_NAME;
        }

        /// <summary>
        /// Tri-state cache: 0 means not checked yet, -1 means absent and 1 means present. Setting
        /// it back to 0 makes the next HasPhysioNetAPP call check the disk again.
        /// </summary>
        public static int _WithPhysioNetAPP = 0;
        public static bool HasPhysioNetAPP()
        {
            if (_WithPhysioNetAPP == 0)
            {
                // Marked absent before the check, so an exception inside the try still leaves a
                // definite answer and stops later rechecks.
                _WithPhysioNetAPP = -1;
                try
                {
                    string filename = GetRscDir() + "BIN\\bxb.exe";
                    if (File.Exists(filename))
                    {
                        _WithPhysioNetAPP = 1;
                    }
                }
                catch
                {
                }
            }
            return _WithPhysioNetAPP > 0;
        }

        /// <summary>
        /// Not cached; the directory is checked on every call.
        /// </summary>
        public static bool HasRregressionDIR()
        {
            string dir = GetRscDir() + "Regression";
            return Directory.Exists(dir);
        }

        #endregion 从磁盘上/网上寻找需要的文件

        #region 网上下载文件
        /// <summary>
        /// Registry subkey under the current user. The two value names below record whether each
        /// download source was confirmed.
        /// </summary>
        const string c_sKeyName = @"Software\Mivoza\DB_Analyzer\Download";
        const string c_sDownloadPhysionet = "Physionet";
        const string c_sDownloadAHA = "AHA";
        static WebClient _downloadClient = null;

        /// <summary>
        /// Only the existence of the value matters, not its content. AHA has its own value, and
        /// every other database shares the Physionet value, so one confirmation covers all of them.
        /// A missing key means nothing is confirmed yet.
        /// </summary>
        private static bool _checkConfirmDownload(string DB)
        {
            RegistryKey subKey = Registry.CurrentUser.OpenSubKey(c_sKeyName);
            if (subKey == null)
            {
                return false;
            }

            object val = null;
            if (DB == DB_AHA_NAME)
            {
                val = subKey.GetValue(c_sDownloadAHA);
            }
            else
            {
                val = subKey.GetValue(c_sDownloadPhysionet);
            }
            subKey.Close();
            return val != null;
        }

        /// <summary>
        /// Returns true without prompting when already confirmed. Otherwise it asks, records
        /// success in the registry and returns true; any cancel or mismatch returns false and
        /// records nothing.
        /// </summary>
        public static bool ConfirmDownload(string DB)
        {
            if (_checkConfirmDownload(DB))
            {
                return true;
            }

            if (DB == DB_AHA_NAME)
            {
                // AHA Database
                if (DialogResult.OK != MessageBox.Show("AHA Database is not public.\nPlease help to confirm your local copy.", "Confirm AHA Database", MessageBoxButtons.OKCancel))
                {
                    return false;
                }

                string localFile = "1101";
                // Next(0, 3) yields 0, 1 or 2, and 0 keeps "1101", so each of the three records is
                // picked with equal chance. The user must supply a file whose content matches the
                // chosen record.
                switch (new Random().Next(0, 3))
                {
                    case 1:
                        localFile = "1102";
                        break;
                    case 2:
                        localFile = "1103";
                        break;
                }

                OpenFileDialog file = new OpenFileDialog();
                // Only a suggested name; the check below compares content, not the chosen file
                // name.
                file.FileName = localFile + ".*";
                file.Filter = "AHA Source File(*.txt,*.ecg)|*.txt;*.ecg";
                if (file.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // The test is case-sensitive, so only names ending in lowercase "txt" are read as
                // text. Any other selection, including .ecg, is compared as binary.
                if (file.FileName.EndsWith("txt"))
                {
                    string first_line = "";
                    try
                    {
                        StreamReader sr = File.OpenText(file.FileName);
                        first_line = sr.ReadLine();
                        sr.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Confirm AHA Local Copy Failed");
                        return false;
                    }
                    if (localFile == "1101" && (first_line != "-97,73,\"\""))
                    {
                        MessageBox.Show("Unmatched File!", "Confirm AHA Local Copy Failed");
                        return false;
                    }
                    if (localFile == "1102" && (first_line != "-47,17,\"\""))
                    {
                        MessageBox.Show("Unmatched File!", "Confirm AHA Local Copy Failed");
                        return false;
                    }
                    if (localFile == "1103" && (first_line != "57,41,\"\""))
                    {
                        MessageBox.Show("Unmatched File!", "Confirm AHA Local Copy Failed");
                        return false;
                    }
                }
                else
                {
                    // Only the first three bytes are compared against fixed values for the chosen
                    // record.
                    byte[] file_head = new byte[16];
                    try
                    {
                        BinaryReader sbr = new BinaryReader(File.Open(file.FileName, FileMode.Open, FileAccess.Read));
                        sbr.Read(file_head, 0, 16);
                        sbr.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Confirm AHA Local Copy Failed");
                        return false;
                    }
                    if (localFile == "1101" && ((file_head[0] != 0x9f) || (file_head[1] != 0xff) || (file_head[2] != 0x49)))
                    {
                        MessageBox.Show("Unmatched File!", "Confirm AHA Local Copy Failed");
                        return false;
                    }
                    if (localFile == "1102" && ((file_head[0] != 0xd1) || (file_head[1] != 0xff) || (file_head[2] != 0x11)))
                    {
                        MessageBox.Show("Unmatched File!", "Confirm AHA Local Copy Failed");
                        return false;
                    }
                    if (localFile == "1103" && ((file_head[0] != 0x39) || (file_head[1] != 0x00) || (file_head[2] != 0x29)))
                    {
                        MessageBox.Show("Unmatched File!", "Confirm AHA Local Copy Failed");
                        return false;
                    }
                }

                // Written only after every check for the chosen record has passed, so a failed
                // attempt asks again next time.
                using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(c_sKeyName))
                {
                    subKey.SetValue(c_sDownloadAHA, "1");
                }
            }
            else
            {
                // Physionet Database
                if (DialogResult.OK != MessageBox.Show("Database files will be downloaded from Physionet.\nConfirm to proceed?", "Confirm Network Download", MessageBoxButtons.OKCancel))
                {
                    return false;
                }

                using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(c_sKeyName))
                {
                    subKey.SetValue(c_sDownloadPhysionet, "1");
                }
            }

            return true;
        }

        /// <summary>
        /// _downloadClient is set only while networkDownload polls off the UI thread. In the dialog
        /// path this does nothing, and the dialog's Abort button cancels instead. A cancel still
        /// raises the completed event, which ends the wait.
        /// </summary>
        public static void AbortDownload()
        {
            if (_downloadClient != null)
            {
                _downloadClient.CancelAsync();
            }
        }

        /// <summary>
        /// Returns true only when the completed event reports no error and no cancel. On failure
        /// the partial file is removed.
        /// </summary>
        static bool networkDownload(string DB, string ID, string Posix, string LocalFile, updateProgressCB progressCB)
        {
            // The database subdirectory may not exist yet on a first download; if creating it
            // fails, false is returned silently.
            string path = Path.GetDirectoryName(LocalFile);
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }

            // www.physionet.org/physiobank/database/mitdb/100.atr
            string prefix = "";
            switch (DB)
            {
                case DB_AHA_NAME:
                    prefix = "http://service.example:800/AHA_DB/";
                    break;
                case DB_MIT_NAME:
                    prefix = "http://www.physionet.org/physiobank/database/mitdb/";
                    break;
                case DB_NST_NAME:
                    prefix = "http://www.physionet.org/physiobank/database/nstdb/";
                    break;
                case DB_CU_NAME:
                    prefix = "http://www.physionet.org/physiobank/database/cudb/";
                    break;
                case DB_ESC_NAME:
                    prefix = "http://www.physionet.org/physiobank/database/edb/";
                    break;
            }

            // For example, DB "MIT-BIH" with ID "100" and ".atr" gives the mitdb base address
            // followed by 100.atr.
            s_Uri = prefix + ID + Posix;

            Uri addr = new Uri(s_Uri);
            WebClient client = new WebClient();
            s_ProgressCB = progressCB;
            // The handlers are static and report through static fields, so only one download's
            // state is tracked at a time; a new call overwrites the previous one's.
            client.DownloadFileCompleted += client_DownloadFileCompleted;
            client.DownloadProgressChanged += client_DownloadProgressChanged;
            try
            {
                // Set before DownloadFileAsync starts, so a completion that arrives quickly cannot
                // be overwritten afterward and leave the wait loop spinning. The failure fields
                // are reset so a previous download's result does not carry over.
                s_IsDownloading = true;
                s_IsDownloadFailed = false;
                s_sDownloadFailed = null;
                client.DownloadFileAsync(addr, LocalFile);
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Network Downloading Failed");
                client.Dispose();
                return false;
            }

            // Off the thread that owns the first open form, no dialog is shown. The client is
            // published for AbortDownload, and the loop sleeps and pumps messages every 100 ms
            // until the completed handler clears s_IsDownloading. On the owning thread, a modal
            // DownloadDlg blocks instead until the handler calls its Finished.
            if (Application.OpenForms[0].InvokeRequired)
            {
                _downloadClient = client;
                // Kept null in this path so the event handlers skip the dialog.
                s_DownloadDlg = null;
                while (s_IsDownloading)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }
                _downloadClient = null;
            }
            else
            {
                s_DownloadDlg = new DownloadDlg(client, s_Uri);
                s_DownloadDlg.ShowDialog();
            }
            client.Dispose();

            // The partial file is deleted because MakeXxxFileExist treats any existing file as
            // complete. A failed delete is only reported, and false is still returned.
            if (s_IsDownloadFailed)
            {
                if (File.Exists(LocalFile))
                {
                    try
                    {
                        File.Delete(LocalFile);
                    }
                    catch (Exception ex)
                    {
                        string cap = "Remove partial downloading file failed";
                        MessageBox.Show(LocalFile + "\n\n" + ex.Message, cap);
                    }
                }

                // Null after a cancel, so an abort ends quietly without an error box.
                if (s_sDownloadFailed != null)
                {
                    MessageBox.Show(s_sDownloadFailed, "Network Downloading Failed");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cleared only by client_DownloadFileCompleted; networkDownload's polling loop waits on
        /// it.
        /// </summary>
        static bool s_IsDownloading = false;
        static updateProgressCB s_ProgressCB = null;
        static string s_Uri = null;
        static DownloadDlg s_DownloadDlg = null;
        /// <summary>
        /// Forwards each percentage both to the dialog, which marshals it to its own thread, and to
        /// the caller's callback, in that order.
        /// </summary>
        static void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (s_DownloadDlg != null)
            {
                s_DownloadDlg.UpdateProgress(e.ProgressPercentage);
            }
            if (s_ProgressCB != null)
            {
                s_ProgressCB(e.ProgressPercentage);
            }
        }

        static bool s_IsDownloadFailed = false;
        static string s_sDownloadFailed = null;
        /// <summary>
        /// The failure fields are written before s_IsDownloading is cleared, so the polling loop
        /// reads final values once it stops. The dialog is closed last, which returns
        /// networkDownload from ShowDialog.
        /// </summary>
        static void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                s_IsDownloadFailed = true;
                // A cancel (AbortDownload) has no error to show.
                s_sDownloadFailed = e.Error != null ? e.Error.Message : null;
            }

            s_IsDownloading = false;
            if (s_DownloadDlg != null)
            {
                s_DownloadDlg.Finished();
            }
        }


        #endregion 网上下载文件
    }
}
