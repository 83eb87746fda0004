/*
 * Pins down two helpers in Utils.Utils: CalcURL turns a site and an id into a download address,
 * and Move carries every file from one folder to another.
 */
using System;
using System.IO;
using Xunit;

// The tests capture the console, which is shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelegramBotPikbest.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void CalcURL_KnowsOnlyPikbest()
        {
            Assert.Equal("https://pikbest.com/?m=download&id=1001&flag=1&free_zone=0", Utils.Utils.CalcURL("pikbest.com", "1001"));
            // Any site other than pikbest.com yields an empty string rather than an address.
            Assert.Equal("", Utils.Utils.CalcURL("example.com", "1001"));
        }

        [Fact]
        public void Move_OverwritesAndEmptiesTheSource()
        {
            string from = Directory.CreateTempSubdirectory().FullName;
            string to = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(from, "a.txt"), "new");
            File.WriteAllText(Path.Combine(from, "b.txt"), "b");
            // The target already holds an a.txt with different content, so the test shows that
            // Move overwrites it.
            File.WriteAllText(Path.Combine(to, "a.txt"), "old");

            Utils.Utils.Move(from, to);

            Assert.Equal("new", File.ReadAllText(Path.Combine(to, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(to, "b.txt")));
            Assert.Empty(Directory.GetFiles(from));
        }

        [Fact]
        public void Move_MissingSourceMovesNothing()
        {
            string to = Directory.CreateTempSubdirectory().FullName;
            var output = new StringWriter();
            Console.SetOut(output);

            // With a missing source, Move only prints a message and leaves the target empty, so it
            // does not create the folder named missing either.
            Utils.Utils.Move(Path.Combine(to, "missing"), to);

            Assert.Contains("Source path does not exist!", output.ToString());
            Assert.Empty(Directory.GetFileSystemEntries(to));
        }
    }
}
