/*
 * Tests the Statistic templates in-process for the rules the add-ins depend on. It covers which
 * calls yield an instance, how each counter call moves and saves the counts, how the XML file is
 * loaded, replaced or left alone, and how the compact JSON is built, capped and read back. The
 * constructor points TMPDIR at a new folder and clears the private static _instance by reflection.
 * Dispose re-enables recording, restores TMPDIR and deletes the folder. Every counter call reaches
 * the same static instance, so a test sees only the record it created itself.
 */
using System;
using System.IO;
using System.Reflection;
using AddIns.Templates.Statistic;
using Xunit;

// The templates keep one static instance, and these tests point the process's TMPDIR at a folder
// of their own: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MsgSpecialOfferNET.Tests
{
    /// <summary>
    /// The rules the add-ins' recording rests on, in-process against the templates. Each test starts
    /// as a freshly loaded add-in does: no instance yet, and an empty temp folder.
    /// </summary>
    public class StatisticTests : IDisposable
    {
        /// <summary>
        /// Read before the constructor changes TMPDIR, so Dispose can put it back. If it was null,
        /// setting null removes the variable again.
        /// </summary>
        readonly string previousTemp = Environment.GetEnvironmentVariable("TMPDIR");
        readonly string tempFolder = Directory.CreateTempSubdirectory("statistic").FullName;

        public StatisticTests()
        {
            Environment.SetEnvironmentVariable("TMPDIR", tempFolder);
            // Clears the field through reflection by its exact name, so renaming the field in
            // Statistic makes every test here fail at construction.
            typeof(Statistic).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            // Enable is static and one test turns it off. Left off, every later test would get
            // null from GetInstance.
            Statistic.Enable = true;
            Environment.SetEnvironmentVariable("TMPDIR", previousTemp);
            Directory.Delete(tempFolder, true);
        }

        static string SuiteFilePath
        {
            get { return Statistic.GetFilePath(Addin.UlitmateSuite); }
        }

        static Statistic NewSuiteStatistic()
        {
            // Passing true starts an empty record even when a file exists, as the version test
            // below shows.
            return Statistic.GetInstance(Addin.UlitmateSuite, "2022.1.3100.5.12", "16", "Win10", true);
        }

        static void AssertCounts(AddinStatistic record, int start, int finish, int crash)
        {
            // Comparing tuples makes a failure report all three counts at once.
            Assert.Equal((start, finish, crash), (record.Start, record.Finish, record.Crash));
        }

        [Fact]
        public void NoInstanceOutsideTheSuiteOrWhileDisabledAndTheCountersThenChangeNothing()
        {
            // Only the suite gets an instance; an add-in's own Addin value yields null.
            Assert.Null(Statistic.GetInstance(Addin.MergeTableWizard, "1", "16", "Win10"));
            Statistic.Enable = false;
            // While recording is disabled, even the suite gets null.
            Assert.Null(Statistic.GetInstance(Addin.UlitmateSuite, "1", "16", "Win10"));

            Statistic.Increase(Addin.MergeTableWizard, IncreaseType.StartAndFinish);
            Statistic.AddResult(Addin.MergeTableWizard, true);
            Statistic.StartIncrease(Addin.MergeTableWizard);
            Statistic.FinishIncrease(Addin.MergeTableWizard);

            // The counter calls above neither created an instance nor wrote a file.
            Assert.Null(Statistic.GetInstance());
            Assert.Empty(Directory.EnumerateFiles(tempFolder, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void ANewVersionKeepsTheCountsAndCreateNewStatisticStartsEmpty()
        {
            Statistic.GetInstance(Addin.UlitmateSuite, "2021.1", "15", "Win7", true);
            Statistic.Increase(Addin.MergeTableWizard, IncreaseType.StartAndFinish);

            // A load with a new version, Excel version and OS keeps the old counts but takes the
            // new identifiers. It also saves them, which is why the file read by name next has
            // version 2022.1.
            Statistic loaded = Statistic.GetFromFile(Addin.UlitmateSuite, "2022.1", "16", "Win10", false);
            Assert.Equal(("2022.1", "16", "Win10"), (loaded.Version, loaded.ExcelVersion, loaded.OSVersion));
            AssertCounts(loaded[Addin.MergeTableWizard], 1, 1, 0);
            Assert.Equal("2022.1", Statistic.GetFromFile(StatisticFileNames.UlitmateSuite).Version);

            // True discards the counts both in memory and in the saved file.
            Statistic fresh = Statistic.GetInstance(Addin.UlitmateSuite, "2022.1", "16", "Win10", true);
            Assert.Empty(fresh.Addins);
            Assert.Empty(Statistic.GetFromFile(StatisticFileNames.UlitmateSuite).Addins);
        }

        [Fact]
        public void EachCounterCallRaisesOnlyItsOwnCountersAndSaves()
        {
            Statistic statistic = NewSuiteStatistic();
            // The record changes with every call below, so the indexer hands back the same object
            // the counter calls update.
            AddinStatistic record = statistic[Addin.TrimSpaces];

            Statistic.Increase(Addin.TrimSpaces, IncreaseType.OnlyStart);
            AssertCounts(record, 1, 0, 0);
            Statistic.Increase(Addin.TrimSpaces, IncreaseType.OnlyFinish);
            AssertCounts(record, 1, 1, 0);
            Statistic.Increase(Addin.TrimSpaces, IncreaseType.StartAndFinish);
            AssertCounts(record, 2, 2, 0);
            Statistic.Increase(Addin.TrimSpaces, IncreaseType.OnlyCrash);
            AssertCounts(record, 2, 2, 1);
            // AddResult always raises Start. True also raises Finish; false raises neither Finish
            // nor Crash.
            Statistic.AddResult(Addin.TrimSpaces, false);
            AssertCounts(record, 3, 2, 1);
            Statistic.AddResult(Addin.TrimSpaces, true);
            AssertCounts(record, 4, 3, 1);
            // Each call raises only its own counter, giving 5 and 4 after this pair.
            Statistic.StartIncrease(Addin.TrimSpaces);
            Statistic.FinishIncrease(Addin.TrimSpaces);
            AssertCounts(record, 5, 4, 1);

            // Every call saved the record, so the file already holds the final 5, 4 and 1.
            AssertCounts(Statistic.GetFromFile(StatisticFileNames.UlitmateSuite)[Addin.TrimSpaces], 5, 4, 1);
        }

        [Fact]
        public void AnUnreadableFileIsReplacedOnLoadAndLeftAtUninstall()
        {
            NewSuiteStatistic();
            // Overwrites the saved record with text that is not XML.
            File.WriteAllText(SuiteFilePath, "not a statistic");

            // At uninstall, the unreadable file yields a record with version "exc", and the file
            // is left untouched.
            Assert.Equal("exc", Statistic.GetFromFileWhenDeinstall(Addin.UlitmateSuite).Version);
            Assert.Equal("not a statistic", File.ReadAllText(SuiteFilePath));

            // A normal load instead replaces the file with an empty record carrying the passed
            // identifiers.
            Statistic replaced = Statistic.GetFromFile(Addin.UlitmateSuite, "2022.1", "16", "Win10", false);
            Assert.Equal("2022.1", replaced.Version);
            Assert.Empty(replaced.Addins);
            Assert.Equal("2022.1", Statistic.GetFromFile(StatisticFileNames.UlitmateSuite).Version);
        }

        [Fact]
        public void TheXmlFileKeepsEveryRecordAndTheSteps()
        {
            Statistic statistic = NewSuiteStatistic();
            statistic.Activated = true;
            statistic.TrialDays = 30;
            statistic[Addin.MergeTableWizard] = new MergeTableStatistic(Addin.MergeTableWizard, 10, 3) { Step2 = 8, Step3 = 7, Step4 = 6, Step5 = 5, Step6 = 4, Crash = 1 };
            Statistic.Increase(Addin.TrimSpaces, IncreaseType.StartAndFinish);

            Statistic loaded = Statistic.GetFromFile(StatisticFileNames.UlitmateSuite);

            // The subtype survives the XML round trip, so its step counts are still there to
            // compare.
            Assert.IsType<MergeTableStatistic>(loaded[Addin.MergeTableWizard]);
            // Equal JSON means every field GetJSON writes came back unchanged.
            Assert.Equal(statistic.GetJSON(true), loaded.GetJSON(true));

            // A member written after the Addins element is read too.
            Statistic reordered = (Statistic)ReadWriteSerializeHelper.GetFromString(
                "<Statistic><Addins><item><key><Addin>TrimSpaces</Addin></key><value><AddinStatistic><Start>2</Start></AddinStatistic></value></item></Addins>" +
                "<HardwareID>board</HardwareID></Statistic>", typeof(Statistic));
            // The record's value has no Addin element, yet its Start of 2 is still read.
            Assert.Equal(("board", 2), (reordered.HardwareID, reordered[Addin.TrimSpaces].Start));
        }

        [Fact]
        public void TheJsonStopsBeforeTheEntryThatWouldPassFiveHundredCharacters()
        {
            // With no Excel or OS version the "v" value is the version and ".t:0.0..": 16 more
            // characters with the quotes and braces.
            Statistic statistic = new Statistic { Start = DateTime.Now, Version = new string('1', 469) };
            statistic[Addin.TrimSpaces].Start = 1;

            // "cln1":"1.0.0" and its comma take the record to exactly 500 characters.
            Assert.Equal(500, statistic.GetJSON(true).Length);

            // 467 characters plus the 16 fixed ones make 483 before any entry.
            statistic.Version = new string('1', 467);
            // A six-digit start makes the cln1 entry five characters longer than before.
            statistic[Addin.TrimSpaces].Start = 100000;
            statistic[Addin.UlitmateSuite].Start = 1;

            // The cln1 entry would take it to 503; the shorter one after it would fit, but is not written.
            Assert.Equal("{\"v\":\"" + statistic.Version + ".t:0.0..\"}", statistic.GetJSON(true));
        }

        [Fact]
        public void GetFromJsonReadsBackWhatGetJsonWrites()
        {
            // A Start five days back is read back as a CountDays of 5.
            Statistic statistic = new Statistic { Version = "2022.1.3100.5.12", ExcelVersion = "16", OSVersion = "Win10", Activated = true, TrialDays = 30, Start = DateTime.Now.AddDays(-5) };
            MergeTableStatistic mergeTable = (MergeTableStatistic)statistic[Addin.MergeTableWizard];
            mergeTable.Start = 10;
            mergeTable.Step2 = 8;
            mergeTable.Step6 = 4;
            mergeTable.Finish = 3;
            ((ConsolidateWorksheets)statistic[Addin.ConsolidateWorksheets]).Step4 = 2;
            statistic[Addin.TrimSpaces] = new AddinStatistic(Addin.TrimSpaces, 5, 4) { Crash = 1 };
            string json = statistic.GetJSON(true);

            Statistic read = Statistic.GetFromJson(json);

            Assert.Equal(("2022.1.3100.5.12", true, 30, 5, "16", "Win10"),
                (read.Version, read.Activated, read.TrialDays, read.CountDays, read.ExcelVersion, read.OSVersion));
            Assert.Equal(8, ((MergeTableStatistic)read[Addin.MergeTableWizard]).Step2);
            // Writing the read record again reproduces the identical string, so nothing was lost
            // in parsing.
            Assert.Equal(json, read.GetJSON(true));

            // Splits one "name":"value" pair and returns both parts without their quotes.
            AddinStatistic.ParseJsonProperty("\"cln1\":\"5.4.1\"", out string property, out string value);
            Assert.Equal(("cln1", "5.4.1"), (property, value));
        }

        [Fact]
        public void GetFromJsonReadsTheOldThreePartVersion()
        {
            // A three-part v holds the version, r and the trial days. Here r reads as activated,
            // and the Excel version comes back empty.
            Statistic read = Statistic.GetFromJson("{\"v\":\"5.r.30\"}");

            Assert.Equal(("5", true, 30, ""), (read.Version, read.Activated, read.TrialDays, read.ExcelVersion));
        }

        [Fact]
        public void AShortOrMalformedValueLeavesTheLaterStepsAtZero()
        {
            // Parsing the mtw value stops at x, so steps after it stay 0 even though numbers
            // follow. The two-part cww3 value fills only Start and the next count.
            Statistic read = Statistic.GetFromJson("{\"v\":\"5.r.30\",\"mtw\":\"10.8.x.6.5.4.3.2\",\"cww3\":\"4.4\"}");

            // GetStatisticInfo always writes every part: eight for the merge table record and
            // seven for the consolidate record.
            Assert.Equal("10.8.0.0.0.0.0.0", read[Addin.MergeTableWizard].GetStatisticInfo());
            Assert.Equal("4.4.0.0.0.0.0", read[Addin.ConsolidateWorksheets].GetStatisticInfo());
        }
    }
}
