/*
 * Handles license-server authentication. A login dialog collects the account and password and
 * sends the server request on a worker thread. On success it stores credentials in the current
 * user's registry key and publishes the account, password and license state through static
 * members. Static Checkout is what other code calls before it uses a licensed feature: it reloads
 * saved credentials when none are in memory, posts a login request, and has _solveDayFeature parse
 * the expiry and feature list into the shared _Day and _Feature fields, falling back to the dialog
 * when the server reports an error. GetInfo reuses Checkout in a silent mode, and StringEncrypt
 * provides the DES round trip that stores the saved password as Base64.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using LordeLio;

namespace MivoZa
{
	/// <summary>
	/// A modal dialog whose instances live only while shown, while its static members keep license
	/// state for the whole process.
	/// </summary>
	public class ServerLoginForm : Form
    {
        // user settings folders
        const string c_sKeyName = @"Software\Mivoza\DB_Analyzer\LicenseServer";
        /// <summary>
        /// Registry value names read by the constructor and Checkout and written by onLoginClick
        /// and PostLoginSuccess; all of them must use the same names for saved values to
        /// round-trip.
        /// </summary>
        const string c_sAccount = "Account";
        const string c_sPassword = "Password";
        const string c_sSavePassword = "SavePassword";

        /// <summary>
        /// Prefills the controls from the registry; a missing key or value leaves the control at
        /// its designer default, and an empty stored password is skipped rather than passed to
        /// Decrypt.
        /// </summary>
        public ServerLoginForm()
        {
            this.InitializeComponent();
            // show user account
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(c_sKeyName);
            if (rk != null)
            {
                object val;
                if ((val = rk.GetValue(c_sAccount)) != null)
                {
                    this.textAccount.Text = val.ToString();
                }
                if (((val = rk.GetValue(c_sPassword)) != null) && 
                    (val.ToString().Length > 0))
                {
                    this.textPassword.Text = StringEncrypt.Decrypt(val.ToString());
                }
                if ((val = rk.GetValue(c_sSavePassword)) != null)
                {
                    // A stored value that Boolean.Parse rejects is ignored, leaving the checkbox
                    // as the designer set it.
                    try
                    {
                        this.checkSavePassword.Checked = Boolean.Parse(val.ToString());
                    }
                    catch (Exception)
                    { }
                }
            }
        }


        /// <summary>
        /// Clears the in-memory account and removes all three cached values; CreateSubKey makes
        /// sure the key exists, and the false argument stops DeleteValue from throwing for a value
        /// that is absent. The in-memory Password is left as it is.
        /// </summary>
        public static void ResetAccount()
        {
            account = "";
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(c_sKeyName))
            {
                // Values never saved (no login yet) are skipped.
                rk.DeleteValue(c_sAccount, false);
                rk.DeleteValue(c_sPassword, false);
                rk.DeleteValue(c_sSavePassword, false);
            }
        }
        public static string Account
        {
            get { return account; }
            set { account = value; }
        }
        public static string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Set only by LoginThread from the server's maxInstance token.
        /// </summary>
        public static Int32 MaxInstance
        {
            get { return maxInstance; }
            private set { maxInstance = value; }
        }
        public static DateTime ExpiredDate
        {
            get { return expiredDate; }
            private set { expiredDate = value; }
        }

        /// <summary>
        /// show user login form and get license response
        /// </summary>
        public static bool Login()
        {
            string data = string.Format(
                "product={0}&account={1}&password={2}&computerName={3}&os={4}",
                productName,
                Account,
                MD5Checksum(Password),
                MachineName,
                OSVersion);
            string resp;
            try
            {
                resp = Server.SendPostRequest(Server.APIUserLogin, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: connect server failed - " + ex.Message,
                    "Server",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            return !Server.ShowErrorMessage(resp);
        }

        /// <summary>
        /// Sends the same fields without the password; failures are only reported to the user, and
        /// no local state is cleared.
        /// </summary>
        public static void Logout()
        {
            string data = string.Format(
                "product={0}&account={1}&computerName={2}&os={3}",
                productName,
                Account,
                MachineName,
                OSVersion);
            string resp;
            try
            {
                resp = Server.SendPostRequest(Server.APIUserLogout, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: connect server failed - " + ex.Message,
                    "Server",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            Server.ShowErrorMessage(resp);
        }

        /// <summary>
        /// Rebuilds _Feature as a bitmask of the recognised feature names, ignoring unknown names,
        /// then derives whole days left from expiredDate, a millisecond Unix timestamp compared
        /// against UTC now. Returns false when no day remains and, unless fromAbout is set, shows
        /// the expiry message first.
        /// </summary>
        private static bool _solveDayFeature(string resp, bool fromAbout = false)
        {
            // expired day & feature list
            // resp: { expiredDate:1234567890, feature:[xxx,..] }
            var dict = new ServerResponse(resp);
            // The reset keeps flags from an earlier checkout from surviving into this one.
            _Feature = 0;
            foreach (string f in dict.GetTokenStringArray("feature"))
            {
                if (f == "basic") _Feature |= (int)LanviRio.license.features.LICENSE_BASIC;
                else if (f == "optional") _Feature |= (int)LanviRio.license.features.LICENSE_OPTION;
                else if (f == "otherDb") _Feature |= (int)LanviRio.license.features.LICENSE_OWN_DB;
            }
            TimeSpan days = (new DateTime(1970, 1, 1, 0, 0, 0, 0)
                            .AddMilliseconds(dict.GetTokenUInt64("expiredDate")) - DateTime.UtcNow);
            // Example: 2 days 13 hours left gives Days 2 and Hours 13, so _Day becomes 3; 2 days 5
            // hours stays 2; 0 days 11 hours gives 0 and counts as expired; a past date gives a
            // negative Days value that is not rounded.
            if ((_Day = days.Days) >= 0 && days.Hours >= 12) ++_Day;    // round up
            if (_Day <= 0)
            {
                if (!fromAbout)
                {
                    string message = CONTACT_STR + Account;
                    string caption = "License Expired";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check out license from server
        /// </summary>
        public static bool Checkout(LanviRio.license.features request, bool fromAbout = false)
        {
            if ((int)request == 0)  // no special request
            {
                return true;    // bypass server
            }
            // prepare for no login
            if((Account == null) || (Password == null))
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(c_sKeyName);
                if (rk != null)
                {
                    object val;
                    if ((val = rk.GetValue(c_sAccount)) != null)
                    {
                        Account = val.ToString();
                    }
                    if (((val = rk.GetValue(c_sPassword)) != null) &&
                        (val.ToString().Length > 0))
                    {
                        Password = StringEncrypt.Decrypt(val.ToString());
                    }
                }
            }
            // The previous cursor is restored on both the failure path and the success path.
            Cursor currCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // request data
            string data = string.Format(
                "product={0}&account={1}&password={2}&computerName={3}&os={4}",
                productName,
                Account,
                Password,
                MachineName,
                OSVersion);
            string resp;
            try
            {
                resp = Server.SendPostRequest(Server.APIUserLogin, data);
            }
            catch (Exception ex)
            {
                Cursor.Current = currCursor;
                if (!fromAbout)
                {
                    MessageBox.Show(ex.Message,
                        "Connect License Server Failed",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                return false;
            }
            Cursor.Current = currCursor;
            if (Server.ShowErrorMessage(resp, fromAbout)) // authentication pop-up error
            {
                if (fromAbout) return false;    // show only first time
                // show ServerLoginForm
                ServerLoginForm dialog = new ServerLoginForm();
                dialog.ShowDialog();
                if (dialog.DialogResult != DialogResult.OK)
                {
                    return false;
                }
            }
            else if (!_solveDayFeature(resp, fromAbout)) return fromAbout;

            if (!fromAbout)
            {
                // A negative _Feature is treated as the license being held by another host.
                if (_Feature < 0)   // occupied into lock
                {
                    MessageBox.Show("Another HostID has occupied the license.\nPlease wait 10 minutes to try again.",
                                    "License Occupied");
                    return false;
                }
                else if ((_Feature & (int)request) == 0)
                {
                    string prefix = "";
                    if (request == LanviRio.license.features.LICENSE_BASIC) prefix = "Trial license only for QRS and VEB analyze!\n";
                    else if (request == LanviRio.license.features.LICENSE_OPTION) prefix = "OPTIONAL feature not included!\n";
                    else if (request == LanviRio.license.features.LICENSE_OWN_DB) prefix = "Other DB feature not included!\n";
                    MessageBox.Show(prefix + CONTACT_STR + Account, "Missing License Feature");
                    return false;
                }
                else if ((_Day < 7) &&                          // soon expire
                         !LanviRio.CmdCenter.IsReplay() &&    // replay case will quit while message
                         !_hasShowSoonExpired)
                {
                    _hasShowSoonExpired = true;
                    string message = "License will be expired in " + _Day + " days!\n" + CONTACT_STR + Account;
                    string caption = "License Expire Soon";
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return true;
        }

        /// <summary>
        /// no login, just get read-only info. use for "About"
        /// </summary>
        public static bool GetInfo(ref string sFeature, ref int nExpireDay)
        {
            if (Checkout(LanviRio.license.features.LICENSE_BASIC, true))
            {
                if (_Feature == 0) sFeature = "Trial License";
                else if (0 != (_Feature & (int)LanviRio.license.features.LICENSE_OWN_DB)) sFeature = "Enterprise (Optional Set + Other DB)";
                else if (0 != (_Feature & (int)LanviRio.license.features.LICENSE_OPTION)) sFeature = "Profession (Optional Set)";
                else sFeature = "Basic";

                nExpireDay = _Day;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns the mask from the last parse, which is 0 before any checkout.
        /// </summary>
        public static int GetLicense()
        {
            return _Feature;
        }

        // calculate MD5 for transmit to server
        private static string MD5Checksum(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] checksum = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                var hash = System.Convert.ToBase64String(checksum.ToArray());
                return hash;
            }
        }

        /// <summary>
        /// thread to process login authentication
        /// </summary>
        private void LoginThread()
        {
            EnableWaiting(true);
            // request data
            string data = string.Format(
                "product={0}&account={1}&password={2}&computerName={3}&os={4}",
                productName,
                AccountText(),
                MD5Checksum(PasswordText()),
                MachineName,
                OSVersion);
            string resp;
            try
            {
                resp = Server.SendPostRequest(Server.APIUserLogin, data);
            }
            catch (Exception ex)
            {
                // The form is re-enabled before the message box, so the user can retry after
                // dismissing it.
                EnableWaiting(false);
                MessageBox.Show("Error: connect server failed - " + ex.Message, 
                    "Server",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            EnableWaiting(false);
            if (Server.ShowErrorMessage(resp))
            {
                // reset saved password
                Multichannel_ECG.MivoZa.ServerSettings.Default.ServerLoginPassword = "";
                Multichannel_ECG.MivoZa.ServerSettings.Default.ServerLoginSavePassword = false;
                Multichannel_ECG.MivoZa.ServerSettings.Default.Save();
                return;
            }
            ServerResponse dict = new ServerResponse(resp);
            ServerLoginForm.MaxInstance = dict.GetTokenInt("maxInstance");
            // An expired license ends the attempt here, with the dialog still open and the
            // registry unchanged apart from the account.
            if (!_solveDayFeature(resp)) return;
            // return result
            PostLoginSuccess();
        }
        private delegate void EnableWaitCursorCallback(bool enable);

        /// <summary>
        /// make Login form can be this thread wait cursor and disabled
        /// </summary>
        private void EnableWaiting(bool enable)
        {
            if (this.InvokeRequired)
            {
                EnableWaitCursorCallback d = new EnableWaitCursorCallback(EnableWaiting);
                this.Invoke(d, new object[] { enable });
            }
            else
            {
                this.UseWaitCursor = enable;
                this.Cursor = enable ? Cursors.WaitCursor : Cursors.Default;
                foreach (var c in this.Controls)
                {
                    (c as Control).Enabled = !enable;
                }
            }
        }

        private delegate void PostLoginSuccessCallback();

        /// <summary>
        /// login successfully and thread wake up form to finish
        /// </summary>
        private void PostLoginSuccess()
        {
            if (this.InvokeRequired)
            {
                PostLoginSuccessCallback d = new PostLoginSuccessCallback(PostLoginSuccess);
                this.Invoke(d);
            }
            else
            {
                // login success, cache to local machine
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(c_sKeyName))
                {
                    if (this.checkSavePassword.Checked)
                    {
                        rk.SetValue(c_sPassword, StringEncrypt.Encrypt(textPassword.Text));
                    }
                    else
                    {
                        // An empty string keeps the value present; the constructor and Checkout
                        // both skip an empty stored password.
                        rk.SetValue(c_sPassword, "");
                    }
                    rk.SetValue(c_sSavePassword, this.checkSavePassword.Checked.ToString());
                }
                ServerLoginForm.Account = this.textAccount.Text;
                ServerLoginForm.Password = this.textPassword.Text;
                // leave form
                this.DialogResult = DialogResult.OK;
                this.Close();
                LanviRio.Program.mainform.UpdateLogin();
            }
        }

        private delegate string GetCtrlTextCallback();
        /// <summary>
        /// Reads the text box on the UI thread through a synchronous Invoke and hands the value
        /// back to the worker thread; PasswordText mirrors it.
        /// </summary>
        private string AccountText()
        {
            if (this.InvokeRequired)
            {
                GetCtrlTextCallback d = new GetCtrlTextCallback(AccountText);
                return (string)this.Invoke(d);
            }
            return this.textAccount.Text;
        }
        private string PasswordText()
        {
            if (this.InvokeRequired)
            {
                GetCtrlTextCallback d = new GetCtrlTextCallback(PasswordText);
                return (string)this.Invoke(d);
            }
            return this.textPassword.Text;
        }


        private static string productName = "RDCA";
        /// <summary>
        /// machineName and osVersion are filled lazily by their properties; account and password
        /// back the public static properties.
        /// </summary>
        private static string machineName, osVersion, account, password;
        private static Int32 maxInstance = 0;
        private static DateTime expiredDate;
        private const string CONTACT_STR = "Please Contact support@vendor.example with Account:\n";
        /// <summary>
        /// _Day holds the rounded days left from _solveDayFeature and _Feature holds the licensed
        /// bitmask; Checkout, GetInfo and GetLicense all share them.
        /// </summary>
        public static int _Day, _Feature;
        private static bool _hasShowSoonExpired = false;

        #region properties

        /// <summary>
        /// Cached on first read; an empty value is read again next time.
        /// </summary>
        private static string MachineName
        {
            get
            {
                if (string.IsNullOrEmpty(machineName))
                {
                    machineName = Environment.MachineName;
                }
                return machineName;
            }
        }
        private static string OSVersion
        {
            get
            {
                if (string.IsNullOrEmpty(osVersion))
                {
                    osVersion = Environment.OSVersion.VersionString;
                }
                return osVersion;
            }
        }

        #endregion properties

        #region events
        
        private void onFormLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the account before the attempt, so it is remembered even if login fails, then runs
        /// the request on a new thread so the UI thread is not blocked.
        /// </summary>
        private void onLoginClick(object sender, EventArgs e)
        {
            // cache user account
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(c_sKeyName))
            {
                rk.SetValue(c_sAccount, textAccount.Text);
            }
            // send server login request in a new thread
            new Thread(LoginThread).Start();
        }
        #endregion events

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerLoginForm));
            this.labelAccount = new Label();
            this.textAccount = new TextBox();
            this.labelPassword = new Label();
            this.textPassword = new TextBox();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.checkSavePassword = new CheckBox();
            this.SuspendLayout();
            // 
            // labelAccount
            // 
            this.labelAccount.Location = new Point(48, 20);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new Size(113, 25);
            this.labelAccount.TabIndex = 0;
            this.labelAccount.Text = "Email address:";
            this.labelAccount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textAccount
            // 
            this.textAccount.Location = new Point(167, 21);
            this.textAccount.Name = "textAccount";
            this.textAccount.Size = new Size(182, 25);
            this.textAccount.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new Point(48, 61);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(113, 25);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "Password:";
            this.labelPassword.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textPassword
            // 
            this.textPassword.Location = new Point(167, 61);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new Size(182, 25);
            this.textPassword.TabIndex = 2;
            // 
            // btnLogin
            // 
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Location = new Point(155 - 16, 132);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 27);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.onLoginClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(255 - 16, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // checkSavePassword
            // 
            this.checkSavePassword.AutoSize = true;
            this.checkSavePassword.Location = new Point(167, 94);
            this.checkSavePassword.Name = "checkSavePassword";
            this.checkSavePassword.Size = new Size(115, 21);
            this.checkSavePassword.TabIndex = 3;
            this.checkSavePassword.Text = "Save password";
            this.checkSavePassword.UseVisualStyleBackColor = true;
            // 
            // ServerLoginForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(450 - 12, 168);
            this.Controls.Add(this.checkSavePassword);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textAccount);
            this.Controls.Add(this.labelAccount);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "ServerLoginForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Authentication";
            this.Load += new EventHandler(this.onFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private Label labelAccount;
        private TextBox textAccount;
        private Label labelPassword;
        private TextBox textPassword;
        private Button btnLogin;
        private Button btnCancel;
        private CheckBox checkSavePassword;
        #endregion
    }
	
    /// <summary>
    /// A DES round trip between a string and Base64 text, keyed by the two public static ASCII
    /// strings. Encrypt and Decrypt must see the same cryptoKey and cryptoIV, so changing either
    /// makes previously stored values undecryptable. DES requires each value to encode to exactly 8
    /// bytes, or setting Key or IV throws.
    /// </summary>
    public class StringEncrypt
    {
        public static string cryptoKey = "CHANGEME";
        public static string cryptoIV  = "CHANGEIV";
        
        /// <summary> 
        /// string value to encrypted value
        /// </summary>
        public static String Encrypt(String plain)
        {
            var des = new DESCryptoServiceProvider();
            byte[] byKey = ASCIIEncoding.ASCII.GetBytes(cryptoKey);
            byte[] byIV  = ASCIIEncoding.ASCII.GetBytes(cryptoIV);
            byte[] byValue = ASCIIEncoding.UTF8.GetBytes(plain);

            des.Key = byKey;
            des.IV = byIV;
            string encrypted = "";
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(byValue, 0, byValue.Length);
                    cs.FlushFinalBlock();
                    // The stream is read after FlushFinalBlock, so the final padded block is
                    // included.
                    encrypted = Convert.ToBase64String(ms.ToArray());
                }
            }
            return encrypted;
        }

        /// <summary> 
        /// string value from encrypted value 
        /// </summary>
        public static String Decrypt(String encrypted)
        {
            var des = new DESCryptoServiceProvider();
            byte[] byKey = ASCIIEncoding.ASCII.GetBytes(cryptoKey);
            byte[] byIV  = ASCIIEncoding.ASCII.GetBytes(cryptoIV);

            des.Key = byKey;
            des.IV = byIV;

            byte[] byValue = Convert.FromBase64String(encrypted);
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(byValue, 0, byValue.Length);
                    cs.FlushFinalBlock();
                    return ASCIIEncoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

    }
}
