namespace AlleZa
{
    partial class IVPromptForStorageCreation
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbExistingVault;
        private System.Windows.Forms.RadioButton rbNewVault;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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
            this.label1 = new System.Windows.Forms.Label();
            this.rbExistingVault = new System.Windows.Forms.RadioButton();
            this.rbNewVault = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "No vault is configured. Open an existing vault file or create a new one.";
            // 
            // rbExistingVault
            // 
            this.rbExistingVault.AutoSize = true;
            this.rbExistingVault.Checked = true;
            this.rbExistingVault.Location = new System.Drawing.Point(24, 48);
            this.rbExistingVault.Name = "rbExistingVault";
            this.rbExistingVault.Size = new System.Drawing.Size(150, 17);
            this.rbExistingVault.TabIndex = 1;
            this.rbExistingVault.TabStop = true;
            this.rbExistingVault.Text = "Open an existing vault";
            // 
            // rbNewVault
            // 
            this.rbNewVault.AutoSize = true;
            this.rbNewVault.Location = new System.Drawing.Point(24, 72);
            this.rbNewVault.Name = "rbNewVault";
            this.rbNewVault.Size = new System.Drawing.Size(150, 17);
            this.rbNewVault.TabIndex = 2;
            this.rbNewVault.Text = "Create a new vault";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // IVPromptForStorageCreation
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 139);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rbNewVault);
            this.Controls.Add(this.rbExistingVault);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IVPromptForStorageCreation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AlleZa Vault";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
