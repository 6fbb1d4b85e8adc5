/*
 * Queries WMI for disk drives whose interface type is USB and returns each one's model and serial
 * number, in the order WMI reports them.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace SFAAdmin
{
    /// <summary>
    /// Lists the connected USB flash drives through WMI.
    /// </summary>
    class USBDriveEnumerator
    {
        public struct USBDriveInfo
        {
            public string name;
            public string serial;
        }

        public List<USBDriveInfo> EnumerateFlashDrives()
        {
            List<USBDriveInfo> drives = new List<USBDriveInfo>();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'");

            foreach (ManagementObject drive in searcher.Get())
            {
                USBDriveInfo info = new USBDriveInfo();
                info.name = Convert.ToString(drive["Model"]);
                // Convert.ToString turns a null property into an empty string, so a drive with no
                // reported serial gets an empty serial.
                info.serial = Convert.ToString(drive["SerialNumber"]);
                drives.Add(info);
            }

            return drives;
        }
    }
}
