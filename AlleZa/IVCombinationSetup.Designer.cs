namespace AlleZa
{
    partial class IVCombinationSetup
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkAppCtrl;
        private System.Windows.Forms.CheckBox chkAppAlt;
        private System.Windows.Forms.CheckBox chkAppShft;
        private System.Windows.Forms.ComboBox cboAppKey;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkAppWinKey;
        private System.Windows.Forms.Button btnTestCombination;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.panel2.Location = new System.Drawing.Point(0, 366);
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
            this.label2.Size = new System.Drawing.Size(628, 216);
            this.label2.TabIndex = 2;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // chkAppAlt
            // 
            this.chkAppAlt.AutoSize = true;
            this.chkAppAlt.Location = new System.Drawing.Point(85, 320);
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
            this.chkAppShft.Location = new System.Drawing.Point(137, 320);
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
            this.cboAppKey.Location = new System.Drawing.Point(269, 316);
            this.cboAppKey.Name = "cboAppKey";
            this.cboAppKey.Size = new System.Drawing.Size(57, 21);
            this.cboAppKey.TabIndex = 15;
            this.toolTip1.SetToolTip(this.cboAppKey, "Choose the Hot Key");
            this.cboAppKey.SelectedIndexChanged += new System.EventHandler(this.cboAppKey_SelectedIndexChanged);
            // 
            // chkAppWinKey
            // 
            this.chkAppWinKey.AutoSize = true;
            this.chkAppWinKey.Location = new System.Drawing.Point(200, 320);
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
            this.btnTestCombination.Location = new System.Drawing.Point(355, 316);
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
            this.chkAppCtrl.Location = new System.Drawing.Point(17, 320);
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
            this.ClientSize = new System.Drawing.Size(650, 412);
            this.Controls.Add(this.btnTestCombination);
            this.Controls.Add(this.chkAppWinKey);
            this.Controls.Add(this.cboAppKey);
            this.Controls.Add(this.chkAppShft);
            this.Controls.Add(this.chkAppAlt);
            this.Controls.Add(this.chkAppCtrl);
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
    }
}
