namespace IVRuntime
{
    partial class frmIVEULA
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtEULA;
        private System.Windows.Forms.Button btnOK;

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
            this.txtEULA = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtEULA
            // 
            this.txtEULA.Location = new System.Drawing.Point(12, 12);
            this.txtEULA.Multiline = true;
            this.txtEULA.Name = "txtEULA";
            this.txtEULA.ReadOnly = true;
            this.txtEULA.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEULA.Size = new System.Drawing.Size(460, 260);
            this.txtEULA.TabIndex = 0;
            this.txtEULA.Text = "AlleZa End User License Agreement\r\n\r\n" +
                "AlleZa is licensed, not sold. You may install and use one copy on one computer.\r\n\r\n" +
                "The evaluation license lets you use AlleZa for 30 days. After that the vault opens read only until a full license is installed.\r\n\r\n" +
                "You may not copy, modify, rent or distribute AlleZa, nor reverse engineer it, except where the law allows it.\r\n\r\n" +
                "AlleZa is provided \"as is\", without warranty of any kind. Keep copies of your files and your password: a vault whose password is lost cannot be opened, and the makers of AlleZa are not liable for any loss of data.";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(397, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmIVEULA
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(484, 315);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtEULA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIVEULA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "End User License Agreement";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
