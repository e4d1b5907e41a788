namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Includes GraphBaseModel to have the the PreferIndexData property.
    /// </summary>
    /// <remarks>
    /// This interface is marked as internal for now. Need to publicize
    /// when HDCR charting requirements are defined to add the PreferIndexData property.
    /// </remarks>
    internal interface IGraphModelWithPreferIndexData
    {
        /// <summary>
        /// Indicates whether the graph prefers to use index if possible when
        /// converting plot data to axis data.
        /// </summary>
        bool PreferIndexData
        {
            // Implementers must allow writing this as well as reading it. It asks for index data
            // only where possible when plot data becomes axis data.
            get;
            set;
        }
    }
}
