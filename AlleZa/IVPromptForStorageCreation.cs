using System;
using System.Windows.Forms;

namespace AlleZa
{
    /// <summary>
    /// Asks whether to open an existing vault or to create a new one.
    /// </summary>
    public partial class IVPromptForStorageCreation : Form
    {
        private string _returnValue = "";

        public IVPromptForStorageCreation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "ExistingVault" or "NewVault" once OK is clicked.
        /// </summary>
        public string ReturnValue
        {
            get { return _returnValue; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _returnValue = rbNewVault.Checked ? "NewVault" : "ExistingVault";
            this.DialogResult = DialogResult.OK;
        }
    }
}
