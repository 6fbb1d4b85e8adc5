/*
 * Collects protected files and a destination folder, then unprotects each file with a key taken
 * from its metadata and the serials of admin flash drives that are currently plugged in. The
 * extract handler validates the input and intersects the stored admin hardware IDs with the
 * serials of enumerated drives. It then processes each listed file on its own and records one
 * status line per file. Finally it hides itself, shows the status lines in another form and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

namespace SFAAdmin
{
    public partial class DataExtractor : Form
    {
        public DataExtractor()
        {
            InitializeComponent();
        }

        private void extractButton_Click(object sender, EventArgs e)
        {
            // Both checks stop the handler before the registry is read or any drive is enumerated.
            // The file list is checked first.
            if (filesListView.Items.Count == 0)
            {
                MessageBox.Show("Please add at least one file to be unprotected.", 
                                "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only empty text is rejected here. This handler does not check whether the folder
            // exists.
            if (dataPackagePathTextBox.Text == "")
            {
                MessageBox.Show("Please define unprotected files location folder.", 
                                "SFA Admin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ParametersHandler parametersHandler = new ParametersHandler();
            // Stored admin hardware IDs, compared below as plain strings against drive serials, so
            // both must use the same string form.
            List<string> adminDongles = new List<string>(); 
         
            List<ParametersHandler.Dongle> donglesList = parametersHandler.GetDonglesList(ParametersHandler.DongleType.Admin);
            foreach (ParametersHandler.Dongle d in donglesList)
            {
                adminDongles.Add(d.hardwareID);
            }

            USBDriveEnumerator enumerator = new USBDriveEnumerator();
            List<USBDriveEnumerator.USBDriveInfo> flashDrivesList = enumerator.EnumerateFlashDrives();

            // Example: with stored IDs A and B and plugged-in drives with serials B and C, this
            // list holds only B. Only these serials are passed to the key lookup.
            List<string> connectedAdminSerials = new List<string>();

            foreach (USBDriveEnumerator.USBDriveInfo drive in flashDrivesList)
            {
                if (adminDongles.Contains(drive.serial))
                {
                    connectedAdminSerials.Add(drive.serial);
                }
            }

            FilePathManager filePathManager = new FilePathManager();
            SFAMetaDataHandler metaDataHandler = new SFAMetaDataHandler();
            List<string> extractResult = new List<string>();

            foreach (ListViewItem item in filesListView.Items)
            {
                // A file without its metadata companion is reported as failed and skipped. The
                // message names the companion path, which is the file path followed by the
                // metadata suffix.
                if (metaDataHandler.IsMetaDataExist(item.Text))
                {
                    string key = metaDataHandler.GetProtectedKey(item.Text, connectedAdminSerials);

                    // An empty key is reported as no admin drive detected. The loop then moves on,
                    // so one failed file does not stop the remaining ones.
                    if (key.Length == 0)
                    {
                        extractResult.Add(item.Text + " - failed (Admin flash drive isn't detected)");
                        continue;
                    }
                    // Output goes into the chosen folder under the source file's own name. The
                    // status text is written after the native call returns, and the call's integer
                    // result does not change it.
                    ProtectedFilesManager.UnProtectFile(item.Text,
                                                        filePathManager.GenerateFileName(dataPackagePathTextBox.Text, item.Text),
                                                        key);
                    extractResult.Add(item.Text + " - unprotected");
                }
                else
                {
                    extractResult.Add(item.Text + " - failed (" + item.Text + SFAMetaDataHandler.GetMetaDataSuffix() + " file not found)");
                }
            }

            // The form is hidden while the results dialog runs modally, and it is closed only
            // after that dialog ends.
            this.Hide();
            using (ExtractedData extractedDataForm = new ExtractedData())
            {
                extractedDataForm.SetExtractedInfo(extractResult);
                extractedDataForm.ShowDialog();
            }
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cancelling the folder dialog leaves the current text unchanged.
        /// </summary>
        private void setFolderButton_Click(object sender, EventArgs e)
        {
            DialogResult result = dataExtractorBrowserDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                dataPackagePathTextBox.Text = dataExtractorBrowserDialog.SelectedPath;
            }
        }

        private void addFileButton_Click(object sender, EventArgs e)
        {
            // The dialog allows multiple selection, and each chosen path goes through the
            // duplicate check below.
            DialogResult result = addFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                foreach (string file in addFileDialog.FileNames)
                {
                    // Paths already listed, exactly as written, are skipped, so each file is processed once.
                    ListViewItem item = filesListView.Items.Cast<ListViewItem>().FirstOrDefault(listed => listed.Text == file);

                    if (item == null)
                    {
                        filesListView.Items.Add(file);
                    }
                }
            }
        }

        private void removeFileButton_Click(object sender, EventArgs e)
        {
            // With nothing selected the loop does nothing.
            foreach (ListViewItem item in filesListView.SelectedItems)
            {
                item.Remove();
            }
        }
    }
}
