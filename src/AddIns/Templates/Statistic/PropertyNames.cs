/*
 * Holds string constants used as short property codes: one identifies the hardware, one a version
 * or trial value, and the rest name individual tools. Each tool code repeats the StringValue
 * string of the Addin enum member with the same name. For example, MergeTableWizard is "mtw" in
 * both places, so changing a code in one place leaves the other out of step. The Addin enum also
 * has codes with no constant here, such as those of LeadingZerro and SplitWorkbook.
 */
namespace AddIns.Templates.Statistic
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Property names to store by Statistics class    
    /// </summary>
    [ComVisible(false)]
    public static class PropertyNames
    {
        /// <summary>
        /// This is not a tool code: no Addin member uses "id", and it differs from every other
        /// constant in this class.
        /// </summary>
        public const string HardwareId = "id";

        #region Each Combination Using In Template File Name
        /// <summary>
        /// Like HardwareId, this code has no counterpart among the Addin enum's StringValue
        /// strings.
        /// </summary>
        public const string VersionTrialTrialDays = "v";

        public const string UlitmateSuite = "us";

        public const string MergeTableWizard = "mtw";
        public const string MultipleMergeTableWizardLookups = "mltls";
        public const string MultipleMergeTableWizardMasters = "mltms";

        public const string DuplicateRemover = "dre1";
        public const string DedupeTable = "dre2";
        public const string CompareTwoTable = "dre3";

        public const string CombineWorksheets = "cww1";
        /// <summary>
        /// It is listed beside CombineWorksheets here, but in the Addin enum this code belongs to a
        /// member with the explicit value 49, apart from the numbering of the other cww codes.
        /// </summary>
        public const string CombineWorksheetsAfterCrash = "cww1c";
        public const string CopySeveralSheets = "cww2";
        public const string ConsolidateWorksheets = "cww3";

        public const string CombineRowsWizard = "crw";

        public const string TrimSpaces = "cln1";
        public const string RemoveCharacters = "cln2";
        public const string ChangeCase = "cln3";
        public const string ConvertText = "cln4";
        public const string ClearFormatting = "cln5";
        public const string AddText = "cln6";
        public const string SplitText = "cln7";
        public const string ExtractText = "cln8";
        
        public const string RandomGenerator = "rnd1";
        public const string Shuffle = "rnd2";
        public const string SelectRandomly = "rnd3";

        public const string MergeCells = "mcw";

        public const string QuickTools = "qt1";
        /// <summary>
        /// These qt-prefixed codes match Addin members given the explicit values 211 to 218,
        /// outside the run of ordinary tool values.
        /// </summary>
        public const string QuickToolsMath = "qtm";
        public const string QuickToolsTransform = "qtt";
        public const string QuickToolsDeleteBlank = "qtd";
        public const string QuickToolsFilter = "qtf";
        public const string QuickToolsFormulaToValue = "qtv";
        public const string QuickToolsPicture = "qtp";
        public const string QuickToolsCopyToClipboard = "qtc";
        public const string QuickToolsSameSelection = "qts";
        /// <summary>
        /// It shares the qt prefix and the QuickTools statistic file name, yet in Addin its member
        /// has the value 22, apart from the 211 to 218 block.
        /// </summary>
        public const string ColumnsManager = "qt2";

        public const string RandomSorter = "rns";

        public const string FindReplace = "aefr";

        public const string FuzzyDuplicateFinder = "fdd";

        public const string SplitNames = "spn";

        public const string SplitTableWizard = "spt";

        public const string FillBlankCells = "fbc";

        public const string FindBrokenLinks = "fbl";

        public const string SelectSpecialCells = "ssc1";
        public const string SelectSpecialCellsByValue = "ssc2";
        public const string SelectSpecialCellsByValueColor = "ssc3";

        public const string CommentsManager = "cm";

        public const string WorkbookManager = "wbm";

        public const string CreateCards = "cc";

        public const string UnpivotTable = "upt";

        public const string CountSumOneColor = "clr1";
        public const string CountSumAllColor = "clr2";

        public const string TransposeRange = "transp";

        public const string FlipRange = "flip";
        public const string SwapRanges = "swap";

        public const string Watermark = "wtm";

        public const string TableContent = "tbl";

        public const string DateTimeCalculator = "dtcalc";

        public const string VLookupWizard = "vlw";
        public const string CompareWorksheets = "cmp";

        public const string InsertImages = "insimg";

        public const string DatePicker = "dtp";

        #endregion
    }
}
