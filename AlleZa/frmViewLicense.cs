/*
 * Shows the fields of an IVLicense, one per line, in a fixed-size dialog closed by its OK button.
 */
using System;
using System.Windows.Forms;
using IVRuntime;

namespace AlleZa
{
    public partial class frmViewLicense : Form
    {
        private IVLicense _licence;

        public frmViewLicense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the form is shown: the Load handler reads it without a null check, so
        /// an unset licence throws there.
        /// </summary>
        public IVLicense Licence
        {
            get { return _licence; }
            set { _licence = value; }
        }

        private void frmViewLicense_Load(object sender, EventArgs e)
        {
            // CRLF puts each field on its own line of the fixed 360 by 140 label.
            lblLicense.Text =
                "User Name: " + _licence.UserName + "\r\n" +
                "Company: " + _licence.CompanyName + "\r\n" +
                "E-mail: " + _licence.Email + "\r\n" +
                "Host Name: " + _licence.HostName + "\r\n" +
                "License Type: " + _licence.LicenseType + "\r\n" +
                "Activated: " + _licence.Activated + "\r\n" +
                "Expires: " + _licence.Expires + "\r\n" +
                "Expiration Date: " + _licence.ExpirationDate.ToShortDateString() + "\r\n" +
                "ID: " + _licence.ID;
        }
    }
}
