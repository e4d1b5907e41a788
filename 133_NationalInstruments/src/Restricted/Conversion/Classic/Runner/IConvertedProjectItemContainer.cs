using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a container for converting project items inside a target project.
    /// </summary>
    internal interface IConvertedProjectItemContainer
    {
        /// <summary>
        /// Creates the envoy for a child entry of this container.
        /// </summary>
        /// <param name="target">Target scope for the child envoy.</param>
        /// <param name="childEntry">Conversion entry associated with the child envoy.</param>
        /// <param name="fileType">File type that will be associated with the child envoy.</param>
        /// <returns>
        /// Envoy with the child envoy set.
        /// </returns>
        Envoy CreateChildEnvoy(ITargetScopeService target, ConversionEntry childEntry, IFileType fileType);
    }
}
