using System;

namespace drataNix.Licensing
{
    /// <summary>
    /// Defines the <see cref="LicenseException" /> class, is an exception type
    /// for errors that occur while trying to acquire a License.
    /// </summary>
    public class LicenseException : Exception
    {
        /// <summary>
        /// Raised for failures while acquiring a License; the overloads pass through to the
        /// standard Exception constructors, keeping any inner cause.
        /// </summary>
        public LicenseException()
            : base()
        {
        }

        public LicenseException(string message)
            : base(message)
        {
        }

        public LicenseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
