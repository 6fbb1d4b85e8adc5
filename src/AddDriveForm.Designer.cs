namespace SFAAdmin
{
    partial class AddDriveForm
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
            System.Windows.Forms.Label selectDriveLabel;
            System.Windows.Forms.ColumnHeader nameColumn;
            System.Windows.Forms.ColumnHeader serialColumn;
            System.Windows.Forms.Button okButton;
            System.Windows.Forms.Button cancelButton;
            this.drivesListView = new System.Windows.Forms.ListView();
            selectDriveLabel = new System.Windows.Forms.Label();
            nameColumn = new System.Windows.Forms.ColumnHeader();
            serialColumn = new System.Windows.Forms.ColumnHeader();
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // selectDriveLabel
            // 
            selectDriveLabel.AutoSize = true;
            selectDriveLabel.Location = new System.Drawing.Point(10, 10);
            selectDriveLabel.Name = "selectDriveLabel";
            selectDriveLabel.Size = new System.Drawing.Size(180, 13);
            selectDriveLabel.TabIndex = 0;
            selectDriveLabel.Text = "Select a connected USB flash drive:";
            // 
            // drivesListView
            // 
            this.drivesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            nameColumn,
            serialColumn});
            this.drivesListView.FullRowSelect = true;
            this.drivesListView.HideSelection = false;
            this.drivesListView.Location = new System.Drawing.Point(10, 30);
            this.drivesListView.MultiSelect = false;
            this.drivesListView.Name = "drivesListView";
            this.drivesListView.Size = new System.Drawing.Size(360, 150);
            this.drivesListView.TabIndex = 1;
            this.drivesListView.UseCompatibleStateImageBehavior = false;
            this.drivesListView.View = System.Windows.Forms.View.Details;
            // 
            // nameColumn
            // 
            nameColumn.Text = "Name";
            nameColumn.Width = 180;
            // 
            // serialColumn
            // 
            serialColumn.Text = "Hardware ID";
            serialColumn.Width = 175;
            // 
            // okButton
            // 
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(214, 190);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 25);
            okButton.TabIndex = 2;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(295, 190);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 25);
            cancelButton.TabIndex = 3;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // AddDriveForm
            // 
            this.AcceptButton = okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = cancelButton;
            this.ClientSize = new System.Drawing.Size(380, 225);
            this.Controls.Add(cancelButton);
            this.Controls.Add(okButton);
            this.Controls.Add(this.drivesListView);
            this.Controls.Add(selectDriveLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddDriveForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Flash Drive";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView drivesListView;
    }
}
