using System;
using System.Windows.Forms;

namespace SFAAdmin
{
    /// <summary>
    /// Lists the connected USB flash drives so that one can be picked for a drive list.
    /// </summary>
    public partial class AddDriveForm : Form
    {
        public AddDriveForm()
        {
            InitializeComponent();

            USBDriveEnumerator enumerator = new USBDriveEnumerator();

            foreach (USBDriveEnumerator.USBDriveInfo drive in enumerator.EnumerateFlashDrives())
            {
                ListViewItem item = new ListViewItem(new string[] { drive.name, drive.serial });
                item.Tag = drive;
                drivesListView.Items.Add(item);
            }
        }

        /// <summary>
        /// False when no drive is selected.
        /// </summary>
        internal bool GetDriveInformation(out USBDriveEnumerator.USBDriveInfo driveInfo)
        {
            driveInfo = new USBDriveEnumerator.USBDriveInfo();

            if (drivesListView.SelectedItems.Count == 0)
            {
                return false;
            }

            driveInfo = (USBDriveEnumerator.USBDriveInfo)drivesListView.SelectedItems[0].Tag;
            return true;
        }
    }
}
