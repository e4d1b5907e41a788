using System.Collections.Generic;
using NationalInstruments.Core;
namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// This is the IDataTypesetMetadata interface which defines the metadata for the IDataIOProvider.
    /// </summary>
    public interface IDataTypesetMetadata
    {
        /// <summary>
        /// Gets the typeset string.
        /// </summary>
        string Typeset { get; }

        /// <summary>
        /// Gets the weight of the IDataIOProvider.
        /// </summary>
        double Weight { get; }
    }

    /// <summary>
    /// The Metadata specific for the <see cref="IDataIOProvider"/> used for DataIOHelper.
    /// </summary>
    public class DataTypesetMetadataImplementation : MetadataViewBase, IDataTypesetMetadata
    {
        /// <summary>
        /// Constructor that takes the metadata dictionary. The metadata will be extracted
        /// when the IDataIOProvider is imported.
        /// </summary>
        /// <param name="metadataValues">The metadata in dictionary form.</param>
        public DataTypesetMetadataImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Gets the typeset of IDataIOProvider.
        /// </summary>
        public string Typeset { get; private set; }

        /// <summary>
        /// Gets the weight of the IDataIOProvider.
        /// </summary>
        public double Weight { get; private set; }
    }
}
