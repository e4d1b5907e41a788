using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Compile metadata provider interface
    /// </summary>
    public interface ICompileMetadataProvider
    {
        /// <summary>
        /// Gets the metadata.
        /// </summary>
        /// <value>
        /// The metadata.
        /// </value>
        IEnumerable<KeyValuePair<string, object>> Metadata { get; }
    }
}
