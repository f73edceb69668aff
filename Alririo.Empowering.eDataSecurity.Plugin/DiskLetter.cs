/*
 * Lists ready fixed drives, other than the personal secure disk's own letter, that the native
 * sysenv check doesn't report as USB. GetDiskLetter fills the caller's StringCollection in place.
 * It returns false when no PersonalSecureDisk instance exists or when any exception is thrown, and
 * in that case the collection may already be cleared or partly filled.
 */
using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
    internal sealed class DiskLetter
    {
        [DllImport("sysenv.dll", EntryPoint = "HT_ISUSB_FixHardDisk", CharSet = CharSet.Unicode)]
        private static extern int isUSBFixHardDisk(char driveLetter, ref uint isUSBFixHardDisk);

        public DiskLetter()
        {
        }

        public bool GetDiskLetter(ref System.Collections.Specialized.StringCollection sc)
        {
            PersonalSecureDisk psd = PersonalSecureDisk.Instance;
            if (psd == null)
            {
                return false;
            }

            try
            {
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                if (drives.Length > 0)
                {
                    // Clearing happens only when GetDrives returns at least one drive; with none,
                    // the old entries stay and true is still returned.
                    sc.Clear();
                    foreach (System.IO.DriveInfo drive in drives)
                    {
                        // Names such as "C:\" are compared to DiskLetter as plain strings, so the
                        // secure disk is skipped only when both use the same form.
                        if ((drive.IsReady) && (drive.Name != psd.DiskLetter) &&
                            (drive.DriveType == System.IO.DriveType.Fixed))
                        {
                            char driveLetter = drive.Name[0];
                            // isUSB starts at 0 and the native return value is ignored, so a drive
                            // the check leaves unset is listed as non-USB.
                            uint isUSB = 0x00;
                            isUSBFixHardDisk(driveLetter, ref isUSB);
                            if (isUSB != 1)
                            {
                                sc.Add(drive.Name);
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
