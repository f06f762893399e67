/*
 * In-process tests of FileVersionTable conversion and diffing, and of IOHelper's refusal to write
 * outside the program folder.
 */
using System;
using System.IO;
using VALBENO.FileUpdator.IO;
using VALBENO.FileUpdator.Models;
using Xunit;

namespace VALBENO.FileUpdator.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ToLocalStampsEachPathWithItsOwnTimeAndDiffFindsChangedNewAndRemovedPaths()
        {
            // changed.txt differs by only 1 ms, so the diff must compare times to the millisecond,
            // with each time kept paired to its path by index.
            var time = new DateTime(2026, 1, 2, 3, 4, 5, 6);
            FileVersionTable server = FileVersionTable.ToLocal(new FileManagementServiceRef.FileVersionTable
            {
                FilePathList = new[] { "same.txt", "changed.txt", "new.txt" },
                TimeVersionList = new[] { time, time.AddMilliseconds(1), time }
            });
            FileVersionTable local = FileVersionTable.ToLocal(new FileManagementServiceRef.FileVersionTable
            {
                FilePathList = new[] { "removed.txt", "changed.txt", "same.txt" },
                TimeVersionList = new[] { time, time, time }
            });

            // Expected order: changed and new paths in the server's list order, then paths only
            // the local table has; a table diffed with itself is empty.
            Assert.Equal(new[] { "changed.txt", "new.txt", "removed.txt" }, server.Diff(local));
            Assert.Empty(server.Diff(server));
            // Assert.Throws needs exactly Exception here, not a subclass.
            Assert.Throws<Exception>(() => FileVersionTable.ToLocal(null));
        }

        [Fact]
        public void UpdateFileRefusesAPathOutsideTheProgramFolder()
        {
            // ../ resolves above the base directory, so the call must throw IOException before any
            // byte is written there.
            Assert.Throws<IOException>(() => IOHelper.UpdateFile("../outside.txt", new byte[] { 1 }));
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../outside.txt")));
        }
    }
}
