/*
 * Serves as the main window. Each button handler opens another form modally and disposes it once
 * it closes, and the help button launches the guide through the shell. Before the packaging wizard
 * opens, the handler reads the stored admin and user flash-drive lists and stops with a warning if
 * either list is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace SFAAdmin
{
    public partial class Admin : Form
    {
        /// <summary>
        /// Relative path. The help handler joins it to the executable folder, so the guide is
        /// expected in a help subfolder next to the program.
        /// </summary>
        static string helpFilePath = "help\\SFA_Admin_Guide.pdf";

        public Admin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The admin list is checked before the user list, so with both empty only the admin
        /// warning appears. The wizard opens only when each list has at least one entry.
        /// </summary>
        private void CreatePackageButton_Click(object sender, EventArgs e)
        {
            ParametersHandler parametersHandler = new ParametersHandler();
            List<ParametersHandler.Dongle> adminDongles = parametersHandler.GetDonglesList(ParametersHandler.DongleType.Admin);
            
            if (adminDongles.Count == 0)
            {
                MessageBox.Show("Please define at least one admin flash drive that will be used for protected data extraction.", 
                                "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<ParametersHandler.Dongle> userDongles = parametersHandler.GetDonglesList(ParametersHandler.DongleType.User);
            
            if (userDongles.Count == 0)
            {
                MessageBox.Show("Please define at least one user flash drive that will be used by end-users for protected data extraction.", 
                                "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ShowDialog blocks until the wizard closes. A form shown modally is not disposed when
            // it closes, so the using block disposes it.
            using (CreatePackageWizardForm wizard = new CreatePackageWizardForm())
            {
                wizard.ShowDialog();
            }
        }

        private void ExtractDataButton_Click(object sender, EventArgs e)
        {
            using (DataExtractor dataExtractorForm = new DataExtractor())
            {
                dataExtractorForm.ShowDialog();
            }
        }

        private void SettingsButton_Click(object sender, EventArgs e)
        {
            using (FlashDrivesWizardForm flashDriveswizard = new FlashDrivesWizardForm())
            {
                flashDriveswizard.ShowDialog();
            }
        }

        private void AboutButton_Click(object sender, EventArgs e)
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        /// <summary>
        /// Process.Start hands the path to the shell, which opens the guide with whatever program
        /// is associated with its file type.
        /// </summary>
        private void SFAHelpButton_Click(object sender, EventArgs e)
        {
            // Resolved against the executable's folder, where the guide is shipped, whatever the
            // current working directory is.
            Process.Start(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, helpFilePath));
        }
    }
}
