// Stands in for Windows' WMI (System.Management), which Mono does not implement. It holds only
// the members that License.GetProcessorIDs calls, and reads the processors from /proc/cpuinfo.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    /// <summary>A WMI class; only Win32_Processor has instances here.</summary>
    public class ManagementClass : IDisposable
    {
        /// <summary>The fields of a /proc/cpuinfo block that identify the processor: x86, then Arm.</summary>
        private static readonly string[] ProcessorIdFields = { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU variant", "CPU part", "CPU revision" };

        private readonly string _Path;

        public ManagementClass(string path)
        {
            _Path = path;
        }

        /// <summary>
        /// Returns one object per processor block of /proc/cpuinfo, whose "ProcessorId" is that
        /// block's identifying fields joined with '-', or null where it has none.
        /// </summary>
        public IEnumerable<ManagementBaseObject> GetInstances()
        {
            if (_Path != "Win32_Processor") throw new ManagementException("Invalid class " + _Path);

            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var fields = new Dictionary<string, string>();
                foreach (string line in block.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0) fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                if (!fields.ContainsKey("processor")) continue;

                string[] id = ProcessorIdFields.Where(fields.ContainsKey).Select(x => fields[x]).ToArray();
                yield return new ManagementBaseObject(new Dictionary<string, object> { { "ProcessorId", id.Length == 0 ? null : String.Join("-", id) } });
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A WMI object: its properties by name.</summary>
    public class ManagementBaseObject : IDisposable
    {
        private readonly IDictionary<string, object> _Properties;

        internal ManagementBaseObject(IDictionary<string, object> properties)
        {
            _Properties = properties;
        }

        /// <summary>The value of a property; a name the object does not have throws ManagementException.</summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!_Properties.TryGetValue(propertyName, out value)) throw new ManagementException("Not found");
                return value;
            }
        }

        public void Dispose()
        {
        }
    }

    /// <summary>A WMI failure.</summary>
    public class ManagementException : Exception
    {
        public ManagementException(string message)
            : base(message)
        {
        }
    }
}
