/*
 * Checks a fixed update server for a newer build of the running program, downloads it, and starts
 * it if the user agrees. The server's latest.txt supplies the version on its first line and the
 * package's base name on its second. The version is compared with the executing assembly's
 * version. Only a strictly newer version that differs from the ignored one leads to downloading
 * the package and optional release notes. The download is then handed to the PromptUpdate
 * callback, which must be set before a newer version is found. One static lock serializes whole
 * checks across all instances.
 */
using System;
using System.Reflection;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace LiveUpdate
{
    /// <summary>
    /// Shared by every ToolLiveUpdate instance, so two update checks in the same process never
    /// overlap.
    /// </summary>
    class LiveUpdateLock
    {
        public static Object theLock = new Object();
    }

    class ToolLiveUpdate
    {
        /// <summary>
        /// Gets the new version, the package path, the release-note path (null if that download
        /// failed) and whether this is an installed copy; only DialogResult.Yes launches the
        /// package.
        /// </summary>
        public delegate DialogResult PromptUpdateCallback(string version, string downloadFile, string releaseNoteFile, bool isInstallVer);
        public PromptUpdateCallback PromptUpdate = null;

        /// <summary>
        /// A non-negative HRESULT means success, and the returned string must then be released with
        /// Marshal.FreeCoTaskMem.
        /// </summary>
        [DllImport("Shell32.dll")]
        private static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
            uint dwFlags,
            IntPtr hToken,
            out IntPtr ppszPath);

        public ToolLiveUpdate()
        {
        }

        public void CheckLatestVersionThread(string ignoreVersion)
        {
            // The lock is held for the whole check, including the user prompt, so a second caller
            // blocks until the first answer is given.
            lock (LiveUpdateLock.theLock)
            using (WebClient wc = new WebClient())
            {
                string url_base = "http://apps.example:800/Release/RDCA/AP/";
                string url_folder = "Main";
                string url = url_base + url_folder + "/latest.txt";
                string latest_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                try
                {
                    wc.DownloadFile(url, latest_file);
                }
                catch (Exception)
                {
                    return;
                }

                // The temporary copy is deleted at once; a file with fewer than two lines ends the
                // check silently.
                string[] latest_contents = File.ReadAllLines(latest_file);
                File.Delete(latest_file);
                if (latest_contents.Length < 2)
                {
                    return;
                }
                string new_version = latest_contents[0].Trim();
                // Only a result of 1 (server strictly newer) continues; equal versions, older ones
                // and versions with a different number of parts all return.
                if (0 >= _checkVersion(new_version, ToolVersion))
                {
                    return;
                }
                // A null ignoreVersion never matches, because String.Compare orders null before
                // any string.
                if (0 == String.Compare(new_version, ignoreVersion))
                {
                    // user already ignored this version
                    return;
                }
                if (PromptUpdate == null)
                {
                    throw new Exception();
                }

                // An uninstaller beside the program marks an installed copy, which gets the .exe
                // package; other copies get the .zip.
                bool isInstallVer = File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unins000.exe"));
                string new_name = latest_contents[1].Trim() + (isInstallVer? ".exe" : ".zip");
                string new_url = url_base + url_folder + "/" + new_name;

                string downloadDir;
                if (isInstallVer)
                {
                    downloadDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe");
                }
                else
                {
                    IntPtr pValue;
                    // If the folder lookup fails, the zip goes to the temp folder instead.
                    if (SHGetKnownFolderPath(new Guid("{374DE290-123F-4565-9164-39C4925E467B}"), 0x4000, new IntPtr(0), out pValue) >= 0)
                    {
                        // The name comes from the server: only its file name part is used, so the
                        // download stays in the folder.
                        downloadDir = Path.Combine(Marshal.PtrToStringUni(pValue), Path.GetFileName(new_name));
                        Marshal.FreeCoTaskMem(pValue);
                    }
                    else
                    {
                        downloadDir = Path.Combine(Path.GetTempPath(), Path.GetFileName(new_name));
                    }
                }
                try
                {
                    wc.DownloadFile(new_url, downloadDir);
                }
                catch (Exception)
                {
                    return;
                }

                string release_note_url = url_base + url_folder + "/ReleaseNote.txt";
                // Release notes are optional: a failed download only sets the path to null.
                string release_note_dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                try
                {
                    wc.DownloadFile(release_note_url, release_note_dir);
                }
                catch (Exception)
                {
                    release_note_dir = null;
                }

                // Any answer other than Yes deletes the downloaded files and leaves the program
                // running.
                if (DialogResult.Yes != PromptUpdate(new_version, downloadDir, release_note_dir, isInstallVer))
                {
                    File.Delete(downloadDir);
                    if (release_note_dir != null)
                    {
                        File.Delete(release_note_dir);
                    }
                    return;
                }
                if (release_note_dir != null)
                {
                    File.Delete(release_note_dir);
                }
                // The package file is kept for the started process, and the application is then
                // asked to exit.
                Process.Start(new ProcessStartInfo(downloadDir));
                Application.Exit();
            }
        }

        string ToolVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        int _checkVersion(string server, string tool)
        {
            if (0 == String.Compare(server, tool))
            {
                return 0;
            }
            string[] server_array = server.Split('.');
            string[] tool_array = tool.Split('.');
            if (server_array.Length != tool_array.Length)
            {
                // something wrong!
                return -1;
            }
            for (int i=0; i<server_array.Length; i++)
            {
                int server_ver = Int32.Parse(server_array[i]);
                int tool_ver = Int32.Parse(tool_array[i]);
                if (server_ver != tool_ver)
                {
                    return (server_ver < tool_ver ? -1 : 1);
                }
            }
            return 0;
        }
    }
}
