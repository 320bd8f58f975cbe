using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;

namespace drataNix
{
    /// <summary>Defines the <see cref="MsiInfo" /> type, a product that Windows Installer registered under the Uninstall key of HKEY_LOCAL_MACHINE.</summary>
    public class MsiInfo
    {
        private const string UninstallKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

        /// <summary>The product's name, as shown by Programs and Features.</summary>
        public string DisplayName { get; private set; }

        /// <summary>The day the product was installed, default(DateTime) when it is unknown.</summary>
        public DateTime InstallDate { get; private set; }

        /// <summary>
        /// Lists the Windows Installer products: each Uninstall subkey whose DWORD WindowsInstaller is 1
        /// and that has a DisplayName.
        /// </summary>
        /// <returns>The products, in the registry's order.</returns>
        public static IEnumerable<MsiInfo> Iterate()
        {
            using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(UninstallKey, false))
            {
                if (uninstall == null) yield break;

                foreach (string subKeyName in uninstall.GetSubKeyNames())
                {
                    using (RegistryKey product = uninstall.OpenSubKey(subKeyName, false))
                    {
                        string displayName = product.GetValue("DisplayName") as string;
                        if (!(product.GetValue("WindowsInstaller") is int windowsInstaller) || windowsInstaller != 1 || displayName == null) continue;

                        // InstallDate is written yyyyMMdd; a missing or malformed value leaves the default.
                        DateTime installDate;
                        DateTime.TryParseExact(product.GetValue("InstallDate") as string, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out installDate);
                        yield return new MsiInfo { DisplayName = displayName, InstallDate = installDate };
                    }
                }
            }
        }
    }
}
