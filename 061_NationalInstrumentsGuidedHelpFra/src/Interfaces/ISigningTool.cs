using System.Collections.ObjectModel;

namespace NationalInstruments.GuidedHelpFramework.Model.Interfaces
{
    /// <summary>
    /// Provides Signing Tool information.
    /// </summary>
    public interface ISigningTool
    {
        /// <summary>
        /// Gets the collection of asset paths.
        /// </summary>
        ReadOnlyCollection<string> AssetPaths { get; }
    }
}
