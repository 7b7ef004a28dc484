/*
 * Keeps one process-wide usage record in an XML file in a folder under the user's temp directory.
 * The record holds the install version, the Excel and OS versions, the trial state, a start date,
 * a hardware identifier and a counter record per add-in. GetInstance loads or creates the record
 * from the file named for the add-in and caches it in a static field. The static counter methods
 * then update that cached record and save the file after each change; they do nothing until a
 * GetInstance call has loaded it. GetJSON packs the record into a short JSON text, and ParseJSON
 * rebuilds one from such text.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Management;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    public class Statistic
    {
        /// <summary>
        /// XmlSerializer saves public fields and settable properties only, so the internal FileName
        /// and ExistsStatisticFile fields, and the getter-only properties, are not stored.
        /// </summary>
        public string ExcelVersion;
        public string OSVersion;
        public string Version;
        public bool Activated;
        public int TrialDays;
        public int AfterTrialDays;

        /// <summary>
        /// Cached record shared by all the static counter methods; it stays null until a
        /// GetInstance overload loads it.
        /// </summary>
        static Statistic _instance = null;

        static string GetFilePath(string fileName)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Ixnenex\\Statistic");
            // CreateDirectory does nothing when the folder already exists, so it runs on every
            // call before the path is used.
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        public void Save()
        {
            // Writes the whole record each time, so each counter change costs a full file write.
            ReadWriteSerializeHelper.SaveToFile(GetFilePath(FileName), true, this);
        }

        public static Statistic GetInstance(Addin addin, string version, string versionExcel, string versionOS)
        {
            return GetInstance(addin, version, versionExcel, versionOS, false);
        }

        public static Statistic GetInstance(Addin addin, string version, string versionExcel, string versionOS, bool createNewStatistic)
        {
            // Any add-in other than the suite gets null without the cached record being touched.
            if (addin != Addin.UlitmateSuite)
            {
                Trace.WriteLine("Skip GetInstance addin=" + addin);
                return null;
            }

            if (!Enable)
            {
                Trace.WriteLine("Skip GetInstance. Statistic Disabled");
                return null;
            }

            // createNewStatistic forces a reload, and GetFromFile then deletes the old file first,
            // so the counters start from zero.
            if (_instance == null || createNewStatistic)
            {
                Trace.WriteLine("Statistic GetInstance from file");
                _instance = GetFromFile(addin, version, versionExcel, versionOS, createNewStatistic);
            }
            return _instance;
        }

        public static Statistic GetInstance(Addin addin)
        {
            // Skips the suite and Enable checks of the other overloads. It passes empty versions,
            // so an existing file keeps its stored version fields and a new record gets none.
            if (_instance == null)
                _instance = GetFromFile(addin, string.Empty, string.Empty, string.Empty, false);
            return _instance;
        }

        /// <summary>
        /// Start is counted on every call and Finish only on success. Any error, including one from
        /// Save, goes to onerror if it is given and is otherwise dropped.
        /// </summary>
        public static void AddResult(Addin addin, bool success, Action<Exception> onerror = null)
        {
            try
            {
                if (_instance != null)
                {
                    _instance[addin].Start++;
                    if (success)
                        _instance[addin].Finish++;
                    _instance.Save();
                }
            }
            catch (Exception ex)
            {
                if (onerror != null)
                    onerror(ex);
            }
        }

        public static Statistic GetInstance()
        {
            return _instance;
        }

        public static void StartIncrease(Addin addin)
        {
            try
            {
                if (_instance != null)
                {
                    _instance[addin].Start++;
                    _instance.Save();
                }
            }
            catch { }
        }

        public static void Increase(Addin addin, IncreaseType increase)
        {
            Trace.WriteLine("@@@ Statistic Increase " + addin + " " + increase);

            try
            {
                if (_instance != null)
                {
                    // StartAndFinish adds one to both Start and Finish, while OnlyCrash touches
                    // only Crash.
                    if (increase == IncreaseType.OnlyStart || increase == IncreaseType.StartAndFinish)
                        _instance[addin].Start++;

                    if (increase == IncreaseType.OnlyFinish || increase == IncreaseType.StartAndFinish)
                        _instance[addin].Finish++;

                    if (increase == IncreaseType.OnlyCrash)
                        _instance[addin].Crash++;

                    _instance.Save();
                }
                else
                {
                    Trace.WriteLine("@@@ Ixnenex Statistic null");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("@@@ Ixnenex Statistic Increase error: " + ex.Message);
            }
        }

        public static void FinishIncrease(Addin addin)
        {
            try
            {
                if (_instance != null)
                {
                    _instance[addin].Finish++;
                    _instance.Save();
                }
            }
            catch (Exception)
            {
            }
        }

        public static string GetFilePath(Addin addin)
        {
            return GetFilePath(Fabric.GetFileName(addin));
        }

        /// <summary>
        /// Reads the record for reporting at uninstall and never deletes the file or writes it
        /// itself. A missing file yields a record with ExistsStatisticFile false and Version set to
        /// the add-in's property name plus "nost". Any failure yields a default record whose
        /// Version is "exc".
        /// </summary>
        public static Statistic GetFromFileWhenDeinstall(Addin addin)
        {
            string fileName = Fabric.GetFileName(addin);
            string filePath = GetFilePath(fileName);
            Statistic statistic = null;

            try
            {
                if (File.Exists(filePath))
                {
                    statistic = (Statistic)ReadWriteSerializeHelper.GetFromFile(filePath, typeof(Statistic));
                    // FileName is not stored in the XML, so it is set after loading to make a
                    // later Save write back to the same file.
                    if (fileName.Length > 0)
                        statistic.FileName = fileName;
                    if (string.IsNullOrEmpty(statistic.HardwareID))
                        statistic.HardwareID = CpuInfo();
                }
                else
                {
                    statistic = new Statistic();
                    statistic.ExistsStatisticFile = false;
                    statistic.HardwareID = CpuInfo();
                    statistic.Version = Fabric.GetPropertyName(addin) + "nost";
                    statistic.TrialDays = 0;
                    statistic.AfterTrialDays = 0;
                    statistic.Start = DateTime.Now;
                }
                return statistic;
            }
            catch (Exception)
            {
                statistic = new Statistic();
                statistic.Version = "exc";
                return statistic;
            }
        }

        public static Statistic GetFromFile(Addin addin, string version, string versionExcel, string versionOS, bool createNewStatistic)
        {
            string fileName = Fabric.GetFileName(addin);
            string filePath = GetFilePath(fileName);

            // A reset deletes the file before reading, so the code below takes the missing-file
            // branch and writes a fresh record. If the delete fails, the old file is read as
            // usual.
            if (createNewStatistic && File.Exists(filePath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch { }
            }

            Statistic statistic = null;

            try
            {
                if (File.Exists(filePath))
                {
                    statistic = (Statistic)ReadWriteSerializeHelper.GetFromFile(filePath, typeof(Statistic));
                    if (fileName.Length > 0)
                        statistic.FileName = fileName;
                    if (string.IsNullOrEmpty(statistic.HardwareID))
                        statistic.HardwareID = CpuInfo();

                    if (!string.IsNullOrEmpty(version))
                    {
                        // A stored null Version counts as empty. The record is saved back only
                        // when the version differs, together with the Excel and OS versions passed
                        // in.
                        if (string.Compare(statistic.Version ?? string.Empty, version, StringComparison.InvariantCulture) != 0)
                        {
                            statistic.Version = version;
                            statistic.ExcelVersion = versionExcel;
                            statistic.OSVersion = versionOS;
                            statistic.Save();
                        }
                    }
                }
                else
                {
                    statistic = new Statistic();
                    statistic.ExistsStatisticFile = false;
                    statistic.Start = DateTime.Now;
                    statistic.FileName = fileName;
                    statistic.HardwareID = CpuInfo();
                    if (version.Length > 0)
                    {
                        statistic.Version = version;
                        statistic.ExcelVersion = versionExcel;
                        statistic.OSVersion = versionOS;
                    }
                    statistic.Save();
                }
                return statistic;
            }
            catch (Exception)
            {
                // A file that cannot be read is deleted and replaced by a fresh saved record. If
                // that also fails, a default unsaved record is returned, so this method does not
                // return null; only an unknown add-in, in Fabric.GetFileName, makes it throw.
                try
                {
                    File.Delete(filePath);
                    statistic = new Statistic();
                    statistic.ExistsStatisticFile = false;
                    statistic.Start = DateTime.Now;
                    statistic.FileName = fileName;
                    statistic.HardwareID = CpuInfo();
                    if (version.Length > 0)
                    {
                        statistic.Version = version;
                        statistic.ExcelVersion = versionExcel;
                        statistic.OSVersion = versionOS;
                    }
                    statistic.Save();
                }
                catch (Exception)
                {
                    statistic = new Statistic();
                }
                return statistic;
            }
        }

        /// <summary>
        /// Builds the identifier from the first processor's processorID followed by the first
        /// baseboard's SerialNumber. A baseboard failure leaves only the processor part. A
        /// processor failure, such as a null property value, gives "UNKNOWN".
        /// </summary>
        public static string CpuInfo()
        {
            try
            {
                string cpuInfo = string.Empty;

                ManagementClass processors = new ManagementClass("win32_processor");
                foreach (ManagementObject processor in processors.GetInstances())
                {
                    if (cpuInfo == "")
                    {
                        cpuInfo = processor.Properties["processorID"].Value.ToString();
                        break;
                    }
                }

                try
                {
                    ManagementClass boards = new ManagementClass("Win32_BaseBoard");
                    foreach (ManagementObject board in boards.GetInstances())
                    {
                        cpuInfo += board.Properties["SerialNumber"].Value.ToString();
                        break;
                    }
                }
                catch { }

                return cpuInfo;
            }
            catch
            {
                return "UNKNOWN";
            }
        }

        public static Statistic GetFromFile(string fileName)
        {
            // Reads the named file from the statistics folder directly, with none of the
            // create-or-recover steps of the Addin overload.
            Statistic statistic = ReadWriteSerializeHelper.GetFromFile(GetFilePath(fileName), typeof(Statistic)) as Statistic;
            if (fileName.Length > 0)
                statistic.FileName = fileName;
            return statistic;
        }

        public static Statistic GetFromJson(string json)
        {
            Statistic statistic = new Statistic();
            statistic.ParseJSON(json);
            return statistic;
        }

        public string GetJSON(bool with_addin_statistic)
        {
            string json = string.Empty;
            json += "{";
            json += AddinStatistic.GetJsonProperty("v", VerAddin_Trial_TrialDays_VerExcel_VerOS);

            if (with_addin_statistic)
            {
                foreach (KeyValuePair<Addin, AddinStatistic> pair in Addins)
                {
                    string info = pair.Value.GetJsonStatisticInfo();
                    // Stops adding entries once the text, counting the comma and the closing
                    // brace, would pass 500 characters. Later entries in dictionary order are
                    // dropped whole rather than cut off.
                    if (json.Length + 1 + info.Length + 1 > 500)
                        break;
                    json += ",";
                    json += info;
                }
            }

            json += "}";
            return json;
        }

        public void ParseJSON(string json)
        {
            // Keys other than "id" and "v" must be add-in codes (the Addin members' StringValue);
            // any other key throws out of this method.
            string pattern = @"(?:\""|\')(?<key>[^""]*)(?:\""|\')(?=:)(?:\:\s*)(?:\""|\')?(?<value>true|false|[0-9a-zA-Z\+\-\,\|_\.\$\:]*)";

            // Unlike ParseJsonProperty's pattern, this value class also admits colon, bar and
            // underscore, which the "v" value needs for its "r:30" part; Matches walks every pair
            // in the text.
            Regex r = new Regex(pattern);

            foreach (Match m in r.Matches(json))
            {
                string key = m.Groups["key"].Value;
                string value = m.Groups["value"].Value;

                switch (key)
                {
                    case "id":
                        HardwareID = value;
                        break;
                    case "v":
                        SetVersionTrialTrialDays(value);
                        break;
                    default:
                        Addin addin = Enum.GetValues(typeof(Addin)).Cast<Addin>().First(a => StringEnum.GetStringValue(a) == key);
                        AddinStatistic addinStatistic = Fabric.Get(addin);
                        addinStatistic.ParseJsonStatisticInfo(value);
                        // Assigning through the dictionary replaces any earlier record, so a
                        // repeated key keeps its last value.
                        Addins[addin] = addinStatistic;
                        break;
                }
            }
        }

        #region For Json

        /// <summary>
        /// Checked only by the versioned GetInstance overloads; GetInstance(Addin) loads a record
        /// even when this is false.
        /// </summary>
        public static bool Enable = true;

        /// <summary>
        /// Splits the "v" value in SetVersionTrialTrialDays and is separate from
        /// AddinStatistic.Delimiter, although both are '.'.
        /// </summary>
        public static char Delimiter = '.';

        public DateTime Start
        {
            get;
            set;
        }

        public int CountDays
        {
            get
            {
                // Days truncates toward zero, so 36 hours gives 1, and Abs keeps the count
                // positive when Start lies in the future.
                return Math.Abs((DateTime.Now - Start).Days);
            }
        }

        /// <summary>
        /// These internal fields are not written by XmlSerializer, so after loading they keep their
        /// defaults until GetFromFile sets them.
        /// </summary>
        internal bool ExistsStatisticFile = true;

        internal string FileName = "UltimateSuiteStatistic.xml";
        string _hardwareID = string.Empty;
        public string HardwareID
        {
            get
            {
                return _hardwareID;
            }
            set
            {
                _hardwareID = value;
            }
        }


        /// <summary>
        /// A nine-part value is the layout VerAddin_Trial_TrialDays_VerExcel_VerOS writes; any
        /// other count is read as version, activation flag and trial days. A parse error sets
        /// Version to the whole value and keeps whatever fields were assigned before the failure.
        /// </summary>
        public void SetVersionTrialTrialDays(string value)
        {
            try
            {
                var vparts = value.Split(Delimiter);

                if (vparts.Length == 9)
                {
                    Version = string.Join(Delimiter.ToString(), vparts, 0, 5);
                    var act_trial = vparts[5].Split(':');
                    // Only "r" means activated; "t" or any other text reads as trial.
                    Activated = act_trial[0] == "r" ? true : false;
                    TrialDays = Convert.ToInt32(act_trial[1]);
                    // A stored "12" sets Start to now minus 12 days, so CountDays reports 12
                    // again.
                    Start = DateTime.Now.AddDays(-Convert.ToInt32(vparts[6]));

                    ExcelVersion = vparts[7];
                    OSVersion = vparts[8];
                }
                else
                {
                    Version = vparts[0];
                    Activated = vparts[1] == "r" ? true : false;
                    TrialDays = Convert.ToInt16(vparts[2]);

                    ExcelVersion = string.Empty;
                    OSVersion = string.Empty;
                }
            }
            catch
            {
                Version = value;
            }
        }

        /// <summary>
        /// The nine-part parse needs exactly five dot-separated parts in Version and none in the
        /// Excel and OS strings; a different dot count changes the total and sends parsing to the
        /// other branch.
        /// </summary>
        public string VerAddin_Trial_TrialDays_VerExcel_VerOS
        {
            get
            {
                return string.Format("{1}{0}{2}:{3}{0}{4}{0}{5}{0}{6}", Delimiter, Version, Activated ? "r" : "t", TrialDays, CountDays, ExcelVersion, OSVersion);
            }
        }

        SerializableDictionary<Addin, AddinStatistic> _addins = new SerializableDictionary<Addin, AddinStatistic>();
        public SerializableDictionary<Addin, AddinStatistic> Addins
        {
            get
            {
                return _addins;
            }
            set
            {
                _addins = value;
            }
        }

        /// <summary>
        /// Reading an add-in that has no record creates one through Fabric.Get and stores it, so
        /// the counter methods can increment without a prior check. The setter adds or replaces.
        /// </summary>
        public AddinStatistic this[Addin index]
        {
            get
            {
                if (!_addins.ContainsKey(index))
                    _addins.Add(index, Fabric.Get(index));
                return _addins[index];
            }
            set
            {
                if (!_addins.ContainsKey(index))
                    _addins.Add(index, value);
                else
                    _addins[index] = value;
            }
        }

        #endregion
    }
}
