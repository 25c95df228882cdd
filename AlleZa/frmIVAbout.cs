using System;
using System.Reflection;
using System.Windows.Forms;

namespace AlleZa
{
    public partial class frmIVAbout : Form
    {
        public frmIVAbout()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
