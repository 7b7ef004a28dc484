/*
 * Runs the built MsgSpecialOfferNET helper as a child process and checks the single line it
 * prints, along with what it does to the suite's statistics file. Each test instance gets its own
 * temp folder. Run passes that folder as TMPDIR, and Dispose deletes it with everything under it.
 * Run also puts the folder found by StubsFolder ahead of the inherited PATH, so the xdg-open there
 * is found first. Tests that need an existing record call WriteSuiteFile first, and AssertReset
 * then reads the same path back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace MsgSpecialOfferNET.Tests
{
    /// <summary>
    /// Runs the built helper as the installer does, with stubs/ first on PATH so that the link it
    /// opens is printed by the browser's stand-in, and with TMPDIR at a folder of the test's own.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a fresh, empty
        /// folder.
        /// </summary>
        readonly string tempFolder = Directory.CreateTempSubdirectory("msgspecialoffer").FullName;

        public void Dispose()
        {
            // Recursive, so the statistic folders the helper created under the temp folder are
            // removed too.
            Directory.Delete(tempFolder, true);
        }

        static string StubsFolder()
        {
            // Starts at the test output folder and climbs parent by parent until one contains
            // stubs/xdg-open.
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "stubs", "xdg-open")))
                folder = folder.Parent;
            return Path.Combine(folder.FullName, "stubs");
        }

        string Run(params string[] args)
        {
            // Output is redirected so the test can compare what the helper prints. ArgumentList
            // hands each argument over as one unsplit value.
            var startInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            startInfo.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MsgSpecialOfferNET.dll"));
            foreach (string arg in args)
                startInfo.ArgumentList.Add(arg);
            // With stubs prepended, that folder is searched for xdg-open before any folder already
            // on PATH.
            startInfo.Environment["PATH"] = StubsFolder() + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            // On Unix the temp path follows TMPDIR, which sends the helper's statistics under this
            // test's folder, where SuiteFile looks.
            startInfo.Environment["TMPDIR"] = tempFolder;

            using (Process process = Process.Start(startInfo))
            {
                // Read to the end: the stand-in browser shares the pipe and may print after the helper exits.
                string output = process.StandardOutput.ReadToEnd();
                // The output has already been read to its end, so waiting here cannot block on a
                // full pipe.
                process.WaitForExit();
                // Trimming drops the trailing newline, so a single printed link compares equal to
                // the expected string.
                return output.Trim();
            }
        }

        string SuiteFile
        {
            // On Unix the backslash stays part of one folder name, so the file is only found if
            // the helper builds its path the same way.
            get { return Path.Combine(tempFolder, "Ixnenex\\Statistic", "Statistic_UlitmateSuite_2022.xml"); }
        }

        /// <summary>
        /// Writes the suite's statistics file as an add-in leaves it: started five days ago, with
        /// counts for two add-ins.
        /// </summary>
        DateTime WriteSuiteFile()
        {
            // Five days back gives the day count that the uninstall test expects in the link. It
            // also lets AssertReset tell a rewritten Start apart from this one.
            DateTime start = DateTime.Now.AddDays(-5);
            Directory.CreateDirectory(Path.GetDirectoryName(SuiteFile));
            // The counts written here (1 and 1 for one add-in; 2, 1 and 1 for the other) are the
            // numbers the uninstall test expects to see in the link.
            File.WriteAllText(SuiteFile, "<Statistic><ExcelVersion>16</ExcelVersion><OSVersion>Win10</OSVersion>" +
                "<Version>2022.1.3100.5.12</Version><Activated>true</Activated><TrialDays>30</TrialDays>" +
                "<Start>" + start.ToString("o") + "</Start><Addins>" +
                "<item><key><Addin>MergeTableWizard</Addin></key><value><AddinStatistic><Addin>MergeTableWizard</Addin><Start>1</Start><Finish>1</Finish></AddinStatistic></value></item>" +
                "<item><key><Addin>TrimSpaces</Addin></key><value><AddinStatistic><Addin>TrimSpaces</Addin><Start>2</Start><Finish>1</Finish><Crash>1</Crash></AddinStatistic></value></item>" +
                "</Addins></Statistic>");
            return start;
        }

        void AssertReset(DateTime writtenStart)
        {
            XElement statistic = XDocument.Load(SuiteFile).Root;
            // A reset leaves no add-in records behind.
            Assert.Empty(statistic.Element("Addins").Elements());
            // A reset Start is about now, which is four days past the written start plus a day of
            // margin.
            Assert.True(DateTime.Parse(statistic.Element("Start").Value) > writtenStart.AddDays(4));
        }

        [Fact]
        public void InstallOpensTheDownloadLinkOfTheEdition()
        {
            // The third argument selects the edition; without one the personal link is printed.
            Assert.Equal("https://www.example.com/download?edition=business", Run("install", "us", "business"));
            Assert.Equal("https://www.example.com/download?edition=personal", Run("install", "us"));
        }

        [Fact]
        public void UninstallOpensFeedbackWithTheStatisticsThenResetsThem()
        {
            DateTime start = WriteSuiteFile();

            // The activation flag, version, trial days and counts in this link all come from the
            // file written above.
            Assert.Equal("https://www.example.com/feedback?product=xlsuite&activated=true&version=2022.1.3100.5.12" +
                "&statistic=%7B%22v%22:%222022.1.3100.5.12.r:30.5.16.Win10%22,%22mtw%22:%221.1.0%22,%22cln1%22:%222.1.1%22%7D",
                Run("uninstall", "us"));
            AssertReset(start);
        }

        [Fact]
        public void UninstallWithoutAFileReportsNoStatisticAndCreatesNone()
        {
            // With no file, activated is false and the version depends on the code argument, as
            // the dtcalc case below shows.
            string noStatistic = "https://www.example.com/feedback?product=xlsuite&activated=false&version=usnost" +
                "&statistic=%7B%22v%22:%22usnost.t:0.0..%22%7D";
            Assert.Equal(noStatistic, Run("uninstall", "us"));
            // Leaving out the verb, or both arguments, prints the same link as uninstall with us.
            Assert.Equal(noStatistic, Run("us"));
            Assert.Equal(noStatistic, Run());
            Assert.Equal("https://www.example.com/feedback?product=xlsuite&activated=false&version=dtcalcnost" +
                "&statistic=%7B%22v%22:%22dtcalcnost.t:0.0..%22%7D", Run("uninstall", "dtcalc"));
            // When no record existed, the helper creates no file at all.
            Assert.Empty(Directory.EnumerateFiles(tempFolder, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void UninstallWithoutStatisticOpensFeedbackOnlyThenResets()
        {
            DateTime start = WriteSuiteFile();

            // Only the product parameter is sent, yet the file is still reset afterwards.
            Assert.Equal("https://www.example.com/feedback?product=xlsuite", Run("uninstall_without_statistic", "us"));
            AssertReset(start);
        }

        [Fact]
        public void UnknownCodePrintsNothingAndLeavesTheFile()
        {
            WriteSuiteFile();
            string written = File.ReadAllText(SuiteFile);

            // An unknown code prints nothing, and the file stays byte for byte the same, so no
            // reset took place.
            Assert.Equal(string.Empty, Run("uninstall", "xyz"));
            Assert.Equal(written, File.ReadAllText(SuiteFile));
        }
    }
}
