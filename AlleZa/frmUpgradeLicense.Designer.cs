namespace AlleZa
{
    partial class frmUpgradeLicense
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtActivationCode;
        private System.Windows.Forms.Button btnUpgrade;
        private System.Windows.Forms.Label lblUpgradeInformation;
        private System.Windows.Forms.LinkLabel lnkBuyNow;
        private System.Windows.Forms.Label label2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpgradeLicense));
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.btnUpgrade = new System.Windows.Forms.Button();
            this.lblUpgradeInformation = new System.Windows.Forms.Label();
            this.lnkBuyNow = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Location = new System.Drawing.Point(12, 204);
            this.txtActivationCode.Multiline = true;
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(342, 71);
            this.txtActivationCode.TabIndex = 1;
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Location = new System.Drawing.Point(149, 281);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(75, 23);
            this.btnUpgrade.TabIndex = 2;
            this.btnUpgrade.Text = "Upgrade";
            this.btnUpgrade.UseVisualStyleBackColor = true;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // lblUpgradeInformation
            // 
            this.lblUpgradeInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpgradeInformation.Location = new System.Drawing.Point(12, 9);
            this.lblUpgradeInformation.Name = "lblUpgradeInformation";
            this.lblUpgradeInformation.Size = new System.Drawing.Size(342, 57);
            this.lblUpgradeInformation.TabIndex = 3;
            this.lblUpgradeInformation.Text = "Thank you for using our product. If you would like to purchase a full version license, please click on the link below. \r\n\r\n";
            // 
            // lnkBuyNow
            // 
            this.lnkBuyNow.AutoSize = true;
            this.lnkBuyNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkBuyNow.Location = new System.Drawing.Point(146, 80);
            this.lnkBuyNow.Name = "lnkBuyNow";
            this.lnkBuyNow.Size = new System.Drawing.Size(63, 17);
            this.lnkBuyNow.TabIndex = 4;
            this.lnkBuyNow.TabStop = true;
            this.lnkBuyNow.Text = "Buy Now";
            this.lnkBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBuyNow_LinkClicked);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(342, 74);
            this.label2.TabIndex = 5;
            this.label2.Text = "If you have already purchased a license, simply enter your activation code in the box below and click the Upgrade button. Your copy of AlleZa will automatically be upgraded.";
            // 
            // frmUpgradeLicense
            // 
            this.AcceptButton = this.btnUpgrade;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 315);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lnkBuyNow);
            this.Controls.Add(this.lblUpgradeInformation);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.txtActivationCode);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUpgradeLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
