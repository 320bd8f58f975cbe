using System;
using System.IO;

namespace drataNix
{
    /// <summary>Defines the <see cref="FileStreamExtensions" /> type, exposes extension methods that allow a FileStream to be opened with a timeout when the file is busy.</summary>
    public static class FileStreamExtensions
    {
        /// <summary>ERROR_SHARING_VIOLATION = 32 (0x20) A file cannot be opened because it is in use by another process.</summary>
        private const int ERROR_SHARING_VIOLATION = 32;

        /// <summary>
        /// Opens a file, if busy it will retry a specified amount of time
        /// </summary>
        /// <param name="path">The file to open.</param>
        /// <param name="mode">A FileMode value that specifies whether a file is created if one does not exist, and determines whether the contents of existing files are retained or overwritten.</param>
        /// <param name="access">A FileAccess value that specifies the operations that can be performed on the file.</param>
        /// <param name="share">A FileShare value specifying the type of access other FileStream objects have to this file.</param>
        /// <param name="timeout">If busy, maximum amount of time to retry opening.</param>
        /// <returns>FileStream.</returns>
        public static FileStream OpenWait(string path, FileMode mode, FileAccess access, FileShare share, TimeSpan timeout)
        {
            // UTC is used so the elapsed time is not skewed by local clock changes such as
            // daylight saving shifts.
            var start = DateTime.UtcNow;

            // The loop only ends by returning an open stream or by throwing.
            while (true)
            {
                try
                {
                    // The caller owns the returned stream and must dispose it.
                    return new FileStream(path, mode, access, share);
                }
                catch (IOException ioException)
                {
                    // An exact type match means subclasses such as FileNotFoundException are
                    // rethrown at once instead of retried.
                    if (ioException.GetType() == typeof(IOException))
                    {
                        // Only a sharing violation is retried; any other plain IOException is
                        // rethrown unchanged.
                        if ((ioException.HResult & 0xFFFF) == ERROR_SHARING_VIOLATION)
                        {
                            // For a 5 second timeout, the first failure after 5 seconds ends the
                            // loop; a zero timeout still makes one attempt.
                            if ((DateTime.UtcNow - start) > timeout)
                            {
                                // The sharing violation is kept as the inner exception.
                                throw new TimeoutException("Could not open the file before the timeout specified, " + timeout.ToString() + ".", ioException);
                            }
                        }
                        else { throw; }
                    }
                    else { throw; }
                }
            }
        }
    }
}
