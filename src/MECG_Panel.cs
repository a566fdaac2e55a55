/*
 * Drives an external player over a local TCP socket and, optionally, a native plug-in library that
 * connects to a device. The constructor restores the executable path, socket port, library path
 * and COM port from the current user's registry, and each browse or port change writes its value
 * back. Connect opens the socket the worker thread later uses, Run Set fills the grid, and Run
 * starts the worker. For each row the worker loads the record, starts playback, polls the play
 * time into the grid and, with the plug-in loaded, writes its annotations to a per-record text
 * file. A UI timer notices when the worker ends, and closing the form stops the worker before the
 * library is freed.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace LanviRio
{
    public partial class MECG_Panel : Form
    {
        /// <summary>
        /// Registry subkey under HKEY_CURRENT_USER holding the four values named below;
        /// CreateSubKey opens or creates it on each save.
        /// </summary>
        const string c_sKeyName     = "Software\\Mivoza\\DB_Analyzer\\MECG";
        const string c_sEXE_Path    = "EXE_Path";
        const string c_sSocket_Port = "Socket_Port";
        const string c_sDLL_Path    = "DLL_Path";
        const string c_sCOM_Port    = "COM_Port";

        /// <summary>
        /// Column positions in dataGridView_RunSet; they must match the order in which the designer
        /// adds Column_DB, Column_RD and Column_Time.
        /// </summary>
        const int COL_IDX_DATABASE = 0;
        const int COL_IDX_RECORD_ID = 1;
        const int COL_IDX_TIME = 2;

        /// <summary>
        /// Written by the connect handler, used by the worker for every command, and closed on form
        /// close.
        /// </summary>
        Socket mSocket = null;
        Thread _analyzeThread = null;
        /// <summary>
        /// Stop flag raised by the Stop button and by form close; the worker checks it on each
        /// polling pass and after each record.
        /// </summary>
        bool _analyzeAbort = false;
        /// <summary>
        /// Created on the first Run and reused afterwards; it ticks every 500 ms to notice when the
        /// worker has ended.
        /// </summary>
        System.Windows.Forms.Timer checkCloseTimer = null;
        
        /// <summary>
        /// Output folder for one run, created on the first record processed with a plug-in and
        /// reset to null after the row loop, so the next run builds a new path.
        /// </summary>
        private string sRunDir = null;
        /// <summary>
        /// Annotation file for the record in progress, opened before its polling loop and closed
        /// after it.
        /// </summary>
        private StreamWriter sWriter = null;
        /// <summary>
        /// Handle returned by LoadLibrary; IntPtr.Zero means no plug-in, and every plug-in call in
        /// the worker is guarded by a non-zero check.
        /// </summary>
        private IntPtr s_DllModule = IntPtr.Zero;
        /// <summary>
        /// Managed signatures for the three exports looked up by name in button_loadDLL_Click;
        /// GetAnnotation reports the byte length of its returned buffer through Len.
        /// </summary>
        private delegate bool ConnectDUTDelegate(int Port);
        private static ConnectDUTDelegate s_fpConnect = null;
        private delegate bool StartPlayDelegate();
        private static StartPlayDelegate s_fpStartPlay = null;
        private delegate IntPtr GetAnnotationDelegate(ref int Len);
        private static GetAnnotationDelegate s_fpGetAnnotation = null;

        /// <summary>
        /// Win32 loader calls with ANSI strings, used to load the plug-in, find its exports and
        /// release it.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        extern static IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);
        
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        extern static IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);
        
        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        extern static bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Each setting is applied only if present, and a stored path also enables its Invoke or
        /// Load button, so with no saved values both start disabled. Ports are stored as strings
        /// and parsed back here; a stored value outside the spinner's Minimum..Maximum makes the
        /// Value setter throw.
        /// </summary>
        public MECG_Panel()
        {
            InitializeComponent();
            RegistryKey RegKey = Registry.CurrentUser.OpenSubKey(c_sKeyName);
            if (RegKey != null)
            {
                Object oRead;
                oRead = RegKey.GetValue(c_sEXE_Path);
                if (oRead != null)
                {
                    textBox_ExePath.Text = oRead.ToString();
                    button_InvokeMECG.Enabled = true;
                }
                oRead = RegKey.GetValue(c_sSocket_Port);
                if (oRead != null)
                {
                    numericUpDown_PortMECG.Value = Convert.ToInt32(oRead.ToString());
                }

                oRead = RegKey.GetValue(c_sDLL_Path);
                if (oRead != null)
                {
                    textBox_DllPath.Text = oRead.ToString();
                    button_loadDLL.Enabled = true;
                }
                oRead = RegKey.GetValue(c_sCOM_Port);
                if (oRead != null)
                {
                    numericUpDown_PortDUT.Value = Convert.ToInt32(oRead.ToString());
                }
                RegKey.Close();
            }
        }

        private void MECG_Panel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Close errors are swallowed so the rest of the shutdown still runs.
            if (mSocket != null)
            {
                try
                {
                    mSocket.Close();
                }
                catch
                {
                }
            }
            // The worker reaches the grid through Invoke and may still call the plug-in, so it is
            // stopped and waited for, with the messages its Invoke needs, before the library goes.
            _analyzeAbort = true;
            // Also passes at once when Run was never pressed and the thread is still null; the 10
            // ms sleep keeps the wait from spinning.
            while (_analyzeThread != null && _analyzeThread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Freed only after the worker has ended, since the s_fp delegates point into this
            // library.
            if (s_DllModule != IntPtr.Zero)
            {
                FreeLibrary(s_DllModule);
            }
        }

        /// <summary>
        /// Appends one row with a default Time of 30:00 and numbers its header one past the
        /// previous row count; e.g. with 2 rows present the new row shows 3.
        /// </summary>
        public void AddRunSet(string DB, string ID)
        {
            // Rows added from their values paint under Mono; a row built with CreateCells does not.
            object[] values = new object[dataGridView_RunSet.ColumnCount];
            values[COL_IDX_DATABASE] = DB;
            values[COL_IDX_RECORD_ID] = ID;
            values[COL_IDX_TIME] = "30:00";
            // Counted before Add, so the +1 gives the new row's 1-based number.
            int idx = dataGridView_RunSet.RowCount + 1;
            DataGridViewRow Row = dataGridView_RunSet.Rows[dataGridView_RunSet.Rows.Add(values)];
            Row.HeaderCell.Value = idx.ToString();
        }

        /// <summary>
        /// A chosen file is shown, enables Invoke and is saved at once; cancelling the dialog
        /// changes nothing.
        /// </summary>
        private void button_BrowseExe_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.FileName = "Multichannel ECG.exe";
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                textBox_ExePath.Text = openFileDlg.FileName;
                button_InvokeMECG.Enabled = true;
                RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(c_sKeyName);
                RegKey.SetValue(c_sEXE_Path, openFileDlg.FileName);
                RegKey.Close();
            }
        }

        private void button_InvokeMECG_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the player with its socket-server switch; launch errors such as a bad
                // path are shown rather than thrown.
                Process.Start(textBox_ExePath.Text, "-SocketServer");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Invoke MECG Failed");
            }
        }

        private void button_ConnectMECG_Click(object sender, EventArgs e)
        {
            try
            {
                // A second Connect replaces the earlier socket, which is closed first.
                mSocket?.Close();
                mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Blocking connect to the local machine on the spinner's port, so the player must
                // already be listening, for example after Invoke.
                mSocket.Connect("localhost", (int)numericUpDown_PortMECG.Value);
                // Caps each Receive in the worker at 1 s; a timeout throws, which the worker
                // treats as a failed step.
                mSocket.ReceiveTimeout = 1000;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Connect to MECG Failed");
                try
                {
                    mSocket.Close();
                }
                catch
                {
                }
                return;
            }
            // Run Set is enabled only after a successful connect, so rows can be queued only once
            // the socket exists.
            button_RunSet.Enabled = true;
        }

        /// <summary>
        /// Every change of the spinner is saved, including each arrow step.
        /// </summary>
        private void numericUpDown_PortMECG_ValueChanged(object sender, EventArgs e)
        {
            RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(c_sKeyName);
            RegKey.SetValue(c_sSocket_Port, numericUpDown_PortMECG.Value.ToString());
            RegKey.Close();
        }

        /// <summary>
        /// The dialog is modal; Run becomes available only if the grid holds at least one row once
        /// it closes.
        /// </summary>
        private void button_RunSet_Click(object sender, EventArgs e)
        {
            SelectDB_Dlg dlg = new SelectDB_Dlg(this);
            dlg.ShowDialog();
            if (dataGridView_RunSet.RowCount > 0)
            {
                button_Run.Enabled = true;
            }
        }

        /// <summary>
        /// Renumbers every header from 1 after a deletion; e.g. removing row 2 of 4 relabels the
        /// last two rows as 2 and 3.
        /// </summary>
        private void dataGridView_RunSet_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            for (int Row = 0; Row < dataGridView_RunSet.RowCount; Row++)
            {
                dataGridView_RunSet.Rows[Row].HeaderCell.Value = (Row + 1).ToString();
            }
        }

        /// <summary>
        /// One button toggles: as Stop it only raises the abort flag and the worker ends at its
        /// next check; as Run it clears the flag, starts a new worker and starts the timer that
        /// later restores the caption.
        /// </summary>
        private void button_Run_Click(object sender, EventArgs e)
        {
            if (button_Run.Text == "Stop")
            {
                _analyzeAbort = true;
            }
            else
            {
                try
                {
                    _analyzeAbort = false;
                    _analyzeThread = new Thread(_analyzeProcedure);
                    _analyzeThread.Priority = ThreadPriority.Highest;
                    _analyzeThread.Start();
                }
                catch (Exception ex)
                {
                    string sCaption = "Fork Analyzing Thread Failed";
                    MessageBox.Show(ex.Message, sCaption);
                }

                if (checkCloseTimer == null)
                {
                    checkCloseTimer = new System.Windows.Forms.Timer();
                    checkCloseTimer.Interval = 500;
                    checkCloseTimer.Tick += new EventHandler(CheckCloseTimerTrigger);
                }
                checkCloseTimer.Start();

                button_Run.Text = "Stop";
            }
        }

        /// <summary>
        /// Runs on the UI thread every 500 ms; once the worker is no longer alive it stops itself
        /// and restores the Run caption, however the run ended.
        /// </summary>
        private void CheckCloseTimerTrigger(Object o, EventArgs e)
        {
            if (_analyzeThread.IsAlive)
            {
                return;
            }
            checkCloseTimer.Stop();
            button_Run.Text = "Run";
        }

        /// <summary>
        /// Runs on a worker thread, reading rows and writing the Time cell of the grid through
        /// Invoke on the UI thread, and uses the socket opened by Connect.
        /// </summary>
        private void _analyzeProcedure()
        {
            string sCmd;
            byte[] bBuf = new byte[64];
            int Receive;
            // The row count is read through Invoke on each pass, so rows removed during a run
            // shorten the loop.
            for (int idx = 0; idx < (int)Invoke(new Func<int>(() => dataGridView_RunSet.RowCount)); idx++)
            {
                string sDB = (string)Invoke(new Func<string>(() => dataGridView_RunSet.Rows[idx].Cells[COL_IDX_DATABASE].Value.ToString()));
                string sRD = (string)Invoke(new Func<string>(() => dataGridView_RunSet.Rows[idx].Cells[COL_IDX_RECORD_ID].Value.ToString()));
                
                // Both files of the record must be made available, or the whole run ends rather
                // than just this row.
                if (!DBFileBase.MakeHeaFileExist(sDB, sRD, false, null) || !DBFileBase.MakeDatFileExist(sDB, sRD, false, null))
                {
                    break;
                }

                // Each command is text ended by a carriage return and each reply must start with
                // OK; a send or receive error, a timeout, or any other reply ends the whole run.
                sCmd = "LoadLocal_Physionet " + DBFileBase.GetHeaFile(sDB, sRD) + '\r';
                try
                {
                    mSocket.Send(Encoding.Default.GetBytes(sCmd));
                    Receive = mSocket.Receive(bBuf);
                }
                catch (Exception ex)
                {
                    break;
                }
                if(Receive < 2 || bBuf[0] != 'O' || bBuf[1] != 'K')
                {
                    break;
                }

                // Sends the lead list II V5 before playback starts.
                sCmd = "AcceptLeads II V5\r";
                try
                {
                    mSocket.Send(Encoding.Default.GetBytes(sCmd));
                    Receive = mSocket.Receive(bBuf);
                }
                catch (Exception ex)
                {
                    break;
                }
                if(Receive < 2 || bBuf[0] != 'O' || bBuf[1] != 'K')
                {
                    break;
                }

                sCmd = "StartPlay\r";
                try
                {
                    mSocket.Send(Encoding.Default.GetBytes(sCmd));
                    Receive = mSocket.Receive(bBuf);
                }
                catch (Exception ex)
                {
                    break;
                }
                if (Receive < 2 || bBuf[0] != 'O' || bBuf[1] != 'K')
                {
                    break;
                }

                // With the plug-in loaded, the device is started after the player, and a false
                // return ends the run.
                if (s_DllModule != IntPtr.Zero)
                {
                    if (!s_fpStartPlay())
                    {
                        break;
                    }

                    if (sRunDir == null)
                    {
                        // The folder name follows the yyyy_MMdd_HHmm pattern, so two runs started
                        // in the same minute share a folder.
                        sRunDir = Path.Combine(DBFileBase.GetRunDir(), DateTime.Now.ToString("yyyy_MMdd_HHmm"));
                        try
                        {
                            Directory.CreateDirectory(sRunDir);
                        }
                        catch (Exception ex)
                        {
                            break;
                        }
                    }
                    // One file per record, named DB_Record.txt and overwritten if it exists.
                    string sFileName = Path.Combine(sRunDir, string.Format("{0}_{1}.txt", sDB, sRD));
                    try
                    {
                        sWriter = new StreamWriter(sFileName, false);
                    }
                    catch (Exception ex)
                    {
                        break;
                    }
                }

                // Polls every 500 ms until abort, an error, or a reply of 3 bytes or fewer; unlike
                // the setup steps, a failure here ends only this record and the loop moves on to
                // the next row.
                while (true)
                {
                    if (_analyzeAbort)
                    {
                        break;
                    }

                    Thread.Sleep(500);

                    sCmd = "QueryPlayTime\r";
                    try
                    {
                        mSocket.Send(Encoding.Default.GetBytes(sCmd));
                        Receive = mSocket.Receive(bBuf);
                    }
                    catch (Exception ex)
                    {
                        break;
                    }
                    if (Receive <= 3)
                    {
                        break;
                    }
                    // Drops the last byte of the reply and shows the rest in the Time cell; e.g. a
                    // 7-byte reply gives a 6-character time.
                    string sTime = System.Text.Encoding.UTF8.GetString(bBuf, 0, Receive - 1);
                    Invoke(new Action(() => dataGridView_RunSet.Rows[idx].Cells[COL_IDX_TIME].Value = sTime));

                    if (s_DllModule != IntPtr.Zero)
                    {
                        int Len = 0;
                        // Copies Len bytes from the returned pointer, splits them on newlines and
                        // writes only lines longer than 8 characters, so blank and short lines
                        // never reach the file.
                        IntPtr Dat = s_fpGetAnnotation(ref Len);
                        if (Len > 0)
                        {
                            byte[] bBuf1 = new byte[Len];
                            System.Runtime.InteropServices.Marshal.Copy(Dat, bBuf1, 0, Len);
                            string[] splitBuf = Regex.Split(System.Text.Encoding.UTF8.GetString(bBuf1), "\n");
                            for (int i = 0; i < splitBuf.Length; i++)
                            {
                                if (splitBuf[i].Length > 8)
                                {
                                    sWriter.WriteLine(splitBuf[i]);
                                }
                            }
                        }
                    }
                }

                // Closes the record's file whether its loop ended by abort, failure or end of
                // playback.
                if (s_DllModule != IntPtr.Zero && sWriter != null)
                {
                    sWriter.Close();
                    sWriter = null;
                }

                // Checked again here so Stop ends the whole run instead of moving on to the next
                // row.
                if (_analyzeAbort)
                {
                    break;
                }
            }

            // Cleared so the next Run creates a folder named from its own start time.
            if (s_DllModule != IntPtr.Zero)
            {
                sRunDir = null;
            }

            // Sent once after the row loop however it ended; the reply and any error are ignored.
            sCmd = "StopPlay\r";
            try
            {
                mSocket.Send(Encoding.Default.GetBytes(sCmd));
                Receive = mSocket.Receive(bBuf);
            }
            catch (Exception ex)
            {
            }
        }

        private void button_BrowseDll_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            // Follows the EXE browse: a chosen file enables Load and is saved at once.
            openFileDlg.FileName = "*.dll";
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                textBox_DllPath.Text = openFileDlg.FileName;
                button_loadDLL.Enabled = true;
                RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(c_sKeyName);
                RegKey.SetValue(c_sDLL_Path, openFileDlg.FileName);
                RegKey.Close();
            }
        }

        private void button_loadDLL_Click(object sender, EventArgs e)
        {
            // All three exports must be found; if any is missing, the library is released and the
            // handle reset, so the worker acts as if no plug-in were loaded. Only a complete load
            // enables Connect DUT.
            s_DllModule = LoadLibrary(textBox_DllPath.Text);
            if (s_DllModule == IntPtr.Zero)
            {
                MessageBox.Show(textBox_DllPath.Text, "Load PlugIn DLL Failed");
                return;
            }

            IntPtr fpAPI;

            fpAPI = GetProcAddress(s_DllModule, "ConnectDUT");
            if (fpAPI == IntPtr.Zero)
            {
                MessageBox.Show("Can't find \"bool ConnectDUT(int Port);\" API in DLL", "Load PlugIn DLL Failed");
                FreeLibrary(s_DllModule);
                s_DllModule = IntPtr.Zero;
                return;
            }
            s_fpConnect = (ConnectDUTDelegate)Marshal.GetDelegateForFunctionPointer(
                        fpAPI, typeof(ConnectDUTDelegate));

            fpAPI = GetProcAddress(s_DllModule, "StartPlay");
            if (fpAPI == IntPtr.Zero)
            {
                MessageBox.Show("Can't find \"bool StartPlay();\" API in DLL", "Load PlugIn DLL Failed");
                FreeLibrary(s_DllModule);
                s_DllModule = IntPtr.Zero;
                return;
            }
            s_fpStartPlay = (StartPlayDelegate)Marshal.GetDelegateForFunctionPointer(
                        fpAPI, typeof(StartPlayDelegate));

            fpAPI = GetProcAddress(s_DllModule, "GetAnnotation");
            if (fpAPI == IntPtr.Zero)
            {
                MessageBox.Show("Can't find \"char* GetAnnotation(int* Len);\" API in DLL", "Load PlugIn DLL Failed");
                FreeLibrary(s_DllModule);
                s_DllModule = IntPtr.Zero;
                return;
            }
            s_fpGetAnnotation = (GetAnnotationDelegate)Marshal.GetDelegateForFunctionPointer(
                        fpAPI, typeof(GetAnnotationDelegate));

            button_ConnectDUT.Enabled = true;
        }

        private void button_ConnectDUT_Click(object sender, EventArgs e)
        {
            // Reachable only after a complete load; a false return from the plug-in shows the port
            // number that was tried.
            int Port = (int)numericUpDown_PortDUT.Value;
            if (!s_fpConnect(Port))
            {
                MessageBox.Show("Port number: " + Port.ToString(), "Connect DUT Failed");
                return;
            }
        }

        private void numericUpDown_PortDUT_ValueChanged(object sender, EventArgs e)
        {
            // Saves the COM port on every change as a string, which the constructor parses back.
            RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(c_sKeyName);
            RegKey.SetValue(c_sCOM_Port, numericUpDown_PortDUT.Value.ToString());
            RegKey.Close();
        }
    }
}
