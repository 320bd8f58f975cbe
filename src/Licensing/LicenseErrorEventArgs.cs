/*
 * Carries an exception as event data; it is set once by the constructor and exposed read-only
 * through Error.
 */
using System;

namespace drataNix.Licensing
{
    public class LicenseErrorEventArgs : EventArgs
    {
        private Exception _Error;

        public LicenseErrorEventArgs(Exception Error)
        {
            _Error = Error;
        }

        public Exception Error
        {
            get { return _Error; }
        }
    }
}
