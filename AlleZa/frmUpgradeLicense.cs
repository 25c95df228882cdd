/*
 * Lets the user open the purchase page or enter an activation code that IVLicense turns into a
 * license. The Upgrade button checks that a code was entered, passes it to
 * BuildLicenseFromActivationCode and reports success or failure in a message box; exceptions are
 * logged, not rethrown.
 */
using System;
using System.Windows.Forms;
using IVRuntime;

namespace AlleZa
{
    public partial class frmUpgradeLicense : Form
    {
        IVLicense _lic;

        public frmUpgradeLicense()
        {
            _lic = new IVLicense();
            InitializeComponent();
        }

        ~frmUpgradeLicense()
        {
            _lic = null;
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtActivationCode.Text != "")
                {
                    // On success the form closes with DialogResult.OK; on failure the text box is
                    // cleared and the form stays open for another try.
                    if (_lic.BuildLicenseFromActivationCode(txtActivationCode.Text))
                    {
                        MessageBox.Show("Congratulations! You have successfully upgraded your copy of AlleZa.", "Activation Successful", MessageBoxButtons.OK);
                        txtActivationCode.Text = "";
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show("There was an error processing your activation code. Please verify your code and try again.", "Activation Error.", MessageBoxButtons.OK);
                        txtActivationCode.Text = "";
                    }
                }
                else
                {
                    MessageBox.Show("No Activation Code has been entered.", "Error", MessageBoxButtons.OK);
                }

            }
            catch (Exception ex)
            {
                IVRuntime.Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        private void lnkBuyNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the page through the shell's default handler; a failure to launch is
                // logged.
                System.Diagnostics.Process.Start("http://www.vendor.example/buynow/");
            }
            catch (Exception ex)
            {
                IVRuntime.Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }

        }

    }
}
