namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Describes the metadata of an add-on file locator.
    /// </summary>
    public interface IAddonFileLocatorMetadata
    {
        /// <summary>
        /// Gets the name of the add-on file.
        /// </summary>
        string AddonFileName { get; }

        /// <summary>
        /// Gets the URI path of the add-on.
        /// </summary>
        string AddonUriPath { get; }
    }
}
