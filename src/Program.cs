/*
 * Reads the cookies file, site, item id and chat id from the command line and downloads the item.
 * It moves everything from download into files, then posts either a localhost link or the error
 * text for that chat.
 */
using System;
using TelegramBotPikbest.Download;
using TelegramBotPikbest.Utils;

namespace TelegramBotPikbest
{
    class Program
    {
        static void Main(string[] args)
        {
            string folderDownload = System.IO.Path.Combine(Environment.CurrentDirectory, "download");
            string cookiesFile = args[0];
            string website = args[1];
            string id = args[2];
            string chatId = args[3];
            Pikbest pikbest = new Pikbest();
            // Any site other than pikbest.com gives an empty URL.
            string calcURL = Utils.Utils.CalcURL(website, id);
            string result = pikbest.Download(folderDownload, cookiesFile, calcURL);
            Console.WriteLine(result);
            Utils.Utils.Move(folderDownload, System.IO.Path.Combine(Environment.CurrentDirectory, "files"));
            // A failed download returns its message instead of a path, and the message is sent as it is.
            string content = System.IO.Path.IsPathRooted(result) ? "http://localhost:1234/files/" + System.IO.Path.GetFileName(result) : result;
            RequestHelper.Post(chatId, content).Wait();
        }
    }
}
