namespace SFAAdmin
{
    partial class Admin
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
            System.Windows.Forms.TableLayoutPanel SFAAdminLayoutPanel;
            System.Windows.Forms.PictureBox SFALogo;
            System.Windows.Forms.Button SettingsButton;
            System.Windows.Forms.Button ExtractDataButton;
            System.Windows.Forms.Button SFAHelpButton;
            System.Windows.Forms.Button AboutButton;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Admin));
            this.CreatePackageButton = new System.Windows.Forms.Button();
            SFAAdminLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            SFALogo = new System.Windows.Forms.PictureBox();
            SettingsButton = new System.Windows.Forms.Button();
            ExtractDataButton = new System.Windows.Forms.Button();
            SFAHelpButton = new System.Windows.Forms.Button();
            AboutButton = new System.Windows.Forms.Button();
            SFAAdminLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(SFALogo)).BeginInit();
            this.SuspendLayout();
            // 
            // SFAAdminLayoutPanel
            // 
            SFAAdminLayoutPanel.ColumnCount = 1;
            SFAAdminLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            SFAAdminLayoutPanel.Controls.Add(SFALogo, 0, 0);
            SFAAdminLayoutPanel.Controls.Add(this.CreatePackageButton, 0, 1);
            SFAAdminLayoutPanel.Controls.Add(SettingsButton, 0, 2);
            SFAAdminLayoutPanel.Controls.Add(ExtractDataButton, 0, 3);
            SFAAdminLayoutPanel.Controls.Add(SFAHelpButton, 0, 4);
            SFAAdminLayoutPanel.Controls.Add(AboutButton, 0, 5);
            SFAAdminLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            SFAAdminLayoutPanel.Location = new System.Drawing.Point(0, 0);
            SFAAdminLayoutPanel.Name = "SFAAdminLayoutPanel";
            SFAAdminLayoutPanel.RowCount = 6;
            SFAAdminLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            SFAAdminLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            SFAAdminLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            SFAAdminLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            SFAAdminLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            SFAAdminLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            SFAAdminLayoutPanel.Size = new System.Drawing.Size(334, 361);
            SFAAdminLayoutPanel.TabIndex = 1;
            // 
            // SFALogo
            // 
            SFALogo.Dock = System.Windows.Forms.DockStyle.Fill;
            SFALogo.Image = global::SFAAdmin.Properties.Resources.Header_328;
            SFALogo.InitialImage = null;
            SFALogo.Location = new System.Drawing.Point(3, 3);
            SFALogo.Name = "SFALogo";
            SFALogo.Size = new System.Drawing.Size(328, 84);
            SFALogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            SFALogo.TabIndex = 0;
            SFALogo.TabStop = false;
            // 
            // CreatePackageButton
            // 
            this.CreatePackageButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.CreatePackageButton.Image = global::SFAAdmin.Properties.Resources.create_package;
            this.CreatePackageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CreatePackageButton.Location = new System.Drawing.Point(72, 97);
            this.CreatePackageButton.Name = "CreatePackageButton";
            this.CreatePackageButton.Size = new System.Drawing.Size(190, 40);
            this.CreatePackageButton.TabIndex = 1;
            this.CreatePackageButton.Text = "Protect Data";
            this.CreatePackageButton.UseVisualStyleBackColor = true;
            this.CreatePackageButton.Click += new System.EventHandler(this.CreatePackageButton_Click);
            // 
            // SettingsButton
            // 
            SettingsButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            SettingsButton.Image = global::SFAAdmin.Properties.Resources.settings;
            SettingsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            SettingsButton.Location = new System.Drawing.Point(72, 151);
            SettingsButton.Name = "SettingsButton";
            SettingsButton.Size = new System.Drawing.Size(190, 40);
            SettingsButton.TabIndex = 2;
            SettingsButton.Text = "Settings";
            SettingsButton.UseVisualStyleBackColor = true;
            SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // ExtractDataButton
            // 
            ExtractDataButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            ExtractDataButton.Image = global::SFAAdmin.Properties.Resources.extract_data;
            ExtractDataButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ExtractDataButton.Location = new System.Drawing.Point(72, 205);
            ExtractDataButton.Name = "ExtractDataButton";
            ExtractDataButton.Size = new System.Drawing.Size(190, 40);
            ExtractDataButton.TabIndex = 3;
            ExtractDataButton.Text = "Unprotect Data";
            ExtractDataButton.UseVisualStyleBackColor = true;
            ExtractDataButton.Click += new System.EventHandler(this.ExtractDataButton_Click);
            // 
            // SFAHelpButton
            // 
            SFAHelpButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            SFAHelpButton.Image = global::SFAAdmin.Properties.Resources.help;
            SFAHelpButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            SFAHelpButton.Location = new System.Drawing.Point(72, 259);
            SFAHelpButton.Name = "SFAHelpButton";
            SFAHelpButton.Size = new System.Drawing.Size(190, 40);
            SFAHelpButton.TabIndex = 4;
            SFAHelpButton.Text = "Help";
            SFAHelpButton.UseVisualStyleBackColor = true;
            SFAHelpButton.Click += new System.EventHandler(this.SFAHelpButton_Click);
            // 
            // AboutButton
            // 
            AboutButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            AboutButton.Image = global::SFAAdmin.Properties.Resources.about;
            AboutButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AboutButton.Location = new System.Drawing.Point(72, 313);
            AboutButton.Name = "AboutButton";
            AboutButton.Size = new System.Drawing.Size(190, 40);
            AboutButton.TabIndex = 5;
            AboutButton.Text = "About";
            AboutButton.UseVisualStyleBackColor = true;
            AboutButton.Click += new System.EventHandler(this.AboutButton_Click);
            // 
            // Admin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 361);
            this.Controls.Add(SFAAdminLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Admin";
            this.Text = "SFA Admin";
            SFAAdminLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(SFALogo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button CreatePackageButton;
    }
}
