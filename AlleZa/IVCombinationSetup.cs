/*
 * Dialog in which the user picks a hotkey made of modifier keys plus one letter, tests it live
 * against a keyboard hook and saves it. The caller sets Combination and ConfigFile before showing
 * the form, and Load copies the combination into the check boxes and list. Every control change
 * runs ToggleTestButton, which stops any running test and disables OK, so OK is enabled only after
 * MyKeyDown has seen the chosen combination pressed. The Test button builds _Combination from the
 * controls and starts _testActHook, whose KeyDown and KeyUp events feed MyKeyDown and MyKeyUp. OK
 * rebuilds the combination from the controls and writes it to the config file.
 */
using System;
using System.Windows.Forms;
using gma.System.Windows;
using IVRuntime;

namespace AlleZa
{
    public partial class IVCombinationSetup : Form
    {
        /// <summary>
        /// Combination being edited; it is replaced by a fresh object on each Test and OK, and the
        /// key handlers also use it to track which keys are currently held.
        /// </summary>
        private IVRuntime.CustomUserHotkey _Combination;
        /// <summary>
        /// Non-null only while a test is running; every stop path sets it back to null, and that is
        /// how the other handlers tell whether a test is active.
        /// </summary>
        private gma.System.Windows.UserActivityHook _testActHook = null;
        /// <summary>
        /// Path passed to CustomUserHotkey.SaveHotKey when OK is clicked.
        /// </summary>
        private string _configFile = "";

        public IVRuntime.CustomUserHotkey Combination
        {
            get
            {
                return _Combination;
            }
            set
            {
                _Combination = value;
            }
        }

        public string ConfigFile
        {
            get
            {
                return _configFile;
            }
            set
            {
                _configFile = value;
            }
        }


        /// <summary>
        /// _Combination is created before InitializeComponent so Load has a combination to read
        /// even when the caller assigns none.
        /// </summary>
        public IVCombinationSetup()
        {
            _Combination = new IVRuntime.CustomUserHotkey();
            InitializeComponent();
        }

        ~IVCombinationSetup()
        {
            if (_testActHook != null)
            {
                _testActHook = null;
            }
        }

        private void IVCombinationSetup_Load(object sender, EventArgs e)
        {
            try
            {
                // Assigning Checked or SelectedItem fires the change handlers for any value that
                // changes, so ToggleTestButton runs and leaves OK disabled. Keys.K.ToString()
                // gives "K", which matches an entry of cboAppKey. Exceptions here are logged and
                // rethrown.
                chkAppCtrl.Checked = _Combination.UsesCtrlKey;
                chkAppShft.Checked = _Combination.UsesShiftKey;
                chkAppAlt.Checked = _Combination.UsesAltKey;
                chkAppWinKey.Checked = _Combination.UsesWinKey;
                cboAppKey.SelectedItem = _Combination.HotKey.ToString();
                this.BringToFront();
                chkAppCtrl.Focus();
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                throw;
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A running test is stopped first so the hook is not left running after the dialog
            // closes.
            if (_testActHook != null)
            {
                this.Stop_KeyHook();
                _testActHook = null;
            }
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The title bar's close box does not go through Cancel, so a running test's hook is
        /// stopped here as well.
        /// </summary>
        private void IVCombinationSetup_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_testActHook != null)
            {
                this.Stop_KeyHook();
                _testActHook = null;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (_testActHook != null)
                {
                    this.Stop_KeyHook();
                    _testActHook = null;
                }
                // The combination is rebuilt from the controls instead of reusing the tested
                // object, because the test handlers change its key-down flags and stopping a test
                // sets it to null.
                _Combination = new CustomUserHotkey();
                _Combination.UsesCtrlKey = chkAppCtrl.Checked;
                _Combination.UsesAltKey = chkAppAlt.Checked;
                _Combination.UsesShiftKey = chkAppShft.Checked;
                _Combination.UsesWinKey = chkAppWinKey.Checked;
                if (cboAppKey.SelectedItem != null)
                {
                    // The code of the item's first character is cast to Keys: "K" gives 'K', code
                    // 75, which is Keys.K, because letter values in Keys equal their character
                    // codes.
                    _Combination.HotKey = (Keys)Convert.ToInt32(cboAppKey.SelectedItem.ToString()[0]);
                    _Combination.Enabled = true;
                }
                else
                {
                    // With no letter chosen, the combination is stored with Keys.None and marked
                    // disabled.
                    _Combination.HotKey = Keys.None;
                    _Combination.Enabled = false;
                }
                // Saved under the name "Combination" into ConfigFile; DialogResult is set only
                // after the save, so a failing save is logged and rethrown without closing the
                // dialog with OK.
                CustomUserHotkey.SaveHotKey(_configFile, "Combination", _Combination);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                throw;
            }
        }

