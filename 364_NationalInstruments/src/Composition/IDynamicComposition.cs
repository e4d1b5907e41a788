using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Makes exports from files found at run time (see <see cref="DynamicComposition"/>).
    /// </summary>
    public interface IDynamicComposition
    {
        /// <summary>
        /// Returns the exports that the file yields.
        /// </summary>
        IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost);

        /// <summary>
        /// Creates the object of an export that <see cref="UpdateMetadata"/> made.
        /// </summary>
        object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host);

        /// <summary>
        /// Changes the metadata of a component found in a file that this composition owns.
        /// </summary>
        void UpdateComponentMetadata(string ownerFilePath, IDictionary<string, object> metadata);
    }
}
