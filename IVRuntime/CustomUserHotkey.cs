/*
 * Holds one user-defined hotkey: which of the Ctrl, Alt, Shift and Win modifiers it needs plus one
 * letter key, alongside live down-flags that a caller sets as keys go down and up. Pressed
 * compares the configured modifiers with those flags, and Reset clears the flags between presses.
 * StringToKey and KeyToString map between the letters A to Z and Keys values. SaveHotKey writes
 * the combination into the "Combinations" table of an encrypted config file through
 * EncryptedConfig and logs failures to Errlog.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace IVRuntime
{
    public class CustomUserHotkey
    {
        /// <summary>
        /// The Uses flags describe the configured combination and the KeyDown flags track what is
        /// held right now; Pressed compares them pair by pair.
        /// </summary>
        private bool _UsesCtrlKey;
        private bool _ControlKeyDown;
        private bool _UsesAltKey;
        private bool _AltKeyDown;
        private bool _UsesShiftKey;
        private bool _ShiftKeyDown;
        private bool _UsesWinKey;
        private bool _WinKeyDown;
        private bool _Enabled;

        private Keys _HotKey;
        private bool _HotKeyDown;
        public Keys HotKey
        {
            get{return this._HotKey;}
            set{this._HotKey = value;}
        }

        public bool ShiftKeyDown
        {
            get { return _ShiftKeyDown; }
            set { _ShiftKeyDown = value; }
        }

        public bool UsesShiftKey
        {
            get { return _UsesShiftKey; }
            set { _UsesShiftKey = value; }
        }

		public bool AltKeyDown
		{
			get{return _AltKeyDown;}
			set{_AltKeyDown = value;}
		}

		public bool UsesAltKey
		{
			get{return _UsesAltKey;}
			set{_UsesAltKey = value;}
		}

        public bool ControlKeyDown
        {
            get { return _ControlKeyDown; }
            set { _ControlKeyDown = value; }
        }

		public bool UsesCtrlKey
		{
			get{return _UsesCtrlKey;}
			set{_UsesCtrlKey = value;}
		}

        public bool WinKeyDown
        {
            get { return _WinKeyDown; }
            set { _WinKeyDown = value; }
        }

        public bool UsesWinKey
        {
            get { return _UsesWinKey; }
            set { _UsesWinKey = value; }
        }

		public bool HotKeyDown
		{
			get{return _HotKeyDown;}
			set{_HotKeyDown = value;}
		}

		public bool Pressed
		{
			get
			{
				// Each modifier must match exactly, not merely be held when needed. With only Ctrl
				// configured, holding Ctrl+Shift plus the key gives false, because Shift's down
				// flag differs from its uses flag.
				if(_UsesCtrlKey == _ControlKeyDown &&
					_UsesAltKey == _AltKeyDown && 
                    _UsesShiftKey == _ShiftKeyDown &&
                    _UsesWinKey == _WinKeyDown &&
					 _HotKeyDown == true)
					return true;
				else
					return false;
			}
		}

		public bool Enabled
		{
			get{return _Enabled;}
			set{_Enabled = value;}
		}

		public bool Configured
		{
			get
			{
				// Counts the chosen modifiers. A hotkey is configured only with a key set and at
				// least two modifiers, so Ctrl+Alt+K passes (m = 2) while Ctrl+K (m = 1) does not.
				short m = 0;
				if(_UsesCtrlKey)m++;
				if(_UsesAltKey)m++;
                if (_UsesShiftKey) m++;
                if (_UsesWinKey) m++;

				if(_HotKey != Keys.None && m > 1)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Defines a new Custom Hotkey
		/// </summary>
		public void New()
		{
			// Clears the modifier choice, every down flag and Enabled, but leaves _HotKey as it
			// was.
			this._UsesCtrlKey = false;
			this._UsesAltKey = false;
            this._UsesShiftKey = false;
            this._UsesWinKey = false;

			this._ControlKeyDown = false;
			this._AltKeyDown = false;
            this._ShiftKeyDown = false;
            this._WinKeyDown = false;

			this._HotKeyDown = false;
			this._Enabled = false;
		}

		public void Reset()
		{
			// Clears only the live down flags and keeps the configured combination, so Pressed
			// reads false until the keys are reported down again.
			this.ControlKeyDown = false;
			this.AltKeyDown = false;
            this.ShiftKeyDown = false;
            this.WinKeyDown = false;

			this.HotKeyDown = false;
		}

        public Keys StringToKey(string s)
        {
            try
            {
                // Only single uppercase letters are recognised. Lowercase letters, digits, longer
                // strings and null all fall to Keys.None, which Configured then rejects.
                switch (s)
                {
                    case "A":
                        return Keys.A;
                    case "B":
                        return Keys.B;
                    case "C":
                        return Keys.C;
                    case "D":
                        return Keys.D;
                    case "E":
                        return Keys.E;
                    case "F":
                        return Keys.F;
                    case "G":
                        return Keys.G;
                    case "H":
                        return Keys.H;
                    case "I":
                        return Keys.I;
                    case "J":
                        return Keys.J;
                    case "K":
                        return Keys.K;
                    case "L":
                        return Keys.L;
                    case "M":
                        return Keys.M;
                    case "N":
                        return Keys.N;
                    case "O":
                        return Keys.O;
                    case "P":
                        return Keys.P;
                    case "Q":
                        return Keys.Q;
                    case "R":
                        return Keys.R;
                    case "S":
                        return Keys.S;
                    case "T":
                        return Keys.T;
                    case "U":
                        return Keys.U;
                    case "V":
                        return Keys.V;
                    case "W":
                        return Keys.W;
                    case "X":
                        return Keys.X;
                    case "Y":
                        return Keys.Y;
                    case "Z":
                        return Keys.Z;
                    default:
                        return Keys.None;
                }
            }
            catch (Exception eX)
            {
                throw (eX);
            }
        }

		public string KeyToString(Keys k)
		{
			try
			{
				switch (k)
				{				
					case Keys.A:
						return "A";
					case Keys.B:
						return "B";
					case Keys.C:
						return "C";
					case Keys.D:
						return "D";
					case Keys.E:
						return "E";
					case Keys.F:
						return "F";
					case Keys.G:
						return "G";
					case Keys.H:
						return "H";
					case Keys.I:
						return "I";
					case Keys.J:
						return "J";
					case Keys.K:
						return "K";
					case Keys.L:
						return "L";
					case Keys.M:
						return "M";
					case Keys.N:
						return "N";
					case Keys.O:
						return "O";
					case Keys.P:
						return "P";
					case Keys.Q:
						return "Q";
					case Keys.R:
						return "R";
					case Keys.S:
						return "S";
					case Keys.T:
						return "T";
					case Keys.U:
						return "U";
					case Keys.V:
						return "V";
					case Keys.W:
						return "W";
					case Keys.X:
						return "X";
					case Keys.Y:
						return "Y";
					case Keys.Z:
						return "Z";
					default:
						return "A";
				}
			}
			catch(Exception eX)
			{
				throw(eX);
			}
		}

		public static void SaveHotKey(string configFile, string hotkey, CustomUserHotkey k)
		{
			try
			{
				// Open data file and get Annotation Section
				EncryptedConfig e = new EncryptedConfig();
				e.Initialize(configFile);

				DataTable t = e.dsOptions.Tables["Combinations"];
				// Single quotes in the key name are doubled so the name fits the DataTable filter
				// expression, and a null name becomes an empty one. If no row matches, indexing
				// [0] throws and the catch below logs it.
				DataRow r = t.Select("KeyName = '" + (hotkey ?? "").Replace("'", "''") + "'")[0];

				r.BeginEdit();
				r["UsesControlKey"] = k.UsesCtrlKey;
				r["UsesAltKey"] = k.UsesAltKey;
                r["UsesShiftKey"] = k.UsesShiftKey;
                r["UsesWinKey"] = k.UsesWinKey;

				// The key is stored as its integer Keys value. The Enabled column takes Configured
				// rather than the Enabled property, so only a complete combination is saved as
				// enabled.
				r["HotKey"] = (int)k.HotKey;
                r["Enabled"] = k.Configured;
                r.EndEdit();				
				// Store writes the whole DataSet and rethrows on failure, which lands in the catch
				// here.
				r.AcceptChanges();
				
				e.Store(); // Write the file
				t.Dispose();
				r = null;
			}
			catch(Exception exc)
			{
				// Failures, including a missing table or row, are logged and not raised, so the
				// caller gets no sign that the save failed.
				Errlog.WriteErrorLog("Unable to store hot key. " + exc.ToString());
			}
		}
	}
}
