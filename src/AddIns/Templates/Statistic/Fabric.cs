/*
 * Maps Addin values to their other forms. The statistics file name and the property name are read
 * by reflection from same-named static fields of StatisticFileNames and PropertyNames. GetAddin
 * turns a short command-line code back into an Addin. Get picks the AddinStatistic subclass for an
 * add-in, and Statistic calls it whenever a record is created or parsed. So the choice made there
 * decides how many delimited parts that add-in's counters use.
 */
using System;
using System.Security.Cryptography;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    public static class Fabric
    {
        public static string GetFileName(Addin addin)
        {
            try
            {
                // Looks up a public static field named exactly like the enum member. If there is
                // none, GetField returns null and GetValue throws, and the catch reports this as
                // ArgumentOutOfRangeException carrying the add-in.
                return (string)typeof(StatisticFileNames).GetField(addin.ToString()).GetValue(null);
            }
            catch (Exception ex)
            {
                throw new ArgumentOutOfRangeException("GetFileName.addin ", addin, null);
            }
        }

        /// <summary>
        /// Returns the record with steps for MergeTableWizard and ConsolidateWorksheets, the base
        /// type for every other add-in.
        /// </summary>
        public static AddinStatistic Get(Addin addin)
        {
            // Statistic.ParseJSON calls this before parsing a value, so the value is split by the
            // part count of the type chosen here: eight parts for MergeTableWizard, seven for
            // ConsolidateWorksheets, three otherwise.
            if (addin == Addin.MergeTableWizard)
                return new MergeTableStatistic(addin);
            if (addin == Addin.ConsolidateWorksheets)
                return new ConsolidateWorksheets(addin);
            return new AddinStatistic(addin);
        }

        public static Addin GetAddin(string propertyName)
        {
            {
                // Codes are trimmed and then matched case-sensitively, so " cww3" gives
                // ConsolidateWorksheets while "CWW3" throws. An unknown code ends Program.Main
                // through its catch-all.
                switch (propertyName.Trim())
                {
                    case "us": return Addin.UlitmateSuite;
                    case "mtw": return Addin.MergeTableWizard;
                    case "mltls": return Addin.MultipleMergeTableWizardLookups;
                    case "mltms": return Addin.MultipleMergeTableWizardMasters;
                    case "dre1": return Addin.DuplicateRemover;
                    case "dre2": return Addin.DedupeTable;
                    case "dre3": return Addin.CompareTwoTable;
                    case "cww1": return Addin.CombineWorksheets;
                    case "cww1c": return Addin.CombineWorksheetsAfterCrash;
                    case "cww2": return Addin.CopySeveralSheets;
                    case "cww3": return Addin.ConsolidateWorksheets;
                    case "crw": return Addin.CombineRowsWizard;
                    case "cln1": return Addin.TrimSpaces;
                    case "cln2": return Addin.RemoveCharacters;
                    case "cln3": return Addin.ChangeCase;
                    case "cln4": return Addin.ConvertText;
                    case "cln5": return Addin.ClearFormatting;
                    case "cln6": return Addin.AddText;
                    case "cln7": return Addin.SplitText;
                    case "cln8": return Addin.ExtractText;
                    case "rnd1": return Addin.RandomGenerator;
                    case "rnd2": return Addin.Shuffle;
                    case "rnd3": return Addin.SelectRandomly;
                    case "mcw": return Addin.MergeCells;
                    case "qt1": return Addin.QuickTools;
                    case "qt2": return Addin.ColumnsManager;
                    case "rns": return Addin.RandomSorter;
                    case "aefr": return Addin.FindReplace;
                    case "fdd": return Addin.FuzzyDuplicateFinder;
                    case "spn": return Addin.SplitNames;
                    case "spt": return Addin.SplitTableWizard;
                    case "fbc": return Addin.FillBlankCells;
                    case "fbl": return Addin.FindBrokenLinks;
                    case "ssc1": return Addin.SelectSpecialCells;
                    case "ssc2": return Addin.SelectSpecialCellsByValue;
                    case "ssc3": return Addin.SelectSpecialCellsByValueColor;
                    case "cm": return Addin.CommentsManager;
                    case "wbm": return Addin.WorkbookManager;
                    case "cc": return Addin.CreateCards;
                    case "upt": return Addin.UnpivotTable;
                    case "clr1": return Addin.CountSumOneColor;
                    case "clr2": return Addin.CountSumAllColor;
                    case "transp": return Addin.TransposeRange;
                    case "flip": return Addin.FlipRange;
                    case "swap": return Addin.SwapRanges;
                    case "wtm": return Addin.Watermark;
                    case "tbl": return Addin.TableContent;
                    case "dtcalc": return Addin.DateTimeCalculator;
                    case "vlw": return Addin.VLookupWizard;
                    case "cmp": return Addin.CompareWorksheets;
                    case "insimg": return Addin.InsertImages;
                    case "dtp": return Addin.DatePicker;

                    default: throw new ArgumentOutOfRangeException("propertyName", propertyName, null);
                }
            }
        }

        public static string GetPropertyName(Addin addin)
        {
            try
            {
                // Same reflection lookup as GetFileName, but against PropertyNames;
                // GetFromFileWhenDeinstall uses the result as a version prefix when no file
                // exists.
                return (string)typeof(PropertyNames).GetField(addin.ToString()).GetValue(null);
            }
            catch (Exception ex)
            {
                throw new ArgumentOutOfRangeException("GetPropertyName.Addin", addin, null);
            }
        }
    }
}
