// STAND-IN for the Windows global keyboard hook (gma.System.Windows.UserActivityHook).
// A low-level Windows hook can't be had under Mono, so this polls the X server's whole keyboard
// (libX11 XQueryKeymap) from a System.Windows.Forms.Timer on the UI thread and raises KeyDown and
// KeyUp for A-Z and the left/right Control, Shift, Alt and Win keys, so the combination is seen
// while every window of the program is hidden. Mouse events are not used by the program.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace gma.System.Windows
{
    public class UserActivityHook
    {
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XQueryKeymap(IntPtr display, byte[] keys);

        [DllImport("libX11")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        private static IntPtr _display;

        // Modifiers come first, so a poll that sees a modifier and a letter change together raises
        // the modifier before the letter, as a hook sees a person type the combination.
        private static readonly Keys[] Watched = BuildWatched();

        private readonly byte[] _codes = new byte[Watched.Length];
        private readonly bool[] _down = new bool[Watched.Length];
        private readonly Timer _timer = new Timer();

        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        public UserActivityHook(bool installMouseHook, bool installKeyboardHook)
        {
            _timer.Interval = 20;
            _timer.Tick += new EventHandler(Poll);
            Start(installMouseHook, installKeyboardHook);
        }

        public void Start(bool installMouseHook, bool installKeyboardHook)
        {
            if (!installKeyboardHook) return;

            if (_display == IntPtr.Zero) _display = XOpenDisplay(IntPtr.Zero);
            if (_display == IntPtr.Zero) throw new InvalidOperationException("No X display to watch the keyboard on.");

            for (int i = 0; i < Watched.Length; i++)
                _codes[i] = XKeysymToKeycode(_display, (IntPtr)KeySym(Watched[i]));

            // Keys already held when the hook starts are not reported, as with a hook just installed.
            ReadKeymap(_down);
            _timer.Start();
        }

        public void Stop()
        {
            Stop(true, true, true);
        }

        public void Stop(bool uninstallMouseHook, bool uninstallKeyboardHook, bool throwExceptions)
        {
            if (uninstallKeyboardHook) _timer.Stop();
        }

        private void Poll(object sender, EventArgs e)
        {
            bool[] now = new bool[Watched.Length];
            ReadKeymap(now);

            for (int i = 0; i < Watched.Length; i++)
            {
                if (now[i] == _down[i]) continue;
                _down[i] = now[i];

                KeyEventHandler handler = now[i] ? KeyDown : KeyUp;
                if (handler != null) handler(this, new KeyEventArgs(Watched[i]));
                // A handler may stop the hook, after which nothing more is reported.
                if (!_timer.Enabled) return;
            }
        }

        private void ReadKeymap(bool[] state)
        {
            byte[] keymap = new byte[32];
            XQueryKeymap(_display, keymap);
            for (int i = 0; i < Watched.Length; i++)
                state[i] = _codes[i] != 0 && (keymap[_codes[i] / 8] & (1 << (_codes[i] % 8))) != 0;
        }

        private static Keys[] BuildWatched()
        {
            Keys[] keys = new Keys[8 + 26];
            new Keys[] { Keys.LControlKey, Keys.RControlKey, Keys.LShiftKey, Keys.RShiftKey,
                Keys.LMenu, Keys.RMenu, Keys.LWin, Keys.RWin }.CopyTo(keys, 0);
            for (int i = 0; i < 26; i++) keys[8 + i] = Keys.A + i;
            return keys;
        }

        private static int KeySym(Keys key)
        {
            switch (key)
            {
                case Keys.LShiftKey: return 0xffe1;
                case Keys.RShiftKey: return 0xffe2;
                case Keys.LControlKey: return 0xffe3;
                case Keys.RControlKey: return 0xffe4;
                case Keys.LMenu: return 0xffe9;
                case Keys.RMenu: return 0xffea;
                case Keys.LWin: return 0xffeb;
                case Keys.RWin: return 0xffec;
                default: return 'a' + (key - Keys.A);
            }
        }
    }
}
