namespace NationalInstruments.Internal.MAX.Hosting
{
    /// <summary>
    /// Describes the metadata of an exported dialog factory.
    /// </summary>
    public interface IDialogFactoryInfo
    {
        /// <summary>
        /// Gets the identifier for the dialog being exported.
        /// </summary>
        string DialogID { get; }
    }
}
