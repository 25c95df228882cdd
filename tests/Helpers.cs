using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IVRuntime;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlleZa.Tests
{
    /// <summary>
    /// Answers the modal dialogs a test opens: each new modal form is handed to the action
    /// registered for its type name, or closed. What was shown is kept in Seen.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer();
        private readonly Dictionary<string, Action<Form>> _actions = new Dictionary<string, Action<Form>>();
        private readonly HashSet<Form> _handled = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        public Dialogs()
        {
            _timer.Interval = 50;
            _timer.Tick += Tick;
            _timer.Start();
        }

        public Dialogs On(string formType, Action<Form> action)
        {
            _actions[formType] = action;
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible || !_handled.Add(f)) continue;
                string name = f.GetType().Name;
                Seen.Add(name == "MessageBoxForm" ? f.Get<string>("msgbox_text") : name);
                // Posted, so that a dialog the action opens is answered by later ticks. A failed
                // action is noted and its dialog closed, so the test fails instead of waiting.
                Action<Form> action;
                if (!_actions.TryGetValue(name, out action)) action = d => d.Close();
                f.BeginInvoke(new Action(() =>
                {
                    try { action(f); }
                    catch (Exception ex) { Seen.Add("failed: " + ex.Message); f.Close(); }
                }));
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    internal static class Ext
    {
        public static T Get<T>(this object o, string member)
        {
            Type t = o.GetType();
            while (t != null)
            {
                FieldInfo f = t.GetField(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
                t = t.BaseType;
            }
            throw new MissingMemberException(o.GetType().Name, member);
        }

        public static object Call(this object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Runs an event handler of a form as its control would.</summary>
        public static void Fire(this object o, string handler)
        {
            o.Call(handler, null, EventArgs.Empty);
        }
    }

    /// <summary>A temporary folder with the program's files, and the licence beside the test host.</summary>
    internal sealed class Sandbox : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "allezatest-" + Guid.NewGuid().ToString("N"));
        public static readonly string Licence = Application.StartupPath + @"\AlleZa.lic";

        public Sandbox()
        {
            Directory.CreateDirectory(Dir);
            File.Delete(Licence);
        }

        public string Config { get { return Path.Combine(Dir, "IVCfg.bin"); } }
        public string Vault { get { return Path.Combine(Dir, "test.ivs"); } }

        /// <summary>The program's settings for this folder, read or first written by frmIVMain itself.</summary>
        public frmIVMain ProgramDefaults()
        {
            frmIVMain frm = new frmIVMain();
            frm.ConfigFile = Config;
            frm.Call("Get_Program_Defaults");
            return frm;
        }

        public static DataSet Read(string file)
        {
            EncryptedConfig c = new EncryptedConfig();
            c.Initialize(file);
            return c.dsOptions;
        }

        public void Dispose()
        {
            File.Delete(Licence);
            Directory.Delete(Dir, true);
        }
    }
}
