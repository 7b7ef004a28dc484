/*
 * Extends the per-add-in record with five step counters, Step2 to Step6, placed between Start and
 * Finish, so this add-in's delimited value carries eight numbers. Writer and reader must keep the
 * same field order.
 */
using System;
using System.Runtime.InteropServices;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    public class MergeTableStatistic : AddinStatistic
    {
        public MergeTableStatistic()
        {
        }

        public MergeTableStatistic(Addin addin)
            : base(addin)
        {
        }

        public MergeTableStatistic(Addin addin, int start, int finish)
            : base(addin, start, finish)
        {
        }

        public int Step2
        {
            get;
            set;
        }

        public int Step3
        {
            get;
            set;
        }

        public int Step4
        {
            get;
            set;
        }

        public int Step5
        {
            get;
            set;
        }

        public int Step6
        {
            get;
            set;
        }

        public override string GetStatisticInfo()
        {
            // Start 10, steps 9, 8, 7, 6, 5, Finish 4 and Crash 1 give "10.9.8.7.6.5.4.1".
            return string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}", Delimiter, Start, Step2, Step3, Step4, Step5, Step6, Finish, Crash);
        }

        public override void ParseJsonStatisticInfo(string value)
        {
            Start = 0;
            Step2 = 0;
            Step3 = 0;
            Step4 = 0;
            Step5 = 0;
            Step6 = 0;
            Finish = 0;
            Crash = 0;

            // A three-part base value such as "5.3.1" fills Start 5, Step2 3 and Step3 1, then
            // throws on parts[3], leaving Step4 through Crash at zero.
            var parts = value.Split(Delimiter);

            try
            {
                Start = Convert.ToInt32(parts[0]);
                Step2 = Convert.ToInt32(parts[1]);
                Step3 = Convert.ToInt32(parts[2]);
                Step4 = Convert.ToInt32(parts[3]);
                Step5 = Convert.ToInt32(parts[4]);
                Step6 = Convert.ToInt32(parts[5]);
                Finish = Convert.ToInt32(parts[6]);
                Crash = Convert.ToInt32(parts[7]);
            }
            catch { }
        }
    }
}
