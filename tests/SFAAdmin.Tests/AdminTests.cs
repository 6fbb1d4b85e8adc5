/*
 * These tests drive the main Admin window by calling its private click handlers through Click,
 * while a Dialogs instance answers each modal box on a timer and records its text. Each test
 * starts from the empty settings, unset drive variable and private temp folder that ProgramTest
 * sets up, so drive registration has to happen inside the test.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SFAAdmin.Tests
{
    public class AdminTests : ProgramTest
    {
        [Fact]
        public void MainWindowHoldsItsFiveButtonsWithTheirImages()
        {
            using (Admin admin = new Admin())
            {
                // The buttons and picture box sit inside the form's first child control rather
                // than on the form itself, and only that one level is searched.
                Control[] all = admin.Controls[0].Controls.Cast<Control>().ToArray();
                string[] buttons = all.OfType<Button>().Where(b => b.Image != null).Select(b => b.Text).ToArray();

                // The expected order is the order of that container's control collection, so
                // reordering the buttons there breaks this assertion.
                Assert.Equal(new[] { "Protect Data", "Settings", "Unprotect Data", "Help", "About" }, buttons);
                Assert.NotNull(all.OfType<PictureBox>().Single().Image);
                Assert.NotNull(admin.Icon);
            }
        }

        [Fact]
        public void ProtectDataWarnsAndOpensNothingUntilAdminAndUserDrivesAreRegistered()
        {
            using (Admin admin = new Admin())
            {
                // The OK answer closes the warning box, and Texts keeps its message for the
                // assertion below.
                using (Dialogs dialogs = new Dialogs(Dialogs.Press(DialogResult.OK)))
                {
                    // No admin drive is registered yet, because the ProgramTest constructor
                    // deleted the stored lists.
                    Click(admin, "CreatePackageButton_Click");
                    Assert.Equal(new[] { "Please define at least one admin flash drive that will be used for protected data extraction." }, dialogs.Texts);
                }

                // With only an admin drive registered, the check moves on and now fails on the
                // missing user drive.
                RegisterDrives(ParametersHandler.DongleType.Admin, "AA11");
                using (Dialogs dialogs = new Dialogs(Dialogs.Press(DialogResult.OK)))
                {
                    Click(admin, "CreatePackageButton_Click");
                    Assert.Equal(new[] { "Please define at least one user flash drive that will be used by end-users for protected data extraction." }, dialogs.Texts);
                }

                RegisterDrives(ParametersHandler.DongleType.User, "BB22");
                // With both lists filled, a form captioned "SFA Admin Data Protection" opens
                // instead of a warning, and Cancel dismisses it.
                using (Dialogs dialogs = new Dialogs(Dialogs.Press(DialogResult.Cancel)))
                {
                    Click(admin, "CreatePackageButton_Click");
                    Assert.Equal(new[] { "SFA Admin Data Protection" }, dialogs.Texts);
                }
            }
        }

        [Fact]
        public void AboutShowsTheAssemblysNameVersionAndCopyrightAndOkClosesIt()
        {
            // The labels are read inside the answer callback, while the About form is still open.
            string[] labels = null;
            using (Admin admin = new Admin())
            using (Dialogs dialogs = new Dialogs(form =>
            {
                labels = new[] { "productLabel", "versionLabel", "copyrightLabel" }.Select(name => form.Controls.Find(name, true).Single().Text).ToArray();
                // If OK did not close the form, Dialogs would add a "left open" entry and the
                // caption assertion would fail.
                FindButton(form, "OK").PerformClick();
            }))
            {
                Click(admin, "AboutButton_Click");
                Assert.Equal(new[] { "About SFA Admin" }, dialogs.Texts);
            }

            Assert.Equal("SFA Admin", labels[0]);
            Assert.Equal("Version " + typeof(Admin).Assembly.GetName().Version, labels[1]);
            Assert.StartsWith("Copyright ©", labels[2]);
        }

        /// <summary>
        /// Mono can't open a document (it answers "Access denied" for a file that exists), so the
        /// test checks that what Help opens, started from another folder, is a file that exists.
        /// </summary>
        [Fact]
        public void HelpOpensTheShippedGuideWhateverTheCurrentFolder()
        {
            string current = Directory.GetCurrentDirectory();
            // Running from the test's own temp folder means a guide path taken relative to the
            // current folder would not resolve.
            Directory.SetCurrentDirectory(folder);
            try
            {
                using (Admin admin = new Admin())
                {
                    Click(admin, "SFAHelpButton_Click");
                }
            }
            catch (Win32Exception e)
            {
                // Native error 2 is the Windows "file not found" code; any other error, or no
                // error at all, passes.
                Assert.NotEqual(2, e.NativeErrorCode);
            }
            finally
            {
                // This is restored in finally because Dispose deletes the folder, and later tests
                // must not run from a deleted directory.
                Directory.SetCurrentDirectory(current);
            }
        }
    }
}
