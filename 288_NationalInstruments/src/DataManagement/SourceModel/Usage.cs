namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The unique identifiers under which the data management logs its usage summaries (written new from
    /// DataItemUsageDataLogging, which names them; each is its counter's name).
    /// </summary>
    internal static class Usage
    {
        public const string NG_MAX_DATAITEMS = nameof(NG_MAX_DATAITEMS);
        public const string NG_MAX_DATAGROUPS = nameof(NG_MAX_DATAGROUPS);
        public const string NG_MAX_VISIBLE_PLOTS_DATAVIEWER = nameof(NG_MAX_VISIBLE_PLOTS_DATAVIEWER);
        public const string NG_MAX_PLOTS_DATAVIEWER = nameof(NG_MAX_PLOTS_DATAVIEWER);
    }
}
