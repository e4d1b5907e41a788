namespace NationalInstruments.Conversion.Launcher.View
{
    /// <summary>
    /// Represents a LabVIEW Conversion command contribution which manages state around its inclusion
    /// in a larger collection of commands.
    /// </summary>
    public interface IDisplayConversionCommandContent
    {
        /// <summary>
        /// True if the command should be displayed.
        /// </summary>
        bool IsEnabled { get; }
    }
}
