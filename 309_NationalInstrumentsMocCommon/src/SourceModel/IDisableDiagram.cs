namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Describes whether the diagram is active or not
    /// </summary>
    public interface IDisableDiagram
    {
        /// <summary>
        /// True if the diagram is enabled or active; false otherwise
        /// </summary>
        bool IsEnabled { get; }
    }
}
