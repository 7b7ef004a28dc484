namespace AddIns.Templates.Statistic
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The statistic file names.
    /// </summary>
    [ComVisible(false)]
    public static class StatisticFileNames
    {
        #region Constants
        /// <summary>
        /// Suffix shared by every statistics file name. Changing it makes the code look for new
        /// files, and the old records are no longer read. Example: "Statistic_MergeTableWizard" +
        /// "_2022" + ".xml" gives "Statistic_MergeTableWizard_2022.xml".
        /// </summary>
        public const string version = "_2022";
        /// <summary>
        /// Several tools deliberately map to the same file, for example all the cell cleaner tools.
        /// Tools that share a name write into one statistics file.
        /// </summary>
        public const string ext = ".xml";
        /// <summary>
        /// The ultimate suite.
        /// </summary>
        public const string UlitmateSuite = "Statistic_UlitmateSuite" + version + ext;
        
        /// <summary>
        /// The merge table wizard.
        /// </summary>
        public const string MergeTableWizard = "Statistic_MergeTableWizard" + version + ext;

        /// <summary>
        /// The multiple merge table wizard, lookups.
        /// </summary>
        public const string MultipleMergeTableWizardLookups = "Statistic_MultipleMergeTableWizardLookups" + version + ext;

        /// <summary>
        /// The multiple merge table wizard, masters.
        /// </summary>
        public const string MultipleMergeTableWizardMasters = "Statistic_MultipleMergeTableWizardMasters" + version + ext;

        /// <summary>
        /// The duplicate remover.
        /// </summary>
        public const string DuplicateRemover = "Statistic_DuplicateRemover" + version + ext;

        /// <summary>
        /// The dedupe table.
        /// </summary>
        public const string DedupeTable = "Statistic_DuplicateRemover" + version + ext;

        /// <summary>
        /// The compare two table.
        /// </summary>
        public const string CompareTwoTable = "Statistic_DuplicateRemover" + version + ext;

        /// <summary>
        /// The combine worksheets.
        /// </summary>
        public const string CombineWorksheets = "Statistic_ConsolidateWorksheets" + version + ext;

        /// <summary>
        /// The combine worksheets after a crash; it shares the file of CombineWorksheets.
        /// </summary>
        public const string CombineWorksheetsAfterCrash = "Statistic_ConsolidateWorksheets" + version + ext;

        /// <summary>
        /// The copy several sheets.
        /// </summary>
        public const string CopySeveralSheets = "Statistic_ConsolidateWorksheets" + version + ext;

        /// <summary>
        /// The file name for the Consolidate Worksheets Wizard
        /// </summary>
        public const string ConsolidateWorksheets = "Statistic_ConsolidateWorksheets" + version + ext;

        /// <summary>
        /// The file name for the Combine Rows Wizard     
        /// </summary>
        public const string CombineRowsWizard = "Statistic_CombineRowsWizard" + version + ext;
  
        /// <summary>
        /// The trim spaces.
        /// </summary>
        public const string TrimSpaces = "Statistic_CellCleaner" + version + ext;

        /// <summary>
        /// The remove characters.
        /// </summary>
        public const string RemoveCharacters = "Statistic_CellCleaner" + version + ext;

        /// <summary>
        /// The change case.
        /// </summary>
        public const string ChangeCase = "Statistic_CellCleaner" + version + ext;

        /// <summary>
        /// The convert text.
        /// </summary>
        public const string ConvertText = "Statistic_CellCleaner" + version + ext;

        /// <summary>
        /// The clear formatting.
        /// </summary>
        public const string ClearFormatting = "Statistic_CellCleaner" + version + ext;
     
        /// <summary>
        /// The add text.
        /// </summary>
        public const string AddText = "Statistic_CellCleaner" + version + ext;

        /// <summary>
        /// The split text.
        /// </summary>
        public const string SplitText = "Statistic_CellCleaner" + version + ext;

        /// <summary>
        /// The extract text.
        /// </summary>
        public const string ExtractText = "Statistic_CellCleaner" + version + ext;

        /// <summary>
        /// The generate random numbers.
        /// </summary>
        public const string RandomGenerator = "Statistic_RandomGenerator" + version + ext;
    
        /// <summary>
        /// The shuffle.
        /// </summary>
        public const string Shuffle = "Statistic_RandomSorter" + version + ext;

        /// <summary>
        /// The select randomly.
        /// </summary>
        public const string SelectRandomly = "Statistic_RandomSorter" + version + ext;


        /// <summary>
        /// The file name for the Random Sorter
        /// </summary>
        public const string RandomSorter = "Statistic_RandomSorter" + version + ext;

        /// <summary>
        /// The merge cells.
        /// </summary>
        public const string MergeCells = "Statistic_MergeCells" + version + ext;

        /// <summary>
        /// The quick tools.
        /// </summary>
        public const string QuickTools = "Statistic_QuickTools" + version + ext;

        /// <summary>
        /// The columns manager.
        /// </summary>
        public const string ColumnsManager = "Statistic_QuickTools" + version + ext;

        ///<summary>
        /// The file name for the Find and Replace
        /// </summary>
        public const string FindReplace = "Statistic_FindReplace" + version + ext;
 
        /// <summary>
        /// The file name for the Fuzzy Duplicate Finder
        /// </summary>
        public const string FuzzyDuplicateFinder = "Statistic_FuzzyDuplicateFinder" + version + ext;

        /// <summary>
        /// The file name for the SplitNames
        /// </summary>
        public const string SplitNames = "Statistic_SplitNames" + version + ext;

        /// <summary>
        /// The file name for the Split Table Wizard
        /// </summary>
        public const string SplitTableWizard = "Statistic_SplitTableWizard" + version + ext;

        /// <summary>
        /// The file name for the Fill Blank Cells
        /// </summary>
        public const string FillBlankCells = "Statistic_FillBlankCells" + version + ext;

        /// <summary>
        /// The file name for the Find Broken Links
        /// </summary>
        public const string FindBrokenLinks = "Statistic_FindBrokenLinks" + version + ext;

        /// <summary>
        /// The file name for the Select Special Cells
        /// </summary>
        public const string SelectSpecialCells = "Statistic_SelectSpecialCells" + version + ext;
        
        /// <summary>
        /// The file name for the Select Special Cells By Value
        /// </summary>
        public const string SelectSpecialCellsByValue = "Statistic_SelectSpecialCells" + version + ext;

        /// <summary>
        /// The file name for the Select Special Cells By Value Color
        /// </summary>
        public const string SelectSpecialCellsByValueColor = "Statistic_SelectSpecialCells" + version + ext;

        /// <summary>
        /// The file name for the Comments Manager
        /// </summary>
        public const string CommentsManager = "Statistic_CommentsManager" + version + ext;

        /// <summary>
        /// The file name for the Workbook Manager
        /// </summary>
        public const string WorkbookManager = "Statistic_WorkbookManager" + version + ext;

        /// <summary>
        /// The file name for the CreateCards
        /// </summary>
        public const string CreateCards = "Statistic_CreateCards" + version + ext;

        /// <summary>
        /// The file name for the Unpivot Table 
        /// </summary>
        public const string UnpivotTable = "Statistic_UnpivotTable" + version + ext;

        /// <summary>
        /// The file name for the Count Sum One Color 
        /// </summary>
        public const string CountSumOneColor = "Statistic_CountSum" + version + ext;

        /// <summary>
        /// The file name for the Count Sum All Color 
        /// </summary>
        public const string CountSumAllColor = "Statistic_CountSum" + version + ext;


        /// <summary>
        /// The file name for the Transpose Range  
        /// </summary>
        public const string TransposeRange = "Statistic_TransposeRange" + version + ext;


        /// <summary>
        /// The file name for the Flip Range  
        /// </summary>
        public const string FlipRange = "Statistic_FlipSwopRange" + version + ext;

        /// <summary>
        /// The file name for the Swap Ranges 
        /// </summary>
        public const string SwapRanges = "Statistic_FlipSwopRange" + version + ext;

        /// <summary>
        /// The file name for the Watermark  
        /// </summary>
        public const string Watermark = "Statistic_Watermark" + version + ext;

        /// <summary>
        /// The file name for the Table Content 
        /// </summary>
        public const string TableContent = "Statistic_TableContent" + version + ext;

        /// <summary>
        /// The file name for the Date Time Calculator
        /// </summary>
        public const string DateTimeCalculator = "Statistic_DateTimeCalculator" + version + ext;

        /// <summary>
        /// The file name for the VLookup Wizard
        /// </summary>
        public const string VLookupWizard = "Statistic_VLookupWizard" + version + ext;

        /// <summary>
        /// The file name for the Compare Worksheets
        /// </summary>
        public const string CompareWorksheets = "Statistic_CompareWorksheets" + version + ext;

        /// <summary>
        /// The file name for the Insert Images
        /// </summary>
        public const string InsertImages = "Statistic_InsertImages" + version + ext;

        /// <summary>
        /// The file name for the Date Picker
        /// </summary>
        public const string DatePicker = "Statistic_DatePicker" + version + ext;

        #endregion
    }
}
