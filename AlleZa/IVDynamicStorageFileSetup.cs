using System;
using System.Windows.Forms;
using SolFSDrv;
using IVRuntime;

namespace AlleZa
{
    /// <summary>
    /// Creates a new encrypted vault file protected by a password.
    /// </summary>
    public partial class IVDynamicStorageFileSetup : Form
    {
        private string _fileName = "";

        public IVDynamicStorageFileSetup()
        {
            InitializeComponent();
        }

        public string FileName
        {
            get { return _fileName; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = "ivs";
            dlg.Filter = "Storage Files|*.ivs|All Files (*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtFileName.Text = dlg.FileName;
            }

            dlg.Dispose();
            dlg = null;
        }

        /// <summary>
        /// The dialog stays open until the vault file has been created.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtFileName.Text == "")
                {
                    MessageBox.Show("Please choose a file for the new vault.", "AlleZa", MessageBoxButtons.OK);
                    return;
                }

                if (txtPassword.Text == "")
                {
                    MessageBox.Show("Please enter a password for the new vault.", "AlleZa", MessageBoxButtons.OK);
                    return;
                }

                if (txtPassword.Text != txtConfirm.Text)
                {
                    MessageBox.Show("The password and its confirmation differ.", "AlleZa", MessageBoxButtons.OK);
                    txtConfirm.Text = "";
                    return;
                }

                // The same values Start_Storage opens the vault with.
                IVDrive drive = new IVDrive();
                drive.OpenDisk(txtFileName.Text, 4096, txtPassword.Text, SolFSEncryption.ecAES256_SHA256, "AlleZa Disk", false);
                bool created = drive.Initialized;
                drive.Close();

                if (created != true)
                {
                    MessageBox.Show("The vault file could not be created.", "AlleZa", MessageBoxButtons.OK);
                    return;
                }

                _fileName = txtFileName.Text;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }
    }
}
