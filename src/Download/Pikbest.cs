/*
 * Runs one download: opens a logged-in Chrome, visits the download URL so the browser saves the
 * file, waits for it to finish, and returns either the first file's full path or an error message.
 */
using OpenQA.Selenium.Chrome;
using System.IO;
using TelegramBotPikbest.Chrome;
using TelegramBotPikbest.Utils;

namespace TelegramBotPikbest.Download
{
    class Pikbest
    {
        private ChromeController chromeController;
        public string Download(string folderDownload, string cookiesFile, string url)
        {
            chromeController = new ChromeController();
            ChromeDriver driver = chromeController.InitializationDriver(cookiesFile);
            // Chrome is quit on every way out, a thrown exception included.
            try
            {
                driver.Navigate().GoToUrl(url);
            

                // Gives the download time to start, because isDownloaded returns false at once on
                // an empty folder.
                System.Threading.Thread.Sleep(3000);
                if (!DownloadHelper.isDownloaded(folderDownload, 300))
                {
                    return "Download file error !!!";
                }
                DirectoryInfo d = new DirectoryInfo(folderDownload);
                FileInfo[] Files = d.GetFiles();
                return Files[0].FullName;
            }
            finally
            {
                chromeController.DisposeChrome(driver);
            }
        }
    }
}
