/*
 * Collects a password from mouse clicks. The constructor fills flpKeys with one button per digit
 * and lowercase letter. Each click appends that button's caption to txtOutput, Shift flips the
 * captions' case and Backspace trims the last character. OK copies the text into output and ends
 * the dialog.
 */
using System;
using System.Windows.Forms;

namespace AlleZa
{
    /// <summary>
    /// A keyboard clicked with the mouse, so a keystroke logger never sees the password.
    /// </summary>
    public partial class frmSoftKB : Form
    {
        /// <summary>
        /// The keys clicked, once OK is clicked.
        /// </summary>
        public string output = "";

        /// <summary>
        /// Starts false to match the lowercase captions the constructor gives; each Shift click
        /// flips it and recases every key.
        /// </summary>
        private bool _shift = false;

        public frmSoftKB()
        {
            InitializeComponent();

            foreach (char c in "1234567890abcdefghijklmnopqrstuvwxyz")
            {
                Button key = new Button();
                key.Name = "btnKey" + c;
                key.Text = c.ToString();
                key.Size = new System.Drawing.Size(30, 26);
                key.Click += new EventHandler(Key_Click);
                flpKeys.Controls.Add(key);
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            txtOutput.Text += ((Button)sender).Text;
        }

        private void btnShift_Click(object sender, EventArgs e)
        {
            _shift = !_shift;

            foreach (Control key in flpKeys.Controls)
            {
                // Digits have no case, so only the 26 letter captions change; Key_Click appends
                // the caption, so the case shown is the case typed.
                key.Text = _shift ? key.Text.ToUpper() : key.Text.ToLower();
            }
        }

        private void btnBackspace_Click(object sender, EventArgs e)
        {
            if (txtOutput.Text.Length > 0)
            {
                txtOutput.Text = txtOutput.Text.Substring(0, txtOutput.Text.Length - 1);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            output = txtOutput.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
