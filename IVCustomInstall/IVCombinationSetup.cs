/*
 * Dialog that builds a CustomUserHotkey from four modifier checkboxes and one letter, makes the
 * user prove it on the live keyboard, and then saves it. A change to any control runs
 * ToggleTestButton, which stops a running test, disables OK and enables Test only for a letter
 * plus at least two modifiers. Test copies the controls into _Combination and starts a keyboard
 * hook; MyKeyDown and MyKeyUp track held keys in that same object, and a matching press stops the
 * hook and enables OK. OK rebuilds the combination from the controls and writes it to ConfigFile
 * under the name "Combination".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Security.Permissions;

namespace IVCustomInstall
{
	/// <summary>
	/// Lets the user choose and test the key combination that unlocks the vault.
	/// </summary>
	public class IVCombinationSetup : System.Windows.Forms.Form
	{
		// key value to unlock access to the program
		private IVRuntime.CustomUserHotkey	_Combination	;

		/// <summary>
		/// Non-null only while a test is running. Every path that stops the hook also sets this
		/// back to null, and several handlers use that null check to decide whether a test is
		/// active.
		/// </summary>
		private gma.System.Windows.UserActivityHook _testActHook = null;

		/// <summary>
		/// Path handed to SaveHotKey when OK is clicked. It starts empty, so the caller must set it
		/// before showing the dialog.
		/// </summary>
		private string _configFile = "";


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox chkAppCtrl;
		private System.Windows.Forms.CheckBox chkAppAlt;
		private System.Windows.Forms.CheckBox chkAppShft;
		private System.Windows.Forms.ComboBox cboAppKey;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkAppWinKey;
		private System.Windows.Forms.Button btnTestCombination;

		#region Automatic Properties

		/// <summary>
		/// Load reads this to prefill the controls. After OK it holds the combination just saved,
		/// Test replaces it, and stopping a test sets it to null.
		/// </summary>
		public IVRuntime.CustomUserHotkey Combination
		{
			get { return _Combination; }
			set { _Combination = value; }
		}

		public string ConfigFile
		{
			get { return _configFile; }
			set { _configFile = value ; }
		}

		#endregion



		#region Constructor and Destructor

		/// <summary>
		/// _Combination is created before the form loads because the Load handler reads its
		/// properties to prefill the controls.
		/// </summary>
		public IVCombinationSetup()
		{
			// Required for Windows Form Designer support
			_Combination		= new IVRuntime.CustomUserHotkey()		;

			InitializeComponent()	;

		}

		~IVCombinationSetup()
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IVCombinationSetup));
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.chkAppAlt = new System.Windows.Forms.CheckBox();
			this.chkAppShft = new System.Windows.Forms.CheckBox();
			this.cboAppKey = new System.Windows.Forms.ComboBox();
			this.chkAppWinKey = new System.Windows.Forms.CheckBox();
			this.btnTestCombination = new System.Windows.Forms.Button();
			this.chkAppCtrl = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Menu;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(650, 69);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(13, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(171, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Configure Combination";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 411);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(650, 46);
			this.panel2.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(328, 11);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(247, 11);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(13, 83);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(628, 217);
			this.label2.TabIndex = 2;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(14, 361);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(470, 33);
			this.label5.TabIndex = 10;
			this.label5.Text = "You can return to this screen at any time by choosing \"Configure...\" from the pro" +
				"gram menu, and then choosing Settings --> Change Vault Combination";
			// 
			// toolTip1
			// 
			// 
			// chkAppAlt
			// 
			this.chkAppAlt.AutoSize = true;
			this.chkAppAlt.Location = new System.Drawing.Point(82, 321);
			this.chkAppAlt.Name = "chkAppAlt";
			this.chkAppAlt.Size = new System.Drawing.Size(46, 17);
			this.chkAppAlt.TabIndex = 13;
			this.chkAppAlt.Text = "ALT";
			this.toolTip1.SetToolTip(this.chkAppAlt, "require ALT key to be pressed.");
			this.chkAppAlt.UseVisualStyleBackColor = true;
			this.chkAppAlt.CheckedChanged += new System.EventHandler(this.chkAppAlt_CheckedChanged);
			// 
			// chkAppShft
			// 
			this.chkAppShft.AutoSize = true;
			this.chkAppShft.Location = new System.Drawing.Point(134, 321);
			this.chkAppShft.Name = "chkAppShft";
			this.chkAppShft.Size = new System.Drawing.Size(57, 17);
			this.chkAppShft.TabIndex = 14;
			this.chkAppShft.Text = "SHIFT";
			this.toolTip1.SetToolTip(this.chkAppShft, "require Shift key to be pressed.");
			this.chkAppShft.UseVisualStyleBackColor = true;
			this.chkAppShft.CheckedChanged += new System.EventHandler(this.chkAppShft_CheckedChanged);
			// 
			// cboAppKey
			// 
			this.cboAppKey.FormattingEnabled = true;
			this.cboAppKey.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
			this.cboAppKey.Location = new System.Drawing.Point(266, 317);
			this.cboAppKey.Name = "cboAppKey";
			this.cboAppKey.Size = new System.Drawing.Size(57, 21);
			this.cboAppKey.TabIndex = 15;
			this.toolTip1.SetToolTip(this.cboAppKey, "Choose the Hot Key");
			this.cboAppKey.SelectedIndexChanged += new System.EventHandler(this.cboAppKey_SelectedIndexChanged);
			// 
			// chkAppWinKey
			// 
			this.chkAppWinKey.AutoSize = true;
			this.chkAppWinKey.Location = new System.Drawing.Point(197, 321);
			this.chkAppWinKey.Name = "chkAppWinKey";
			this.chkAppWinKey.Size = new System.Drawing.Size(63, 17);
			this.chkAppWinKey.TabIndex = 16;
			this.chkAppWinKey.Text = "WinKey";
			this.toolTip1.SetToolTip(this.chkAppWinKey, "require WinKey to be pressed.");
			this.chkAppWinKey.UseVisualStyleBackColor = true;
			this.chkAppWinKey.CheckedChanged += new System.EventHandler(this.chkAppWinKey_CheckedChanged);
			// 
			// btnTestCombination
			// 
			this.btnTestCombination.Enabled = false;
			this.btnTestCombination.Location = new System.Drawing.Point(352, 317);
			this.btnTestCombination.Name = "btnTestCombination";
			this.btnTestCombination.Size = new System.Drawing.Size(75, 23);
			this.btnTestCombination.TabIndex = 17;
			this.btnTestCombination.Text = "Test";
			this.btnTestCombination.UseVisualStyleBackColor = true;
			this.btnTestCombination.Click += new System.EventHandler(this.btnTestCombination_Click);
			// 
			// chkAppCtrl
			// 
			this.chkAppCtrl.AutoSize = true;
			this.chkAppCtrl.Location = new System.Drawing.Point(14, 321);
			this.chkAppCtrl.Name = "chkAppCtrl";
			this.chkAppCtrl.Size = new System.Drawing.Size(59, 17);
			this.chkAppCtrl.TabIndex = 12;
			this.chkAppCtrl.Text = "Control";
			this.chkAppCtrl.UseVisualStyleBackColor = true;
			this.chkAppCtrl.CheckedChanged += new System.EventHandler(this.chkAppCtrl_CheckedChanged);
			// 
			// IVCombinationSetup
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(650, 457);
			this.Controls.Add(this.btnTestCombination);
			this.Controls.Add(this.chkAppWinKey);
			this.Controls.Add(this.cboAppKey);
			this.Controls.Add(this.chkAppShft);
			this.Controls.Add(this.chkAppAlt);
			this.Controls.Add(this.chkAppCtrl);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IVCombinationSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AlleZa";
			this.Load += new System.EventHandler(this.IVCombinationSetup_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IVCombinationSetup_FormClosed);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		#region Initialization

		private void IVCombinationSetup_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Setting Checked raises CheckedChanged when the value changes, which runs
				// ToggleTestButton so the Test button follows the loaded combination.
				chkAppCtrl.Checked	= this._Combination.UsesCtrlKey		;
				chkAppShft.Checked	= this._Combination.UsesShiftKey	;
				chkAppAlt.Checked	= this._Combination.UsesAltKey		;
				chkAppWinKey.Checked = this._Combination.UsesWinKey		;

				// HotKey.ToString() gives the Keys name, so Keys.Q yields "Q" and selects that
				// item. A name that matches no letter item, such as "None", selects nothing.
				this.cboAppKey.SelectedItem = this._Combination.HotKey.ToString();
				this.BringToFront();
				this.chkAppCtrl.Focus();
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
				// Load and OK errors are rethrown after logging, unlike errors in the Test and
				// hook handlers, which are only logged.
				throw;
			}
		}
		#endregion

		#region Buttons

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The hook is stopped before the dialog closes so its handlers no longer fire for this
			// form.
			if(this._testActHook != null)
			{
				this.Stop_KeyHook();

				this._testActHook = null;
			}

			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The window's close box does not go through Cancel, so a running test's hook is stopped
		/// here as well.
		/// </summary>
		private void IVCombinationSetup_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if(this._testActHook != null)
			{
				this.Stop_KeyHook();

				this._testActHook = null;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this._testActHook != null)
				{
					this.Stop_KeyHook();

					this._testActHook = null;
				}

				this._Combination = new IVRuntime.CustomUserHotkey();

				this._Combination.UsesCtrlKey		= this.chkAppCtrl.Checked		;
				this._Combination.UsesAltKey		= this.chkAppAlt.Checked		;
				this._Combination.UsesShiftKey		= this.chkAppShft.Checked		;
				this._Combination.UsesWinKey		= this.chkAppWinKey.Checked		;

				// Without a letter, the saved combination is disabled and has Keys.None as its hot
				// key.
				if(this.cboAppKey.SelectedItem != null)
				{
					// Items are single capital letters whose character codes equal their Keys
					// values, so "Q" becomes 'Q', then 81, then Keys.Q.
					char c = Convert.ToChar(this.cboAppKey.SelectedItem.ToString().Substring(0,1));
					this._Combination.HotKey = (Keys) Convert.ToInt32(c);
					this._Combination.Enabled = true;
				}
				else
				{
					this._Combination.HotKey = Keys.None;
					this._Combination.Enabled = false;
				}

				// OK is enabled only by a passed test in MyKeyDown and is disabled again by any
				// control change, so the values saved here are the ones just tested.
				IVRuntime.CustomUserHotkey.SaveHotKey(this._configFile , "Combination" , this._Combination);

				this.DialogResult = DialogResult.OK;
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
				throw;
			}
		}

		private void btnTestCombination_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A null hook means no test is running, so this click starts one; otherwise it
				// stops the running test.
				if(this._testActHook == null)
				{
					this._Combination = new IVRuntime.CustomUserHotkey();

					this._Combination.UsesCtrlKey		= this.chkAppCtrl.Checked		;
					this._Combination.UsesAltKey		= this.chkAppAlt.Checked		;
					this._Combination.UsesShiftKey		= this.chkAppShft.Checked		;
					this._Combination.UsesWinKey		= this.chkAppWinKey.Checked		;

					if(this.cboAppKey.SelectedItem != null)
					{
						char c = Convert.ToChar(this.cboAppKey.SelectedItem.ToString().Substring(0,1));
						this._Combination.HotKey = (Keys) Convert.ToInt32(c);
						this._Combination.Enabled = true;
					}
					else
					{
						this._Combination.HotKey = Keys.None;
						this._Combination.Enabled = false;
					}

					InitKeyHook();

					// Stop_KeyHook logs and swallows its own exceptions, so stopping the fresh
					// hook before starting it cannot abort the test.
					this.Stop_KeyHook();
					this.Start_KeyHook();

					// OK stays off until MyKeyDown sees the combination pressed.
					this.btnOK.Enabled = false;
					this.btnTestCombination.Text = "Stop";
				}
				else if(this._testActHook != null)
				{
					this.Stop_KeyHook();

					this._testActHook = null;

					this._Combination = null;

					this.btnTestCombination.Text = "Test";
				}
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
			}
		}
		#endregion

		#region Key Hook Events


		private void InitKeyHook()
		{
			try
			{
				// Both events are subscribed because MyKeyDown learns which modifiers are held
				// only through flags that MyKeyUp clears.
				this._testActHook = new gma.System.Windows.UserActivityHook(false, true);
				this._testActHook.KeyDown += new KeyEventHandler(MyKeyDown);
				this._testActHook.KeyUp += new KeyEventHandler(MyKeyUp);
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
			}
		}

		public void MyKeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// The handlers do nothing unless the combination reports Configured.
				if(this._Combination.Configured)
				{
					// The left and right variants of each modifier set the same flag.
					switch(e.KeyCode)
					{
						case Keys.LControlKey: 
							this._Combination.ControlKeyDown	= true;
							break;
						case Keys.LMenu: 
							this._Combination.AltKeyDown		= true;
							break;
						case Keys.LShiftKey:
							this._Combination.ShiftKeyDown		= true;
							break;
						case Keys.LWin:
							this._Combination.WinKeyDown		= true;
							break;
						case Keys.RControlKey: 
							this._Combination.ControlKeyDown	= true;
							break;
						case Keys.RMenu: 
							this._Combination.AltKeyDown		= true;
							break;
						case Keys.RShiftKey:
							this._Combination.ShiftKeyDown		= true;
							break;
						case Keys.RWin:
							this._Combination.WinKeyDown		= true;
							break;
					}

					if (e.KeyCode == this._Combination.HotKey)
					{
						this._Combination.HotKeyDown		= true;

						// Each Uses flag must equal its Down flag, so an extra held modifier fails
						// the test. For Ctrl+Alt+Q, holding Ctrl, Alt and Shift and then pressing
						// Q leaves ShiftKeyDown true against UsesShiftKey false, and nothing
						// happens.
						if(this._Combination.HotKeyDown == true
							&& this._Combination.UsesCtrlKey  == this._Combination.ControlKeyDown
							&& this._Combination.UsesAltKey   == this._Combination.AltKeyDown
							&& this._Combination.UsesShiftKey == this._Combination.ShiftKeyDown
							&& this._Combination.UsesWinKey   == this._Combination.WinKeyDown)
						{

							this._Combination.Reset();

							// The hook is stopped before the message box so no further key events
							// reach these handlers while it is open.
							this.Stop_KeyHook();

							this._testActHook = null;

							MessageBox.Show("Key Combination Test Complete."
								, "Test Complete"
								, MessageBoxButtons.OK);

							this.btnTestCombination.Text = "Test";
							this.btnOK.Enabled = true;
							e.Handled = true;
						}
					}
				}
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
			}
		}


		public void MyKeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if(this._Combination.Configured)
				{					
					// Releasing a modifier clears its flag, so a modifier let go before the letter
					// is pressed no longer counts toward a match.
					switch(e.KeyCode)
					{
						case Keys.LControlKey:
							this._Combination.ControlKeyDown	= false;
							break;
						case Keys.LMenu: 
							this._Combination.AltKeyDown		= false;
							break;
						case Keys.LShiftKey:
							this._Combination.ShiftKeyDown		= false;
							break;
						case Keys.LWin:
							this._Combination.WinKeyDown		= false;
							break;
						case Keys.RControlKey:
							this._Combination.ControlKeyDown	= false;
							break;
						case Keys.RMenu: 
							this._Combination.AltKeyDown		= false;
							break;
						case Keys.RShiftKey:
							this._Combination.ShiftKeyDown		= false;
							break;
						case Keys.RWin:
							this._Combination.WinKeyDown		= false;
							break;
					}

					if (e.KeyCode == this._Combination.HotKey)
					{
						// Releasing the letter clears HotKeyDown, so the next press of the letter
						// re-evaluates the modifiers held at that moment.
						this._Combination.HotKeyDown		= false;
					}

				}
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
			}
		}

		private bool Start_KeyHook()
		{
			try
			{
				this._testActHook.Start(false,true);
				return true;
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
				return false;
			}
		}


		private bool Stop_KeyHook()
		{
			try
			{
				this._testActHook.Stop(true,true,false);
				return false;
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
				return true;
			}
		}

		#endregion


		private void chkAppCtrl_CheckedChanged(object sender, System.EventArgs e)
		{
			ToggleTestButton();
		}

		private void chkAppAlt_CheckedChanged(object sender, System.EventArgs e)
		{
			ToggleTestButton();
		}

		private void chkAppShft_CheckedChanged(object sender, System.EventArgs e)
		{
			ToggleTestButton();
		}
		private void cboAppKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ToggleTestButton();
		}
		private void chkAppWinKey_CheckedChanged(object sender, System.EventArgs e)
		{
			ToggleTestButton();
		}


		private void ToggleTestButton()
		{
			try
			{
				// Any change to the settings invalidates a running or passed test. The hook is
				// stopped here, and OK is disabled until a new test succeeds.
				if(this._testActHook != null)
				{
					this.Stop_KeyHook();

					this._testActHook = null;

					this.btnTestCombination.Text = "Test";
				}

				this.btnOK.Enabled = false;

				short CheckedCount = 0;

				if(this.chkAppCtrl.Checked)
				{
					CheckedCount++;
				}

				if(this.chkAppAlt.Checked)
				{
					CheckedCount++;
				}

				if(this.chkAppShft.Checked)
				{
					CheckedCount++;
				}

				if(this.chkAppWinKey.Checked)
				{
					CheckedCount++;
				}

				// CheckedCount > 1 requires at least two modifiers. Ctrl+Alt with Q enables Test,
				// Ctrl alone with Q does not, and with no letter selected Test is disabled
				// whatever is checked.
				if(this.cboAppKey.SelectedItem != null && CheckedCount > 1)
				{
					this.btnTestCombination.Enabled = true;
				}
				else
				{
					this.btnTestCombination.Enabled = false;
				}
			}
			catch(Exception err)
			{
				IVRuntime.Errlog.WriteErrorLog("Program Error. " + err.ToString());
			}
		}

	}
}
