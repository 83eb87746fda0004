using System;
using System.IO;
using System.Linq;

namespace TelegramBotPikbest.Utils
{
    class Utils
    {
        /// <summary>
        /// Copies each top-level file into to, overwriting same names, then deletes the source;
        /// subfolders are left. The target folder must already exist.
        /// </summary>
        public static void Move(string from, string to)
        {
            if (Directory.Exists(from))
            {
                // Get the files in the source folder.
                string[] files = Directory.GetFiles(from);

                // Copy the files and overwrite files of the same name.
                foreach (string s in files)
                {
                    // Remove path from the file name.
                    string fileName = Path.GetFileName(s);
                    string destFileName = Path.Combine(to, fileName);
                    File.Copy(s, destFileName, true);
                    File.Delete(s);
                }
            }
            else
            {
                Console.WriteLine("Source path does not exist!");
            }
        }

        /// <summary>
        /// Only pikbest.com is recognised; any other site yields an empty string.
        /// </summary>
        public static string CalcURL (string website, string id)
        {
            string url = "";
            switch (website)
            {
                case "pikbest.com":
                    url = "https://pikbest.com/?m=download&id="+ id + "&flag=1&free_zone=0";
                    break;
            }
            return url;
        }
    }
}
