/*
 * Tests MsiInfo.Iterate by writing three uninstall entries under real machine-wide registry keys.
 * One entry has a date, one has no date, and one lacks the WindowsInstaller flag. It then checks
 * that only the first two are listed, with the parsed date or the default.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace drataNix.Tests
{
    public class MsiInfoTests
    {
        [Fact]
        public void IterateListsWindowsInstallerProductsWithTheirInstallDate()
        {
            WriteUninstallEntry("MsiInfo test dated", 1, "20120305");
            WriteUninstallEntry("MsiInfo test undated", 1, null);
            // Without a WindowsInstaller value this entry must be skipped, even though it has a
            // valid date.
            WriteUninstallEntry("MsiInfo test not installed by Windows Installer", null, "20120305");

            // Filters by prefix because the real Uninstall key also lists the machine's installed
            // products.
            var installDates = MsiInfo.Iterate().Where(x => x.DisplayName.StartsWith("MsiInfo test")).ToDictionary(x => x.DisplayName, x => x.InstallDate);

            // The count is 2 because the third entry was filtered out by Iterate.
            Assert.Equal(2, installDates.Count);
            Assert.Equal(new DateTime(2012, 3, 5), installDates["MsiInfo test dated"]);
            Assert.Equal(default(DateTime), installDates["MsiInfo test undated"]);
        }

        private static void WriteUninstallEntry(string displayName, int? windowsInstaller, string installDate)
        {
            // A new braced GUID gives each entry a fresh subkey name, so the entries never
            // overwrite each other.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + Guid.NewGuid().ToString("B")))
            {
                key.SetValue("DisplayName", displayName);
                // SetValue with an int writes a DWORD, which Iterate's int check requires. A
                // string "1" would be skipped.
                if (windowsInstaller.HasValue) key.SetValue("WindowsInstaller", windowsInstaller.Value);
                if (installDate != null) key.SetValue("InstallDate", installDate);
            }
        }
    }
}
