/*
 * Tests License against real HKEY_LOCAL_MACHINE values, which needs write access to that hive. The
 * static constructor points the license folder at a new temp directory before any test runs. The
 * tests cover how product entries add up into counts and expirations, how registry reads convert
 * or fall back to defaults, and how SplitInParts chunks strings. They also check each refusal
 * message that ValidateLicense gives, from a missing file to a signature made with a key that is
 * not accepted.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using drataNix.Licensing;
using drataNix.Licensing.Server;
using Microsoft.Win32;
using Xunit;

namespace drataNix.Tests
{
    public class LicenseTests
    {
        /// <summary>The folder that the registry value "Root Archive Path" names for these tests.</summary>
        private static readonly string LicenseFolder;

        static LicenseTests()
        {
            // new License() reads this value, so it is set before any test of the class runs.
            LicenseFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            // The folder must exist before the tests write license files into it.
            Directory.CreateDirectory(LicenseFolder);
            // Writing this key alters machine-wide state that persists after the tests finish.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\dratanix\\service"))
            {
                key.SetValue("Root Archive Path", LicenseFolder);
            }
        }

        [Fact]
        public void CountAndExpirationAreTakenOverTheProductsEntries()
        {
            DateTime before = DateTime.UtcNow;
            License license = License.CreateLicense(1, before, false, before, 0);
            // With no product entries, the count is 0 and the expiration falls between the
            // creation time and now.
            Assert.Equal(0, license.GetLicenseCount(7));
            Assert.InRange(license.GetLicenseExpiration(7), before, DateTime.UtcNow);

            // Two entries for product 7 and one for product 8 check that entries add up and do not
            // replace one another.
            license.LicenseProducts.Add(new LicenseProduct { ProductID = 7, Count = 2, ProductExpiration = new DateTime(2030, 1, 1) });
            license.LicenseProducts.Add(new LicenseProduct { ProductID = 7, Count = 3, ProductExpiration = new DateTime(2031, 1, 1) });
            license.LicenseProducts.Add(new LicenseProduct { ProductID = 8, Count = 5, ProductExpiration = new DateTime(2029, 1, 1) });

            Assert.False(license.IsDemo);
            Assert.False(license.IsExpiredDemo());
            // The count for product 7 is 2 + 3 = 5, and product 8's 5 seats are not included.
            Assert.Equal(5, license.GetLicenseCount(7));
            Assert.Equal(0, license.GetLicenseCount(9));
            // The expiration is the later of product 7's two entries, and not the one added last
            // by accident, since the later one was added second.
            Assert.Equal(new DateTime(2031, 1, 1), license.GetLicenseExpiration(7));
            Assert.Equal(new DateTime(2029, 1, 1), license.GetLicenseExpiration(9));
        }

        [Fact]
        public void LocalMachineValueIsConvertedOrDefaulted()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\dratanix\\tests"))
            {
                // Stored as a string value, so the first assert checks a conversion from "12" to
                // the int 12.
                key.SetValue("Seats", "12");
            }

            Assert.Equal(12, License.GetLocalMachineValue("Software\\dratanix\\tests", "Seats", 0));
            // A missing value under an existing key returns the default.
            Assert.Equal(4, License.GetLocalMachineValue("Software\\dratanix\\tests", "Missing", 4));
            // A missing key returns the default without throwing.
            Assert.Equal(3, License.GetLocalMachineValue("Software\\dratanix\\missing", "Seats", 3));
        }

        [Fact]
        public void SplitInPartsLeavesAShorterLastPart()
        {
            // Twelve characters in parts of 2 give six equal parts.
            Assert.Equal(new[] { "00", "11", "22", "AA", "BB", "CC" }, License.SplitInParts("001122AABBCC", 2));
            // Seven characters in parts of 3 give 3, 3 and a last part of 1.
            Assert.Equal(new[] { "001", "122", "A" }, License.SplitInParts("001122A", 3));
        }

        [Fact]
        public void InstalledLicenseIsRefusedUnlessSignedWithOneOfThePublicKeys()
        {
            string fileName = LicenseFolder + "drataNix.license.xml";
            // Each step below rewrites the file to reach the next check in order: existence, XML
            // parsing, one Signature element, then the signature itself.
            File.Delete(fileName);
            AssertRefused("License file could not be found");

            File.WriteAllText(fileName, "<License>");
            AssertRefused("License file is not a valid XML file");

            File.WriteAllText(fileName, "<License />");
            AssertRefused("Could not find a <Signature> element");

            File.WriteAllText(fileName, "<License><Signature /><Signature /></License>");
            AssertRefused("Multiple <Signature> elements are not supported");

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<License><LicenseID>1</LicenseID></License>");
            // A new random key produces a well-formed enveloped signature that still matches none
            // of the accepted public keys, so only the key check can refuse it.
            using (RSA key = new RSACryptoServiceProvider(2048))
            {
                SignedXml signedXml = new SignedXml(doc) { SigningKey = key };
                Reference reference = new Reference("");
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                signedXml.AddReference(reference);
                signedXml.ComputeSignature();
                doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));
            }
            doc.Save(fileName);
            AssertRefused("Could not verify digital signature of license key");
            // GetActivationRequest runs the same validation first and gives the same message
            // before it writes anything to the stream.
            Assert.Equal("Could not verify digital signature of license key", Assert.Throws<LicenseException>(() => License.GetActivationRequest(new MemoryStream())).Message);
        }

        private static void AssertRefused(string message)
        {
            Assert.Equal(message, Assert.Throws<LicenseException>(() => License.ValidateLicense()).Message);
        }
    }
}
