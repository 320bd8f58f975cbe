/*
 * Tests FileStreamExtensions.OpenWait. A file held open without sharing must be retried until it
 * is freed, or until the timeout ends in a TimeoutException that wraps the last IOException. A
 * missing file must fail at once, with no waiting.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace drataNix.Tests
{
    public class FileStreamExtensionsTests
    {
        [Fact]
        public void BusyFileIsRetriedUntilTheTimeout()
        {
            // GetTempFileName creates the file, so FileMode.Open succeeds once the file is free.
            string path = Path.GetTempFileName();
            // FileShare.None makes every other open fail with an IOException while holder is
            // alive.
            FileStream holder = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            // The timer frees the file after 500 ms, well within the 5 s timeout, so OpenWait can
            // only succeed by retrying.
            using (new Timer(x => holder.Dispose(), null, 500, Timeout.Infinite))
            using (FileStream stream = FileStreamExtensions.OpenWait(path, FileMode.Open, FileAccess.Read, FileShare.Read, TimeSpan.FromSeconds(5)))
            {
                Assert.True(stream.CanRead);
            }

            // This handle stays open for the whole block, so the 200 ms timeout has to expire.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                TimeoutException timeout = Assert.Throws<TimeoutException>(() => FileStreamExtensions.OpenWait(path, FileMode.Open, FileAccess.Read, FileShare.Read, TimeSpan.FromMilliseconds(200)));
                Assert.IsType<IOException>(timeout.InnerException);
            }
        }

        [Fact]
        public void MissingFileIsNotRetried()
        {
            DateTime start = DateTime.UtcNow;
            // FileNotFoundException is itself an IOException, so OpenWait has to single it out
            // rather than retry it.
            Assert.Throws<FileNotFoundException>(() => FileStreamExtensions.OpenWait(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), FileMode.Open, FileAccess.Read, FileShare.Read, TimeSpan.FromSeconds(5)));
            // Taking less than the 5 s timeout shows that no retry loop ran.
            Assert.True(DateTime.UtcNow - start < TimeSpan.FromSeconds(5));
        }
    }
}
