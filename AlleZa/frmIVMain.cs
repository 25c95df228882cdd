/*
 * Runs the hidden main window of a password-protected encrypted drive. At load it reads settings
 * from an encrypted configuration, loads or creates a license, installs a global keyboard hook
 * and, when needed, walks the user through combination and vault-file setup. MyKeyDown and MyKeyUp
 * track modifier and hotkey state in the shared _Combination object, and a full match hides or
 * shows the window or dismounts a mounted drive. The Open Vault button mounts the storage file
 * under the chosen drive letter, or dismounts it when already mounted. The hook is stopped around
 * modal dialogs and storage work, and the settings are written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using gma.System.Windows;
using SolFSDrv;
using IVRuntime;

namespace AlleZa
{
    internal partial class frmIVMain : Form
    {
        #region HIDE/SHOW

        /// <summary>
        /// Command values for the Win32 ShowWindow calls made through Program; Hide_Interface
        /// passes SW_HIDE, and Show_Interface passes SW_SHOW followed by SW_NORMAL.
        /// </summary>
        internal const int SW_HIDE = 0;
        internal const int SW_NORMAL = 1;
        internal const int SW_SHOW = 5;
        internal const int SW_MINIMIZE = 6;

        #endregion

        #region GLOBAL VARIABLES

        /// <summary>
        /// Global keyboard hook that feeds MyKeyDown and MyKeyUp. It is created once in
        /// InitKeyHook, paused and resumed through Stop_KeyHook and Start_KeyHook, and set to null
        /// on shutdown or close.
        /// </summary>
        private UserActivityHook actHook;
        /// <summary>
        /// Holds both the configured combination and the live up/down state of each modifier and
        /// the hotkey. It is read by the hook handlers, handed to the setup and configuration
        /// dialogs, and saved by Save_Program_Defaults.
        /// </summary>
        private CustomUserHotkey _Combination = new CustomUserHotkey();

        /// <summary>
        /// Encrypted drive wrapper. Start_Storage opens and mounts it, Stop_Storage dismounts and
        /// closes it, and its Mounted flag decides what the hotkey and the Open Vault button do.
        /// </summary>
        protected IVDrive IVD;
        private IVLicense LIC;

        /// <summary>
        /// Encrypted settings store. Its dsOptions DataSet holds the "Defaults" and "Combinations"
        /// tables, which are read at load and written back on close.
        /// </summary>
        private EncryptedConfig cfg = new EncryptedConfig();

        private string _storageFileName = "";
        private string _driveLetter = "";
        private string _configFile = "";

        /// <summary>
        /// True while the window is hidden. Together with IVD.Mounted it selects which of the three
        /// hotkey actions runs in MyKeyDown.
        /// </summary>
        private bool formHidden = false;
        /// <summary>
        /// Receives the return values of Start_KeyHook (true) and Stop_KeyHook (false on success,
        /// true on failure), so it reflects whether the hook is believed to be active.
        /// </summary>
        private bool keyHookRunning = false;

        /// <summary>
        /// Read from and saved to the "CleanShutdown" row of the Defaults table, which starts as
        /// "true" when that table is first created.
        /// </summary>
        private bool CleanStorageShutdown = true;

        #endregion

        #region CLASS

        /// <summary>
        /// The license and drive objects are created before InitializeComponent. Hide_Interface
        /// then hides the window straight away, sets formHidden and clears the password box, so the
        /// form starts out hidden.
        /// </summary>
        public frmIVMain()
        {  
            LIC = new IVLicense();
            IVD = new IVDrive();

            InitializeComponent();
            Hide_Interface();  
        }

        /// <summary>
        /// Closes the drive if it is still held when the form is finalized.
        /// </summary>
        ~frmIVMain()
        {
            if (IVD != null)
            {
                IVD.Close();
            }
            IVD = null;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Replaced wholesale by the setup and configuration dialogs when they return OK, and
        /// overwritten field by field from the config at load.
        /// </summary>
        public CustomUserHotkey Combination
        {
            set
            {
                _Combination = value;
            }
            get
            {
                return _Combination;
            }
        }

        /// <summary>
        /// Overwritten at load from the "FileName" default when the Defaults table exists, and
        /// cleared at load when the named file does not exist.
        /// </summary>
        public string StorageFileName
        {
            get { return _storageFileName; }
            set { _storageFileName = value; }
        }

        /// <summary>
        /// A value such as "F:". It is compared with drive roots by appending a backslash, and it
        /// is filled or cleared by VerifyDriveLetter.
        /// </summary>
        public string DriveLetter
        {
            get { return _driveLetter; }
            set { _driveLetter = value; }
        }

        /// <summary>
        /// Passed to cfg.Initialize at load, so it has to be assigned before the form loads for it
        /// to have any effect.
        /// </summary>
        public string ConfigFile
        {
            get { return _configFile; }
            set { _configFile = value; }
        }

        #endregion

        #region MAIN PROGRAM FUNCTIONS

        /// <summary>
        /// Load order matters. The storage registration key is set first, then the settings load
        /// (which supplies the file name, drive letter and combination), then the license, and only
        /// then is the hook installed. Each setup dialog runs with the hook paused. Any exception
        /// here is logged and shuts the program down.
        /// </summary>
        private void frmIVMain_Load(object sender, EventArgs e)
        {
            try
            {
                SetRegistrationKey();
                Get_Program_Defaults();
                Load_License_Data();

                InitKeyHook();

                // With no configured combination the window could not be brought back once hidden,
                // so the hook is paused and the setup dialog is shown.
                if (_Combination.Configured != true)
                {
                    keyHookRunning = Stop_KeyHook();

                    MessageBox.Show("A Combination is required for AlleZa to run properly. \r\nPlease configure your Combination.", "AlleZa",
                        MessageBoxButtons.OK);

                    formHidden = false;
                    DialogResult dr = DialogResult.None;

                    IVCombinationSetup dlg = new IVCombinationSetup();
                    dlg.Combination = _Combination;
                    dlg.ConfigFile = _configFile;

                    dr = dlg.ShowDialog();

                    // The dialog's combination is taken only on OK with a configured result, and
                    // the hook is restarted only in that case. Otherwise it stays stopped.
                    if (dr == DialogResult.OK && dlg.Combination.Configured != false)  // Combination Was Configured. 
                    {
                        _Combination = dlg.Combination;
                        keyHookRunning = Start_KeyHook();
                    }

                    dlg.Dispose();
                    dlg = null;
                }

                // Reached when the saved file is missing or the path is empty. The name is
                // cleared, and the user picks an existing vault or creates one, identified by the
                // dialog's ReturnValue string.
                if (File.Exists(_storageFileName) != true || _storageFileName == "") // No Storage File. Prompt for new or existing container. 
                {
                    keyHookRunning = Stop_KeyHook();

                    _storageFileName = "";

                    formHidden = false;
                    DialogResult dr;
                    string strReturn;

                    IVPromptForStorageCreation dlg = new IVPromptForStorageCreation();

                    dr = dlg.ShowDialog();
                    strReturn = dlg.ReturnValue;

                    dlg.Dispose();
                    dlg = null;

                    // The hook is restarted only on OK with one of the two known return values.
                    // Cancelling leaves it stopped.
                    if (dr == DialogResult.OK)
                    {
                        if (strReturn == "ExistingVault")
                        {
                            OpenExistingVaultDialog();
                            keyHookRunning = Start_KeyHook();
                        }
                        else if (strReturn == "NewVault")
                        {
                            CreateNewVaultDialog();
                            keyHookRunning = Start_KeyHook();
                        }
                    }
                }

                // Runs even when no vault was chosen. It picks a free drive letter when none is
                // saved, or opens configuration when the saved one is taken.
                VerifyDriveLetter();
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog(ex.ToString());
                Shutdown_AlleZa();
            }
        }

        /// <summary>
        /// Must run before any storage object is used, which is why Load calls it first. A failure
        /// is logged and ends the program.
        /// </summary>
        private void SetRegistrationKey()
        {
            try
            {
                string regKey;
                regKey = "YOUR_SOLFS_REGISTRATION_KEY";
                SolFSStorage.SetRegistrationKey(regKey);
                regKey = null;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                Shutdown_AlleZa();
            }
        }

        /// <summary>
        /// Fills the fields from the Defaults and Combinations tables, creating either table with
        /// default rows and storing the config when it is absent. If a row is missing or a value
        /// fails to convert, the catch removes that table and calls this method again, so the
        /// second pass takes the create branch. For example, a CleanShutdown value of "maybe" makes
        /// Convert.ToBoolean throw, and the table is rebuilt with "", "" and "true".
        /// </summary>
        private void Get_Program_Defaults()
        {
            cfg.Initialize(_configFile);

            /* Get Environment Variables */
            if (cfg.dsOptions.Tables.Contains("Defaults") == true)
            {
                try
                {
                    // Select returns an array, and indexing [0] throws when the row is missing,
                    // which sends control to the reset branch.
                    DataRow drRow = cfg.dsOptions.Tables["Defaults"].Select("Default = 'FileName'")[0];
                    _storageFileName = drRow["Value"].ToString();

                    drRow = cfg.dsOptions.Tables["Defaults"].Select("Default = 'DriveLetter'")[0];
                    _driveLetter = drRow["Value"].ToString();

                    drRow = cfg.dsOptions.Tables["Defaults"].Select("Default = 'CleanShutdown'")[0];
                    CleanStorageShutdown = Convert.ToBoolean(drRow["Value"].ToString());
                }
                catch
                {
                    MessageBox.Show("Invalid Program Options in Configuration file. Resetting to defaults.");
                    // The return keeps this pass from handling Combinations as well, because the
                    // recursive call already did.
                    cfg.dsOptions.Tables.Remove("Defaults");
                    Get_Program_Defaults();
                    return;
                }
            }
            else
            {
                // A fresh table leaves _storageFileName and _driveLetter as they were rather than
                // blanking them. Only the stored rows hold empty values.
                DataTable tb = new DataTable("Defaults");

                tb.Columns.Add("Default", Type.GetType("System.String"));
                tb.Columns.Add("Value", Type.GetType("System.String"));

                cfg.dsOptions.Tables.Add(tb);

                DataRow row = tb.NewRow();
                row["Default"] = "FileName";
                row["Value"] = "";
                tb.Rows.Add(row);

                row = tb.NewRow();
                row["Default"] = "DriveLetter";
                row["Value"] = "";
                tb.Rows.Add(row);

                row = tb.NewRow();
                row["Default"] = "CleanShutdown";
                row["Value"] = "true";
                tb.Rows.Add(row);

                cfg.Store();
            }

            /* Get HotKey Defaults */
            if (cfg.dsOptions.Tables.Contains("Combinations") == true)
            {
                try
                {
                    // Boolean columns are converted through ToString, so stored values must read
                    // as "True" or "False" in any letter case.
                    DataRow drRow = cfg.dsOptions.Tables["Combinations"].Select("KeyName = 'Combination'")[0];

                    _Combination.UsesCtrlKey = Convert.ToBoolean(drRow["UsesControlKey"].ToString());
                    _Combination.UsesAltKey = Convert.ToBoolean(drRow["UsesAltKey"].ToString());
                    _Combination.UsesShiftKey = Convert.ToBoolean(drRow["UsesShiftKey"].ToString());
                    _Combination.UsesWinKey = Convert.ToBoolean(drRow["UsesWinKey"].ToString());
                    // Stored as the integer value of Keys; the default is Keys.None.
                    _Combination.HotKey = (Keys)Convert.ToInt32(drRow["HotKey"]);
                    _Combination.Enabled = Convert.ToBoolean(drRow["Enabled"].ToString());
                }
                catch
                {
                    MessageBox.Show("Invalid HotKey settings in Configuration file. Resetting to defaults.");
                    cfg.dsOptions.Tables.Remove("Combinations");
                    // The recursive call re-reads Defaults, which is now valid, and then recreates
                    // Combinations with all flags false and the hotkey set to Keys.None.
                    Get_Program_Defaults();
                }
            }
            else
            {
                // Unlike the string-only Defaults table, these columns are typed, so the values
                // are stored as real booleans and an integer.
                DataTable tb = new DataTable("Combinations");

                tb.Columns.Add("KeyName", Type.GetType("System.String"));
                tb.Columns.Add("UsesControlKey", Type.GetType("System.Boolean"));
                tb.Columns.Add("UsesAltKey", Type.GetType("System.Boolean"));
                tb.Columns.Add("UsesShiftKey", Type.GetType("System.Boolean"));
                tb.Columns.Add("UsesWinKey", Type.GetType("System.Boolean"));
                tb.Columns.Add("HotKey", Type.GetType("System.Int32"));
                tb.Columns.Add("Enabled", Type.GetType("System.Boolean"));

                DataRow row = tb.NewRow();
                row["KeyName"] = "Combination";
                row["UsesControlKey"] = false;
                row["UsesAltKey"] = false;
                row["UsesShiftKey"] = false;
                row["UsesWinKey"] = false;
                row["HotKey"] = (int)Keys.None;
                row["Enabled"] = false;
                tb.Rows.Add(row);

                cfg.dsOptions.Tables.Add(tb);
                cfg.Store();
            }
        }

        /// <summary>
        /// Writes the current fields into the existing rows, with each row selected by its key, and
        /// then stores the config. The rows must already exist, which Get_Program_Defaults ensures
        /// at load. A missing table or row throws, and that is logged and ends the program.
        /// </summary>
        private void Save_Program_Defaults()
        {
            try
            {
                DataTable dtDefaults = cfg.dsOptions.Tables["Defaults"];

                DataRow drRow = dtDefaults.Select("Default = 'FileName'")[0];
                drRow.BeginEdit();

                drRow["Value"] = _storageFileName;

                drRow.EndEdit();
                drRow.AcceptChanges();

                drRow = dtDefaults.Select("Default = 'DriveLetter'")[0];
                drRow.BeginEdit();

                drRow["Value"] = _driveLetter;

                drRow.EndEdit();
                drRow.AcceptChanges();

                dtDefaults.AcceptChanges();

                drRow = dtDefaults.Select("Default = 'CleanShutdown'")[0];
                drRow.BeginEdit();

                drRow["Value"] = CleanStorageShutdown.ToString();

                drRow.EndEdit();
                drRow.AcceptChanges();

                dtDefaults.AcceptChanges();

                /* Store Hot Keys */
                DataTable dtHotKeys = cfg.dsOptions.Tables["Combinations"];

                drRow = dtHotKeys.Select("KeyName = 'Combination'")[0];
                drRow.BeginEdit();

                drRow["UsesControlKey"] = _Combination.UsesCtrlKey;
                drRow["UsesAltKey"] = _Combination.UsesAltKey;
                drRow["UsesShiftKey"] = _Combination.UsesShiftKey;
                drRow["UsesWinKey"] = _Combination.UsesWinKey;
                drRow["HotKey"] = (int)_Combination.HotKey;
                // The stored Enabled flag comes from Configured, not from the Enabled property
                // read at load.
                drRow["Enabled"] = _Combination.Configured;

                drRow.EndEdit();
                drRow.AcceptChanges();

                cfg.Store();

                dtHotKeys.Dispose();
                drRow = null;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                Shutdown_AlleZa();
            }
        }

        /// <summary>
        /// Loads the license file from the program folder, creating a demo license when none
        /// exists. If loading or creation fails, it logs the failure, shuts down and exits.
        /// </summary>
        private void Load_License_Data()
        {
            try
            {
                if (File.Exists(Application.StartupPath + @"\" + "AlleZa.lic") == true)
                {
                    if (LIC.Load(Application.StartupPath + @"\" + "AlleZa.lic") != true)
                    {
                        Errlog.WriteErrorLog("Error Loading License. ");
                        Shutdown_AlleZa();
                        Application.Exit();
                    }
                }
                else
                {
                    if (LIC.CreateDemoLicense(Application.StartupPath + @"\" + "AlleZa.lic") == true)
                    {
                        LIC.Load(Application.StartupPath + @"\" + "AlleZa.lic");
                    }
                    else
                    {
                        Errlog.WriteErrorLog("Error Loading License. ");
                        Shutdown_AlleZa();
                        Application.Exit();
                    }
                }

                // Expires is compared as the exact string "TRUE". An expired evaluation only
                // triggers this notice, and Start_Storage later passes LIC.Expired on to OpenDisk.
                if (LIC.Expires == "TRUE" && LIC.Expired == true)
                {
                    MessageBox.Show("Thank you for evaluating AlleZa. Your evaluation period has expired. AlleZa will continue to function normally. " +
                        "However, your vault will now open as Read Only. ", "Evaluation Period Expired", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Load License Data Failed.\r\n" + ex.ToString());
                Shutdown_AlleZa();
            }
        }

        /// <summary>
        /// Creates the hook object and attaches the handlers. The same flags are passed again by
        /// Start_KeyHook whenever the hook is resumed.
        /// </summary>
        private void InitKeyHook()
        {
            try
            {
                // Hook into the global.  
                actHook = new UserActivityHook(false, true);
                actHook.KeyDown += new KeyEventHandler(MyKeyDown);
                actHook.KeyUp += new KeyEventHandler(MyKeyUp);
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                Shutdown_AlleZa();
            }
        }

        /// <summary>
        /// Ignored until a combination is configured. Left and right variants of each modifier set
        /// the same flag, so either side counts. When the hotkey arrives with exactly the required
        /// modifiers held, the state is reset and one action runs: a hidden window with a mounted
        /// drive dismounts (the window stays hidden), a hidden window with no drive is shown, and a
        /// visible window is hidden.
        /// </summary>
        public void MyKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_Combination.Configured == true)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.LControlKey:
                            _Combination.ControlKeyDown = true;
                            break;
                        case Keys.LMenu:
                            _Combination.AltKeyDown = true;
                            break;
                        case Keys.LShiftKey:
                            _Combination.ShiftKeyDown = true;
                            break;
                        case Keys.LWin:
                            _Combination.WinKeyDown = true;
                            break;
                        case Keys.RControlKey:
                            _Combination.ControlKeyDown = true;
                            break;
                        case Keys.RMenu:
                            _Combination.AltKeyDown = true;
                            break;
                        case Keys.RShiftKey:
                            _Combination.ShiftKeyDown = true;
                            break;
                        case Keys.RWin:
                            _Combination.WinKeyDown = true;
                            break;
                    }

                    if (e.KeyCode == _Combination.HotKey)
                    {
                        _Combination.HotKeyDown = true;

                        // Ctrl, Alt, Shift and Win must each match the combination exactly, so
                        // holding a modifier the combination does not use blocks the match.
                        if (_Combination.HotKeyDown == true && _Combination.UsesCtrlKey == _Combination.ControlKeyDown &&
                            _Combination.UsesAltKey == _Combination.AltKeyDown &&
                            _Combination.UsesShiftKey == _Combination.ShiftKeyDown &&
                            _Combination.UsesWinKey == _Combination.WinKeyDown)
                        {
                            // Clears the tracked state before acting, so the following key-up
                            // events start from a clean slate.
                            _Combination.Reset();

                            if (formHidden == true && IVD.Mounted == true)
                            {
                                Stop_Storage();
                            }
                            else if (formHidden == true && IVD.Mounted == false)
                            {
                                Show_Interface();
                            }
                            else if (formHidden == false)
                            {
                                Hide_Interface();
                            }
                            // Marks the event handled only when the combination fired. Other keys
                            // pass through untouched.
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors MyKeyDown by clearing each flag when its key is released. Without this, a
        /// modifier would stay counted as down and later matches would fail.
        /// </summary>
        public void MyKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (_Combination.Configured == true)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.LControlKey:
                            _Combination.ControlKeyDown = false;
                            break;
                        case Keys.LMenu:
                            _Combination.AltKeyDown = false;
                            break;
                        case Keys.LShiftKey:
                            _Combination.ShiftKeyDown = false;
                            break;
                        case Keys.LWin:
                            _Combination.WinKeyDown = false;
                            break;
                        case Keys.RControlKey:
                            _Combination.ControlKeyDown = false;
                            break;
                        case Keys.RMenu:
                            _Combination.AltKeyDown = false;
                            break;
                        case Keys.RShiftKey:
                            _Combination.ShiftKeyDown = false;
                            break;
                        case Keys.RWin:
                            _Combination.WinKeyDown = false;
                            break;
                    }

                    if (e.KeyCode == _Combination.HotKey)
                    {
                        _Combination.HotKeyDown = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        public void MyKeyPressed(object sender, KeyPressEventArgs e)
        { }
        
        /// <summary>
        /// Sets _storageFileName only on OK. Cancelling leaves it as it was, which after the
        /// storage prompt in Load is the empty string.
        /// </summary>
        private void OpenExistingVaultDialog()
        {
            try
            {
                DialogResult drReturn;
                string strFileName;

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = "ivs";
                dlg.Filter = "Storage Files|*.ivs|All Files (*.*)|*.*";

                drReturn = dlg.ShowDialog();
                strFileName = dlg.FileName;

                dlg.Dispose();
                dlg = null;

                if (drReturn == DialogResult.OK)
                {
                    _storageFileName = strFileName;
                }
            }
            catch(Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                Shutdown_AlleZa();
            }
        }

        /// <summary>
        /// Same pattern as the open dialog: the creation dialog's FileName is adopted only when it
        /// returns OK.
        /// </summary>
        private void CreateNewVaultDialog()
        {
            try
            {
                DialogResult drReturn;
                string strFileName;

                IVDynamicStorageFileSetup dlg = new IVDynamicStorageFileSetup();

                drReturn = dlg.ShowDialog();
                strFileName = dlg.FileName;

                dlg.Dispose();
                dlg = null;

                if (drReturn == DialogResult.OK)
                {
                    _storageFileName = strFileName;
                }
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                Shutdown_AlleZa();
            }
        }

        /// <summary>
        /// Shows and restores the window, brings it to the front and focuses the password box. It
        /// also clears formHidden so the next hotkey press hides the window again.
        /// </summary>
        private bool Show_Interface()
        {
            try
            {
                Program.ShowWindow(this.Handle, SW_SHOW);
                Program.ShowWindow(this.Handle, SW_NORMAL);
                this.BringToFront();
                Program.BringWindowToTop(this.Handle);
                txtPassword.Focus();

                formHidden = false;

                return false;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The password text is cleared before hiding, so a hidden window never keeps a typed
        /// password.
        /// </summary>
        private bool Hide_Interface()
        {
            try
            {
                txtPassword.Text = "";
                Program.ShowWindowAsync(this.Handle, SW_HIDE);
                formHidden = true;

                return true;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Waits 3 seconds, then checks the logical drive list up to 100 times, 1 second apart,
        /// until _driveLetter plus a backslash (for example "F:\") appears. It then launches
        /// Explorer from WINDIR on that root. This blocks the calling thread for up to about 103
        /// seconds and returns false if the drive never shows up.
        /// </summary>
        private bool Open_Explorer_Window()
        {
            try
            {
                int x;
                
                System.Threading.Thread.Sleep(3000);

                for (x = 0; x < 100; x++)
                {
                    string[] drives = Environment.GetLogicalDrives();

                    foreach (string drive in drives)
                    {
                        if (drive == _driveLetter + @"\")
                        {
                            string driveName, WinDir;

                            driveName = _driveLetter + @"\";
                            WinDir = Environment.GetEnvironmentVariable("WINDIR");
                            Process launch = new Process();

                            launch.StartInfo.FileName = WinDir + @"\Explorer.exe";
                            launch.StartInfo.Arguments = driveName;

                            launch.Start();
                            launch.Dispose();
                            return true;
                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                }

                return false;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Requires a non-empty password and a usable drive letter. The CheckPassword result is
        /// only logged, and OpenDisk is called either way. The drive counts as started only when
        /// OpenDisk leaves it Initialized and MountDrive leaves it Mounted. Any exception closes
        /// the drive and restores the cursor.
        /// </summary>
        private bool Start_Storage()
        {
            try
            {
                if (txtPassword.Text != "" && VerifyDriveLetter() == true)
                {
                    if (IVD.CheckPassword(_storageFileName, txtPassword.Text) == true)
                    {
                        Errlog.WriteErrorLog("Password Check Successful.");
                    }

                    // Passes the license's expired flag straight through to the disk open call.
                    IVD.OpenDisk(_storageFileName, 4096, txtPassword.Text, SolFSEncryption.ecAES256_SHA256, "AlleZa Disk", LIC.Expired);

                    if (IVD.Initialized == true)
                    {
                        IVD.MountDrive(_driveLetter);

                        if (IVD.Mounted == true)
                        {
                            return true;
                        }

                        // Opened but not mounted: closed so the next attempt starts over.
                        IVD.Close();
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                IVD.Close();
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Dismounts before closing. On an exception it only logs and resets the cursor, and does
        /// not retry.
        /// </summary>
        private bool Stop_Storage()
        {
            try
            {
                IVD.DismountDrive();
                IVD.Close();

                return true;
            }
            catch (Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Resumes the hook with the same flags used at construction and returns true, which
        /// callers store in keyHookRunning.
        /// </summary>
        private bool Start_KeyHook()
        {
            try
            {
                actHook.Start(false, true);
                return true;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The return value is inverted so callers can assign it to keyHookRunning directly: false
        /// means the hook is stopped, and true means stopping failed.
        /// </summary>
        private bool Stop_KeyHook()
        {
            try
            {
                actHook.Stop(true, true, false);

                return false;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());

                return true;
            }
        }

        /// <summary>
        /// Tears down the drive, then the hook, then exits. Both objects are nulled so a second
        /// call skips them. Application.Exit runs even if teardown throws.
        /// </summary>
        private void Shutdown_AlleZa()
        {
            try
            {
                if (IVD != null)
                { 
                    IVD.Close();
                    IVD.Dispose();
                    IVD = null;
                }

                if (actHook != null)
                {
                    actHook.Stop();
                    actHook = null;
                }

                Application.Exit();
            }
            catch (Exception)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// When no letter is set, this scans character codes 69 to 89 ('E' to 'Y') and takes the
        /// first one missing from the drive list. For example, with C:, D: and E: present, 'F'
        /// gives "F:". It then checks the letter against a drive snapshot taken at entry. If the
        /// letter is in use, it clears it and opens configuration so the user can choose another.
        /// </summary>
        private bool VerifyDriveLetter()
        {
            try
            {
                bool blExists;
                int x;
                DriveInfo[] AllDrives = DriveInfo.GetDrives();

                if (_driveLetter == "")
                {
                    // Drives are re-enumerated for each candidate letter, and drive names are
                    // compared by their upper-cased first character.
                    for (x = 69; x < 90; x++)
                    {
                        DriveInfo[] drives = DriveInfo.GetDrives();

                        blExists = false;

                        foreach (DriveInfo drive in drives)
                        {
                            if (Convert.ToInt32(Convert.ToChar(drive.Name.Substring(0, 1).ToUpper())) == x)
                            {
                                blExists = true;
                                break;
                            }
                        }

                        if (blExists == false)
                        {
                            _driveLetter = Convert.ToChar(x) + ":";
                            break;
                        }
                    }
                }

                foreach (DriveInfo eachDrive in AllDrives)
                {
                    if (eachDrive.Name == _driveLetter + @"\")
                    {
                        _driveLetter = "";

                        MessageBox.Show("The Vault's current drive letter is already in use. Please configure a different drive letter.", "AlleZa", MessageBoxButtons.OK);

                        // Called with null arguments, because the handler does not use them. It
                        // pauses and restarts the hook itself, and it sets _driveLetter again only
                        // when the dialog returns OK.
                        configureToolStripMenuItem_Click(null, null);
                        break;
                    }
                }

                // Returns false when no letter is left: none free from E through Y, or an in-use
                // letter that the configuration dialog did not replace. Also false on an exception.
                return _driveLetter != "";
            }
            catch(Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        #endregion
        
        #region USER INTERFACE

        /// <summary>
        /// Runs on every close, including Exit from the menu. The drive is closed only when
        /// mounted, the hook is stopped, and then the settings are saved. Save_Program_Defaults
        /// needs cfg's tables, which were loaded in Load.
        /// </summary>
        private void frmIVMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (IVD.Mounted == true)
                {
                    IVD.Close();
                    IVD = null;
                }

                if (actHook != null)
                {
                    actHook.Stop();
                    actHook = null;
                }

                Save_Program_Defaults();
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Acts as a toggle on IVD.Mounted. When mounted, it dismounts and clears the password.
        /// Otherwise it tries to mount, and on success opens Explorer on the drive and hides the
        /// window. On failure it clears the password. The hook is paused for the whole operation
        /// and restarted on both paths.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (IVD.Mounted == true)
                {
                    keyHookRunning = Stop_KeyHook();

                    this.Cursor = Cursors.WaitCursor;
                    Stop_Storage();
                    txtPassword.Text = "";

                    this.Cursor = Cursors.Default;

                    keyHookRunning = Start_KeyHook();
                }
                else
                {
                    keyHookRunning = Stop_KeyHook();

                    this.Cursor = Cursors.WaitCursor;

                    if (Start_Storage() == true)
                    {
                        // Explorer is opened before the window is hidden, so the wait inside
                        // Open_Explorer_Window happens while the form is still visible.
                        Open_Explorer_Window();
                        this.Cursor = Cursors.Default;
                        keyHookRunning = Start_KeyHook();
                        Hide_Interface();
                        
                    }
                    else
                    {
                        txtPassword.Text = "";
                        this.Cursor = Cursors.Default;
                        keyHookRunning = Start_KeyHook();
                    }
                }
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Cancel hides the window rather than closing it. The hotkey can bring it back.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Hide_Interface();
            this.Cursor = Cursors.Default;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing goes through frmIVMain_FormClosing, which dismounts the drive and saves
                // the settings.
                this.Close();
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                Application.Exit();
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmIVAbout dlg = new frmIVAbout();

                dlg.ShowDialog();
                dlg.Dispose();
                dlg = null;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        /// <summary>
        /// Pauses the hook, edits the combination, storage file and drive letter in a dialog, and
        /// copies them back only on OK. The hook restarts only when the resulting combination is
        /// configured. Otherwise it stays stopped and the user is told the window cannot be hidden.
        /// </summary>
        private void configureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                keyHookRunning = Stop_KeyHook();
                DialogResult drReturn;

                frmIVConfig dlg = new frmIVConfig();
                dlg.Combination = _Combination;
                dlg.StorageFile = _storageFileName;
                dlg.DriveLetter = _driveLetter;
                dlg.ConfigFile = _configFile;

                drReturn = dlg.ShowDialog();

                if (drReturn == DialogResult.OK)
                {
                    _Combination = dlg.Combination;
                    _storageFileName = dlg.StorageFile;
                    _driveLetter = dlg.DriveLetter;
                }

                dlg.Dispose();
                dlg = null;

                if (_Combination.Configured != false)
                {
                    keyHookRunning = Start_KeyHook();
                }
                else
                {
                    MessageBox.Show("Combination is not configured. Window cannot be hidden.", "AlleZa", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        /// <summary>
        /// Drops the current license, shows the upgrade dialog, then loads the license file again.
        /// Load_License_Data can end the program if the file is now unreadable. The hook is paused
        /// throughout.
        /// </summary>
        private void upgradeLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /* Try and be sure we don't leave a key hook open and clear it. */
            try
            {
                Stop_KeyHook();
                LIC = null;

                frmUpgradeLicense dlg = new frmUpgradeLicense();
                dlg.ShowDialog();

                LIC = new IVLicense();
                Load_License_Data();

                Start_KeyHook();
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Unable to upgrade License." + ex.ToString());
            }
        }

        /// <summary>
        /// Hands the live license object to the viewer, with the hook paused while the dialog is
        /// open.
        /// </summary>
        private void ViewYourLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Stop_KeyHook();
                frmViewLicense dlg = new frmViewLicense();
                dlg.Licence = LIC;
                dlg.ShowDialog();

                Start_KeyHook();
            }
            catch(Exception ex)
            {
                Errlog.WriteErrorLog("Error opening License information." + ex.ToString());
            }
        }

        /// <summary>
        /// Shows the license agreement modally, with the hook paused.
        /// </summary>
        private void viewEULAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Stop_KeyHook();
                IVRuntime.frmIVEULA eulaForm = new IVRuntime.frmIVEULA();
                eulaForm.ShowDialog();
                Start_KeyHook();
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the password box from the on-screen keyboard's output on OK and clears the box
        /// otherwise, so a cancelled entry never leaves old text behind.
        /// </summary>
        private void btnVirtualKeyboard_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult drReturn;
                frmSoftKB dlg = new frmSoftKB();

                drReturn = dlg.ShowDialog();

                if (drReturn == DialogResult.OK)
                {
                    txtPassword.Text = dlg.output;
                }
                else
                {
                    txtPassword.Text = "";
                }

                dlg.Dispose();
                dlg = null;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }
        #endregion
    }
}
