using System;
using System.Windows.Forms;

namespace IVRuntime
{
    /// <summary>
    /// Shows the end user licence agreement, read only.
    /// </summary>
    public partial class frmIVEULA : Form
    {
        public frmIVEULA()
        {
            InitializeComponent();
        }
    }
}
