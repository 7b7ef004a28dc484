using System.Runtime.InteropServices;

namespace AddIns.Templates.Statistic
{ 
    using System;

    /// <summary>
    /// The addin enum.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public enum Addin
    {
        #region Each Combination Using In Template File Name
        
        /// <summary>
        /// The ultimate suite.
        /// </summary>
        [StringValue("us")]
        UlitmateSuite,

        /// <summary>
        /// The MergeTableWizard.
        /// </summary>
        [StringValue("mtw")]
        MergeTableWizard,

        /// <summary>
        /// The mltls.
        /// </summary>
        [StringValue("mltls")]
        MultipleMergeTableWizardLookups = 101,

        /// <summary>
        /// The mltms.
        /// </summary>
        [StringValue("mltms")]
        MultipleMergeTableWizardMasters = 102,

        /// <summary>
        /// The DuplicateRemover.
        /// </summary>
        [StringValue("dre1")]
        DuplicateRemover = 2,

        /// <summary>
        /// The DedupeTable.
        /// </summary>
        [StringValue("dre2")]
        DedupeTable,

        /// <summary>
        /// The CompareTwoTable.
        /// </summary>
        [StringValue("dre3")]
        CompareTwoTable,

        /// <summary>
        /// The CombineWorksheets.
        /// </summary>
        [StringValue("cww1")]
        CombineWorksheets,

        /// <summary>
        /// The CopySeveralSheets.
        /// </summary>
        [StringValue("cww2")]
        CopySeveralSheets,

        /// <summary>
        /// The ConsolidateWorksheets.
        /// </summary>
        [StringValue("cww3")]
        ConsolidateWorksheets,

        /// <summary>
        /// The CombineRowsWizard.
        /// </summary>
        [StringValue("crw")]
        CombineRowsWizard,

        /// <summary>
        /// The TrimSpaces.
        /// </summary>
        [StringValue("cln1")]
        TrimSpaces,

        /// <summary>
        /// The RemoveCharacters.
        /// </summary>
        [StringValue("cln2")]
        RemoveCharacters,

        /// <summary>
        /// The ChangeCase.
        /// </summary>
        [StringValue("cln3")]
        ChangeCase,

        /// <summary>
        /// The ConvertText.
        /// </summary>
        [StringValue("cln4")]
        ConvertText,

        /// <summary>
        /// The ClearFormatting.
        /// </summary>
        [StringValue("cln5")]
        ClearFormatting,

        /// <summary>
        /// The AddText.
        /// </summary>
        [StringValue("cln6")]
        AddText,

        /// <summary>
        /// The SplitText.
        /// </summary>
        [StringValue("cln7")]
        SplitText,

        /// <summary>
        /// The ExtractText.
        /// </summary>
        [StringValue("cln8")]
        ExtractText,

        /// <summary>
        /// The RandomGenerator.
        /// </summary>
        [StringValue("rnd1")]
        RandomGenerator,

        /// <summary>
        /// The shuffle.
        /// </summary>
        [StringValue("rnd2")]
        Shuffle,

        /// <summary>
        /// The SelectRandomly.
        /// </summary>
        [StringValue("rnd3")]
        SelectRandomly,

        /// <summary>
        /// The MergeCells.
        /// </summary>
        [StringValue("mcw")]
        MergeCells,

        /// <summary>
        /// The QuickTools.
        /// </summary>
        [StringValue("qt1")]
        QuickTools,

        /// <summary>
        /// The QuickTools math.
        /// </summary>
        [StringValue("qtm")]
        QuickToolsMath = 211,

        /// <summary>
        /// The QuickTools transform.
        /// </summary>
        [StringValue("qtt")]
        QuickToolsTransform = 212,

        /// <summary>
        /// The QuickTools delete blank.
        /// </summary>
        [StringValue("qtd")]
        QuickToolsDeleteBlank = 213,

        /// <summary>
        /// The QuickTools filter.
        /// </summary>
        [StringValue("qtf")]
        QuickToolsFilter = 214,

        /// <summary>
        /// The QuickTools formula to value.
        /// </summary>
        [StringValue("qtv")]
        QuickToolsFormulaToValue = 215,

        /// <summary>
        /// The QuickTools picture.
        /// </summary>
        [StringValue("qtp")]
        QuickToolsPicture = 216,

        /// <summary>
        /// The QuickTools copy to clipboard.
        /// </summary>
        [StringValue("qtc")]
        QuickToolsCopyToClipboard = 217,

        /// <summary>
        /// The QuickTools same selection.
        /// </summary>
        [StringValue("qts")]
        QuickToolsSameSelection = 218,

        /// <summary>
        /// The ColumnsManager.
        /// </summary>
        [StringValue("qt2")]
        ColumnsManager = 22,

        /// <summary>
        /// The RandomSorter.
        /// </summary>
        [StringValue("rns")]
        RandomSorter,

        /// <summary>
        /// The FindReplace.
        /// </summary>
        [StringValue("aefr")]
        FindReplace,

        /// <summary>
        /// The FuzzyDuplicateFinder.
        /// </summary>
        [StringValue("fdd")]
        FuzzyDuplicateFinder,

        /// <summary>
        /// The SplitNames.
        /// </summary>
        [StringValue("spn")]
        SplitNames,

        /// <summary>
        /// The SplitTableWizard.
        /// </summary>
        [StringValue("spt")]
        SplitTableWizard,

        /// <summary>
        /// The FillBlankCells.
        /// </summary>
        [StringValue("fbc")]
        FillBlankCells,

        /// <summary>
        /// The FindBrokenLinks.
        /// </summary>
        [StringValue("fbl")]
        FindBrokenLinks,

        /// <summary>
        /// The SelectSpecialCells.
        /// </summary>
        [StringValue("ssc1")]
        SelectSpecialCells,

        /// <summary>
        /// The SelectSpecialCellsByValue.
        /// </summary>
        [StringValue("ssc2")]
        SelectSpecialCellsByValue,

        /// <summary>
        /// The SelectSpecialCellsByValueColor.
        /// </summary>
        [StringValue("ssc3")]
        SelectSpecialCellsByValueColor,

        /// <summary>
        /// The CommentsManager.
        /// </summary>
        [StringValue("cm")]
        CommentsManager,

        /// <summary>
        /// The WorkbookManager.
        /// </summary>
        [StringValue("wbm")]
        WorkbookManager,

        /// <summary>
        /// The CreateCards.
        /// </summary>
        [StringValue("cc")]
        CreateCards,

        /// <summary>
        /// The UnpivotTable.
        /// </summary>
        [StringValue("upt")]
        UnpivotTable,

        /// <summary>
        /// The CountSumOneColor.
        /// </summary>
        [StringValue("clr1")]
        CountSumOneColor,

        /// <summary>
        /// The CountSumAllColor.
        /// </summary>
        [StringValue("clr2")]
        CountSumAllColor,

        /// <summary>
        /// The transposeRange.
        /// </summary>
        [StringValue("transp")]
        TransposeRange,

        /// <summary>
        /// The FlipRange.
        /// </summary>
        [StringValue("flip")]
        FlipRange,

        /// <summary>
        /// The SwapRanges.
        /// </summary>
        [StringValue("swap")]
        SwapRanges,

        /// <summary>
        /// The Watermark.
        /// </summary>
        [StringValue("wtm")]
        Watermark,

        /// <summary>
        /// The TableContent.
        /// </summary>
        [StringValue("tbl")]
        TableContent,


        /// <summary>
        /// The DateTimeCalculator.
        /// </summary>
        [StringValue("dtcalc")]
        DateTimeCalculator,

        /// <summary>
        /// The VlookupWizard.
        /// </summary>
        [StringValue("vlw")]
        VLookupWizard,

        
        /// <summary>
        /// The CompareWorksheets.
        /// </summary>
        [StringValue("cmp")]
        CompareWorksheets,

        /// <summary>
        /// The InsertImages.
        /// </summary>
        [StringValue("insimg")]
        InsertImages,

        /// <summary>
        /// The DatePicker.
        /// </summary>
        [StringValue("dtp")]
        DatePicker,

        /// <summary>
        /// The CombineWorksheetsAfterCrash.
        /// </summary>
        [StringValue("cww1c")]
        CombineWorksheetsAfterCrash = 49,

        /// <summary>
        /// The LeadingZerro.
        /// </summary>
        [StringValue("ldz")]
        LeadingZerro,
       
         /// <summary>
        /// The FindDuplicateCells.
        /// </summary>
        [StringValue("fdc")]
        FindDuplicateCells,

        /// <summary>
        /// The TextToDateTime Converter.
        /// </summary>
        [StringValue("ttd")]
        TextToDateTime,

        /// <summary>
        /// The SubstringTools.
        /// </summary>
        [StringValue("sst")]
        SubstringTools,

        /// <summary>
        /// The SpilitWorkbook.
        /// </summary>
        [StringValue("spwbk")]
        SplitWorkbook,

        #endregion
    }

    /// <summary>
    /// The edition enum.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public enum Edition
    {
        /// <summary>
        /// The personal edition.
        /// </summary>
        [StringValue("personal")]
        personal,

        /// <summary>
        /// The business edition.
        /// </summary>
        [StringValue("business")]
        business,
    }

    /// <summary>
    /// The increase type enum.
    /// </summary>
    [ComVisible(false)]
    public enum IncreaseType
    {
        /// <summary>
        /// Only the start of a tool run is counted.
        /// </summary>
        OnlyStart,
        /// <summary>
        /// Only a finished run is counted.
        /// </summary>
        OnlyFinish,
        /// <summary>
        /// Both the start and the finish of a run are counted.
        /// </summary>
        StartAndFinish,
        /// <summary>
        /// Only a crash is counted.
        /// </summary>
        OnlyCrash,
    }
}
