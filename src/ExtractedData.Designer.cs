namespace SFAAdmin
{
    partial class ExtractedData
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
            System.Windows.Forms.Label resultsLabel;
            System.Windows.Forms.Button closeButton;
            this.resultsListBox = new System.Windows.Forms.ListBox();
            resultsLabel = new System.Windows.Forms.Label();
            closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // resultsLabel
            // 
            resultsLabel.AutoSize = true;
            resultsLabel.Location = new System.Drawing.Point(10, 10);
            resultsLabel.Name = "resultsLabel";
            resultsLabel.Size = new System.Drawing.Size(90, 13);
            resultsLabel.TabIndex = 0;
            resultsLabel.Text = "Unprotection results:";
            // 
            // resultsListBox
            // 
            this.resultsListBox.HorizontalScrollbar = true;
            this.resultsListBox.Location = new System.Drawing.Point(10, 30);
            this.resultsListBox.Name = "resultsListBox";
            this.resultsListBox.Size = new System.Drawing.Size(460, 200);
            this.resultsListBox.TabIndex = 1;
            // 
            // closeButton
            // 
            closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            closeButton.Location = new System.Drawing.Point(395, 240);
            closeButton.Name = "closeButton";
            closeButton.Size = new System.Drawing.Size(75, 25);
            closeButton.TabIndex = 2;
            closeButton.Text = "OK";
            closeButton.UseVisualStyleBackColor = true;
            // 
            // ExtractedData
            // 
            this.AcceptButton = closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = closeButton;
            this.ClientSize = new System.Drawing.Size(480, 275);
            this.Controls.Add(closeButton);
            this.Controls.Add(this.resultsListBox);
            this.Controls.Add(resultsLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtractedData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SFA Admin Data Unprotector";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox resultsListBox;
    }
}
