/*
 * Extends the per-add-in record with four step counters written between Start and Finish, so this
 * add-in's delimited value carries seven numbers instead of three. The overrides keep the writer
 * and the reader in the same field order.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

using System.Runtime.InteropServices;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    public class ConsolidateWorksheets : AddinStatistic
    {
        public ConsolidateWorksheets()
        {
        }

        public ConsolidateWorksheets(Addin addin)
            : base(addin)
        {
        }

        public ConsolidateWorksheets(Addin addin, int start, int finish)
            : base(addin, start, finish)
        {
        }

        public int Step1
        {
            get;
            set;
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

        public override string GetStatisticInfo()
        {
            // The order is Start, Step1 to Step4, Finish, Crash, and ParseJsonStatisticInfo reads
            // parts in that same order, so both must change together; for example "9.8.7.6.5.4.0".
            return string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}", Delimiter, Start, Step1, Step2, Step3, Step4, Finish, Crash);
        }

        public override void ParseJsonStatisticInfo(string value)
        {
            Start = 0;
            Step1 = 0;
            Step2 = 0;
            Step3 = 0;
            Step4 = 0;
            Finish = 0;
            Crash = 0;

            var parts = value.Split(Delimiter);

            // A missing part throws an index error and a non-number throws a FormatException.
            // Either is swallowed, leaving the earlier fields set and the rest at zero; a
            // base-type value "5.3.1" sets Start, Step1 and Step2 only.
            try
            {
                Start = Convert.ToInt32(parts[0]);
                Step1 = Convert.ToInt32(parts[1]);
                Step2 = Convert.ToInt32(parts[2]);
                Step3 = Convert.ToInt32(parts[3]);
                Step4 = Convert.ToInt32(parts[4]);
                Finish = Convert.ToInt32(parts[5]);
                Crash = Convert.ToInt32(parts[6]);
            }
            catch { }
        }
    }
}
