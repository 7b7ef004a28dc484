using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MsgSpecialOfferNET.Tests
{
    /// <summary>
    /// Runs the built helper as the installer does, with stubs/ first on PATH so that the link it
    /// opens is printed by the browser's stand-in, and with TMPDIR at a folder of the test's own.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        readonly string tempFolder = Directory.CreateTempSubdirectory("msgspecialoffer").FullName;

        public void Dispose()
        {
            Directory.Delete(tempFolder, true);
        }

        static string StubsFolder()
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "stubs", "xdg-open")))
                folder = folder.Parent;
            return Path.Combine(folder.FullName, "stubs");
        }

        string Run(params string[] args)
        {
            var startInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            startInfo.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MsgSpecialOfferNET.dll"));
            foreach (string arg in args)
                startInfo.ArgumentList.Add(arg);
            startInfo.Environment["PATH"] = StubsFolder() + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            startInfo.Environment["TMPDIR"] = tempFolder;

            using (Process process = Process.Start(startInfo))
            {
                // Read to the end: the stand-in browser shares the pipe and may print after the helper exits.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        [Fact]
        public void InstallOpensTheDownloadLinkOfTheEdition()
        {
            Assert.Equal("https://www.example.com/download?edition=business", Run("install", "us", "business"));
            Assert.Equal("https://www.example.com/download?edition=personal", Run("install", "us"));
        }
    }
}
