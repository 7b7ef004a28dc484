/*
 * Holds one add-in's usage counters and converts them to and from a compact text form.
 * GetStatisticInfo joins Start, Finish and Crash with Delimiter. GetJsonStatisticInfo wraps that
 * text as a JSON pair keyed by the add-in's string code. ParseJsonStatisticInfo splits such a
 * value back into the counters. Subclasses override both text methods to add step counters, and
 * the XmlInclude attributes let XML serialization write and read those subclasses through a
 * base-typed reference.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    [XmlInclude(typeof(MergeTableStatistic))]
    [XmlInclude(typeof(ConsolidateWorksheets))]
    [Serializable()]
    public class AddinStatistic
    {
        public AddinStatistic()
        {

        }

        public AddinStatistic(Addin addin)
        {
            Addin = addin;
            Start = 0;
            Finish = 0;
            Crash = 0;

            // Name is the Addin member's StringValue text, which Statistic.ParseJSON later maps
            // back to the add-in.
            Name = StringEnum.GetStringValue(addin);
        }

        public AddinStatistic(Addin addin, int start, int finish)
        {
            Addin = addin;
            Start = start;
            Finish = finish;

            Name = StringEnum.GetStringValue(addin);
        }

        /// <summary>
        /// Shared by every instance and subclass, so changing it changes both the written format
        /// and how ParseJsonStatisticInfo splits a value.
        /// </summary>
        public static char Delimiter = '.';

        #region For Json

        string _name = string.Empty;
        /// <summary>
        /// Name is not written to XML, but the getter recomputes it from Addin when it is empty, so
        /// a deserialized record still gets its key.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(_name))
                    _name = StringEnum.GetStringValue(Addin);
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public Addin Addin
        {
            get;
            set;
        }

        /// <summary>
        /// DefaultValue(0) makes XmlSerializer omit the element when the counter is zero, and a
        /// missing element reads back as zero.
        /// </summary>
        [DefaultValue(0)]
        public int Start
        {
            get;
            set;
        }

        [DefaultValue(0)]
        public int Finish
        {
            get;
            set;
        }

        /// <summary>
        /// Exceptions is not part of the delimited value, so it is kept only in the XML file.
        /// </summary>
        [DefaultValue(0)]
        public int Exceptions
        {
            get;
            set;
        }

        [DefaultValue(0)]
        public int Crash
        {
            get;
            set;
        }


        public static string GetJsonProperty(string property, string value)
        {
            // Property and value are inserted as they are, without escaping; ("mtw", "3.2.0")
            // gives "mtw":"3.2.0".
            return string.Format("\"{0}\":\"{1}\"", property, value);
        }

        public static string ParseJsonProperty(string jsonRecord, out string property, out string value)
        {
            // Captures the first quoted key followed by a colon, and its value: true, false, or a
            // run of letters, digits and + - , . $. Quotes around the value are optional.
            string pattern = @"(?:\""|\')(?<key>[^""]*)(?:\""|\')(?=:)(?:\:\s*)(?:\""|\')?(?<value>true|false|[0-9a-zA-Z\+\-\,\.\$]*)";

            Regex r = new Regex(pattern);

            Match m = r.Match(jsonRecord);
            property = m.Groups["key"].Value;
            value = m.Groups["value"].Value;

            return string.Empty;
        }

        public virtual string GetJsonStatisticInfo()
        {
            return GetJsonProperty(Name, GetStatisticInfo());
        }

        /// <summary>
        /// Restores Start, Finish and Crash from the value string that GetStatisticInfo writes.
        /// </summary>
        public virtual void ParseJsonStatisticInfo(string value)
        {
            // Zeroed first so a short or malformed value leaves the remaining fields at zero.
            Start = 0;
            Finish = 0;
            Crash = 0;

            // For example, "5.3.1" gives Start 5, Finish 3 and Crash 1, while "5.x" leaves Start 5
            // and the rest 0, because the FormatException is swallowed.
            var parts = value.Split(Delimiter);

            try
            {
                Start = Convert.ToInt32(parts[0]);
                Finish = Convert.ToInt32(parts[1]);
                Crash = Convert.ToInt32(parts[2]);
            }
            catch { }
        }

        public virtual string GetStatisticInfo()
        {
            // Start 5, Finish 3 and Crash 1 give "5.3.1".
            return string.Format("{1}{0}{2}{0}{3}", Delimiter, Start, Finish, Crash);
        }

        #endregion
    }
}
