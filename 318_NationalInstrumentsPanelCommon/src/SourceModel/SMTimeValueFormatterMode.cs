namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Mode for SMTimeValueFormatter
    /// </summary>
    public enum SMTimeValueFormatterMode
    {
        /// <summary>
        /// This mode is used by Absolute time controls
        /// </summary>
        Regular,

        /// <summary>
        /// One of the tags used by relative time controls
        /// </summary>
        Absolute,

        /// <summary>
        /// One of the tags used by relative time controls
        /// </summary>
        Relative
    }
}
