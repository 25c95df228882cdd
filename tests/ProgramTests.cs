/*
 * Drives the AlleZa main form and its dialogs end to end inside a Sandbox. The tests cover first
 * start, combination setup, vault creation and mounting, hot-key handling, configuration, help,
 * licence upgrade, expiry and shutdown. Most tests go through Start, which writes a settings file
 * through frmIVMain's defaults, can create a vault with the shared Password, and then shows a
 * fresh form on that file. Dialogs scripts modal windows by name with On handlers and collects in
 * Seen, in order, the form names and message texts shown, so assertions compare whole sequences.
 * Press stands in for the global keyboard hook, and Exit fires the exit menu item before
 * disposing, which is when session settings are written back.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using IVRuntime;
using SolFSDrv;
using Xunit;

namespace AlleZa.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Used both to create the vault in Start and to open it in the mounting tests, so the two
        /// must stay equal.
        /// </summary>
        private const string Password = "secret";

        /// <summary>
        /// Writes the settings a configured install has (Ctrl+Alt+K, or Ctrl+Alt+Win+K, and a vault)
        /// through frmIVMain's own defaults, then starts the program on them.
        /// </summary>
        private static frmIVMain Start(Sandbox box, bool withVault = true, bool winKey = false)
        {
            // With withVault false no vault file exists and the stored file name is empty, which
            // leads the program into its storage-creation prompt.
            if (withVault)
            {
                IVDrive drive = new IVDrive();
                // Opening the disk creates the vault file under the shared Password with AES-256;
                // closing it at once leaves only the file for the program to find.
                drive.OpenDisk(box.Vault, 4096, Password, SolFSEncryption.ecAES256_SHA256, "AlleZa Disk", false);
                drive.Close();
            }

            // A throwaway form carries the combination and vault path into Save_Program_Defaults
            // and is disposed before the real form is created on the same Config.
            frmIVMain setup = box.ProgramDefaults();
            setup.Combination.UsesCtrlKey = true;
            setup.Combination.UsesAltKey = true;
            setup.Combination.UsesWinKey = winKey;
            setup.Combination.HotKey = Keys.K;
            // An empty file name is what records that no vault is stored.
            setup.StorageFileName = withVault ? box.Vault : "";
            setup.Call("Save_Program_Defaults");
            setup.Dispose();

            frmIVMain frm = new frmIVMain();
            frm.ConfigFile = box.Config;
            frm.Show();
            // DoEvents runs the messages queued by Show, so startup work has finished before the
            // caller inspects the form.
            Application.DoEvents();
            return frm;
        }

        /// <summary>Hands keys to the form as the global hook does: pressed in order, released in reverse.</summary>
        private static void Press(frmIVMain frm, params Keys[] keys)
        {
            foreach (Keys k in keys) frm.MyKeyDown(null, new KeyEventArgs(k));
            // Reversing the params array in place is harmless because the array belongs to this
            // call; it makes the releases mirror the presses.
            Array.Reverse(keys);
            foreach (Keys k in keys) frm.MyKeyUp(null, new KeyEventArgs(k));
            Application.DoEvents();
        }

        private static void Exit(frmIVMain frm)
        {
            // The exit handler runs before Dispose so the shutdown code, including the settings
            // store checked in the last test, takes place.
            frm.Fire("exitToolStripMenuItem_Click");
            frm.Dispose();
        }

        /// <summary>
        /// Without Start no settings or licence exist, so the form writes defaults: an empty
        /// FileName, HotKey 0 and a DEMO licence expiring 30 days from today.
        /// </summary>
        [Fact]
        public void FirstStartWritesSettingsAndDemoLicenceAndAsksForTheCombination()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                frmIVMain frm = new frmIVMain();
                frm.ConfigFile = box.Config;
                frm.Show();

                DataSet cfg = Sandbox.Read(box.Config);
                Assert.Equal("", cfg.Tables["Defaults"].Select("Default = 'FileName'")[0]["Value"]);
                Assert.Equal("0", cfg.Tables["Combinations"].Rows[0]["HotKey"].ToString());

                IVLicense lic = new IVLicense();
                Assert.True(lic.Load(Sandbox.Licence));
                Assert.Equal("DEMO", lic.LicenseType);
                Assert.Equal(DateTime.Today.AddDays(30), lic.ExpirationDate);

                // The first message asks for a combination, and then the setup dialog and the
                // storage prompt follow in that order.
                Assert.Equal(new[] {
                    "A Combination is required for AlleZa to run properly. \r\nPlease configure your Combination.",
                    "IVCombinationSetup", "IVPromptForStorageCreation" }, dialogs.Seen.ToArray());
                frm.Dispose();
            }
        }

        /// <summary>
        /// The OK button needs a passed key test, and the saved row holds the last tested
        /// combination.
        /// </summary>
        [Fact]
        public void CombinationSetupSavesOnlyATestedCombinationOfTwoModifiersAndALetter()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                frmIVMain setup = box.ProgramDefaults();

                IVCombinationSetup dlg = new IVCombinationSetup();
                dlg.ConfigFile = box.Config;
                dialogs.On("IVCombinationSetup", f =>
                {
                    Button test = f.Get<Button>("btnTestCombination");
                    f.Get<CheckBox>("chkAppCtrl").Checked = true;
                    f.Get<ComboBox>("cboAppKey").SelectedItem = "K";
                    // With only Ctrl and a letter the test button stays disabled; the second
                    // modifier enables it.
                    Assert.False(test.Enabled);
                    f.Get<CheckBox>("chkAppAlt").Checked = true;
                    Assert.True(test.Enabled);

                    // Clicking test starts listening, and the keys are then fed through MyKeyDown
                    // and MyKeyUp as the hook would deliver them.
                    test.PerformClick();
                    // An extra modifier held with the letter is not the combination.
                    dlg.MyKeyDown(null, new KeyEventArgs(Keys.LControlKey));
                    dlg.MyKeyDown(null, new KeyEventArgs(Keys.LMenu));
                    dlg.MyKeyDown(null, new KeyEventArgs(Keys.LShiftKey));
                    dlg.MyKeyDown(null, new KeyEventArgs(Keys.K));
                    // Shift is held in addition to Ctrl+Alt+K, so the combination does not match
                    // and OK stays disabled.
                    Assert.False(f.Get<Button>("btnOK").Enabled);
                    dlg.MyKeyUp(null, new KeyEventArgs(Keys.K));
                    dlg.MyKeyUp(null, new KeyEventArgs(Keys.LShiftKey));
                    // With Shift released and Ctrl and Alt still held, pressing K again matches
                    // and produces the first completion message.
                    dlg.MyKeyDown(null, new KeyEventArgs(Keys.K));
                    // A change after a passed test needs a test of its own.
                    f.Get<ComboBox>("cboAppKey").SelectedItem = "L";
                    // Changing the letter to L withdraws the earlier pass.
                    Assert.False(f.Get<Button>("btnOK").Enabled);
                    test.PerformClick();
                    // Ctrl+Alt+L passes the fresh test, giving the second completion message.
                    foreach (Keys k in new[] { Keys.LControlKey, Keys.LMenu, Keys.L }) dlg.MyKeyDown(null, new KeyEventArgs(k));

                    f.Get<Button>("btnOK").PerformClick();
                });

                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.Equal(new[] { "IVCombinationSetup", "Key Combination Test Complete.", "Key Combination Test Complete." },
                    dialogs.Seen.ToArray());

                DataRow row = Sandbox.Read(box.Config).Tables["Combinations"].Rows[0];
                // 76 is the value of Keys.L, so the row stores the letter of the last passed test,
                // not K.
                Assert.Equal("True|True|False|False|76|True", string.Join("|", row["UsesControlKey"], row["UsesAltKey"],
                    row["UsesShiftKey"], row["UsesWinKey"], row["HotKey"], row["Enabled"]));

                // Closed by its close box mid-test, the dialog stops the hook it started.
                IVCombinationSetup closed = new IVCombinationSetup();
                // This dialog gets a combination but no ConfigFile, since it is only closed and
                // never saved.
                closed.Combination = dlg.Combination;
                dialogs.On("IVCombinationSetup", f => { f.Get<Button>("btnTestCombination").PerformClick(); f.Close(); });
                closed.ShowDialog();
                // After the close box is used during a test, the hook field is left null.
                Assert.Null(closed.Get<object>("_testActHook"));
                setup.Dispose();
            }
        }

        [Fact]
        public void WithNoVaultStoredANewVaultIsCreatedOnlyWithAConfirmedPassword()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                // New vault is chosen in the storage prompt, and the file dialog is then given a
                // mismatched confirmation before the matching one.
                dialogs.On("IVPromptForStorageCreation", f =>
                {
                    f.Get<RadioButton>("rbNewVault").Checked = true;
                    f.Get<Button>("btnOK").PerformClick();
                }).On("IVDynamicStorageFileSetup", f =>
                {
                    f.Get<TextBox>("txtFileName").Text = box.Vault;
                    f.Get<TextBox>("txtPassword").Text = "new-password";
                    f.Get<TextBox>("txtConfirm").Text = "other";
                    f.Get<Button>("btnOK").PerformClick();
                    // The mismatch creates no file and only shows the difference message.
                    Assert.False(File.Exists(box.Vault));

                    f.Get<TextBox>("txtConfirm").Text = "new-password";
                    f.Get<Button>("btnOK").PerformClick();
                });

                frmIVMain frm = Start(box, withVault: false);

                // The message appears once, and the second OK with a matching confirmation goes
                // through without any further dialog.
                Assert.Equal(new[] { "IVPromptForStorageCreation", "IVDynamicStorageFileSetup",
                    "The password and its confirmation differ." }, dialogs.Seen.ToArray());
                Assert.Equal(box.Vault, frm.StorageFileName);
                // The new vault opens with the confirmed password and rejects the mismatched one.
                Assert.True(new IVDrive().CheckPassword(box.Vault, "new-password"));
                Assert.False(new IVDrive().CheckPassword(box.Vault, "other"));
                Exit(frm);
            }
        }

        [Fact]
        public void TheFirstFreeDriveLetterFromEIsPicked()
        {
            using (Sandbox box = new Sandbox())
            {
                frmIVMain frm = Start(box);
                // Expects E:, where the program starts looking, to be free on the test machine.
                Assert.Equal("E:", frm.DriveLetter);
                Exit(frm);
            }
        }

        [Fact]
        public void OpenVaultMountsWithTheRightPasswordOnlyAndClosesOnTheNextClick()
        {
            using (Sandbox box = new Sandbox())
            {
                // The log is deleted first so the Contains check can only match entries from this
                // run.
                File.Delete("AlleZa_log.txt");
                frmIVMain frm = Start(box);
                TextBox password = frm.Get<TextBox>("txtPassword");
                IVDrive drive = frm.Get<IVDrive>("IVD");

                // An empty password mounts nothing.
                frm.Fire("btnOK_Click");
                Assert.False(drive.Initialized);

                password.Text = "wrong";
                frm.Fire("btnOK_Click");
                Assert.False(drive.Initialized);
                // A wrong password leaves the drive unmounted, clears the box and logs an
                // unauthorized-access failure.
                Assert.Equal("", password.Text);
                Assert.Contains("Unable to open vault. System.UnauthorizedAccessException", File.ReadAllText("AlleZa_log.txt"));

                // The program waits about 103 s for the drive to appear, as it does under Mono.
                password.Text = Password;
                frm.Fire("btnOK_Click");
                // The right password mounts the drive, and once events are processed the form
                // hides.
                Assert.True(drive.Mounted);
                Application.DoEvents();
                Assert.False(frm.Visible);

                // The same button dismounts when a drive is already mounted.
                frm.Fire("btnOK_Click");
                Assert.False(drive.Initialized);
                Exit(frm);
            }
        }

        [Fact]
        public void TheCombinationHidesShowsAndDismounts()
        {
            using (Sandbox box = new Sandbox())
            {
                frmIVMain frm = Start(box);
                IVDrive drive = frm.Get<IVDrive>("IVD");
                // With a vault and combination configured, the form starts hidden.
                Assert.False(frm.Visible);

                Press(frm, Keys.LControlKey, Keys.LMenu, Keys.K);
                Assert.True(frm.Visible);
                // Right-hand Ctrl and Alt count as the same modifiers and toggle the form back to
                // hidden.
                Press(frm, Keys.RControlKey, Keys.RMenu, Keys.K);
                Assert.False(frm.Visible);

                frm.Get<TextBox>("txtPassword").Text = Password;
                // Start_Storage mounts directly; the combination pressed while mounted then
                // dismounts and leaves the form hidden.
                Assert.True((bool)frm.Call("Start_Storage"));
                Press(frm, Keys.LControlKey, Keys.LMenu, Keys.K);
                Assert.False(drive.Initialized);
                Assert.False(frm.Visible);
                Exit(frm);
            }
        }

        [Fact]
        public void ACombinationWithTheWinKeyNeedsTheWinKey()
        {
            using (Sandbox box = new Sandbox())
            {
                frmIVMain frm = Start(box, winKey: true);

                // Ctrl+Alt+K without the Win key does not match a combination that uses it.
                Press(frm, Keys.LControlKey, Keys.LMenu, Keys.K);
                Assert.False(frm.Visible);
                Press(frm, Keys.LControlKey, Keys.LMenu, Keys.LWin, Keys.K);
                Assert.True(frm.Visible);
                Exit(frm);
            }
        }

        [Fact]
        public void TheVirtualKeyboardFillsThePasswordOnOkAndClearsItOnCancel()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                frmIVMain frm = Start(box);
                TextBox password = frm.Get<TextBox>("txtPassword");
                // The soft keyboard's letter buttons are found by name inside flpKeys. Shift is
                // switched on only for b, and Backspace removes the x, which leaves aB1.
                dialogs.On("frmSoftKB", f =>
                {
                    Control keys = f.Get<FlowLayoutPanel>("flpKeys");
                    ((Button)keys.Controls["btnKeya"]).PerformClick();
                    f.Get<Button>("btnShift").PerformClick();
                    ((Button)keys.Controls["btnKeyb"]).PerformClick();
                    f.Get<Button>("btnShift").PerformClick();
                    ((Button)keys.Controls["btnKey1"]).PerformClick();
                    ((Button)keys.Controls["btnKeyx"]).PerformClick();
                    f.Get<Button>("btnBackspace").PerformClick();
                    f.Get<Button>("btnOK").PerformClick();
                });

                frm.Fire("btnVirtualKeyboard_Click");
                Assert.Equal("aB1", password.Text);

                // Cancel clears the password box even though it held aB1.
                dialogs.On("frmSoftKB", f => f.Get<Button>("btnCancel").PerformClick());
                frm.Fire("btnVirtualKeyboard_Click");
                Assert.Equal("", password.Text);
                Exit(frm);
            }
        }

        [Fact]
        public void ConfigureChangesVaultAndDriveLetterOnOkOnly()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                frmIVMain frm = Start(box);
                string other = Path.Combine(box.Dir, "other.ivs");
                bool ctrlShown = false;
                // The combination menu item in the config dialog opens the setup dialog showing
                // the current Ctrl and Alt, and closing it does not affect the vault and drive
                // letter applied by OK.
                dialogs.On("IVCombinationSetup", f =>
                {
                    ctrlShown = f.Get<CheckBox>("chkAppCtrl").Checked && f.Get<CheckBox>("chkAppAlt").Checked;
                    f.Close();
                }).On("frmIVConfig", f =>
                {
                    f.Get<ToolStripMenuItem>("changeVaultCombinationToolStripMenuItem").PerformClick();
                    f.Get<TextBox>("txtStorageFile").Text = other;
                    f.Get<ComboBox>("cboDriveLetter").SelectedItem = "G:";
                    f.Get<Button>("btnOK").PerformClick();
                });

                frm.Fire("configureToolStripMenuItem_Click");
                Assert.True(ctrlShown);
                Assert.Equal(other, frm.StorageFileName);
                Assert.Equal("G:", frm.DriveLetter);

                // The second run changes the drive letter and cancels, so G: from the first run
                // stays.
                dialogs.On("frmIVConfig", f =>
                {
                    f.Get<ComboBox>("cboDriveLetter").SelectedItem = "H:";
                    f.Get<Button>("btnCancel").PerformClick();
                });
                frm.Fire("configureToolStripMenuItem_Click");
                Assert.Equal("G:", frm.DriveLetter);
                Exit(frm);
            }
        }

        [Fact]
        public void HelpShowsAboutEulaAndTheLicencesFields()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                frmIVMain frm = Start(box);
                string version = null, licence = null;
                dialogs.On("frmIVAbout", f => { version = f.Get<Label>("lblVersion").Text; f.Close(); })
                    .On("frmViewLicense", f => { licence = f.Get<Label>("lblLicense").Text; f.Close(); });

                frm.Fire("aboutToolStripMenuItem_Click");
                frm.Fire("viewEULAToolStripMenuItem_Click");
                frm.Fire("ViewYourLicenseToolStripMenuItem_Click");

                // Each help item shows its form once, in firing order.
                Assert.Equal(new[] { "frmIVAbout", "frmIVEULA", "frmViewLicense" }, dialogs.Seen.ToArray());
                // The version label is built from the program assembly's version.
                Assert.Equal("Version " + typeof(frmIVMain).Assembly.GetName().Version, version);
                // The licence label lists the DEMO fields, with the expiry shown as today plus 30
                // days in short date form.
                Assert.Contains("License Type: DEMO\r\nActivated: True\r\nExpires: TRUE\r\nExpiration Date: " +
                    DateTime.Today.AddDays(30).ToShortDateString(), licence);
                Exit(frm);
            }
        }

        [Fact]
        public void UpgradeRefusesAnEmptyOrInvalidCodeAndKeepsTheDemoLicence()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                frmIVMain frm = Start(box);
                byte[] before = File.ReadAllBytes(Sandbox.Licence);
                // The first Upgrade has an empty code, and the second has a code that fails
                // processing; each gives its own message.
                dialogs.On("frmUpgradeLicense", f =>
                {
                    f.Get<Button>("btnUpgrade").PerformClick();
                    f.Get<TextBox>("txtActivationCode").Text = "not-an-activation-code";
                    f.Get<Button>("btnUpgrade").PerformClick();
                    f.Close();
                });

                frm.Fire("upgradeLicenseToolStripMenuItem_Click");

                Assert.Equal(new[] { "frmUpgradeLicense", "No Activation Code has been entered.",
                    "There was an error processing your activation code. Please verify your code and try again." },
                    dialogs.Seen.ToArray());
                // Neither attempt rewrites the licence file or changes the loaded licence.
                Assert.Equal(before, File.ReadAllBytes(Sandbox.Licence));
                Assert.Equal("DEMO", frm.Get<IVLicense>("LIC").LicenseType);
                Exit(frm);
            }
        }

        [Fact]
        public void AnExpiredEvaluationIsToldAtStartAndOpensTheVaultReadOnly()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                // A demo licence is created and then opened with EncryptedConfig, so its
                // ExpirationDate can be set to yesterday in sortable format before the program
                // starts.
                new IVLicense().CreateDemoLicense(Sandbox.Licence);
                EncryptedConfig lic = new EncryptedConfig();
                lic.Initialize(Sandbox.Licence);
                lic.dsOptions.Tables["IVLicense"].Rows[0]["ExpirationDate"] = DateTime.Today.AddDays(-1).ToString("s");
                lic.Store();

                frmIVMain frm = Start(box);
                // The expiry notice is the first dialog shown at start.
                Assert.StartsWith("Thank you for evaluating AlleZa. Your evaluation period has expired.", dialogs.Seen[0]);

                frm.Get<TextBox>("txtPassword").Text = Password;
                Assert.True((bool)frm.Call("Start_Storage"));
                SolFSStorage storage = frm.Get<IVDrive>("IVD").Get<SolFSStorage>("_storage");
                // The vault mounts, but the storage's underlying file stream is not writable.
                Assert.False(storage.Get<FileStream>("_file").CanWrite);
                Exit(frm);
            }
        }

        [Fact]
        public void CancelHidesAndExitStoresTheSessionsSettings()
        {
            using (Sandbox box = new Sandbox())
            {
                frmIVMain frm = Start(box);
                Press(frm, Keys.LControlKey, Keys.LMenu, Keys.K);
                // Cancel only hides the form; nothing is stored until exit.
                frm.Fire("btnCancel_Click");
                Application.DoEvents();
                Assert.False(frm.Visible);

                // These in-memory changes reach the file only through Exit.
                frm.DriveLetter = "G:";
                frm.Combination.UsesAltKey = false;
                frm.Combination.UsesShiftKey = true;
                frm.Combination.HotKey = Keys.J;
                Exit(frm);

                DataSet cfg = Sandbox.Read(box.Config);
                DataTable defaults = cfg.Tables["Defaults"];
                // The stored FileName is the vault path, the drive letter is G: and CleanShutdown
                // is True.
                Assert.Equal(box.Vault, defaults.Select("Default = 'FileName'")[0]["Value"]);
                Assert.Equal("G:", defaults.Select("Default = 'DriveLetter'")[0]["Value"]);
                Assert.Equal("True", defaults.Select("Default = 'CleanShutdown'")[0]["Value"]);
                DataRow row = cfg.Tables["Combinations"].Rows[0];
                // 74 is the value of Keys.J, and Alt off with Shift on matches the changes made
                // above.
                Assert.Equal("True|False|True|74|True", string.Join("|", row["UsesControlKey"], row["UsesAltKey"],
                    row["UsesShiftKey"], row["HotKey"], row["Enabled"]));
            }
        }
    }
}