        private void btnTestCombination_Click(object sender, EventArgs e)
        {
            try
            {
                // The first click starts a test and the second stops it, with the button text
                // switching between "Test" and "Stop".
                if (_testActHook == null)
                {
                    _Combination = new CustomUserHotkey();
                    _Combination.UsesCtrlKey = chkAppCtrl.Checked;
                    _Combination.UsesAltKey = chkAppAlt.Checked;
                    _Combination.UsesShiftKey = chkAppShft.Checked;
                    _Combination.UsesWinKey = chkAppWinKey.Checked;
                    if (cboAppKey.SelectedItem != null)
                    {
                        _Combination.HotKey = (Keys)Convert.ToInt32(cboAppKey.SelectedItem.ToString()[0]);
                        _Combination.Enabled = true;
                    }
                    else
                    {
                        _Combination.HotKey = Keys.None;
                        _Combination.Enabled = false;
                    }

                    // InitKeyHook attaches MyKeyDown and MyKeyUp before the hook starts.
                    // Stop_KeyHook logs and swallows its own exceptions, so the stop before Start
                    // cannot abort this sequence.
                    this.InitKeyHook();

                    this.Stop_KeyHook();
                    this.Start_KeyHook();
                    // OK stays disabled until MyKeyDown sees the combination pressed.
                    btnOK.Enabled = false;
                    btnTestCombination.Text = "Stop";
                }
                else if (_testActHook != null)
                {
                    this.Stop_KeyHook();
                    _testActHook = null;
                    _Combination = null;
                    btnTestCombination.Text = "Test";
                }
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown, unlike Load and OK.
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        private void InitKeyHook()
        {
            try
            {

                // A constructor failure is logged and leaves _testActHook unassigned.
                _testActHook = new UserActivityHook(false, true);
                _testActHook.KeyDown += new KeyEventHandler(MyKeyDown);
                _testActHook.KeyUp += new KeyEventHandler(MyKeyUp);
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        public void MyKeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (_Combination.Configured)
                {
                    // Left and right variants of each modifier set the same flag, so either side
                    // counts.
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

                        // Each Uses flag must equal its held flag, so extra modifiers also prevent
                        // a match: for Ctrl+Alt+K, pressing Ctrl+Alt+Shift+K leaves ShiftKeyDown
                        // true against UsesShiftKey false.
                        if (_Combination.HotKeyDown && _Combination.UsesCtrlKey == _Combination.ControlKeyDown && _Combination.UsesAltKey == _Combination.AltKeyDown && _Combination.UsesShiftKey == _Combination.ShiftKeyDown && _Combination.UsesWinKey == _Combination.WinKeyDown)
                        {
                            // On a match, the held-key state is reset, the hook is stopped and
                            // discarded, and OK is enabled.
                            _Combination.Reset();

                            Stop_KeyHook();
                            _testActHook = null;

                            MessageBox.Show("Key Combination Test Complete.", "Test Complete", MessageBoxButtons.OK);
                            btnTestCombination.Text = "Test";
                            btnOK.Enabled = true;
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

        public void MyKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (_Combination.Configured)
                {
                    // Clearing flags on release keeps the held-key state current, so a modifier
                    // that was pressed and released earlier does not count toward a later match.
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

        /// <summary>
        /// Returns true when Start completes and false after logging an exception.
        /// </summary>
        private bool Start_KeyHook()
        {
            try
            {
                _testActHook.Start(false, true);
                return true;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns false when Stop completes and true after logging an exception; callers in this
        /// form ignore the result.
        /// </summary>
        private bool Stop_KeyHook()
        {
            try
            {
                _testActHook.Stop(true, true, false);
                return false;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
                return true;
            }
        }

        private void chkAppCtrl_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the five control change handlers only routes to ToggleTestButton.
            this.ToggleTestButton();
        }

        private void chkAppAlt_CheckedChanged(object sender, EventArgs e)
        {
            this.ToggleTestButton();
        }

        private void chkAppShft_CheckedChanged(object sender, EventArgs e)
        {
            this.ToggleTestButton();
        }

        private void cboAppKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ToggleTestButton();
        }

        private void chkAppWinKey_CheckedChanged(object sender, EventArgs e)
        {
            this.ToggleTestButton();
        }

        private void ToggleTestButton()
        {
            try
            {
                // Any edit invalidates an earlier test, so a running hook is stopped and OK is
                // disabled below.
                if (_testActHook != null)
                {
                    this.Stop_KeyHook();
                    _testActHook = null;
                    btnTestCombination.Text = "Test";
                }
                btnOK.Enabled = false;
                short numKeyCount = 0;
                if (chkAppCtrl.Checked)
                {
                    numKeyCount++;
                }
                if (chkAppAlt.Checked)
                {
                    numKeyCount++;
                }
                if (chkAppShft.Checked)
                {
                    numKeyCount++;
                }
                if (chkAppWinKey.Checked)
                {
                    numKeyCount++;
                }
                // Test needs a letter and at least two modifiers: Ctrl and Alt with K counts 2 and
                // enables it, while Ctrl alone with K counts 1 and does not.
                if (cboAppKey.SelectedItem != null && numKeyCount > 1)
                {
                    btnTestCombination.Enabled = true;
                }
                else
                {
                    btnTestCombination.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

    }
}
