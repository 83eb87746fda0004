/*
 * Invokes the program's real entry point in a fresh temp folder and checks the disk and the
 * console: a known id is moved into files and its link is sent to chat 42, an unknown id sends the
 * error text, and an unknown site throws without leaving a chromedriver process running.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TelegramBotPikbest.Tests
{
    // Runs the whole program in a temp working folder, against the stand-ins that .ci/run starts.
    public class ProgramTests
    {
        private static string Run(string folder, string id, string website = "pikbest.com")
        {
            Directory.CreateDirectory(Path.Combine(folder, "download"));
            Directory.CreateDirectory(Path.Combine(folder, "files"));
            File.WriteAllText(Path.Combine(folder, "cookies.json"), "{\"cookies\":[{\"name\":\"session\",\"value\":\"test\",\"path\":\"/\"}]}");
            var output = new StringWriter();
            Console.SetOut(output);
            Environment.CurrentDirectory = folder;
            // Wrapping the string array in an object array makes Invoke pass it as the single args
            // parameter: the cookie file, the site, the item id and the chat id.
            typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "cookies.json", website, id, "42" } });
            return output.ToString();
        }

        [Fact]
        public void Main_DownloadsMovesAndSendsTheLink()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;

            string output = Run(folder, "1001");

            string item = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/items/1001.txt");
            Assert.Equal(File.ReadAllBytes(item), File.ReadAllBytes(Path.Combine(folder, "files", "1001.txt")));
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "download")));
            Assert.Contains(Path.Combine(folder, "download", "1001.txt"), output);
            Assert.Contains("{\"chatId\":\"42\",\"content\":\"http://localhost:1234/files/1001.txt\"}", output);
        }

        [Fact]
        public void Main_UnknownIdSendsTheError()
        {
            string output = Run(Directory.CreateTempSubdirectory().FullName, "9999");

            Assert.Contains("Download file error !!!", output);
            Assert.Contains("{\"chatId\":\"42\",\"content\":\"Download file error !!!\"}", output);
        }

        [Fact]
        public void Main_UnknownWebsiteThrowsAndQuitsChrome()
        {
            int drivers = Process.GetProcessesByName("chromedriver").Length;

            Assert.ThrowsAny<Exception>(() => Run(Directory.CreateTempSubdirectory().FullName, "1001", "example.com"));

            // An unchanged chromedriver count shows the driver was shut down despite the
            // exception.
            Assert.Equal(drivers, Process.GetProcessesByName("chromedriver").Length);
        }
    }
}
