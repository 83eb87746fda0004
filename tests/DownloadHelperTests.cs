/*
 * Checks DownloadHelper.isDownloaded against three folder states, each in a fresh temp folder:
 * empty, holding a finished file, and holding only an unfinished Chrome download.
 */
using System.IO;
using TelegramBotPikbest.Utils;
using Xunit;

namespace TelegramBotPikbest.Tests
{
    public class DownloadHelperTests
    {
        [Fact]
        public void IsDownloaded_EmptyFolderIsFalse()
        {
            // A new empty folder must report false, even with the larger second argument of 300.
            Assert.False(DownloadHelper.isDownloaded(Directory.CreateTempSubdirectory().FullName, 300));
        }

        [Fact]
        public void IsDownloaded_FinishedFileIsTrue()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "1001.txt"), "item");
            Assert.True(DownloadHelper.isDownloaded(folder, 300));
        }

        [Fact]
        public void IsDownloaded_PartialFileGivesUpAfterExpiration()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // The .crdownload suffix is Chrome's marker for an unfinished download; with only such
            // a file present and 2 passed, the call must come back false.
            File.WriteAllText(Path.Combine(folder, "1001.txt.crdownload"), "part");
            Assert.False(DownloadHelper.isDownloaded(folder, 2));
        }
    }
}
