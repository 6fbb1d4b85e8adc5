/*
 * Runs a settings dialog, built on a three-page wizard, where an administrator edits a list of
 * admin flash drives, a list of user flash drives and a list of file-mask exceptions. The
 * constructor loads all three lists from ParametersHandler into grids, and the add and delete
 * buttons then edit only the grid rows. One panel of page buttons and one header picture box are
 * moved onto whichever page is shown, and currentPageNumber picks the header text the picture box
 * paints. When Finish is pressed on any page, the grids are read back into lists, written through
 * ParametersHandler, and the wizard is told to close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SFAAdmin
{
	public class FlashDrivesWizardForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Format for the adding-date text of rows added in this form: day, abbreviated month name,
        /// two-digit year and 24-hour time. The value is kept in the grid and saved as a string.
        /// </summary>
        private const string dateFormat = "dd/MMM/yy HH:mm:ss";
		private Gui.Wizard.Wizard flashDrivesWizard;
        private Gui.Wizard.WizardPage adminDrivesPage;
        private Gui.Wizard.WizardPage userDrivesPage;
        private System.Windows.Forms.FolderBrowserDialog packageFolderBrowserDialog;
        private OpenFileDialog addFileDialog;
        private Panel userDrivesPanel;
        private Button adminPageButton;
        private Button userPageButton;
        private Panel pageButtonsPanel;
        private Button currentPageButton;
        private DataGridView adminDrivesGridView;
        private DataGridViewTextBoxColumn adminDriveName;
        private DataGridViewTextBoxColumn adminHardwareID;
        private DataGridViewTextBoxColumn adminAddingDate;
        private DataGridView userDrivesGridView;
        private DataGridViewTextBoxColumn userDriveName;
        private DataGridViewTextBoxColumn userHardwareID;
        private DataGridViewTextBoxColumn userAddingDate;
        private Button deleteUserDriveButton;
        private Button addUserDriveButton;
        private Gui.Wizard.WizardPage exceptionsPage;
        private DataGridView exceptionsGridView;
        private Button addException;
        private Button deleteException;
        private DataGridViewTextBoxColumn fileMaskColumn;
        private DataGridViewTextBoxColumn descriptionColumn;
        private DataGridViewTextBoxColumn addingDateColumn;
        private System.Collections.Generic.List<string> adminDongles= new List<string>();
        private Button exceptionsPageButton;
        /// <summary>
        /// Title and description pairs for the header. The list position must match
        /// currentPageNumber: 0 admin drives, 1 user drives, 2 exceptions.
        /// </summary>
        private System.Collections.Generic.List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private PictureBox settingsLogo;
        /// <summary>
        /// Set by every page handler before onPageShown and read only by settingsLogo_Paint, where
        /// it indexes headers.
        /// </summary>
        private int currentPageNumber;

        /// <summary>
        /// Builds one Dongle per grid row by column position: 0 is the name, 1 the hardware ID and
        /// 2 the adding date. The order must match the column order of the drive grids.
        /// </summary>
        private List<ParametersHandler.Dongle> GetDonglesList(DataGridView dataView)
        {
            List<ParametersHandler.Dongle> donglesList = new List<ParametersHandler.Dongle>();

            foreach (DataGridViewRow row in dataView.Rows)
            {
                 ParametersHandler.Dongle dongle = new ParametersHandler.Dongle();
                dongle.name= row.Cells[0].Value.ToString();
                dongle.hardwareID = row.Cells[1].Value.ToString();
                dongle.addingDate = row.Cells[2].Value.ToString();
                donglesList.Add(dongle);
            }

            return donglesList;
        }

		/// <summary>
		/// Order matters here: InitializeComponent creates the grids and buttons, then the stored
		/// lists fill the grids, and InitHeadersText fills headers before the form can paint its
		/// header.
		/// </summary>
		public FlashDrivesWizardForm()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            flashDrivesWizard.ChangeFinishButtonName("Save");
            // The admin page is shown first and its button has a bold font in the designer.
            // onPageShown makes the previous button regular, so this field must point at the
            // button that is bold now.
            currentPageButton = adminPageButton;

            ParametersHandler handler = new ParametersHandler();
            // Each row is inserted at an index equal to the current row count, which appends it.
            // The grid therefore keeps the order the handler returns.
            int rowNumber = 0;

            foreach (ParametersHandler.Dongle current in handler.GetDonglesList(ParametersHandler.DongleType.Admin))
            {
                adminDrivesGridView.Rows.Insert(rowNumber, current.name, current.hardwareID, current.addingDate);

                rowNumber++;
            }

            rowNumber = 0;

            foreach (ParametersHandler.Dongle current in handler.GetDonglesList(ParametersHandler.DongleType.User))
            {
                userDrivesGridView.Rows.Insert(rowNumber, current.name, current.hardwareID, current.addingDate);

                rowNumber++;
            }

            rowNumber = 0;

            foreach (ParametersHandler.Exception current in handler.GetExceptionsList())
            {
                exceptionsGridView.Rows.Insert(rowNumber, current.name, current.description,current.addingDate);

                rowNumber++;
            }

            InitHeadersText();
		}

        /// <summary>
        /// The add order fixes the header indexes 0, 1 and 2 that the page handlers store in
        /// currentPageNumber.
        /// </summary>
        private void InitHeadersText()
        {
            headers.Add(new KeyValuePair<string, string>("Admin Flash Drives", "Define the flash drives that can be used for extracting protected data via SFA Admin."));
            headers.Add(new KeyValuePair<string, string>("User Flash Drives", "Define the flash drives that can be used for extracting protected data by end-users."));
            headers.Add(new KeyValuePair<string, string>("File Exceptions", "Select files which will be skipped while working with the protected data. "));
        }



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashDrivesWizardForm));
            this.adminPageButton = new System.Windows.Forms.Button();
            this.userPageButton = new System.Windows.Forms.Button();
            this.exceptionsPageButton = new System.Windows.Forms.Button();
            this.adminDrivesGridView = new System.Windows.Forms.DataGridView();
            this.adminDriveName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adminHardwareID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.adminAddingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deleteException = new System.Windows.Forms.Button();
            this.addException = new System.Windows.Forms.Button();
            this.exceptionsGridView = new System.Windows.Forms.DataGridView();
            this.fileMaskColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addingDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.packageFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.addFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.flashDrivesWizard = new Gui.Wizard.Wizard();
            this.adminDrivesPage = new Gui.Wizard.WizardPage();
            this.settingsLogo = new System.Windows.Forms.PictureBox();
            this.pageButtonsPanel = new System.Windows.Forms.Panel();
            this.userDrivesPage = new Gui.Wizard.WizardPage();
            this.userDrivesPanel = new System.Windows.Forms.Panel();
            this.userDrivesGridView = new System.Windows.Forms.DataGridView();
            this.userDriveName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userHardwareID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userAddingDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deleteUserDriveButton = new System.Windows.Forms.Button();
            this.addUserDriveButton = new System.Windows.Forms.Button();
            this.exceptionsPage = new Gui.Wizard.WizardPage();
            System.Windows.Forms.TableLayoutPanel buttonsLayoutPanel;
            System.Windows.Forms.Panel adminDrivesPanel;
            System.Windows.Forms.Button deleteAdminDriveButton;
            System.Windows.Forms.Button addAdminDriveButton;
            System.Windows.Forms.Panel exceptionsPanel;
            buttonsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            adminDrivesPanel = new System.Windows.Forms.Panel();
            deleteAdminDriveButton = new System.Windows.Forms.Button();
            addAdminDriveButton = new System.Windows.Forms.Button();
            exceptionsPanel = new System.Windows.Forms.Panel();
            buttonsLayoutPanel.SuspendLayout();
            adminDrivesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adminDrivesGridView)).BeginInit();
            exceptionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsGridView)).BeginInit();
            this.flashDrivesWizard.SuspendLayout();
            this.adminDrivesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsLogo)).BeginInit();
            this.pageButtonsPanel.SuspendLayout();
            this.userDrivesPage.SuspendLayout();
            this.userDrivesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userDrivesGridView)).BeginInit();
            this.exceptionsPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonsLayoutPanel
            // 
            buttonsLayoutPanel.ColumnCount = 1;
            buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            buttonsLayoutPanel.Controls.Add(this.adminPageButton, 0, 0);
            buttonsLayoutPanel.Controls.Add(this.userPageButton, 0, 1);
            buttonsLayoutPanel.Controls.Add(this.exceptionsPageButton, 0, 2);
            buttonsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonsLayoutPanel.Location = new System.Drawing.Point(0, 0);
            buttonsLayoutPanel.Name = "buttonsLayoutPanel";
            buttonsLayoutPanel.RowCount = 5;
            buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
            buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
            buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
            buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
            buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38.46154F));
            buttonsLayoutPanel.Size = new System.Drawing.Size(170, 270);
            buttonsLayoutPanel.TabIndex = 0;
            // 
            // adminPageButton
            // 
            this.adminPageButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adminPageButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.adminPageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.adminPageButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.adminPageButton.Image = global::SFAAdmin.Properties.Resources.document;
            this.adminPageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.adminPageButton.Location = new System.Drawing.Point(3, 3);
            this.adminPageButton.Name = "adminPageButton";
            this.adminPageButton.Size = new System.Drawing.Size(164, 35);
            this.adminPageButton.TabIndex = 0;
            this.adminPageButton.Text = "Admin Flash Drives";
            this.adminPageButton.UseVisualStyleBackColor = true;
            this.adminPageButton.Click += new System.EventHandler(adminDrivesPageButton_Click);
            // 
            // userPageButton
            // 
            this.userPageButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userPageButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.userPageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.userPageButton.Image = global::SFAAdmin.Properties.Resources.memorystick;
            this.userPageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.userPageButton.Location = new System.Drawing.Point(3, 44);
            this.userPageButton.Name = "userPageButton";
            this.userPageButton.Size = new System.Drawing.Size(164, 35);
            this.userPageButton.TabIndex = 1;
            this.userPageButton.Text = "User Flash Drives";
            this.userPageButton.UseVisualStyleBackColor = true;
            this.userPageButton.Click += new System.EventHandler(userDrivesPageButton_Click);
            // 
            // exceptionsPageButton
            // 
            this.exceptionsPageButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exceptionsPageButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.exceptionsPageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exceptionsPageButton.Image = global::SFAAdmin.Properties.Resources.document_error;
            this.exceptionsPageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exceptionsPageButton.Location = new System.Drawing.Point(3, 85);
            this.exceptionsPageButton.Name = "exceptionsPageButton";
            this.exceptionsPageButton.Size = new System.Drawing.Size(164, 35);
            this.exceptionsPageButton.TabIndex = 2;
            this.exceptionsPageButton.Text = "File Exceptions";
            this.exceptionsPageButton.UseVisualStyleBackColor = true;
            this.exceptionsPageButton.Click += new System.EventHandler(exceptionsPageButton_Click);
            // 
            // adminDrivesPanel
            // 
            adminDrivesPanel.BackColor = System.Drawing.Color.White;
            adminDrivesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            adminDrivesPanel.Controls.Add(this.adminDrivesGridView);
            adminDrivesPanel.Controls.Add(deleteAdminDriveButton);
            adminDrivesPanel.Controls.Add(addAdminDriveButton);
            adminDrivesPanel.Location = new System.Drawing.Point(190, 72);
            adminDrivesPanel.Name = "adminDrivesPanel";
            adminDrivesPanel.Size = new System.Drawing.Size(390, 272);
            adminDrivesPanel.TabIndex = 1;
            // 
            // adminDrivesGridView
            // 
            this.adminDrivesGridView.AllowUserToAddRows = false;
            this.adminDrivesGridView.AllowUserToDeleteRows = false;
            this.adminDrivesGridView.AllowUserToResizeColumns = false;
            this.adminDrivesGridView.BackgroundColor = System.Drawing.Color.White;
            this.adminDrivesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.adminDrivesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.adminDriveName,
            this.adminHardwareID,
            this.adminAddingDate});
            this.adminDrivesGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.adminDrivesGridView.Location = new System.Drawing.Point(0, 35);
            this.adminDrivesGridView.Name = "adminDrivesGridView";
            this.adminDrivesGridView.RowHeadersVisible = false;
            this.adminDrivesGridView.Size = new System.Drawing.Size(388, 235);
            this.adminDrivesGridView.TabIndex = 3;
            this.adminDriveName.HeaderText = "Name";
            this.adminDriveName.Name = "adminDriveName";
            this.adminDriveName.Width = 140;
            this.adminHardwareID.HeaderText = "Hardware ID";
            this.adminHardwareID.Name = "adminHardwareID";
            this.adminHardwareID.ReadOnly = true;
            this.adminHardwareID.Width = 140;
            this.adminAddingDate.HeaderText = "Adding Date";
            this.adminAddingDate.Name = "adminAddingDate";
            this.adminAddingDate.ReadOnly = true;
            this.adminAddingDate.Width = 105;
            // 
            // deleteAdminDriveButton
            // 
            deleteAdminDriveButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            deleteAdminDriveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            deleteAdminDriveButton.Image = global::SFAAdmin.Properties.Resources.delete2;
            deleteAdminDriveButton.Location = new System.Drawing.Point(38, 4);
            deleteAdminDriveButton.Name = "deleteAdminDriveButton";
            deleteAdminDriveButton.Size = new System.Drawing.Size(30, 30);
            deleteAdminDriveButton.TabIndex = 2;
            deleteAdminDriveButton.UseVisualStyleBackColor = true;
            deleteAdminDriveButton.Click += new System.EventHandler(deleteAdminDriveButton_Click);
            // 
            // addAdminDriveButton
            // 
            addAdminDriveButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            addAdminDriveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            addAdminDriveButton.Image = global::SFAAdmin.Properties.Resources.add2;
            addAdminDriveButton.Location = new System.Drawing.Point(8, 4);
            addAdminDriveButton.Name = "addAdminDriveButton";
            addAdminDriveButton.Size = new System.Drawing.Size(30, 30);
            addAdminDriveButton.TabIndex = 1;
            addAdminDriveButton.UseVisualStyleBackColor = true;
            addAdminDriveButton.Click += new System.EventHandler(addAdminDriveButton_Click);
            // 
            // exceptionsPanel
            // 
            exceptionsPanel.BackColor = System.Drawing.Color.White;
            exceptionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            exceptionsPanel.Controls.Add(this.deleteException);
            exceptionsPanel.Controls.Add(this.addException);
            exceptionsPanel.Controls.Add(this.exceptionsGridView);
            exceptionsPanel.Location = new System.Drawing.Point(190, 72);
            exceptionsPanel.Name = "exceptionsPanel";
            exceptionsPanel.Size = new System.Drawing.Size(390, 272);
            exceptionsPanel.TabIndex = 0;
            // 
            // deleteException
            // 
            this.deleteException.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.deleteException.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteException.Image = global::SFAAdmin.Properties.Resources.delete2;
            this.deleteException.Location = new System.Drawing.Point(38, 4);
            this.deleteException.Name = "deleteException";
            this.deleteException.Size = new System.Drawing.Size(30, 30);
            this.deleteException.TabIndex = 2;
            this.deleteException.UseVisualStyleBackColor = true;
            this.deleteException.Click += new System.EventHandler(this.deleteException_Click);
            // 
            // addException
            // 
            this.addException.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.addException.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addException.Image = global::SFAAdmin.Properties.Resources.add2;
            this.addException.Location = new System.Drawing.Point(8, 4);
            this.addException.Name = "addException";
            this.addException.Size = new System.Drawing.Size(30, 30);
            this.addException.TabIndex = 1;
            this.addException.UseVisualStyleBackColor = true;
            this.addException.Click += new System.EventHandler(this.addException_Click);
            // 
            // exceptionsGridView
            // 
            this.exceptionsGridView.AllowUserToAddRows = false;
            this.exceptionsGridView.AllowUserToDeleteRows = false;
            this.exceptionsGridView.AllowUserToResizeColumns = false;
            this.exceptionsGridView.BackgroundColor = System.Drawing.Color.White;
            this.exceptionsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.exceptionsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fileMaskColumn,
            this.descriptionColumn,
            this.addingDateColumn});
            this.exceptionsGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.exceptionsGridView.Location = new System.Drawing.Point(0, 35);
            this.exceptionsGridView.Name = "exceptionsGridView";
            this.exceptionsGridView.RowHeadersVisible = false;
            this.exceptionsGridView.Size = new System.Drawing.Size(388, 235);
            this.exceptionsGridView.TabIndex = 0;
            // 
            // fileMaskColumn
            // 
            this.fileMaskColumn.HeaderText = "File Mask";
            this.fileMaskColumn.Name = "fileMaskColumn";
            this.fileMaskColumn.ReadOnly = false;
            this.fileMaskColumn.Width = 140;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.HeaderText = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.ReadOnly = false;
            this.descriptionColumn.Width = 140;
            // 
            // addingDateColumn
            // 
            this.addingDateColumn.HeaderText = "Adding Date";
            this.addingDateColumn.Name = "addingDateColumn";
            this.addingDateColumn.ReadOnly = true;
            this.addingDateColumn.Width = 105;
            // 
            // addFileDialog
            // 
            this.addFileDialog.FileName = "openFileDialog1";
            // 
            // flashDrivesWizard
            // 
            this.flashDrivesWizard.Controls.Add(this.adminDrivesPage);
            this.flashDrivesWizard.Controls.Add(this.exceptionsPage);
            this.flashDrivesWizard.Controls.Add(this.userDrivesPage);
            this.flashDrivesWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flashDrivesWizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flashDrivesWizard.Location = new System.Drawing.Point(0, 0);
            this.flashDrivesWizard.Name = "flashDrivesWizard";
            this.flashDrivesWizard.Pages.AddRange(new Gui.Wizard.WizardPage[] {
            this.adminDrivesPage,
            this.userDrivesPage,
            this.exceptionsPage});
            this.flashDrivesWizard.Size = new System.Drawing.Size(583, 402);
            this.flashDrivesWizard.TabIndex = 0;
            // 
            // adminDrivesPage
            // 
            this.adminDrivesPage.BackColor = System.Drawing.Color.Transparent;
            this.adminDrivesPage.Controls.Add(this.settingsLogo);
            this.adminDrivesPage.Controls.Add(this.pageButtonsPanel);
            this.adminDrivesPage.Controls.Add(adminDrivesPanel);
            this.adminDrivesPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adminDrivesPage.IsFinishPage = false;
            this.adminDrivesPage.Location = new System.Drawing.Point(0, 0);
            this.adminDrivesPage.Name = "adminDrivesPage";
            this.adminDrivesPage.Size = new System.Drawing.Size(583, 354);
            this.adminDrivesPage.TabIndex = 1;
            this.adminDrivesPage.ShowFromBack += new System.EventHandler(this.adminDrivesPage_ShowFromBack);
            this.adminDrivesPage.FinishPressed += new System.EventHandler(this.OnFinishedPressed);
            // 
            // settingsLogo
            // 
            this.settingsLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingsLogo.Image = global::SFAAdmin.Properties.Resources.Header_583;
            this.settingsLogo.Location = new System.Drawing.Point(0, 0);
            this.settingsLogo.Name = "settingsLogo";
            this.settingsLogo.Size = new System.Drawing.Size(583, 64);
            this.settingsLogo.TabIndex = 5;
            this.settingsLogo.TabStop = false;
            this.settingsLogo.Paint += new System.Windows.Forms.PaintEventHandler(this.settingsLogo_Paint);
            // 
            // pageButtonsPanel
            // 
            this.pageButtonsPanel.BackColor = System.Drawing.Color.White;
            this.pageButtonsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pageButtonsPanel.Controls.Add(buttonsLayoutPanel);
            this.pageButtonsPanel.Location = new System.Drawing.Point(12, 72);
            this.pageButtonsPanel.Name = "pageButtonsPanel";
            this.pageButtonsPanel.Size = new System.Drawing.Size(172, 272);
            this.pageButtonsPanel.TabIndex = 4;
            // 
            // userDrivesPage
            // 
            this.userDrivesPage.Controls.Add(this.userDrivesPanel);
            this.userDrivesPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userDrivesPage.IsFinishPage = false;
            this.userDrivesPage.Location = new System.Drawing.Point(0, 0);
            this.userDrivesPage.Name = "userDrivesPage";
            this.userDrivesPage.Size = new System.Drawing.Size(583, 354);
            this.userDrivesPage.TabIndex = 2;
            this.userDrivesPage.ShowFromBack += new System.EventHandler(this.userDrivesPage_ShowFromBack);
            this.userDrivesPage.ShowFromNext += new System.EventHandler(this.userDrivesPage_ShowFromNext);
            this.userDrivesPage.FinishPressed += new System.EventHandler(this.OnFinishedPressed);
            // 
            // userDrivesPanel
            // 
            this.userDrivesPanel.BackColor = System.Drawing.Color.White;
            this.userDrivesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userDrivesPanel.Controls.Add(this.userDrivesGridView);
            this.userDrivesPanel.Controls.Add(this.deleteUserDriveButton);
            this.userDrivesPanel.Controls.Add(this.addUserDriveButton);
            this.userDrivesPanel.Location = new System.Drawing.Point(190, 72);
            this.userDrivesPanel.Name = "userDrivesPanel";
            this.userDrivesPanel.Size = new System.Drawing.Size(390, 272);
            this.userDrivesPanel.TabIndex = 1;
            // 
            // userDrivesGridView
            // 
            this.userDrivesGridView.AllowUserToAddRows = false;
            this.userDrivesGridView.AllowUserToDeleteRows = false;
            this.userDrivesGridView.AllowUserToResizeColumns = false;
            this.userDrivesGridView.BackgroundColor = System.Drawing.Color.White;
            this.userDrivesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.userDrivesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userDriveName,
            this.userHardwareID,
            this.userAddingDate});
            this.userDrivesGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.userDrivesGridView.Location = new System.Drawing.Point(0, 35);
            this.userDrivesGridView.Name = "userDrivesGridView";
            this.userDrivesGridView.RowHeadersVisible = false;
            this.userDrivesGridView.Size = new System.Drawing.Size(388, 235);
            this.userDrivesGridView.TabIndex = 2;
            // 
            // userDriveName
            // 
            this.userDriveName.HeaderText = "Name";
            this.userDriveName.Name = "userDriveName";
            this.userDriveName.ReadOnly = false;
            this.userDriveName.Width = 140;
            // 
            // userHardwareID
            // 
            this.userHardwareID.HeaderText = "Hardware ID";
            this.userHardwareID.Name = "userHardwareID";
            this.userHardwareID.ReadOnly = true;
            this.userHardwareID.Width = 140;
            // 
            // userAddingDate
            // 
            this.userAddingDate.HeaderText = "Adding Date";
            this.userAddingDate.Name = "userAddingDate";
            this.userAddingDate.ReadOnly = true;
            this.userAddingDate.Width = 105;
            // 
            // deleteUserDriveButton
            // 
            this.deleteUserDriveButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.deleteUserDriveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteUserDriveButton.Image = global::SFAAdmin.Properties.Resources.delete2;
            this.deleteUserDriveButton.Location = new System.Drawing.Point(38, 4);
            this.deleteUserDriveButton.Name = "deleteUserDriveButton";
            this.deleteUserDriveButton.Size = new System.Drawing.Size(30, 30);
            this.deleteUserDriveButton.TabIndex = 1;
            this.deleteUserDriveButton.UseVisualStyleBackColor = true;
            this.deleteUserDriveButton.Click += new System.EventHandler(this.deleteUserDriveButton_Click);
            // 
            // addUserDriveButton
            // 
            this.addUserDriveButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.addUserDriveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addUserDriveButton.Image = global::SFAAdmin.Properties.Resources.add2;
            this.addUserDriveButton.Location = new System.Drawing.Point(8, 4);
            this.addUserDriveButton.Name = "addUserDriveButton";
            this.addUserDriveButton.Size = new System.Drawing.Size(30, 30);
            this.addUserDriveButton.TabIndex = 0;
            this.addUserDriveButton.UseVisualStyleBackColor = true;
            this.addUserDriveButton.Click += new System.EventHandler(this.addUserDriveButton_Click);
            // 
            // exceptionsPage
            // 
            this.exceptionsPage.Controls.Add(exceptionsPanel);
            this.exceptionsPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exceptionsPage.IsFinishPage = true;
            this.exceptionsPage.Location = new System.Drawing.Point(0, 0);
            this.exceptionsPage.Name = "exceptionsPage";
            this.exceptionsPage.Size = new System.Drawing.Size(583, 354);
            this.exceptionsPage.TabIndex = 3;
            this.exceptionsPage.ShowFromNext += new System.EventHandler(this.exceptionsPage_ShowFromNext);
            this.exceptionsPage.FinishPressed += new System.EventHandler(this.OnFinishedPressed);
            // 
            // FlashDrivesWizardForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(583, 402);
            this.Controls.Add(this.flashDrivesWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(436, 332);
            this.Name = "FlashDrivesWizardForm";
            this.Text = "SFA Admin Settings";
            buttonsLayoutPanel.ResumeLayout(false);
            adminDrivesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.adminDrivesGridView)).EndInit();
            exceptionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsGridView)).EndInit();
            this.flashDrivesWizard.ResumeLayout(false);
            this.adminDrivesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingsLogo)).EndInit();
            this.pageButtonsPanel.ResumeLayout(false);
            this.userDrivesPage.ResumeLayout(false);
            this.userDrivesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userDrivesGridView)).EndInit();
            this.exceptionsPage.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


        /// <summary>
        /// Moving forward onto the user drives page selects header 1 and makes the user button
        /// bold.
        /// </summary>
        private void userDrivesPage_ShowFromNext(object sender, EventArgs e)
        {
            userDrivesPage.Controls.Add(pageButtonsPanel);

            currentPageNumber = 1;

            onPageShown(userDrivesPage, userPageButton);
        }

        private void userDrivesPage_ShowFromBack(object sender, EventArgs e)
        {
            userDrivesPage.Controls.Add(pageButtonsPanel);

            currentPageNumber = 1;

            onPageShown(userDrivesPage, userPageButton);

        }

        private void adminDrivesPage_ShowFromBack(object sender, EventArgs e)
        {         
            adminDrivesPage.Controls.Add(pageButtonsPanel);

            currentPageNumber = 0;

            onPageShown(adminDrivesPage, adminPageButton);
        }

        /// <summary>
        /// The panel is added to userDrivesPage first, but onPageShown then adds it to
        /// exceptionsPage. Because a control has only one parent, it ends up on the exceptions
        /// page.
        /// </summary>
        private void exceptionsPage_ShowFromNext(object sender, EventArgs e)
        {
            userDrivesPage.Controls.Add(pageButtonsPanel);

            // Index 2 selects the "File Exceptions" header text.
            currentPageNumber = 2;

            onPageShown(exceptionsPage,exceptionsPageButton);
        }

        /// <summary>
        /// The side buttons jump straight to a page through BackTo instead of stepping with Next
        /// and Back, then set the header index and button styling themselves.
        /// </summary>
        private void adminDrivesPageButton_Click(object sender, EventArgs e)
        {
            flashDrivesWizard.BackTo(adminDrivesPage);

            currentPageNumber = 0;

            onPageShown(adminDrivesPage, adminPageButton);
        }
        
        private void userDrivesPageButton_Click(object sender, EventArgs e)
        {
            flashDrivesWizard.BackTo(userDrivesPage);

            currentPageNumber = 1;

            onPageShown(userDrivesPage, userPageButton);
        }

        private void exceptionsPageButton_Click(object sender, EventArgs e)
        {
            flashDrivesWizard.BackTo(exceptionsPage);

            currentPageNumber = 2;

            onPageShown(exceptionsPage, exceptionsPageButton);
        }

        /// <summary>
        /// Adding a control to a page's Controls moves it from its previous parent, so the one
        /// button panel and the one logo follow the shown page. The previous button's font is made
        /// regular and the new one bold; if both are the same button, it ends up bold.
        /// </summary>
        private void onPageShown(Gui.Wizard.WizardPage page,Button button)
        {
            page.Controls.Add(pageButtonsPanel);

            currentPageButton.Font = new Font(currentPageButton.Font, FontStyle.Regular);
            currentPageButton = button;
            currentPageButton.Font = new Font(currentPageButton.Font, FontStyle.Bold);

            page.Controls.Add(settingsLogo);
        }

        /// <summary>
        /// Wired to FinishPressed on all three pages. It saves the admin drives, then the user
        /// drives, then the exceptions, each list replacing what the handler held for that kind.
        /// </summary>
        private void OnFinishedPressed(object sender, EventArgs e)
        {
            //saving drives and exceptions lists
            ParametersHandler handler = new ParametersHandler();
            handler.SetDonglesList(GetDonglesList(adminDrivesGridView), ParametersHandler.DongleType.Admin);
            handler.SetDonglesList(GetDonglesList(userDrivesGridView), ParametersHandler.DongleType.User);

            List<ParametersHandler.Exception> exceptionsList = new List<ParametersHandler.Exception>();
            ParametersHandler.Exception newException;

            foreach (DataGridViewRow row in exceptionsGridView.Rows)
            {
                // A row whose mask cell is null is left out of the saved list. A null description
                // or adding date is saved as an empty string instead.
                if (row.Cells["fileMaskColumn"].Value != null)
                {
                    newException = new ParametersHandler.Exception();
                    newException.name = row.Cells["fileMaskColumn"].Value.ToString();
                    newException.description = row.Cells["descriptionColumn"].Value != null ? row.Cells["descriptionColumn"].Value.ToString() : "";
                    newException.addingDate = row.Cells["addingDateColumn"].Value != null ? row.Cells["addingDateColumn"].Value.ToString() : "";
                    exceptionsList.Add(newException);
                }
            }

            handler.SetExceptionsList(exceptionsList);

            // The sender must be the wizard itself, or the cast throws. Setting
            // closeWizardOnFinish lets the wizard close the dialog after saving.
            Gui.Wizard.Wizard wiz = (Gui.Wizard.Wizard)sender;
            wiz.closeWizardOnFinish = true;
                           
        }

        private void DeleteSelectedCells(DataGridView gridView)
        {
            foreach (DataGridViewCell cell in gridView.SelectedCells)
            {
                if (cell.Selected)
                {
                    gridView.Rows.RemoveAt(cell.RowIndex);
                }
            }
        }

        private void deleteAdminDriveButton_Click(object sender, EventArgs e)
        {
            // Only an explicit No cancels, because the box offers just Yes and No. On Yes, the row
            // of each selected cell is removed.
            DialogResult result=MessageBox.Show("You might be unable to unprotect files that were protected when this flash drive was in the Administrator flash drives list. Do you really want to remove it from the list?","SFA Admin",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation);
            if (DialogResult.No == result)
            {
                return;
            }


            foreach (DataGridViewCell cell in adminDrivesGridView.SelectedCells)
            {
                if (cell.Selected)
                {
                    adminDrivesGridView.Rows.RemoveAt(cell.RowIndex);
                }
            }
        }

        private void deleteUserDriveButton_Click(object sender, EventArgs e)
        {
            // User drives are removed without any confirmation, unlike admin drives.
            foreach (DataGridViewCell cell in userDrivesGridView.SelectedCells)
            {
                if (cell.Selected)
                {
                    userDrivesGridView.Rows.RemoveAt(cell.RowIndex);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first row whose column 1 (hardware ID) exactly equals
        /// hardwareID, using a case-sensitive string comparison, or -1 if no row matches.
        /// </summary>
        private int IsDriveExist(DataGridView dataView, string hardwareID)
        {
            int driveIndex = -1;

            foreach (DataGridViewRow row in dataView.Rows)
            {
                if (row.Cells[1].Value.ToString().Equals(hardwareID))
                {
                    driveIndex = row.Index;
                    break;
                }
            }

            return driveIndex;
        }


        /// <summary>
        /// Shows AddDriveForm and stops without changes if it is not accepted with OK or returns no
        /// drive information. The drive's serial is used as the hardware ID.
        /// </summary>
        private void addAdminDriveButton_Click(object sender, EventArgs e)
        {
            using (AddDriveForm form = new AddDriveForm())
            {
                if (DialogResult.OK == form.ShowDialog())
                {
                    USBDriveEnumerator.USBDriveInfo driveInfo;
                    if (!form.GetDriveInformation(out driveInfo))
                    {
                        return;
                    }
                    //checking if the new flash drive is already in the Drive lists
                    int driveIndex = IsDriveExist(userDrivesGridView, driveInfo.serial);
                    if (-1 != driveIndex)
                    {
                        DialogResult result = MessageBox.Show("The flash drive is already as a user flash drive.Do you want it to be added to the Admin Flash drives list?", "SFA Admin", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (DialogResult.Cancel == result)
                        {
                            return;
                        }
                        userDrivesGridView.Rows.RemoveAt(driveIndex);

                        // The moved row takes the name from the dialog and the current time, not
                        // the values of the removed user row.
                        adminDrivesGridView.Rows.Add(driveInfo.name, driveInfo.serial, DateTime.Now.ToString(dateFormat));
                        return;
                    }

                    // If the drive is already an admin drive, only a notice is shown and no second
                    // row is added.
                    driveIndex = IsDriveExist(adminDrivesGridView, driveInfo.serial);
                    if (-1 != driveIndex)
                    {
                        MessageBox.Show("The flash drive is already as an admin flash drive.", "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    adminDrivesGridView.Rows.Add(driveInfo.name, driveInfo.serial, DateTime.Now.ToString(dateFormat));
                }
            }
        }

        /// <summary>
        /// Mirror of addAdminDriveButton_Click with the grids swapped: the admin grid is checked
        /// for a move first, then the user grid for a duplicate.
        /// </summary>
        private void addUserDriveButton_Click(object sender, EventArgs e)
        {
            using (AddDriveForm form = new AddDriveForm())
            {
                if (DialogResult.OK == form.ShowDialog())
                {
                    USBDriveEnumerator.USBDriveInfo driveInfo;
                    if (!form.GetDriveInformation(out driveInfo))
                    {
                        return;
                    }
                    //checking if the new flash drive is already in the Drive lists
                    int driveIndex = IsDriveExist(adminDrivesGridView, driveInfo.serial);
                    if (-1 != driveIndex)
                    {
                        DialogResult result = MessageBox.Show("The flash drive is already as an admin flash drive.Do you want it to be added to the User Flash drives list?", "SFA Admin", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                        if (DialogResult.Cancel == result)
                        {
                            return;
                        }
                        // Unlike deleting from the admin list, moving a drive out of it here asks
                        // only the OK or Cancel question above.
                        adminDrivesGridView.Rows.RemoveAt(driveIndex);

                        userDrivesGridView.Rows.Add(driveInfo.name, driveInfo.serial, DateTime.Now.ToString(dateFormat));
                        return;
                    }

                    driveIndex = IsDriveExist(userDrivesGridView, driveInfo.serial);
                    if (-1 != driveIndex)
                    {
                        MessageBox.Show("The flash drive is already as a user flash drive.", "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    userDrivesGridView.Rows.Add(driveInfo.name, driveInfo.serial,DateTime.Now.ToString(dateFormat));
                }
            }

        }

        /// <summary>
        /// Removes the row of each selected cell in the exceptions grid, with no confirmation.
        /// </summary>
        private void deleteException_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewCell cell in exceptionsGridView.SelectedCells)
            {
                if (cell.Selected)
                {
                    exceptionsGridView.Rows.RemoveAt(cell.RowIndex);
                }
            }
        }

        /// <summary>
        /// Compares column 0 with a case-sensitive exact match, so "*.TXT" and "*.txt" count as
        /// different masks.
        /// </summary>
        private int IsExceptionExist(DataGridView dataView, string fileMask)
        {
            int exceptionIndex = -1;

            foreach (DataGridViewRow row in dataView.Rows)
            {
                if (row.Cells[0].Value.ToString().Equals(fileMask))
                {
                    exceptionIndex = row.Index;
                    break;
                }
            }

            return exceptionIndex;
        }

        /// <summary>
        /// The pair from AddExceptionForm holds the file mask as Key and the description as Value.
        /// A mask already in the grid is refused with a notice.
        /// </summary>
        private void addException_Click(object sender, EventArgs e)
        {
            using (AddExceptionForm form = new AddExceptionForm())
            {
                if (DialogResult.OK == form.ShowDialog())
                {
                    KeyValuePair<string, string> newException = form.GetExceptionInformation();               

                    int  exceptionIndex = IsExceptionExist(exceptionsGridView, newException.Key);
                    if (-1 != exceptionIndex)
                    {
                        MessageBox.Show("Current file mask is already exists.", "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
               
                        exceptionsGridView.Rows.Add(newException.Key, newException.Value,DateTime.Now.ToString(dateFormat));
                             
                }
            }
        }

        /// <summary>
        /// Draws the current page's title in 9 pt bold Tahoma at (5,5) and its description 20
        /// pixels lower in regular weight, both in white over the header image.
        /// </summary>
        private void settingsLogo_Paint(object sender, PaintEventArgs e)
        {
            int x=5;
            int y=5;
            float fontSize=9;
            using(Font headerFont=new Font("Tahoma",fontSize,FontStyle.Bold))
            {
                // headers is indexed directly, so currentPageNumber must stay between 0 and 2.
                e.Graphics.DrawString(headers[currentPageNumber].Key, headerFont, Brushes.White, new Point(x, y));
            }
            using (Font textFont = new Font("Tahoma", fontSize))
            {
                e.Graphics.DrawString(headers[currentPageNumber].Value, textFont, Brushes.White, new Point(x, y+20));
            }
        }

	}
}
