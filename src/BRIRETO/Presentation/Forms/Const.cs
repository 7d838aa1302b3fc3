namespace BRIRETO.Presentation.Forms
{
    /// <summary>
    /// Keys of the summary's column widths in the user settings' ColumnSizes.
    /// </summary>
    public static class Const
    {
        public const string COLUMN_CATEGORY = "SummaryResults.colCategory";
        public const string COLUMN_NUMBER_TRANS = "SummaryResults.colNumberOfTransactions";
        public const string COLUMN_TOTAL = "SummaryResults.colTotal";
    }
}
