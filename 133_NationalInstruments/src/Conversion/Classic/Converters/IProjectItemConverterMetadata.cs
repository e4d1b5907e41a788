using System.ComponentModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Metadata of an exported <see cref="IProjectItemConverter"/>.
    /// </summary>
    public interface IProjectItemConverterMetadata
    {
        /// <summary>
        /// Gets the type of project item the converter handles.
        /// </summary>
        [DefaultValue((string)null)]
        string ItemType { get; }
    }
}
