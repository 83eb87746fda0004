/*
 * Polls a folder once a second until it holds no Chrome partial files.
 */
using System;
using System.IO;

namespace TelegramBotPikbest.Utils
{
    class DownloadHelper
    {
        public static bool isDownloaded(string folderDownload, int expiration)
        {
            int i = 0;
            DirectoryInfo d = new DirectoryInfo(folderDownload);
            // expiration counts sightings of .crdownload files, not seconds: one partial file over
            // 300 passes takes about 300 seconds, and two partial files use it up twice as fast.
            while (i < expiration)
            {
                System.Threading.Thread.Sleep(1000);
                FileInfo[] Files = d.GetFiles();
                // An empty folder means the download never started, so this fails at once.
                if (Files.Length == 0)
                {
                    return false;
                }
               
                bool isDone = true;
                foreach (var file in Files)
                {
                    Console.WriteLine(file.Extension + " => " + file.FullName);
                    if (file.Extension == ".crdownload")
                    {
                        Console.WriteLine(i);
                        i++;
                        isDone = false;
                    }

                }
                if (isDone) return true;
               
            }
            return false;
        }
    }
}
