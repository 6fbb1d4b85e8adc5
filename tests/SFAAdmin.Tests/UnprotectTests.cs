/*
 * These tests recover protected files through the DataExtractor form. The Unprotect helper fills
 * the form's file list and target box directly, clicks its extract handler, and reads either the
 * results dialog or the warning boxes. Protection uses ProtectThroughWizard, so each file's
 * metadata names admin AA11 and user BB22, and the connected drive decides whether extraction
 * succeeds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SFAAdmin.Tests
{
    public class UnprotectTests : ProgramTest
    {
        /// <summary>
        /// Unprotects the files into target through DataExtractor's Unprotect button; returns the
        /// result lines it showed, or the warnings when it showed no result.
        /// </summary>
        private static List<string> Unprotect(string target, params string[] files)
        {
            // This stays null unless a dialog with a results list opens.
            List<string> lines = null;
            DataExtractor extractor = new DataExtractor();
            foreach (string file in files)
            {
                Find<ListView>(extractor, "filesListView").Items.Add(file);
            }
            Find<TextBox>(extractor, "dataPackagePathTextBox").Text = target;
            // The single answer handles the first dialog, whether it is the results form or a
            // warning box.
            using (Dialogs dialogs = new Dialogs(form =>
            {
                // A message box has no "resultsListBox", so SingleOrDefault yields null and the
                // warnings are returned instead.
                ListBox results = form.Controls.Find("resultsListBox", true).OfType<ListBox>().SingleOrDefault();
                lines = results != null ? results.Items.Cast<string>().ToList() : null;
                form.DialogResult = DialogResult.OK;
            }))
            {
                Click(extractor, "extractButton_Click");
                return lines ?? dialogs.Texts;
            }
        }

        [Fact]
        public void ProtectedFilesComeBackIdenticalOnlyWhileAnAdminDriveIsConnected()
        {
            string first = WriteFile("report.txt", "quarterly report");
            string second = WriteFile("plan.txt", "project plan");
            string protectedFolder = Path.Combine(folder, "protected");
            string restored = Path.Combine(folder, "restored");
            Directory.CreateDirectory(restored);
            ProtectThroughWizard(protectedFolder, first, second);
            // The protected copies keep the original file names inside the protected folder.
            string[] files = { Path.Combine(protectedFolder, "report.txt"), Path.Combine(protectedFolder, "plan.txt") };

            // Only the admin drive is connected for the first attempt.
            ConnectDrives("Kingston DataTraveler|AA11");
            // The results list has one line per file, in the order added, ending in " -
            // unprotected".
            Assert.Equal(files.Select(f => f + " - unprotected"), Unprotect(restored, files));
            Assert.Equal(File.ReadAllBytes(first), File.ReadAllBytes(Path.Combine(restored, "report.txt")));
            Assert.Equal(File.ReadAllBytes(second), File.ReadAllBytes(Path.Combine(restored, "plan.txt")));

            ConnectDrives("SanDisk Cruzer|BB22");
            // With only user drive BB22 connected, both files fail even though BB22 appears in
            // their metadata.
            Assert.Equal(files.Select(f => f + " - failed (Admin flash drive isn't detected)"), Unprotect(restored, files));
        }

        [Fact]
        public void UnprotectWarnsWithoutFilesOrFolderAndFailsAFileWithoutMetadata()
        {
            string plain = WriteFile("plain.txt", "never protected");

            Assert.Equal(new[] { "Please add at least one file to be unprotected." }, Unprotect(folder));
            // An empty target text is rejected before any file is examined.
            Assert.Equal(new[] { "Please define unprotected files location folder." }, Unprotect("", plain));
            // For a file with no metadata, the message names the expected metadata path, which is
            // the file's path plus the suffix.
            Assert.Equal(new[] { plain + " - failed (" + plain + SFAMetaDataHandler.GetMetaDataSuffix() + " file not found)" }, Unprotect(folder, plain));
        }
    }
}
