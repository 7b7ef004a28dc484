using System;
using AddIns.Templates.Statistic;

namespace RecordUsage
{
    /// <summary>
    /// An example of what an add-in does with the statistics templates: it loads the suite's record
    /// for its versions, counts the runs of two of its tools and saves each count at once.
    /// </summary>
    class Program
    {
        static void Main()
        {
            Statistic statistic = Statistic.GetInstance(Addin.UlitmateSuite, "2022.1.3100.5.12", "16", "Win10");

            Statistic.Increase(Addin.MergeTableWizard, IncreaseType.OnlyStart);
            Statistic.AddResult(Addin.MergeTableWizard, true);
            Statistic.Increase(Addin.TrimSpaces, IncreaseType.StartAndFinish);
            Statistic.AddResult(Addin.TrimSpaces, false);
            Statistic.Increase(Addin.TrimSpaces, IncreaseType.OnlyCrash);

            Console.WriteLine(statistic.GetJSON(true));
            Console.WriteLine(Statistic.GetFilePath(Addin.UlitmateSuite));
        }
    }
}
