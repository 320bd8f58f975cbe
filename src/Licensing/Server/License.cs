/*
 * Loads a license file whose folder is read from the local machine registry, checks its XML
 * signature against a fixed list of RSA public keys, and deserializes its License element with
 * DataContractSerializer. ValidateLicense(XmlDocument) then decides between a full and a demo
 * license. It compares the license's server entries with a checksum of the product's install date,
 * then with this machine's processor IDs, then with its MAC addresses. The protected constructor
 * collects those hardware IDs, and GetActivationRequest writes them back out as a single server
 * entry for a new activation request. GetLicenseCount and GetLicenseExpiration answer per-product
 * queries on a validated instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Services.Common;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography.Xml;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Diagnostics;
using System.Management;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Collections.ObjectModel;

namespace drataNix.Licensing.Server
{
    /// <summary>
    /// Entity type keyed by LicenseID for WCF Data Services; also the root type that
    /// DataContractSerializer reads from and writes to the License element.
    /// </summary>
    [DataServiceKey("LicenseID")]
    public class License
    {
        /// <summary>
        /// Name of the registry value under the service key that holds the folder of the license
        /// file.
        /// </summary>
        private const string RegKeyValue = "Root Archive Path";
        /// <summary>
        /// Appended directly to the registry folder value, so that value must already end with a
        /// path separator.
        /// </summary>
        private const string LicenseFileName = "drataNix.license.xml";
        public const string DemoText = "Demo, for evaluation purposes only";
        public const string ExpiredDemoText = "Demo (expired!), for evaluation purposes only";

        /// <summary>
        /// Set only by ValidateLicense(XmlDocument); it stays false unless a demo branch there sets
        /// it.
        /// </summary>
        public bool IsDemo { get; private set; }

        /// <summary>
        /// Candidate verification keys; a signature is accepted if any one of these four public
        /// keys verifies it.
        /// </summary>
        private static readonly string[] PublicKeyXmls = { @"<RSAKeyValue><Modulus>tNtv+BMlmia+4+8WS5rkwMgOPbw42RNMLw9rtoMabbo3buVaW3AYypxUrAQ7nJdu2OG0JYKNEoSYqTTIiYyOF7RXNlPtl++YeU63z8/sktTWIH8EaJ+yWrD1WfMZscTJnVEcpt0z4sY0g6F46DzhxxuADeQvgEsEA4a8YTeZAPkajZ/SGHK185MsyYyhPPYBI+4tIq6S+ERGE42h/MBJEOVjkuQqttOMcYQg4GhZXouWV2Wy6JcZ5mSrVO382uPrSwnZkGvpw5AVEY09+/J2Kh232KyOuzJ4lfI289FHgmrwy/E1XI4QDzmfV0OCmp/Eqlm1qY2TslyUBIFyc6e/nw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
                                    @"<RSAKeyValue><Modulus>mapXNhcj6YD8dGbfgm8RUzG7s8GSDliTzqPQKIFGgbrbvYvJqDjY5NhiNP2I/+rpi2qfZxuhV+n6F/3Au3oksiV/WhAG1ZEbuhvNVkkXywMcLZHGrfFA0V6qPWwLd/ohd05Eo2J/JF3+YO+tZrCBFhKqRil6yko2Apf2dX0wJrLgWUW6XdyfAh480qGUTw+CEHvBkYoweIZKjol4HiaH3oDKHpobAFuORXMkjdg81Nrv9bDsRunwCZoEGjwATMGqChLVw27i5BMnyb5jI4AgMYItiY2m0fLmGPjbIzFcfYdVOz0zZ0G3zGll6cyqFKdNOzXxBZjdYHoj/IFvIDnpnQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
                                    @"<RSAKeyValue><Modulus>sk2YAJEc0LyltkrTwQGw6nyRy2A+94dot7ZoT0L5fHV9zJyW4pvBDinmivRgdi/bB9jpedfAr4OzIEKB4x21+K79RmLOMewkusBcNgHgoSiiTkk4Q+QKNsazf6EDeHTxEZjSNblrHUyGD/r/HgiwdJZ+D15dPGkVYwePX0aoLGfNQufZwZudfERGSf7JNCY1g7BOy8zWoAVVQaRSWin1ASuuiRTHeNOCu0Ic+rwq6NVZlacXSIm68l8kUOmgyV8MKcw0u6Sh1pOcs7EU4NXvtO5VUUAa9b8NwkfO0XMmDnNBJ8Hda/8zbiraTfMJhFfMMPWARjrzWCiIuVhCDQEQ+Q==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
                                    @"<RSAKeyValue><Modulus>pVDG8YtJnr17YjFc3zmhjuzoM6g8p2irF6gaGSObmaEdvWaIRXjlNsWtf7yMKQdOsDqgcLNPX36LMkiSbQxm4ztBJJlU7XWcYvzUGkdtlRmsZejdbMTuyE+9+2dkQHLj1eNmhpjxH1eEKwJVxBg+T68BczEWCSQauOLYoBK8/DPzlEfUqSZblhl3s0vCRPUkpdDUytRjGHQmc8kmo0ztWzLXKs2Rk234mGDVUb+YdhqyufvBmUnWsBBblxVBaBBI4zAemvlc2oqqbeRKHgJZ+rEPv69gAIyz3+TrxofFAsjQVoZjjdPm6yvDvDey034c1ZJpR6cbP62Xx+r/yWaoRw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>" };

        protected internal readonly string LicenseFileFullName;

        protected License()
        {
            // Marks an instance whose ID has not been assigned yet; CreateLicense overwrites it.
            LicenseID = int.MinValue;

            // Copying into a List forces the lazy WMI iterator to run to completion here, so its
            // ManagementClass and instances are disposed before the count check.
            List<string> processorIds = new List<string>(GetProcessorIDs());
            if (processorIds.Count == 0) throw new LicenseException("Could not determine processor IDs");

            // Deduplicates the IDs with case-sensitive string comparison; for example, two sockets
            // reporting the same ID give one entry.
            processorIds = processorIds.Distinct().ToList();

            List<string> macAddresses = new List<string>(GetMACAddresses());
            if (macAddresses.Count == 0) throw new LicenseException("Could not determine MAC addresses");

            macAddresses = macAddresses.Distinct().ToList();

            ProcessorIds = new ReadOnlyCollection<string>(processorIds);
            MacAddresses = new ReadOnlyCollection<string>(macAddresses);

            // Computed once per instance; ValidateLicense() reads the registry again on its own
            // rather than using this field.
            LicenseFileFullName = GetLicenseFileFullName();
        }

        /// <summary>
        /// True only for demo licenses, when now is later than the latest ProductExpiration. For
        /// example, products expiring 1 March and 1 April compare against 1 April. The
        /// DateTime.MinValue expirations set for a hardware mismatch make this true at once.
        /// </summary>
        public bool IsExpiredDemo()
        {
            if (this.IsDemo)
                return DateTime.UtcNow > (from x in this.LicenseProducts select x).Aggregate((x, y) => (x.ProductExpiration > y.ProductExpiration) ? x : y).ProductExpiration;
            return false;
        }

        protected ReadOnlyCollection<string> ProcessorIds { get; private set; }

        protected ReadOnlyCollection<string> MacAddresses { get; private set; }

        /// <summary>
        /// Returns a collection of processor IDs on the current computer.
        /// </summary>
        /// <returns>A collection of processor IDs.</returns>
        private static IEnumerable<string> GetProcessorIDs()
        {
            // Enumerates every Win32_Processor instance through WMI; each instance is disposed
            // after it is read.
            using (ManagementClass mc = new ManagementClass("Win32_Processor"))
            {
                foreach (ManagementBaseObject mo in mc.GetInstances())
                {
                    using (mo)
                    {
                        // Processors whose ProcessorId is null, empty or raises
                        // ManagementException are skipped rather than failing the whole scan.
                        string processorId = null;
                        try
                        {
                            if (mo["ProcessorId"] != null) //see http://msdn.microsoft.com/en-us/library/aa394373(VS.85).aspx
                                processorId = mo["ProcessorId"].ToString();
                        }
                        catch (ManagementException)
                        {
                            //Empty try-catch to suppress exception rethrow
                        }

                        if (!String.IsNullOrEmpty(processorId))
                            yield return processorId;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a collection of MAC addresses on the current computer.
        /// </summary>
        /// <returns>A collection of MAC addresses.</returns>
        private static IEnumerable<string> GetMACAddresses()
        {
            // Only non-loopback, non-tunnel interfaces that support IPv4 or IPv6 contribute an
            // address.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel && (nic.Supports(NetworkInterfaceComponent.IPv4) || nic.Supports(NetworkInterfaceComponent.IPv6)))
                {
                    //Format MAC, see http://stackoverflow.com/questions/722397/mac-address-format-colon-dash-hyphen-none/722414#722414
                    var parts = SplitInParts(nic.GetPhysicalAddress().ToString(), 2).ToArray();
                    // PhysicalAddress.ToString gives uppercase hex with no separators, so
                    // "001122AABBCC" becomes "00:11:22:AA:BB:CC". An interface with an empty
                    // physical address yields an empty string.
                    yield return String.Join(":", parts);
                }
            }
        }

        /// <summary>
        /// Slits a given string in specified portions.
        /// See http://stackoverflow.com/questions/1450774/splitting-a-string-into-chunks-of-a-certain-size-in-c/1451076#1451076
        /// </summary>
        public static IEnumerable<string> SplitInParts(string s, int partLength)
        {
            // Cuts the string into consecutive pieces, and the last piece may be shorter: "ABCDE"
            // with length 2 gives "AB", "CD", "E".
            for (var i = 0; i < s.Length; i += partLength)
                yield return s.Substring(i, Math.Min(partLength, s.Length - i));
        }

        private static string GetLicenseFileFullName()
        {
            RegistryPermission regPermission = new RegistryPermission(RegistryPermissionAccess.Read,
            "HKEY_LOCAL_MACHINE\\SOFTWARE\\drataNix\\service");
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\dratanix\\service", false))
            {
                // Plain string concatenation: a value of "D:\Archive\" gives "D:\Archive\"
                // followed by the file name.
                return key.GetValue(RegKeyValue).ToString() + LicenseFileName;
            }
        }
        /// <summary>
        /// Checks the license for validity and returns a License instance.
        /// </summary>
        /// <returns>A License instance.</returns>
        internal static License ValidateLicense()
        {
            // Only a missing file and malformed XML are wrapped in LicenseException here.
            // Signature and content failures from the overload already arrive as LicenseException,
            // and other exceptions propagate unchanged.
            try
            {
                string fileName = GetLicenseFileFullName();
                XmlDocument doc = new XmlDocument();
                // Opens the file read-only with shared read access through OpenWait, passing a
                // two-second TimeSpan.
                using (FileStream streamReader = FileStreamExtensions.OpenWait(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, new System.TimeSpan(0, 0, 2)))
                {
                    doc.Load(streamReader);
                }
                return ValidateLicense(doc);
            }
            catch (FileNotFoundException ex)
            {
                throw new LicenseException("License file could not be found", ex);
            }
            catch (XmlException ex)
            {
                throw new LicenseException("License file is not a valid XML file", ex);
            }
        }

        /// <summary>
        /// Checks the XML document for a valid license and returns a License instance.
        /// </summary>
        /// <returns>A License instance.</returns>
        internal static License ValidateLicense(XmlDocument xmlDocument)
        {
            // The signature is verified before any content is read, so nothing is deserialized
            // from a document that fails verification.
            ValidateSignature(xmlDocument);

            XmlNodeList licenseNodes = xmlDocument.GetElementsByTagName("License");

            // Only the first License element is used when several exist.
            if (licenseNodes.Count == 0) throw new LicenseException("Could not find a <License> element.");

            List<string> listChecksums = new List<string>();

            try
            {
                // Looks for exactly one installed product whose lowercased display name matches
                // the filter. If two entries match, SingleOrDefault throws, and the catch below
                // turns that into a warning.
                DateTime installDate = (from x in MsiInfo.Iterate()
                                        where (x.DisplayName.ToLower().StartsWith("dratanix") && x.DisplayName.ToLower().Contains("esm"))
                                        select x.InstallDate).SingleOrDefault();
                // With no matching entry, the date stays at its default, no checksum is added, and
                // the install-date branch below cannot match.
                if (installDate == default(DateTime))
                    Trace.TraceWarning("Unable to retrieve install date or compute hash");
                else
                {
                    // The hashed input is the install date as yyyyMMdd followed by a fixed suffix,
                    // ASCII-encoded. For example, an install date of 5 March 2012 gives
                    // "20120305dratanix".
                    byte[] buffer = Encoding.ASCII.GetBytes(installDate.ToString("yyyyMMdd") + "dratanix");
                    // The algorithm depends on the FIPS policy, so the checksum is 32 hex
                    // characters with MD5 or 64 with SHA-256.
                    using (HashAlgorithm md5 = GetHashAlgorithm())
                    {
                        byte[] hash = md5.ComputeHash(buffer);
                        // Formats the hash as lowercase hex without dashes: bytes 0x0A 0xFF become
                        // "0aff".
                        listChecksums.Add(BitConverter.ToString(hash).Replace("-", "").ToLower());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the install date or hashing is logged and ignored, so
                // validation continues with an empty checksum list.
                Trace.TraceWarning("Unable to retrieve install date or compute hash: " + ex);
            }

            using (XmlNodeReader reader = new XmlNodeReader(licenseNodes[0]))
            {
                DataContractSerializer serializer =
                new DataContractSerializer(typeof(License));

                License license = (License)serializer.ReadObject(reader);

                // A license with no server entries is treated as a time-limited demo, keyed off
                // its issue dates.
                if (license.Servers == null || !license.Servers.Any())
                {
                    // An issue date in the future, at license or product level, rejects the
                    // license outright.
                    if (license.IssueDate > DateTime.UtcNow)
                        throw new LicenseException("The license key is not valid");

                    license.IsDemo = true;
                    if (license.LicenseProducts != null)
                    {
                        foreach (var licenseProduct in license.LicenseProducts)
                        {
                            if (licenseProduct.IssueDate > DateTime.UtcNow)
                                throw new LicenseException("The license key is not valid");
                            // Each demo product runs 60 days from its own issue date; for example,
                            // an issue date of 1 January in a non-leap year expires on 2 March.
                            licenseProduct.ProductExpiration = licenseProduct.IssueDate.AddDays(60);
                        }
                    }
                }
                else if (license.Servers.SelectMany(x => x.ServerProcessors.Select(y => y.ProcessorID.ToLower())).Intersect(listChecksums).Any())
                    // checksum of MSI install date matches value in license
                    license.IsDemo = false;

                else if (!license.Servers.SelectMany(x => x.ServerProcessors.Select(y => y.ProcessorID)).Intersect(license.ProcessorIds).Any())
                {
                    Trace.TraceWarning("The license key is not valid for this computer");

                    license.IsDemo = true;

                    if (license.LicenseProducts != null)
                    {
                        foreach (var licenseProduct in license.LicenseProducts)
                        {
                            // MinValue expirations make IsExpiredDemo report true immediately, and
                            // GetLicenseCount then return 0.
                            licenseProduct.ProductExpiration = DateTime.MinValue;
                        }
                    }
                }
                else if (!license.Servers.SelectMany(x => x.ServerMacAddresses.Select(y => y.MacAddress)).Intersect(license.MacAddresses).Any())
                {
                    Trace.TraceWarning("The license key is not valid for this computer");

                    license.IsDemo = true;

                    if (license.LicenseProducts != null)
                    {
                        foreach (var licenseProduct in license.LicenseProducts)
                        {
                            licenseProduct.ProductExpiration = DateTime.MinValue;
                        }
                    }
                }


                // If every check passed, IsDemo keeps its initial false value and the license is
                // full.
                return license;
            }
        }

        private static HashAlgorithm GetHashAlgorithm()
        {
            // If machine is running in FIPS 140 compatible mode, don't use MD5 as hashing algorithm
            // If you use MD5 in such an environment, an InvalidOperationException is thrown: "This implementation is not part of the Windows Platform FIPS validated cryptographic algorithms."
            if (License.GetLocalMachineValue("System\\CurrentControlSet\\Control\\Lsa\\FIPSAlgorithmPolicy", "Enabled", (int)0) == 1)
            {
                return new SHA256CryptoServiceProvider();
            }
            else
                return new MD5CryptoServiceProvider();
        }

        /// <summary>
        /// Returns defaultValue when the value is absent, when the key cannot be opened or read, or
        /// when conversion fails. For example, a DWORD 1 read with an int default returns 1.
        /// </summary>
        public static TReturnType GetLocalMachineValue<TReturnType>(string subKey, string name, TReturnType defaultValue)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey, false))
                {
                    object value = key.GetValue(name);

                    // A missing value returns the default silently; only exceptions produce the
                    // trace warning.
                    if (value == null)
                        return defaultValue;

                    // Convert.ChangeType performs the conversion, so a string value "1" requested
                    // as int also yields 1.
                    return (TReturnType)Convert.ChangeType(value, typeof(TReturnType));
                }
            }
            catch (Exception)
            {
                // Reached also when the subkey does not exist, since key is then null and the
                // GetValue call throws.
                Trace.TraceWarning("An error occurred while accessing the registry key {0}:{1}.", subKey, name);
                return defaultValue;
            }
        }

        private static void ValidateSignature(XmlDocument xmlDocument)
        {
            XmlNodeList signatureNodes = xmlDocument.GetElementsByTagName("Signature");
            // Exactly one Signature element is required; none and more than one are rejected with
            // different messages.
            if (signatureNodes.Count == 0) throw new LicenseException("Could not find a <Signature> element");
            if (signatureNodes.Count != 1) throw new LicenseException("Multiple <Signature> elements are not supported");

            XmlNode licenseNode = signatureNodes[0];

            // Create a new SignedXml object and pass it
            // the XML document class.
            SignedXml signedXml = new SignedXml(xmlDocument);
            // Load the signature node.
            signedXml.LoadXml((XmlElement)licenseNode);

            // Check the signature and return the result.
            if (!PublicKeyXmls.Any(key => CheckSignature(signedXml, key)))
            {
                throw new LicenseException("Could not verify digital signature of license key");
            }
        }

        /// <summary>
        /// Verifies the signature of a SignedXml object and returns the result.
        /// </summary>
        /// <returns>
        /// Returns true if the signature verifies,
        /// false if it does not.
        /// </returns>
        private static bool CheckSignature(SignedXml signedXml, string key)
        {
            // A fresh provider per key loads only the public key XML, and the using block disposes
            // it after the check.
            using (var rsaProvider = new RSACryptoServiceProvider())
            {
                rsaProvider.FromXmlString(key);
                return signedXml.CheckSignature(rsaProvider);
            }
        }


        internal static void GetActivationRequest(Stream output)
        {
            // Needs a license file that passes signature verification; its product and license
            // data are sent back with the request.
            License license = ValidateLicense();

            // remove existing server machine IDs

            Server server = Server.CreateServer(0, license.LicenseID, DateTime.UtcNow, 0);

            foreach (var mac in license.MacAddresses)
                server.ServerMacAddresses.Add(ServerMacAddress.CreateServerMacAddress(0, mac));

            foreach (var procID in license.ProcessorIds)
                server.ServerProcessors.Add(ServerProcessor.CreateServerProcessor(0, procID));

            // Replaces every server entry from the file, so the request lists only the current
            // machine.
            license.Servers.Clear();
            license.Servers.Add(server);

            DataContractSerializer serializer =
                new DataContractSerializer(typeof(License), null, Int32.MaxValue, false, true, null);

            serializer.WriteObject(output, license);
        }

        public int GetLicenseCount(int productID)
        {
            // An expired demo or an empty product list grants no licenses.
            if (IsExpiredDemo() || LicenseProducts.Count == 0) return 0;
            if (LicenseProducts.All(x => x.ProductID != productID)) return 0;
            // Adds up the counts of all entries for the product: entries of 5 and 3 give 8.
            return this.LicenseProducts.Where(x => x.ProductID == productID).Sum(x => x.Count);
        }

        public DateTime GetLicenseExpiration(int productID)
        {
            // With no products, the current UTC time is returned.
            if (LicenseProducts.Count == 0) return DateTime.UtcNow;
            // For a known product, the latest expiration among its entries is returned.
            if (LicenseProducts.Any(x => x.ProductID == productID))
                return (from x in this.LicenseProducts where x.ProductID == productID select x).Aggregate((x, y) => (x.ProductExpiration > y.ProductExpiration) ? x : y).ProductExpiration;
            // For an unknown product, the earliest expiration across all products is returned
            // instead; with entries expiring in March and June, that is March.
            return (from x in this.LicenseProducts select x).Aggregate((x, y) => (x.ProductExpiration < y.ProductExpiration) ? x : y).ProductExpiration;
        }

        #region Missing elements due to bad ownership design for DataContracts

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static License CreateLicense(int licenseID, System.DateTime issueDate, bool isRevoked, System.DateTime createdOn, int createdBy)
        {
            // Runs the protected constructor, so creating a license also reads WMI, the network
            // interfaces and the registry, and throws LicenseException if no processor ID or MAC
            // address is found.
            License license = new License();
            license.LicenseID = licenseID;
            license.IssueDate = issueDate;
            license.IsRevoked = isRevoked;
            license.CreatedOn = createdOn;
            license.CreatedBy = createdBy;
            return license;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _LicenseID;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int LicenseID
        {
            get
            {
                return this._LicenseID;
            }
            set
            {
                this._LicenseID = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _IssueDate;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime IssueDate
        {
            get
            {
                return this._IssueDate;
            }
            set
            {
                this._IssueDate = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _CrmId;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string CrmId
        {
            get
            {
                return this._CrmId;
            }
            set
            {
                this._CrmId = value;
            }
        }


        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private bool _IsRevoked;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public bool IsRevoked
        {
            get
            {
                return this._IsRevoked;
            }
            set
            {
                this._IsRevoked = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _CreatedOn;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime CreatedOn
        {
            get
            {
                return this._CreatedOn;
            }
            set
            {
                this._CreatedOn = value;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _CreatedBy;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this._CreatedBy = value;
            }
        }

        /// <summary>
        /// Starts as an empty collection; the setter below ignores null, so assigning null keeps
        /// the current collection.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.LicenseProduct> _LicenseProducts = new System.Collections.ObjectModel.Collection<LicenseProduct>();

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.LicenseProduct> LicenseProducts
        {
            get
            {
                return this._LicenseProducts;
            }
            set
            {
                if ((value != null))
                {
                    this._LicenseProducts = value;
                }
            }
        }

        /// <summary>
        /// Same null-ignoring pattern as LicenseProducts; GetActivationRequest clears and refills
        /// this collection in place.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.Server> _Servers = new System.Collections.ObjectModel.Collection<Server>();

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.Collections.ObjectModel.Collection<drataNix.Licensing.Server.Server> Servers
        {
            get
            {
                return this._Servers;
            }
            set
            {
                if ((value != null))
                {
                    this._Servers = value;
                }
            }
        }

        #endregion
    }
}
