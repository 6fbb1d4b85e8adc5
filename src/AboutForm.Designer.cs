namespace SFAAdmin
{
    partial class AboutForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.PictureBox aboutLogo;
            System.Windows.Forms.Button okButton;
            this.productLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            aboutLogo = new System.Windows.Forms.PictureBox();
            okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(aboutLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // aboutLogo
            // 
            aboutLogo.Image = global::SFAAdmin.Properties.Resources.Header_384;
            aboutLogo.Location = new System.Drawing.Point(0, 0);
            aboutLogo.Name = "aboutLogo";
            aboutLogo.Size = new System.Drawing.Size(384, 80);
            aboutLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            aboutLogo.TabIndex = 0;
            aboutLogo.TabStop = false;
            // 
            // productLabel
            // 
            this.productLabel.AutoSize = true;
            this.productLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.productLabel.Location = new System.Drawing.Point(15, 95);
            this.productLabel.Name = "productLabel";
            this.productLabel.TabIndex = 1;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(15, 120);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.TabIndex = 2;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Location = new System.Drawing.Point(15, 140);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.TabIndex = 3;
            // 
            // okButton
            // 
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(295, 170);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 25);
            okButton.TabIndex = 4;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = okButton;
            this.ClientSize = new System.Drawing.Size(384, 205);
            this.Controls.Add(okButton);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(aboutLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About SFA Admin";
            ((System.ComponentModel.ISupportInitialize)(aboutLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label copyrightLabel;
    }
}
