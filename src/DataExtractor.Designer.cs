namespace SFAAdmin
{
    partial class DataExtractor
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
            System.Windows.Forms.PictureBox sfaLogoPictureBox;
            System.Windows.Forms.Label extractDataLabel;
            System.Windows.Forms.Button setFolderButton;
            System.Windows.Forms.Button addFileButton;
            System.Windows.Forms.Button removeFileButton;
            System.Windows.Forms.Label extractInfoLabel;
            System.Windows.Forms.Button extractButton;
            System.Windows.Forms.Button cancelButton;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExtractor));
            this.dataExtractorBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.dataPackagePathTextBox = new System.Windows.Forms.TextBox();
            this.filesListView = new System.Windows.Forms.ListView();
            this.addFileDialog = new System.Windows.Forms.OpenFileDialog();
            sfaLogoPictureBox = new System.Windows.Forms.PictureBox();
            extractDataLabel = new System.Windows.Forms.Label();
            setFolderButton = new System.Windows.Forms.Button();
            addFileButton = new System.Windows.Forms.Button();
            removeFileButton = new System.Windows.Forms.Button();
            extractInfoLabel = new System.Windows.Forms.Label();
            extractButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(sfaLogoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // sfaLogoPictureBox
            // 
            sfaLogoPictureBox.Image = global::SFAAdmin.Properties.Resources.Header_334;
            sfaLogoPictureBox.Location = new System.Drawing.Point(0, 0);
            sfaLogoPictureBox.Name = "sfaLogoPictureBox";
            sfaLogoPictureBox.Size = new System.Drawing.Size(334, 80);
            sfaLogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            sfaLogoPictureBox.TabIndex = 0;
            sfaLogoPictureBox.TabStop = false;
            // 
            // extractDataLabel
            // 
            extractDataLabel.AutoSize = true;
            extractDataLabel.Location = new System.Drawing.Point(10, 136);
            extractDataLabel.Name = "extractDataLabel";
            extractDataLabel.Size = new System.Drawing.Size(69, 13);
            extractDataLabel.TabIndex = 1;
            extractDataLabel.Text = "Unprotect to:";
            // 
            // setFolderButton
            // 
            setFolderButton.Location = new System.Drawing.Point(290, 130);
            setFolderButton.Name = "setFolderButton";
            setFolderButton.Size = new System.Drawing.Size(28, 20);
            setFolderButton.TabIndex = 3;
            setFolderButton.Text = "...";
            setFolderButton.UseVisualStyleBackColor = true;
            setFolderButton.Click += new System.EventHandler(this.setFolderButton_Click);
            // 
            // addFileButton
            // 
            addFileButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            addFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            addFileButton.Image = global::SFAAdmin.Properties.Resources.add2;
            addFileButton.Location = new System.Drawing.Point(15, 180);
            addFileButton.Name = "addFileButton";
            addFileButton.Size = new System.Drawing.Size(30, 30);
            addFileButton.TabIndex = 4;
            addFileButton.UseVisualStyleBackColor = true;
            addFileButton.Click += new System.EventHandler(this.addFileButton_Click);
            // 
            // removeFileButton
            // 
            removeFileButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            removeFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            removeFileButton.Image = global::SFAAdmin.Properties.Resources.delete2;
            removeFileButton.Location = new System.Drawing.Point(45, 180);
            removeFileButton.Name = "removeFileButton";
            removeFileButton.Size = new System.Drawing.Size(30, 30);
            removeFileButton.TabIndex = 5;
            removeFileButton.UseVisualStyleBackColor = true;
            removeFileButton.Click += new System.EventHandler(this.removeFileButton_Click);
            // 
            // extractInfoLabel
            // 
            extractInfoLabel.AutoSize = true;
            extractInfoLabel.Location = new System.Drawing.Point(10, 95);
            extractInfoLabel.Name = "extractInfoLabel";
            extractInfoLabel.Size = new System.Drawing.Size(267, 26);
            extractInfoLabel.TabIndex = 7;
            extractInfoLabel.Text = "Select files to be unprotected and the destination folder\nfor unprotected files.";
            // 
            // extractButton
            // 
            extractButton.Location = new System.Drawing.Point(160, 425);
            extractButton.Name = "extractButton";
            extractButton.Size = new System.Drawing.Size(75, 25);
            extractButton.TabIndex = 8;
            extractButton.Text = "Unprotect";
            extractButton.UseVisualStyleBackColor = true;
            extractButton.Click += new System.EventHandler(this.extractButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Location = new System.Drawing.Point(245, 425);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 25);
            cancelButton.TabIndex = 9;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // dataPackagePathTextBox
            // 
            this.dataPackagePathTextBox.Location = new System.Drawing.Point(75, 130);
            this.dataPackagePathTextBox.Name = "dataPackagePathTextBox";
            this.dataPackagePathTextBox.Size = new System.Drawing.Size(210, 20);
            this.dataPackagePathTextBox.TabIndex = 2;
            // 
            // filesListView
            // 
            this.filesListView.Location = new System.Drawing.Point(10, 210);
            this.filesListView.Name = "filesListView";
            this.filesListView.Size = new System.Drawing.Size(310, 200);
            this.filesListView.TabIndex = 6;
            this.filesListView.UseCompatibleStateImageBehavior = false;
            this.filesListView.View = System.Windows.Forms.View.List;
            // 
            // addFileDialog
            // 
            this.addFileDialog.FileName = "openFileDialog1";
            this.addFileDialog.Multiselect = true;
            // 
            // DataExtractor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 461);
            this.Controls.Add(cancelButton);
            this.Controls.Add(extractButton);
            this.Controls.Add(extractInfoLabel);
            this.Controls.Add(this.filesListView);
            this.Controls.Add(removeFileButton);
            this.Controls.Add(addFileButton);
            this.Controls.Add(setFolderButton);
            this.Controls.Add(this.dataPackagePathTextBox);
            this.Controls.Add(extractDataLabel);
            this.Controls.Add(sfaLogoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataExtractor";
            this.Text = "SFA Admin Data Unprotector";
            ((System.ComponentModel.ISupportInitialize)(sfaLogoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FolderBrowserDialog dataExtractorBrowserDialog;
        private System.Windows.Forms.TextBox dataPackagePathTextBox;
        private System.Windows.Forms.ListView filesListView;
        private System.Windows.Forms.OpenFileDialog addFileDialog;
    }
}
