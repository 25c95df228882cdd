/*
 * Tests IVRuntime pieces directly without the main form: encrypted settings and licence files,
 * CustomUserHotkey's rules and key names, SaveHotKey, IVLicense demo creation, expiry and
 * activation, and Errlog. Settings builds a one-row Defaults table that serves as the payload for
 * the encryption round trip and as a settings file that must not load as a licence.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IVRuntime;
using Xunit;

namespace AlleZa.Tests
{
    public class RuntimeTests
    {
        /// <summary>
        /// Columns are added without a type, so they hold strings, and read-back values compare as
        /// strings.
        /// </summary>
        private static DataSet Settings(string value)
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("Defaults");
            t.Columns.Add("Default");
            t.Columns.Add("Value");
            t.Rows.Add("FileName", value);
            return ds;
        }

        [Fact]
        public void SettingsAndLicenceFilesRoundTripEncryptedEachWithItsOwnKey()
        {
            using (Sandbox box = new Sandbox())
            {
                string cfgFile = Path.Combine(box.Dir, "IVCfg.bin"), licFile = Path.Combine(box.Dir, "AlleZa.lic");
                EncryptedConfig cfg = new EncryptedConfig();
                cfg.dsOptions = Settings("C:\\vault-one.ivs");
                cfg.Store(cfgFile);
                EncryptedLicense lic = new EncryptedLicense();
                lic.dsOptions = Settings("C:\\vault-two.ivs");
                lic.Store(licFile);

                // The plain path text must not appear anywhere in either written file.
                Assert.DoesNotContain("vault-one", Encoding.UTF8.GetString(File.ReadAllBytes(cfgFile)));
                Assert.DoesNotContain("vault-two", Encoding.UTF8.GetString(File.ReadAllBytes(licFile)));

                EncryptedConfig cfgBack = new EncryptedConfig();
                cfgBack.Initialize(cfgFile);
                Assert.Equal("C:\\vault-one.ivs", cfgBack.dsOptions.Tables["Defaults"].Rows[0]["Value"]);
                EncryptedLicense licBack = new EncryptedLicense();
                licBack.Initialize(licFile);
                Assert.Equal("C:\\vault-two.ivs", licBack.dsOptions.Tables["Defaults"].Rows[0]["Value"]);

                // The other key reads nothing and logs the failure.
                EncryptedLicense wrongKey = new EncryptedLicense();
                // A licence reader on the settings file gets no tables and logs the provider error
                // instead of throwing.
                wrongKey.Initialize(cfgFile);
                Assert.Empty(wrongKey.dsOptions.Tables);
                Assert.Contains("Error With License Provider.", File.ReadAllText("AlleZa_log.txt"));
            }
        }

        [Fact]
        public void ACombinationNeedsTwoModifiersAndAKeyAndIsPressedOnlyExactly()
        {
            // Configured needs two modifiers and a key: Ctrl with K is not enough, adding Win is,
            // and clearing the key undoes it.
            CustomUserHotkey k = new CustomUserHotkey();
            k.UsesCtrlKey = true;
            k.HotKey = Keys.K;
            Assert.False(k.Configured);
            k.UsesWinKey = true;
            Assert.True(k.Configured);
            k.HotKey = Keys.None;
            Assert.False(k.Configured);

            k.HotKey = Keys.K;
            // Pressed needs exactly the used modifiers and the key: Ctrl+K lacks Win, Ctrl+Win+K
            // matches, and an extra Shift breaks the match.
            k.ControlKeyDown = true;
            k.HotKeyDown = true;
            Assert.False(k.Pressed);
            k.WinKeyDown = true;
            Assert.True(k.Pressed);
            k.ShiftKeyDown = true;
            Assert.False(k.Pressed);
            // Reset clears every key-down flag.
            k.Reset();
            Assert.False(k.HotKeyDown || k.ControlKeyDown || k.ShiftKeyDown || k.WinKeyDown);
        }

        [Fact]
        public void KeyNamesMapTheLettersAndNothingElse()
        {
            CustomUserHotkey k = new CustomUserHotkey();
            // Every letter A to Z round-trips through its name, which equals the Keys enum name.
            for (Keys key = Keys.A; key <= Keys.Z; key++)
            {
                Assert.Equal(key, k.StringToKey(k.KeyToString(key)));
                Assert.Equal(key.ToString(), k.KeyToString(key));
            }
            // A lowercase name maps to Keys.None, and F1, which is not a letter, is expected to
            // give "A".
            Assert.Equal(Keys.None, k.StringToKey("a"));
            Assert.Equal("A", k.KeyToString(Keys.F1));
        }

        [Fact]
        public void SaveHotKeyWritesTheNamedRowIntoTheSettingsFile()
        {
            using (Sandbox box = new Sandbox())
            {
                // The program defaults provide a settings file with a Combinations row for
                // SaveHotKey to update.
                frmIVMain setup = box.ProgramDefaults();
                setup.Dispose();

                CustomUserHotkey k = new CustomUserHotkey();
                k.UsesAltKey = true;
                k.UsesShiftKey = true;
                k.HotKey = Keys.Q;
                CustomUserHotkey.SaveHotKey(box.Config, "Combination", k);

                DataRow row = Sandbox.Read(box.Config).Tables["Combinations"].Rows[0];
                // 81 is the value of Keys.Q; Ctrl and Win are stored as False, and Enabled as
                // True.
                Assert.Equal("False|True|True|False|81|True", string.Join("|", row["UsesControlKey"], row["UsesAltKey"],
                    row["UsesShiftKey"], row["UsesWinKey"], row["HotKey"], row["Enabled"]));

                // A name with no row is logged, not thrown.
                CustomUserHotkey.SaveHotKey(box.Config, "O'Other", k);
                Assert.Contains("Unable to store hot key.", File.ReadAllText("AlleZa_log.txt"));
            }
        }

        [Fact]
        public void TheDemoLicenceLoadsExpiresAfterItsDateAndNoBadCodeReplacesIt()
        {
            using (Sandbox box = new Sandbox())
            {
                IVLicense lic = new IVLicense();
                // Load fails while no licence file exists, and creating one in a missing folder
                // returns false instead of throwing.
                Assert.False(lic.Load(Sandbox.Licence));
                Assert.False(new IVLicense().CreateDemoLicense(Path.Combine(box.Dir, "missing", "AlleZa.lic")));
                Assert.True(lic.CreateDemoLicense(Sandbox.Licence));

                IVLicense loaded = new IVLicense();
                Assert.True(loaded.Load(Sandbox.Licence));
                // A demo licence has user Unknown, is activated and expiring, is bound to this
                // machine's name and has a non-empty ID.
                Assert.Equal("Unknown|DEMO|True|TRUE|" + Environment.MachineName, string.Join("|", loaded.UserName,
                    loaded.LicenseType, loaded.Activated, loaded.Expires, loaded.HostName));
                Assert.NotEqual(Guid.Empty, loaded.ID);
                Assert.False(loaded.Expired);

                EncryptedConfig file = new EncryptedConfig();
                file.Initialize(Sandbox.Licence);
                // Expiry on today's date is not yet expired; yesterday is.
                file.dsOptions.Tables["IVLicense"].Rows[0]["ExpirationDate"] = DateTime.Today.ToString("s");
                file.Store();
                loaded = new IVLicense();
                Assert.True(loaded.Load(Sandbox.Licence));
                Assert.False(loaded.Expired);
                file.dsOptions.Tables["IVLicense"].Rows[0]["ExpirationDate"] = DateTime.Today.AddDays(-1).ToString("s");
                file.Store();
                loaded = new IVLicense();
                Assert.True(loaded.Load(Sandbox.Licence));
                Assert.True(loaded.Expired);

                byte[] before = File.ReadAllBytes(Sandbox.Licence);
                // A rejected activation code returns false and leaves the licence file byte for
                // byte unchanged.
                Assert.False(new IVLicense().BuildLicenseFromActivationCode("bm90IGEgY29kZQ=="));
                Assert.Equal(before, File.ReadAllBytes(Sandbox.Licence));

                // A settings file is no licence.
                EncryptedConfig cfg = new EncryptedConfig();
                cfg.dsOptions = Settings("");
                cfg.Store(box.Config);
                // A settings file stored by EncryptedConfig does not load as a licence.
                Assert.False(new IVLicense().Load(box.Config));
            }
        }

        [Fact]
        public void TheLogIsWrittenInTheWorkingFolderOrInTheFolderGiven()
        {
            using (Sandbox box = new Sandbox())
            {
                // The one-argument call writes to the log in the working folder, and the others
                // write to box.Dir.
                Errlog.WriteErrorLog("first failure");
                Errlog.WriteErrorLog(box.Dir, "second failure");
                Errlog.WriteErrorLog(box.Dir, "third failure", true);

                Assert.EndsWith(": -- first failure" + Environment.NewLine, File.ReadAllText("AlleZa_log.txt"));
                string[] lines = File.ReadAllLines(Path.Combine(box.Dir, "AlleZa_log.txt"));
                // The two calls that name the folder give exactly two lines there, each ending in
                // ": -- " and its message.
                Assert.Equal(2, lines.Length);
                Assert.EndsWith(": -- third failure", lines[1]);
            }
        }
    }
}
