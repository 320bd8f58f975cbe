using System;
using System.IO;
using drataNix.Licensing;
using drataNix.Licensing.Server;

namespace drataNix.Example
{
    /// <summary>
    /// Defines the <see cref="Program" /> type, shows the library in use: "&lt;productID&gt;" validates the
    /// installed license and tells that product's seats and expiration, "--request &lt;file&gt;" writes this
    /// machine's activation request to the file.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            try
            {
                if (args[0] == "--request")
                {
                    // The request is written to the file only once the license has been validated.
                    using (MemoryStream request = new MemoryStream())
                    {
                        License.GetActivationRequest(request);
                        File.WriteAllBytes(args[1], request.ToArray());
                    }
                    return 0;
                }

                int productID = int.Parse(args[0]);
                License license = License.ValidateLicense();
                if (license.IsExpiredDemo())
                    Console.WriteLine(License.ExpiredDemoText);
                else if (license.IsDemo)
                    Console.WriteLine(License.DemoText);
                Console.WriteLine("Seats: " + license.GetLicenseCount(productID));
                Console.WriteLine("Expires: " + license.GetLicenseExpiration(productID).ToString("u"));
                return 0;
            }
            catch (LicenseException ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
