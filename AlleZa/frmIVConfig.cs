using System;
using System.Windows.Forms;
using IVRuntime;

namespace AlleZa
{
    /// <summary>
    /// Edits the vault file, the drive letter and, through Settings, the combination.
    /// </summary>
    public partial class frmIVConfig : Form
    {
        private CustomUserHotkey _Combination = new CustomUserHotkey();
        private string _storageFile = "";
        private string _driveLetter = "";
        private string _configFile = "";

        public frmIVConfig()
        {
            InitializeComponent();

            // E: to Y:, the letters VerifyDriveLetter picks from.
            for (char c = 'E'; c <= 'Y'; c++)
            {
                cboDriveLetter.Items.Add(c + ":");
            }
        }

        public CustomUserHotkey Combination
        {
            get { return _Combination; }
            set { _Combination = value; }
        }

        public string StorageFile
        {
            get { return _storageFile; }
            set { _storageFile = value; }
        }

        public string DriveLetter
        {
            get { return _driveLetter; }
            set { _driveLetter = value; }
        }

        public string ConfigFile
        {
            get { return _configFile; }
            set { _configFile = value; }
        }

        private void frmIVConfig_Load(object sender, EventArgs e)
        {
            txtStorageFile.Text = _storageFile;
            cboDriveLetter.SelectedItem = _driveLetter;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "ivs";
            dlg.Filter = "Storage Files|*.ivs|All Files (*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtStorageFile.Text = dlg.FileName;
            }

            dlg.Dispose();
            dlg = null;
        }

        private void changeVaultCombinationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                IVCombinationSetup dlg = new IVCombinationSetup();
                dlg.Combination = _Combination;
                dlg.ConfigFile = _configFile;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _Combination = dlg.Combination;
                }

                dlg.Dispose();
                dlg = null;
            }
            catch (Exception ex)
            {
                Errlog.WriteErrorLog("Program Error. " + ex.ToString());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _storageFile = txtStorageFile.Text;
            _driveLetter = cboDriveLetter.SelectedItem == null ? "" : cboDriveLetter.SelectedItem.ToString();
            this.DialogResult = DialogResult.OK;
        }
    }
}
