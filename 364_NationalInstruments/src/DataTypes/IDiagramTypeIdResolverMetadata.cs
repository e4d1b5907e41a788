using System.Collections.Generic;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Metadata for an IDiagramTypeResolver implementation
    /// </summary>
    public interface IDiagramTypeIdResolverMetadata
    {
        /// <summary>
        /// Indicates the type identifier that the IDiagramTypeResolver produces
        /// </summary>
        IEnumerable<string> TypeIdentifier { get; }
    }
}
