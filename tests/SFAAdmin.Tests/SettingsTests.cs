/*
 * These tests exercise the Settings form, which keeps three lists: admin drives, user drives and
 * file exceptions. Connected drives are supplied through SFA_USB_DRIVES as "name|hardwareID" pairs
 * separated by semicolons, and PickDrive chooses one of them by hardware ID in the add-drive
 * dialog. Save writes the lists that a new ParametersHandler or a reopened form reads back, and
 * adding a drive that is already in the other list asks before moving it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SFAAdmin.Tests
{
    public class SettingsTests : ProgramTest
    {
        /// <summary>
        /// The non-ASCII drive name must come back unchanged after it has been saved and read
        /// again.
        /// </summary>
        private const string drives = "Kingston DataTraveler|AA11;SanDisk Cruzer USB-Gerät|BB22";

        [Fact]
        public void SettingsAddsDrivesAndExceptionsAndSaveKeepsThemForTheNextOpening()
        {
            ConnectDrives(drives);
            // There is no using block here because Save is expected to dispose the form itself.
            FlashDrivesWizardForm settings = new FlashDrivesWizardForm();
            settings.Show();
            // The four answers are used in the order of the four clicks: AA11 for the admin list,
            // BB22 for the user list, then two exceptions.
            using (Dialogs dialogs = new Dialogs(Dialogs.PickDrive("AA11"), Dialogs.PickDrive("BB22"),
                Dialogs.EnterException("*.tmp", "Temporary files"), Dialogs.EnterException("~*", "Sperrdateien für Office")))
            {
                Click(settings, "addAdminDriveButton_Click");
                Click(settings, "addUserDriveButton_Click");
                Click(settings, "addException_Click");
                Click(settings, "addException_Click");
                FindButton(settings, "Save").PerformClick();
                // These are form captions rather than message texts, since none of the four
                // dialogs is a message box.
                Assert.Equal(new[] { "Add Flash Drive", "Add Flash Drive", "Add File Exception", "Add File Exception" }, dialogs.Texts);
            }
            Assert.True(settings.IsDisposed);

            // A new handler sees only what Save actually stored, not the state held by the form.
            ParametersHandler handler = new ParametersHandler();
            Assert.Equal(new[] { "AA11" }, handler.GetDonglesList(ParametersHandler.DongleType.Admin).Select(d => d.hardwareID));
            Assert.Equal(new[] { "SanDisk Cruzer USB-Gerät" }, handler.GetDonglesList(ParametersHandler.DongleType.User).Select(d => d.name));
            Assert.Equal(new[] { "Temporary files", "Sperrdateien für Office" }, handler.GetExceptionsList().Select(x => x.description));

            using (FlashDrivesWizardForm reopened = new FlashDrivesWizardForm())
            {
                // In the drive grids, column 0 shows the drive's name and column 1 its hardware
                // ID.
                Assert.Equal(new[] { "Kingston DataTraveler" }, Column(Find<DataGridView>(reopened, "adminDrivesGridView"), 0));
                Assert.Equal(new[] { "BB22" }, Column(Find<DataGridView>(reopened, "userDrivesGridView"), 1));
                Assert.Equal(new[] { "*.tmp", "~*" }, Column(Find<DataGridView>(reopened, "exceptionsGridView"), 0));
            }
        }

        [Fact]
        public void DriveOfTheOtherListMovesOnlyWhenConfirmedAndDriveOfItsOwnListIsRefused()
        {
            ConnectDrives(drives);
            RegisterDrives(ParametersHandler.DongleType.Admin, "AA11");
            RegisterDrives(ParametersHandler.DongleType.User, "BB22");
            using (FlashDrivesWizardForm settings = new FlashDrivesWizardForm())
            {
                DataGridView admin = Find<DataGridView>(settings, "adminDrivesGridView");
                DataGridView user = Find<DataGridView>(settings, "userDrivesGridView");

                // BB22 is already a user drive, so picking it for the admin list triggers a
                // confirmation, and Cancel declines the move.
                using (Dialogs dialogs = new Dialogs(Dialogs.PickDrive("BB22"), Dialogs.Press(DialogResult.Cancel)))
                {
                    Click(settings, "addAdminDriveButton_Click");
                    // Index 1 is used because entry 0 is the caption of the drive picker.
                    Assert.Equal("The flash drive is already as a user flash drive.Do you want it to be added to the Admin Flash drives list?", dialogs.Texts[1]);
                }
                Assert.Equal(new[] { "AA11" }, Column(admin, 1));
                Assert.Equal(new[] { "BB22" }, Column(user, 1));

                // Confirming with OK moves AA11 from the admin list to the user list.
                using (Dialogs dialogs = new Dialogs(Dialogs.PickDrive("AA11"), Dialogs.Press(DialogResult.OK)))
                {
                    Click(settings, "addUserDriveButton_Click");
                    // Exactly two texts, the picker and the confirmation, means no further box
                    // appeared after the move.
                    Assert.Equal(2, dialogs.Texts.Count);
                }
                Assert.Empty(admin.Rows);
                // The moved drive is appended under its connected name, while BB22 keeps the name
                // it was registered with.
                Assert.Equal(new[] { "Drive BB22", "Kingston DataTraveler" }, Column(user, 0));

                // Adding a drive to the list it is already in is refused outright, with no choice
                // offered.
                using (Dialogs dialogs = new Dialogs(Dialogs.PickDrive("BB22"), Dialogs.Press(DialogResult.OK)))
                {
                    Click(settings, "addUserDriveButton_Click");
                    Assert.Equal("The flash drive is already as a user flash drive.", dialogs.Texts[1]);
                }
                // The refusal leaves the user list at its two rows.
                Assert.Equal(2, user.Rows.Count);
            }
        }

        [Fact]
        public void RemovingAnAdminDriveAsksFirstAndAUserDriveGoesAtOnce()
        {
            RegisterDrives(ParametersHandler.DongleType.Admin, "AA11");
            RegisterDrives(ParametersHandler.DongleType.User, "BB22");
            using (FlashDrivesWizardForm settings = new FlashDrivesWizardForm())
            {
                DataGridView admin = Find<DataGridView>(settings, "adminDrivesGridView");
                DataGridView user = Find<DataGridView>(settings, "userDrivesGridView");
                // The delete handlers act on the selected cell, so one cell in each grid is
                // selected first.
                admin.Rows[0].Cells[0].Selected = true;
                user.Rows[0].Cells[0].Selected = true;

                // No answers the first admin deletion and Yes answers the second; the user
                // deletion uses no answer.
                using (Dialogs dialogs = new Dialogs(Dialogs.Press(DialogResult.No), Dialogs.Press(DialogResult.Yes)))
                {
                    Click(settings, "deleteAdminDriveButton_Click");
                    Assert.Single(admin.Rows);
                    Click(settings, "deleteAdminDriveButton_Click");
                    Assert.Empty(admin.Rows);
                    Click(settings, "deleteUserDriveButton_Click");
                    Assert.Empty(user.Rows);
                    // Only the two admin confirmations appeared, so removing a user drive asked
                    // nothing.
                    Assert.Equal(2, dialogs.Texts.Count);
                }
            }
        }

        [Fact]
        public void RepeatedFileMaskIsRefusedAndSelectedExceptionIsRemoved()
        {
            RegisterExceptions("*.tmp", "*.log");
            using (FlashDrivesWizardForm settings = new FlashDrivesWizardForm())
            {
                DataGridView exceptions = Find<DataGridView>(settings, "exceptionsGridView");

                // The second answer closes the refusal box that the repeated "*.log" mask brings
                // up.
                using (Dialogs dialogs = new Dialogs(Dialogs.EnterException("*.log", "Again"), Dialogs.Press(DialogResult.OK)))
                {
                    Click(settings, "addException_Click");
                    Assert.Equal("Current file mask is already exists.", dialogs.Texts[1]);
                }
                // The refused mask leaves both the list and its order unchanged.
                Assert.Equal(new[] { "*.tmp", "*.log" }, Column(exceptions, 0));

                // Selecting a cell in the description column is enough to mark row 0 for deletion.
                exceptions.Rows[0].Cells[1].Selected = true;
                Click(settings, "deleteException_Click");
                Assert.Equal(new[] { "*.log" }, Column(exceptions, 0));
            }
        }
    }
}
