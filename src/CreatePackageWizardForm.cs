/*
 * Collects what a protection run needs: the files to protect and an output folder, which user
 * flash drives may open them, which file masks to skip, and whether only trusted applications may
 * open them. It does this across four wizard pages that share one panel of page buttons and one
 * header picture. Every page-show event and page-button click moves those two controls onto the
 * page being shown, records currentPageNumber and bolds the matching button. The header painter
 * uses currentPageNumber as an index into headers, so the header order must match page numbers 0
 * to 3. On Finish the input is checked, one key is generated, and each file is protected and given
 * a metadata file.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;

using Gui.Wizard;

namespace SFAAdmin
{
	public class CreatePackageWizardForm : Form
	{
		#region Data Members
		private Gui.Wizard.Wizard createPackageWizard;
		private Gui.Wizard.WizardPage applicationCheckingPage;
		private Gui.Wizard.WizardPage generalPage;
		private Gui.Wizard.WizardPage flashDrivesPage;
		private Gui.Wizard.WizardPage exceptionsPage;
		private System.Windows.Forms.FolderBrowserDialog packageFolderBrowserDialog;
		private System.Windows.Forms.TextBox packagePathTextBox;
		private System.Windows.Forms.OpenFileDialog addFileDialog;
		private System.Windows.Forms.CheckBox trustedApplicationsCheckBox;
		private System.Windows.Forms.Panel flashDrivesPanel;
		private System.Windows.Forms.DataGridView donglesGridView;
		private System.Windows.Forms.DataGridView exceptionsGridView;
		private System.Windows.Forms.DataGridViewCheckBoxColumn exceptionsCheckBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn fileMaskColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn addingDateColumn;
		private System.Windows.Forms.Button generalPageButton;
		private System.Windows.Forms.Button flashDrivePageButton;
		private System.Windows.Forms.Button exceptionsPageButton;
		private System.Windows.Forms.Button applicationsPageButton;
		private System.Windows.Forms.ListView packageFilesListView;
		private System.Windows.Forms.Panel pageButtonsPanel;
		private System.Windows.Forms.DataGridViewCheckBoxColumn checkBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn hardwareIDColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn dateColumn;
		/// <summary>
		/// The page button currently drawn in bold; onPageShown sets it back to regular before
		/// switching to the new one.
		/// </summary>
		private Button currentPageButton;
		private PictureBox protectWizardLogo;
		private TableLayoutPanel buttonsLayoutPanel;
		private Panel locationPanel;
		private Button packageLocationButton;
		private Label locationLabel;
		private Panel filesListPanel;
		private Button deleteFileButton;
		private Button addFileButton;
		private Panel applicationsPanel;
		private Label applicationsAllowListLabel;
		private ListView applicationsListView;
		/// <summary>
		/// Builds (title, description) pairs in page order: 0 General, 1 flash drives, 2
		/// exceptions, 3 application checking. These indexes are the currentPageNumber values, so
		/// reordering here changes which header each page shows.
		/// </summary>
		private void InitHeadersText()
		{
			headers.Add( new KeyValuePair<string,string>("General", 
				"Select files to be protected and define protected data location.") );
			headers.Add( new KeyValuePair<string,string>( "Allowed User Flash Drives", 
				"Select user flash drives with which the protected data can be opened. \n" +
				"The list of available user flash drives can be edited via SFA Admin Settings." ) );
			headers.Add( new KeyValuePair<string,string>( "File exceptions", 
				"Select files which will be skipped while working with the protected data. \n" +
				"The list of available masks can be edited via SFA Admin Settings." ) );
			headers.Add( new KeyValuePair<string,string>( "Application Checking", 
				"If the option is selected protected data will be opened only with \n" +
				"the applications with trusted signature." ) );
		}
		/// <summary>
		/// Filled once by the constructor and read only by protectWizardLogo_Paint.
		/// </summary>
		private List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string,string>>();
		#endregion
		#region Methods
		public CreatePackageWizardForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Must be set before any page is shown, because onPageShown reads its font; the
			// designer already makes the General button bold.
			currentPageButton = generalPageButton;
			InitHeadersText();
			ParametersHandler handler = new ParametersHandler();

			int pos = 0;
			foreach( ParametersHandler.Dongle item in handler.GetDonglesList( ParametersHandler.DongleType.User) )
			{
				// Each drive row starts checked (true), so every listed user drive is allowed
				// unless unticked. The values fill the check, name, hardware ID and date columns
				// in order, and pos keeps the handler's list order.
				donglesGridView.Rows.Insert(pos, true, item.name, item.hardwareID, item.addingDate );
				pos = pos + 1;
			}
			pos = 0;
			foreach( ParametersHandler.Exception item in handler.GetExceptionsList() )
			{
				// Exception masks are also preselected; OnFinishedPressed reads only the check
				// cell and the mask cell of each row.
				exceptionsGridView.Rows.Insert(pos, true, item.name, item.description, item.addingDate );
				pos = pos + 1;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}			

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreatePackageWizardForm));
			this.buttonsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.generalPageButton = new System.Windows.Forms.Button();
			this.flashDrivePageButton = new System.Windows.Forms.Button();
			this.exceptionsPageButton = new System.Windows.Forms.Button();
			this.applicationsPageButton = new System.Windows.Forms.Button();
			this.locationPanel = new System.Windows.Forms.Panel();
			this.packageLocationButton = new System.Windows.Forms.Button();
			this.packagePathTextBox = new System.Windows.Forms.TextBox();
			this.locationLabel = new System.Windows.Forms.Label();
			this.filesListPanel = new System.Windows.Forms.Panel();
			this.deleteFileButton = new System.Windows.Forms.Button();
			this.addFileButton = new System.Windows.Forms.Button();
			this.packageFilesListView = new System.Windows.Forms.ListView();
			this.applicationsPanel = new System.Windows.Forms.Panel();
			this.applicationsAllowListLabel = new System.Windows.Forms.Label();
			this.applicationsListView = new System.Windows.Forms.ListView();
			this.trustedApplicationsCheckBox = new System.Windows.Forms.CheckBox();
			this.packageFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.addFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.createPackageWizard = new Gui.Wizard.Wizard();
			this.generalPage = new Gui.Wizard.WizardPage();
			this.protectWizardLogo = new System.Windows.Forms.PictureBox();
			this.pageButtonsPanel = new System.Windows.Forms.Panel();
			this.applicationCheckingPage = new Gui.Wizard.WizardPage();
			this.exceptionsPage = new Gui.Wizard.WizardPage();
			this.exceptionsGridView = new System.Windows.Forms.DataGridView();
			this.exceptionsCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.fileMaskColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.addingDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.flashDrivesPage = new Gui.Wizard.WizardPage();
			this.flashDrivesPanel = new System.Windows.Forms.Panel();
			this.donglesGridView = new System.Windows.Forms.DataGridView();
			this.checkBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.hardwareIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonsLayoutPanel.SuspendLayout();
			this.locationPanel.SuspendLayout();
			this.filesListPanel.SuspendLayout();
			this.applicationsPanel.SuspendLayout();
			this.createPackageWizard.SuspendLayout();
			this.generalPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.protectWizardLogo)).BeginInit();
			this.pageButtonsPanel.SuspendLayout();
			this.applicationCheckingPage.SuspendLayout();
			this.exceptionsPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exceptionsGridView)).BeginInit();
			this.flashDrivesPage.SuspendLayout();
			this.flashDrivesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.donglesGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonsLayoutPanel
			// 
			this.buttonsLayoutPanel.ColumnCount = 1;
			this.buttonsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.buttonsLayoutPanel.Controls.Add(this.generalPageButton, 0, 0);
			this.buttonsLayoutPanel.Controls.Add(this.flashDrivePageButton, 0, 1);
			this.buttonsLayoutPanel.Controls.Add(this.exceptionsPageButton, 0, 2);
			this.buttonsLayoutPanel.Controls.Add(this.applicationsPageButton, 0, 3);
			this.buttonsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonsLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.buttonsLayoutPanel.Name = "buttonsLayoutPanel";
			this.buttonsLayoutPanel.RowCount = 5;
			this.buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
			this.buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
			this.buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
			this.buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.38461F));
			this.buttonsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38.46154F));
			this.buttonsLayoutPanel.Size = new System.Drawing.Size(170, 270);
			this.buttonsLayoutPanel.TabIndex = 0;
			// 
			// generalPageButton
			// 
			this.generalPageButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.generalPageButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.generalPageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.generalPageButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.generalPageButton.Image = global::SFAAdmin.Properties.Resources.document;
			this.generalPageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.generalPageButton.Location = new System.Drawing.Point(3, 3);
			this.generalPageButton.Name = "generalPageButton";
			this.generalPageButton.Size = new System.Drawing.Size(164, 35);
			this.generalPageButton.TabIndex = 0;
			this.generalPageButton.Text = "General                    ";
			this.generalPageButton.UseVisualStyleBackColor = true;
			this.generalPageButton.Click += new System.EventHandler(this.generalPageButton_Click);
			// 
			// flashDrivePageButton
			// 
			this.flashDrivePageButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flashDrivePageButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.flashDrivePageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.flashDrivePageButton.Image = global::SFAAdmin.Properties.Resources.memorystick;
			this.flashDrivePageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.flashDrivePageButton.Location = new System.Drawing.Point(3, 44);
			this.flashDrivePageButton.Name = "flashDrivePageButton";
			this.flashDrivePageButton.Size = new System.Drawing.Size(164, 35);
			this.flashDrivePageButton.TabIndex = 1;
			this.flashDrivePageButton.Text = "Allowed Flash Drives";
			this.flashDrivePageButton.UseVisualStyleBackColor = true;
			this.flashDrivePageButton.Click += new System.EventHandler(this.flashDrivePageButton_Click);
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
			this.exceptionsPageButton.Text = "File Exceptions       ";
			this.exceptionsPageButton.UseVisualStyleBackColor = true;
			this.exceptionsPageButton.Click += new System.EventHandler(this.exceptionsPageButton_Click);
			// 
			// applicationsPageButton
			// 
			this.applicationsPageButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.applicationsPageButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.applicationsPageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.applicationsPageButton.Image = global::SFAAdmin.Properties.Resources.gear;
			this.applicationsPageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.applicationsPageButton.Location = new System.Drawing.Point(3, 126);
			this.applicationsPageButton.Name = "applicationsPageButton";
			this.applicationsPageButton.Size = new System.Drawing.Size(164, 35);
			this.applicationsPageButton.TabIndex = 3;
			this.applicationsPageButton.Text = "Application Checking";
			this.applicationsPageButton.UseVisualStyleBackColor = true;
			this.applicationsPageButton.Click += new System.EventHandler(this.applicationsPageButton_Click);
			// 
			// locationPanel
			// 
			this.locationPanel.BackColor = System.Drawing.Color.White;
			this.locationPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.locationPanel.Controls.Add(this.packageLocationButton);
			this.locationPanel.Controls.Add(this.packagePathTextBox);
			this.locationPanel.Controls.Add(this.locationLabel);
			this.locationPanel.Location = new System.Drawing.Point(190, 296);
			this.locationPanel.Name = "locationPanel";
			this.locationPanel.Size = new System.Drawing.Size(390, 48);
			this.locationPanel.TabIndex = 2;
			// 
			// packageLocationButton
			// 
			this.packageLocationButton.Location = new System.Drawing.Point(356, 12);
			this.packageLocationButton.Name = "packageLocationButton";
			this.packageLocationButton.Size = new System.Drawing.Size(28, 22);
			this.packageLocationButton.TabIndex = 2;
			this.packageLocationButton.Text = "...";
			this.packageLocationButton.UseVisualStyleBackColor = true;
			this.packageLocationButton.Click += new System.EventHandler(this.packageLocationButton_Click);
			// 
			// packagePathTextBox
			// 
			this.packagePathTextBox.Location = new System.Drawing.Point(56, 12);
			this.packagePathTextBox.Name = "packagePathTextBox";
			this.packagePathTextBox.Size = new System.Drawing.Size(292, 21);
			this.packagePathTextBox.TabIndex = 1;
			// 
			// locationLabel
			// 
			this.locationLabel.AutoSize = true;
			this.locationLabel.Location = new System.Drawing.Point(4, 16);
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.Size = new System.Drawing.Size(47, 13);
			this.locationLabel.TabIndex = 0;
			this.locationLabel.Text = "Location";
			// 
			// filesListPanel
			// 
			this.filesListPanel.BackColor = System.Drawing.Color.White;
			this.filesListPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.filesListPanel.Controls.Add(this.deleteFileButton);
			this.filesListPanel.Controls.Add(this.addFileButton);
			this.filesListPanel.Controls.Add(this.packageFilesListView);
			this.filesListPanel.Location = new System.Drawing.Point(190, 72);
			this.filesListPanel.Name = "filesListPanel";
			this.filesListPanel.Size = new System.Drawing.Size(390, 224);
			this.filesListPanel.TabIndex = 1;
			// 
			// deleteFileButton
			// 
			this.deleteFileButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.deleteFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.deleteFileButton.Image = global::SFAAdmin.Properties.Resources.delete2;
			this.deleteFileButton.Location = new System.Drawing.Point(38, 4);
			this.deleteFileButton.Name = "deleteFileButton";
			this.deleteFileButton.Size = new System.Drawing.Size(30, 30);
			this.deleteFileButton.TabIndex = 2;
			this.deleteFileButton.UseVisualStyleBackColor = true;
			this.deleteFileButton.Click += new System.EventHandler(this.deleteFileButton_Click);
			// 
			// addFileButton
			// 
			this.addFileButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.addFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addFileButton.Image = global::SFAAdmin.Properties.Resources.add2;
			this.addFileButton.Location = new System.Drawing.Point(8, 4);
			this.addFileButton.Name = "addFileButton";
			this.addFileButton.Size = new System.Drawing.Size(30, 30);
			this.addFileButton.TabIndex = 1;
			this.addFileButton.UseVisualStyleBackColor = true;
			this.addFileButton.Click += new System.EventHandler(this.addFileButton_Click);
			// 
			// packageFilesListView
			// 
			this.packageFilesListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.packageFilesListView.Location = new System.Drawing.Point(8, 35);
			this.packageFilesListView.Name = "packageFilesListView";
			this.packageFilesListView.Size = new System.Drawing.Size(370, 180);
			this.packageFilesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.packageFilesListView.TabIndex = 0;
			this.packageFilesListView.UseCompatibleStateImageBehavior = false;
			this.packageFilesListView.View = System.Windows.Forms.View.List;
			// 
			// applicationsPanel
			// 
			this.applicationsPanel.BackColor = System.Drawing.Color.White;
			this.applicationsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.applicationsPanel.Controls.Add(this.applicationsAllowListLabel);
			this.applicationsPanel.Controls.Add(this.applicationsListView);
			this.applicationsPanel.Controls.Add(this.trustedApplicationsCheckBox);
			this.applicationsPanel.Location = new System.Drawing.Point(190, 72);
			this.applicationsPanel.Name = "applicationsPanel";
			this.applicationsPanel.Size = new System.Drawing.Size(390, 272);
			this.applicationsPanel.TabIndex = 1;
			// 
			// applicationsAllowListLabel
			// 
			this.applicationsAllowListLabel.AutoSize = true;
			this.applicationsAllowListLabel.Location = new System.Drawing.Point(8, 52);
			this.applicationsAllowListLabel.Name = "applicationsAllowListLabel";
			this.applicationsAllowListLabel.Size = new System.Drawing.Size(362, 26);
			this.applicationsAllowListLabel.TabIndex = 2;
			this.applicationsAllowListLabel.Text = "Applications with signatures issued by the following vendors are added to \r\nthe t" +
    "rusted list:.";
			this.applicationsAllowListLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// applicationsListView
			// 
			this.applicationsListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem("Microsoft"),
            new System.Windows.Forms.ListViewItem("Adobe Corporation"),
            new System.Windows.Forms.ListViewItem("Autodesk")});
			this.applicationsListView.Location = new System.Drawing.Point(10, 85);
			this.applicationsListView.Name = "applicationsListView";
			this.applicationsListView.Size = new System.Drawing.Size(370, 180);
			this.applicationsListView.TabIndex = 1;
			this.applicationsListView.UseCompatibleStateImageBehavior = false;
			this.applicationsListView.View = System.Windows.Forms.View.List;
			// 
			// trustedApplicationsCheckBox
			// 
			this.trustedApplicationsCheckBox.AutoSize = true;
			this.trustedApplicationsCheckBox.Checked = true;
			this.trustedApplicationsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.trustedApplicationsCheckBox.Location = new System.Drawing.Point(10, 20);
			this.trustedApplicationsCheckBox.Name = "trustedApplicationsCheckBox";
			this.trustedApplicationsCheckBox.Size = new System.Drawing.Size(257, 17);
			this.trustedApplicationsCheckBox.TabIndex = 0;
			this.trustedApplicationsCheckBox.Text = "Allow opening files only with trusted applications";
			this.trustedApplicationsCheckBox.UseVisualStyleBackColor = true;
			// 
			// addFileDialog
			// 
			this.addFileDialog.FileName = "openFileDialog1";
			this.addFileDialog.Multiselect = true;
			// 
			// createPackageWizard
			// 
			this.createPackageWizard.Controls.Add(this.generalPage);
			this.createPackageWizard.Controls.Add(this.applicationCheckingPage);
			this.createPackageWizard.Controls.Add(this.exceptionsPage);
			this.createPackageWizard.Controls.Add(this.flashDrivesPage);
			this.createPackageWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.createPackageWizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.createPackageWizard.Location = new System.Drawing.Point(0, 0);
			this.createPackageWizard.Name = "createPackageWizard";
			this.createPackageWizard.Pages.AddRange(new Gui.Wizard.WizardPage[] {
            this.generalPage,
            this.flashDrivesPage,
            this.exceptionsPage,
            this.applicationCheckingPage});
			this.createPackageWizard.Size = new System.Drawing.Size(583, 402);
			this.createPackageWizard.TabIndex = 0;
			// 
			// generalPage
			// 
			this.generalPage.BackColor = System.Drawing.Color.Transparent;
			this.generalPage.Controls.Add(this.protectWizardLogo);
			this.generalPage.Controls.Add(this.pageButtonsPanel);
			this.generalPage.Controls.Add(this.locationPanel);
			this.generalPage.Controls.Add(this.filesListPanel);
			this.generalPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.generalPage.IsFinishPage = false;
			this.generalPage.Location = new System.Drawing.Point(0, 0);
			this.generalPage.Name = "generalPage";
			this.generalPage.Size = new System.Drawing.Size(583, 354);
			this.generalPage.TabIndex = 1;
			this.generalPage.ShowFromBack += new System.EventHandler(this.generalPage_ShowFromBack);
			this.generalPage.FinishPressed += new System.EventHandler(this.OnFinishedPressed);
			// 
			// protectWizardLogo
			// 
			this.protectWizardLogo.Dock = System.Windows.Forms.DockStyle.Top;
			this.protectWizardLogo.Image = global::SFAAdmin.Properties.Resources.Header_583;
			this.protectWizardLogo.Location = new System.Drawing.Point(0, 0);
			this.protectWizardLogo.Name = "protectWizardLogo";
			this.protectWizardLogo.Size = new System.Drawing.Size(583, 64);
			this.protectWizardLogo.TabIndex = 5;
			this.protectWizardLogo.TabStop = false;
			this.protectWizardLogo.Paint += new System.Windows.Forms.PaintEventHandler(this.protectWizardLogo_Paint);
			// 
			// pageButtonsPanel
			// 
			this.pageButtonsPanel.BackColor = System.Drawing.Color.White;
			this.pageButtonsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pageButtonsPanel.Controls.Add(this.buttonsLayoutPanel);
			this.pageButtonsPanel.Location = new System.Drawing.Point(12, 72);
			this.pageButtonsPanel.Name = "pageButtonsPanel";
			this.pageButtonsPanel.Size = new System.Drawing.Size(172, 272);
			this.pageButtonsPanel.TabIndex = 4;
			// 
			// applicationCheckingPage
			// 
			this.applicationCheckingPage.Controls.Add(this.applicationsPanel);
			this.applicationCheckingPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.applicationCheckingPage.IsFinishPage = true;
			this.applicationCheckingPage.Location = new System.Drawing.Point(0, 0);
			this.applicationCheckingPage.Name = "applicationCheckingPage";
			this.applicationCheckingPage.Size = new System.Drawing.Size(583, 354);
			this.applicationCheckingPage.TabIndex = 4;
			this.applicationCheckingPage.ShowFromNext += new System.EventHandler(this.applicationCheckingPage_ShowFromNext);
			this.applicationCheckingPage.FinishPressed += new System.EventHandler(this.OnFinishedPressed);
			// 
			// exceptionsPage
			// 
			this.exceptionsPage.Controls.Add(this.exceptionsGridView);
			this.exceptionsPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exceptionsPage.IsFinishPage = false;
			this.exceptionsPage.Location = new System.Drawing.Point(0, 0);
			this.exceptionsPage.Name = "exceptionsPage";
			this.exceptionsPage.Size = new System.Drawing.Size(583, 354);
			this.exceptionsPage.TabIndex = 3;
			this.exceptionsPage.ShowFromBack += new System.EventHandler(this.exceptionsPage_ShowFromBack);
			this.exceptionsPage.ShowFromNext += new System.EventHandler(this.exceptionsPage_ShowFromNext);
			this.exceptionsPage.FinishPressed += new System.EventHandler(this.OnFinishedPressed);
			// 
			// exceptionsGridView
			// 
			this.exceptionsGridView.AllowUserToAddRows = false;
			this.exceptionsGridView.AllowUserToDeleteRows = false;
			this.exceptionsGridView.AllowUserToResizeColumns = false;
			this.exceptionsGridView.BackgroundColor = System.Drawing.Color.White;
			this.exceptionsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.exceptionsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.exceptionsCheckBoxColumn,
            this.fileMaskColumn,
            this.descriptionColumn,
            this.addingDateColumn});
			this.exceptionsGridView.Location = new System.Drawing.Point(190, 72);
			this.exceptionsGridView.Name = "exceptionsGridView";
			this.exceptionsGridView.RowHeadersVisible = false;
			this.exceptionsGridView.Size = new System.Drawing.Size(390, 272);
			this.exceptionsGridView.TabIndex = 1;
			// 
			// exceptionsCheckBoxColumn
			// 
			this.exceptionsCheckBoxColumn.HeaderText = "";
			this.exceptionsCheckBoxColumn.Name = "exceptionsCheckBoxColumn";
			this.exceptionsCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.exceptionsCheckBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.exceptionsCheckBoxColumn.Width = 20;
			// 
			// fileMaskColumn
			// 
			this.fileMaskColumn.HeaderText = "File Mask";
			this.fileMaskColumn.Name = "fileMaskColumn";
			// 
			// descriptionColumn
			// 
			this.descriptionColumn.HeaderText = "Description";
			this.descriptionColumn.Name = "descriptionColumn";
			this.descriptionColumn.Width = 165;
			// 
			// addingDateColumn
			// 
			this.addingDateColumn.HeaderText = "Adding Date";
			this.addingDateColumn.Name = "addingDateColumn";
			// 
			// flashDrivesPage
			// 
			this.flashDrivesPage.Controls.Add(this.flashDrivesPanel);
			this.flashDrivesPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flashDrivesPage.IsFinishPage = false;
			this.flashDrivesPage.Location = new System.Drawing.Point(0, 0);
			this.flashDrivesPage.Name = "flashDrivesPage";
			this.flashDrivesPage.Size = new System.Drawing.Size(583, 354);
			this.flashDrivesPage.TabIndex = 2;
			this.flashDrivesPage.ShowFromBack += new System.EventHandler(this.flashDrivesPage_ShowFromBack);
			this.flashDrivesPage.ShowFromNext += new System.EventHandler(this.flashDrivesPage_ShowFromNext);
			this.flashDrivesPage.FinishPressed += new System.EventHandler(this.OnFinishedPressed);
			// 
			// flashDrivesPanel
			// 
			this.flashDrivesPanel.BackColor = System.Drawing.Color.White;
			this.flashDrivesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flashDrivesPanel.Controls.Add(this.donglesGridView);
			this.flashDrivesPanel.Location = new System.Drawing.Point(190, 72);
			this.flashDrivesPanel.Name = "flashDrivesPanel";
			this.flashDrivesPanel.Size = new System.Drawing.Size(390, 272);
			this.flashDrivesPanel.TabIndex = 1;
			// 
			// donglesGridView
			// 
			this.donglesGridView.AllowUserToAddRows = false;
			this.donglesGridView.AllowUserToDeleteRows = false;
			this.donglesGridView.AllowUserToResizeColumns = false;
			this.donglesGridView.BackgroundColor = System.Drawing.Color.White;
			this.donglesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.donglesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkBoxColumn,
            this.nameColumn,
            this.hardwareIDColumn,
            this.dateColumn});
			this.donglesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.donglesGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.donglesGridView.Location = new System.Drawing.Point(0, 0);
			this.donglesGridView.Name = "donglesGridView";
			this.donglesGridView.RowHeadersVisible = false;
			this.donglesGridView.Size = new System.Drawing.Size(388, 270);
			this.donglesGridView.TabIndex = 0;
			// 
			// checkBoxColumn
			// 
			this.checkBoxColumn.HeaderText = "   ";
			this.checkBoxColumn.Name = "checkBoxColumn";
			this.checkBoxColumn.Width = 20;
			// 
			// nameColumn
			// 
			this.nameColumn.HeaderText = "Name";
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.ReadOnly = true;
			this.nameColumn.Width = 130;
			// 
			// hardwareIDColumn
			// 
			this.hardwareIDColumn.HeaderText = "Hardware ID";
			this.hardwareIDColumn.Name = "hardwareIDColumn";
			this.hardwareIDColumn.ReadOnly = true;
			this.hardwareIDColumn.Width = 120;
			// 
			// dateColumn
			// 
			this.dateColumn.FillWeight = 90F;
			this.dateColumn.HeaderText = "Adding Date";
			this.dateColumn.Name = "dateColumn";
			this.dateColumn.ReadOnly = true;
			this.dateColumn.Width = 115;
			// 
			// CreatePackageWizardForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(583, 402);
			this.Controls.Add(this.createPackageWizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(436, 332);
			this.Name = "CreatePackageWizardForm";
			this.Text = "SFA Admin Data Protection";
			this.buttonsLayoutPanel.ResumeLayout(false);
			this.locationPanel.ResumeLayout(false);
			this.locationPanel.PerformLayout();
			this.filesListPanel.ResumeLayout(false);
			this.applicationsPanel.ResumeLayout(false);
			this.applicationsPanel.PerformLayout();
			this.createPackageWizard.ResumeLayout(false);
			this.generalPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.protectWizardLogo)).EndInit();
			this.pageButtonsPanel.ResumeLayout(false);
			this.applicationCheckingPage.ResumeLayout(false);
			this.exceptionsPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.exceptionsGridView)).EndInit();
			this.flashDrivesPage.ResumeLayout(false);
			this.flashDrivesPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.donglesGridView)).EndInit();
			this.ResumeLayout(false);

		}
		private void packageLocationButton_Click(object sender, EventArgs e)
		{
			// Only an OK result replaces the path; cancelling keeps whatever was already typed or
			// chosen.
			DialogResult res = packageFolderBrowserDialog.ShowDialog();
			if( res == DialogResult.OK )
			{
				this.packagePathTextBox.Text = packageFolderBrowserDialog.SelectedPath;
			}
		}

		private void addFileButton_Click(object sender, EventArgs e)
		{
			// The dialog allows several files at once, and each chosen path becomes one list item
			// whose Text is the full path used later for protection.
			DialogResult res = addFileDialog.ShowDialog();
			if( res == DialogResult.OK)
			{
				ListViewItem item;
				// Paths already listed, exactly as written, are not added again.
				for( int i=0; i< addFileDialog.FileNames.Length; i++ )
				{
					item = packageFilesListView.Items.Cast<ListViewItem>().FirstOrDefault( listed => listed.Text == addFileDialog.FileNames[i] );
					if( item == null )
					{
						packageFilesListView.Items.Add( addFileDialog.FileNames[i] );
					}
				}
			}
		}

		private void deleteFileButton_Click(object sender, EventArgs e)
		{
			// Only list entries are removed; nothing on disk is touched.
			foreach( ListViewItem item in packageFilesListView.SelectedItems )
			{
				item.Remove();
			}
		}

		/// <summary>
		/// Reads four bytes from the cryptographic generator, treats them as an unsigned 32-bit
		/// value and reduces it modulo count, giving 0 to count-1. For example, a value of 10 with
		/// count 3 gives 1. A count of 0 throws DivideByZeroException.
		/// </summary>
		private static int GetSecureRandomIndex( int count )
		{
			byte[] randomBytes = new byte[4];
			using( RandomNumberGenerator rng = RandomNumberGenerator.Create() )
			{
				rng.GetBytes( randomBytes );
			}
			return (int)( BitConverter.ToUInt32( randomBytes, 0 ) % (uint)count );
		}

		#endregion		
		#region Events

		/// <summary>
		/// Adding pageButtonsPanel here moves it off the previous page, because a control has only
		/// one parent.
		/// </summary>
		private void flashDrivesPage_ShowFromNext( object sender, System.EventArgs e )
		{
			this.flashDrivesPage.Controls.Add(this.pageButtonsPanel);
			// Set before the header picture is moved, so its next paint shows this page's title.
			currentPageNumber = 1;
			onPageShown( this.flashDrivesPage, this.flashDrivePageButton );
	}

		private void flashDrivesPage_ShowFromBack( object sender, System.EventArgs e )
		{
			this.flashDrivesPage.Controls.Add(pageButtonsPanel);
			currentPageNumber = 1;
			onPageShown( this.flashDrivesPage, this.flashDrivePageButton );
		}
		
		private void generalPage_ShowFromBack( object sender, System.EventArgs e )
		{
			this.generalPage.Controls.Add(this.pageButtonsPanel);
			currentPageNumber = 0;
			onPageShown( this.generalPage, this.generalPageButton );
		}
		
		private void exceptionsPage_ShowFromNext( object sender, System.EventArgs e )
		{
			this.exceptionsPage.Controls.Add(this.pageButtonsPanel);
			currentPageNumber = 2;
			onPageShown( this.exceptionsPage, this.exceptionsPageButton );
		}

		private void exceptionsPage_ShowFromBack( object sender, System.EventArgs e )
		{
			this.exceptionsPage.Controls.Add(this.pageButtonsPanel);
			currentPageNumber = 2;
			onPageShown( this.exceptionsPage, this.exceptionsPageButton );
		}

		private void applicationCheckingPage_ShowFromNext( object sender, System.EventArgs e )
		{
			this.applicationCheckingPage.Controls.Add(this.pageButtonsPanel);
			currentPageNumber = 3;
			onPageShown( this.applicationCheckingPage, this.applicationsPageButton );
		}

		private void generalPageButton_Click(object sender, EventArgs e)
		{
			// BackTo jumps straight to the page; the page number and button state are then updated
			// here as well.
			createPackageWizard.BackTo( this.generalPage );
			currentPageNumber = 0;
			onPageShown( this.generalPage, this.generalPageButton );
		}

		private void flashDrivePageButton_Click(object sender, EventArgs e)
		{
			createPackageWizard.BackTo( this.flashDrivesPage );
			currentPageNumber = 1;
			onPageShown( this.flashDrivesPage, this.flashDrivePageButton );
		}

		private void exceptionsPageButton_Click(object sender, EventArgs e)
		{
			createPackageWizard.BackTo( this.exceptionsPage );
			currentPageNumber = 2;
			onPageShown( this.exceptionsPage, this.exceptionsPageButton );
		}
		
		private void applicationsPageButton_Click(object sender, EventArgs e)
		{
			createPackageWizard.BackTo( this.applicationCheckingPage );
			currentPageNumber = 3;
			onPageShown( this.applicationCheckingPage, this.applicationsPageButton );
		}

		/// <summary>
		/// Moves the shared button panel and the header picture into the shown page, then swaps the
		/// bold style from the old current button to the new one. Each style change builds a new
		/// Font from the button's existing font.
		/// </summary>
		private void onPageShown( WizardPage page, Button button )
		{
			page.Controls.Add(pageButtonsPanel);
			currentPageButton.Font = new Font( currentPageButton.Font, FontStyle.Regular );
			currentPageButton = button;
			currentPageButton.Font = new Font( currentPageButton.Font, FontStyle.Bold );
			page.Controls.Add( this.protectWizardLogo );
			
		}

		/// <summary>
		/// Handles Finish from all four pages. The checks run in this order: at least one checked
		/// drive, at least one file, then a non-empty folder. Any failure shows a warning and sets
		/// closeWizardOnFinish to false, which keeps the wizard open.
		/// </summary>
		private void OnFinishedPressed( object sender, EventArgs e )
		{
			List<string> dongles = new List<string>();
			foreach( DataGridViewRow row in this.donglesGridView.Rows )
			{
				if( (bool)row.Cells[0].Value )
				{
					dongles.Add( row.Cells["hardwareIDColumn"].Value.ToString() );
				}
			}

			// The cast assumes FinishPressed is raised with the wizard as sender.
			Gui.Wizard.Wizard objSender = (Gui.Wizard.Wizard)sender;

			if( dongles.Count == 0 )
			{
				MessageBox.Show("Please define at least one user flash drive that will be used by end-users for protected data extraction." , "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				objSender.closeWizardOnFinish = false;
				return;
			}

			ParametersHandler handler = new ParametersHandler();
			// Admin drive IDs are added only after the user-drive check, so at least one user
			// drive must be ticked even when admin drives exist.
			foreach( ParametersHandler.Dongle item in handler.GetDonglesList( ParametersHandler.DongleType.Admin ) )
			{
				dongles.Add( item.hardwareID );
			}
			
			List<string> files = new List<string>();
			foreach( ListViewItem item in packageFilesListView.Items )
			{
				files.Add( item.Text );
			}
			// Hand-typed folder text is accepted as it is; only an empty string is rejected.
			if( files.Count == 0 )
			{
				MessageBox.Show("Please add at least one file to be protected.", "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				objSender.closeWizardOnFinish = false;
				return;
			}
			if( this.packagePathTextBox.Text == "" )
			{
				MessageBox.Show("Please define protected files location folder.", "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				objSender.closeWizardOnFinish = false;
				return;
			}

			List<String> exceptions = new List<String>();
			foreach( DataGridViewRow row in this.exceptionsGridView.Rows )
			{
				if( (bool)row.Cells[0].Value )
				{
					exceptions.Add( row.Cells["fileMaskColumn"].Value.ToString() );
				}
			}
			SFAMetaDataHandler metaDataHandler = new SFAMetaDataHandler();
			FilePathManager filepathManager = new FilePathManager();

			// One key serves the whole run. It is derived from one ID picked at random from user
			// and admin IDs together; for example, 2 ticked user drives plus 1 admin drive give
			// count 3 and an index from 0 to 2. The guid is likewise shared by every metadata file
			// of this run.
			string key = ProtectedFilesManager.GenerateKey( dongles[ GetSecureRandomIndex( dongles.Count ) ] );
			Guid guid = Guid.NewGuid();
			int result;
			int count = 0;
			foreach( string fileToProtect in files )
			{
				// A non-zero result is an error code. It is shown to the user and that file is
				// skipped; metadata is written only after a 0 result.
				result = ProtectedFilesManager.ProtectFile(fileToProtect, 
					filepathManager.GenerateFileName(packagePathTextBox.Text, fileToProtect), key);
				if( result != 0 )
				{
					MessageBox.Show("Can't protect file " + fileToProtect + ". Error: " + result.ToString() , "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// Each metadata file carries the same key, trusted flag, masks, drive IDs and
					// guid. It also carries the full selected file list, including files that
					// failed.
					result = metaDataHandler.CreateMetaDataFile(filepathManager.GenerateFileName(packagePathTextBox.Text, fileToProtect),
						key, trustedApplicationsCheckBox.Checked, null, null, null, files, exceptions, 
						dongles, guid);
					if( result == 0 )
					{
						count = count + 1;
					}

					else
					{
						MessageBox.Show("Can't protect file " + fileToProtect + ". Error: " + result.ToString() , 
							"SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}

			// count includes only files whose protection and metadata both returned 0. For
			// example, 3 files with one failure report "2 files". If nothing succeeds, no summary
			// is shown.
			if( count > 0 )
			{
				MessageBox.Show( count.ToString() + " file"  + ((count > 1) ? "s" : "") 
					+ " have been protected successfully in " + packagePathTextBox.Text, "SFA Admin", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// Reached even when some or all files failed, so the wizard closes after the error
			// messages.
			objSender.closeWizardOnFinish = true;
			return;
		}

		
		/// <summary>
		/// Draws the current page's title in bold 9pt Tahoma at (5,5) and its description 20 pixels
		/// lower, in white over the header image. currentPageNumber must be 0 to 3, or the headers
		/// lookup throws.
		/// </summary>
		private void protectWizardLogo_Paint( object sender, PaintEventArgs e )
		{
			int left = 5;
			int top = 5;
			float size = 9;
			using (Font headerFont = new Font("Tahoma", size, FontStyle.Bold)) 
			{ 
				e.Graphics.DrawString(headers[currentPageNumber].Key, headerFont, Brushes.White, new Point(left, top)); 
			} 
			using (Font textFont = new Font("Tahoma", size)) 
			{ 
				e.Graphics.DrawString(headers[currentPageNumber].Value, textFont, Brushes.White, new Point(left, top + 20)); 
			} 
		}
		#endregion

		/// <summary>
		/// Defaults to 0, so the first paint shows the General header.
		/// </summary>
		private int currentPageNumber;
	}
}
