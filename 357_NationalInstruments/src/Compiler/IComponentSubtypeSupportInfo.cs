using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Metadata describing which component subtypes are supported.
    /// </summary>
    [MetadataViewImplementation(typeof(ComponentSubtypeSupportMetadataView))]
    public interface IComponentSubtypeSupportInfo
    {
        /// <summary>
        /// Gets the exported component subtypes.
        /// </summary>
        [DefaultValue((string)null)]
        IEnumerable<string> ExportedComponentSubtypes { get; }

        /// <summary>
        /// Gets the top level component subtypes.
        /// </summary>
        [DefaultValue((string)null)]
        IEnumerable<string> TopLevelComponentSubtypes { get; }

        /// <summary>
        /// Gets the component subtypes that are always included.
        /// </summary>
        [DefaultValue((string)null)]
        IEnumerable<string> AlwaysIncludedComponentSubtypes { get; }

        /// <summary>
        /// Gets the supported component subtypes.
        /// </summary>
        [DefaultValue((string)null)]
        IEnumerable<string> SupportedComponentSubtypes { get; }
    }
}
