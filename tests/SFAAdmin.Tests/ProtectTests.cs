/*
 * These tests cover protecting files end to end through the wizard, the metadata handler on its
 * own, and the wizard's refusal to finish while input is missing. ProtectThroughWizard registers
 * admin drive AA11 and user drive BB22, so both IDs are expected in every metadata file it
 * produces.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SFAAdmin.Tests
{
    public class ProtectTests : ProgramTest
    {
        [Fact]
        public void FinishWritesEachProtectedFileWithItsMetadataIntoTheFolder()
        {
            // A listed path that the next one is a prefix of, or that differs from it only in case,
            // names another file.
            string[] names = { "report.txt.bak", "report.txt", "Report.txt", "plan.txt" };
            // WriteFile stores each file in the test folder and returns its full path, which is
            // what the wizard's file dialog receives.
            string[] files = names.Select(name => WriteFile(name, "contents of " + name)).ToArray();
            // Placing the target under the test folder lets Dispose remove it with everything
            // else.
            string target = Path.Combine(folder, "protected");
            // The registered mask is expected to be copied into each file's metadata.
            RegisterExceptions("*.tmp");

            // Finish reports a single success message that counts the protected files, here 4.
            Assert.Equal(new[] { "4 files have been protected successfully in " + target }, ProtectThroughWizard(target, files));

            foreach (string name in names)
            {
                byte[] protectedData = File.ReadAllBytes(Path.Combine(target, name));
                // The protected copy keeps the file's name but must not hold the original bytes.
                Assert.NotEqual(File.ReadAllBytes(Path.Combine(folder, name)), protectedData);
                // The metadata sits next to each protected file, named after it plus the handler's
                // suffix.
                string metaData = File.ReadAllText(Path.Combine(target, name + SFAMetaDataHandler.GetMetaDataSuffix()));
                Assert.Contains("\"hardwareID\":\"BB22\"", metaData);
                Assert.Contains("\"hardwareID\":\"AA11\"", metaData);
                Assert.Contains("\"exceptions\":[\"*.tmp\"]", metaData);
            }
        }

        [Fact]
        public void MetadataHoldsTheKeyOnlyEncipheredAndGivesItBackOnlyForItsDrives()
        {
            // The test only checks that this exact text never appears in the metadata and that it
            // comes back unchanged.
            const string key = "5D41402ABC4B2A76B9719D911017C592";
            string file = Path.Combine(folder, "report.txt");
            List<string> none = new List<string>();
            SFAMetaDataHandler handler = new SFAMetaDataHandler();

            // A return value of 0 means the metadata file was written; AA11 and BB22 are the
            // drives allowed to recover the key.
            Assert.Equal(0, handler.CreateMetaDataFile(file, key, true, null, null, null, none, none, new List<string> { "AA11", "BB22" }, Guid.NewGuid()));
            Assert.DoesNotContain(key, File.ReadAllText(file + SFAMetaDataHandler.GetMetaDataSuffix()));
            // One matching ID is enough to recover the key, even when the list holds an unknown ID
            // and the known ones appear in a different order.
            Assert.Equal(key, handler.GetProtectedKey(file, new List<string> { "ZZ99", "BB22", "AA11" }));
            // When no listed ID matches, the result is an empty string rather than an exception.
            Assert.Equal("", handler.GetProtectedKey(file, new List<string> { "ZZ99" }));
            // The "missing" folder does not exist, so writing fails and a nonzero code comes back.
            Assert.NotEqual(0, handler.CreateMetaDataFile(Path.Combine(folder, "missing", "report.txt"), key, true, null, null, null, none, none, none, Guid.NewGuid()));
        }

        [Fact]
        public void WizardListsUserDrivesAndExceptionsCheckedAndFinishWarnsWhileInputIsMissing()
        {
            RegisterDrives(ParametersHandler.DongleType.Admin, "AA11");
            RegisterDrives(ParametersHandler.DongleType.User, "BB22", "CC33");
            RegisterExceptions("*.tmp");
            using (CreatePackageWizardForm wizard = new CreatePackageWizardForm())
            {
                wizard.Show();
                DataGridView drives = Find<DataGridView>(wizard, "donglesGridView");
                // Column 2 holds the hardware IDs and column 0 the check boxes, and both
                // registered user drives start out checked.
                Assert.Equal(new[] { "BB22", "CC33" }, Column(drives, 2));
                Assert.Equal(new[] { "True", "True" }, Column(drives, 0));
                Assert.Equal(new[] { "True" }, Column(Find<DataGridView>(wizard, "exceptionsGridView"), 0));

                // Unchecking every user drive makes Finish treat the drive list as empty.
                drives.Rows[0].Cells[0].Value = false;
                drives.Rows[1].Cells[0].Value = false;
                // There is one OK answer for each of the three Finish clicks below.
                using (Dialogs dialogs = new Dialogs(Dialogs.Press(DialogResult.OK), Dialogs.Press(DialogResult.OK), Dialogs.Press(DialogResult.OK)))
                {
                    FindButton(wizard, "Finish").PerformClick();
                    // Checking one drive again clears the first problem, so the next Finish stops
                    // at the empty file list instead.
                    drives.Rows[1].Cells[0].Value = true;
                    FindButton(wizard, "Finish").PerformClick();
                    // The file is added straight to the list view, skipping the file dialog; the
                    // target path stays empty, which gives the third warning.
                    Find<ListView>(wizard, "packageFilesListView").Items.Add(WriteFile("report.txt", "quarterly report"));
                    FindButton(wizard, "Finish").PerformClick();

                    Assert.Equal(new[]
                    {
                        "Please define at least one user flash drive that will be used by end-users for protected data extraction.",
                        "Please add at least one file to be protected.",
                        "Please define protected files location folder."
                    }, dialogs.Texts);
                }
                // Each warning leaves the wizard open, whereas a successful Finish disposes it.
                Assert.True(wizard.Visible);
            }
        }
    }
}
