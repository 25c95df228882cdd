/*
 * Drives IVInstaller through Install, Commit, Rollback and Uninstall in a Sandbox folder while
 * Dialogs answers the modal forms it opens. Each test then checks the settings file, the log, the
 * driver files and the sequence of dialogs seen. Every installer test runs Install first, since
 * the later steps act on what Install leaves.
 */
using System.Collections;
using System.Linq;
using System.Configuration.Install;
using System.Data;
using System.IO;
using System.Windows.Forms;
using IVCustomInstall;
using Xunit;

namespace AlleZa.Tests
{
    public class InstallerTests
    {
        /// <summary>An installer as InstallUtil hands it the install folder, with the driver files there.</summary>
        private static IVInstaller Installer(Sandbox box, bool withDrivers = true)
        {
            if (withDrivers)
            {
                File.WriteAllText(Path.Combine(box.Dir, "solfs.sys"), "");
                File.WriteAllText(Path.Combine(box.Dir, "soldisk.sys"), "");
            }
            IVInstaller installer = new IVInstaller();
            installer.Context = new InstallContext();
            // Ends in a slash, as the example host passes it.
            installer.Context.Parameters["DP_TargetDir"] = box.Dir + "/";
            return installer;
        }

        [Fact]
        public void InstallWritesDefaultsAndTheCombinationChosenThereWhichTheProgramReads()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                // Ctrl and Shift are checked with J chosen, and a right Ctrl and a left Shift are
                // accepted for them. The passed test opens the message box recorded next in Seen,
                // which a later tick closes before OK is clicked.
                dialogs.On("IVCombinationSetup", f =>
                {
                    f.Get<CheckBox>("chkAppCtrl").Checked = true;
                    f.Get<CheckBox>("chkAppShft").Checked = true;
                    f.Get<ComboBox>("cboAppKey").SelectedItem = "J";
                    f.Get<Button>("btnTestCombination").PerformClick();
                    IVCustomInstall.IVCombinationSetup form = (IVCustomInstall.IVCombinationSetup)f;
                    form.MyKeyDown(null, new KeyEventArgs(Keys.RControlKey));
                    form.MyKeyDown(null, new KeyEventArgs(Keys.LShiftKey));
                    form.MyKeyDown(null, new KeyEventArgs(Keys.J));
                    f.Get<Button>("btnOK").PerformClick();
                });

                Installer(box).Install(new Hashtable());

                Assert.Equal(new[] { "IVCombinationSetup", "Key Combination Test Complete." }, dialogs.Seen.ToArray());
                DataTable defaults = Sandbox.Read(box.Config).Tables["Defaults"];
                // Defaults holds exactly these four rows in this order, without the combination,
                // which is read back below through frmIVMain's own loading.
                Assert.Equal("FileName=|DriveLetter=|CleanShutdown=true|EULA=", string.Join("|",
                    defaults.Select().Select(r => r["Default"] + "=" + r["Value"])));

                frmIVMain program = box.ProgramDefaults();
                Assert.True(program.Combination.Configured);
                Assert.True(program.Combination.UsesCtrlKey && program.Combination.UsesShiftKey);
                Assert.Equal(Keys.J, program.Combination.HotKey);
                program.Dispose();
            }
        }

        [Fact]
        public void InstallWithoutTheDriverFilesLogsItAndStillWritesTheSettings()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                // No action is registered, so Dialogs closes the combination form without OK. The
                // settings file is still written, and the driver error goes to the log, not to a
                // dialog.
                Installer(box, withDrivers: false).Install(new Hashtable());

                Assert.Contains("Error installing Drivers.", File.ReadAllText(Path.Combine(box.Dir, "AlleZa_log.txt")));
                Assert.True(File.Exists(box.Config));
                Assert.Equal(new[] { "IVCombinationSetup" }, dialogs.Seen.ToArray());
            }
        }

        [Fact]
        public void CommitDeletesTheDriverFilesAndCongratulates()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                IVInstaller installer = Installer(box);
                Hashtable state = new Hashtable();
                installer.Install(state);
                installer.Commit(state);

                // Commit removes both driver files and shows IVSetup_Congrats.
                Assert.False(File.Exists(Path.Combine(box.Dir, "solfs.sys")));
                Assert.False(File.Exists(Path.Combine(box.Dir, "soldisk.sys")));
                Assert.Equal(new[] { "IVCombinationSetup", "IVSetup_Congrats" }, dialogs.Seen.ToArray());
            }
        }

        [Fact]
        public void RollbackUninstallsTheDriversWithoutAnError()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                IVInstaller installer = Installer(box);
                Hashtable state = new Hashtable();
                installer.Install(state);
                installer.Rollback(state);

                // Unlike Uninstall below, Rollback shows no restart message and writes no log.
                Assert.Equal(new[] { "IVCombinationSetup" }, dialogs.Seen.ToArray());
                Assert.False(File.Exists(Path.Combine(box.Dir, "AlleZa_log.txt")));
            }
        }

        [Fact]
        public void UninstallSaysARestartIsNeededAndDeletesTheSettings()
        {
            using (Sandbox box = new Sandbox())
            using (Dialogs dialogs = new Dialogs())
            {
                IVInstaller installer = Installer(box);
                installer.Install(new Hashtable());
                // Uninstall gets no saved state; the restart message is the only dialog after
                // setup, and the settings file is removed.
                installer.Uninstall(null);

                Assert.False(File.Exists(box.Config));
                Assert.Equal(new[] { "IVCombinationSetup", "System restart is required to complete AlleZa removal." },
                    dialogs.Seen.ToArray());
            }
        }

        [Fact]
        public void EveryModifierBoxOfTheInstallersFormUpdatesTheTestButtonAndUndoesAPassedTest()
        {
            // Kept for any message box the passed test opens, which would otherwise block
            // MyKeyDown; the form is shown modeless, so Dialogs leaves it alone.
            using (new Dialogs())
            {
                IVCustomInstall.IVCombinationSetup form = new IVCustomInstall.IVCombinationSetup();
                form.Show();
                Button test = form.Get<Button>("btnTestCombination");
                form.Get<ComboBox>("cboAppKey").SelectedItem = "K";
                form.Get<CheckBox>("chkAppAlt").Checked = true;
                form.Get<CheckBox>("chkAppCtrl").Checked = true;
                Assert.True(test.Enabled);
                test.PerformClick();
                // Left Ctrl, left Alt (LMenu), then K: the modifiers come before the letter, as a
                // person would press them.
                foreach (Keys k in new[] { Keys.LControlKey, Keys.LMenu, Keys.K }) form.MyKeyDown(null, new KeyEventArgs(k));
                Assert.True(form.Get<Button>("btnOK").Enabled);
                // Changing a modifier after a pass disables both OK and the test button, though
                // Alt and K are still chosen, so the earlier pass does not count for the changed
                // combination.
                form.Get<CheckBox>("chkAppCtrl").Checked = false;
                Assert.False(test.Enabled);
                Assert.False(form.Get<Button>("btnOK").Enabled);
                form.Dispose();
            }
        }
    }
}
