using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Use this class to specify a Brush StyleInfo entry, so that it can be
    /// displayed in the ribbon
    /// </summary>
    public class StyleInfoBrushEntry
    {
        /// <summary>
        /// Gets or sets a value indicating a PropertyIdentifier that will identify
        /// the property to manipulate
        /// </summary>
        public PropertyIdentifier Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating a readable name for the property
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleInfoBrushEntry"/> class.
        /// </summary>
        /// <param name="id">Identifies the property to manipulate</param>
        /// <param name="name">Name for the ribbon</param>
        public StyleInfoBrushEntry(PropertyIdentifier id, string name)
        {
            // Neither argument is validated. A null id or name is stored as given.
            Name = name;
            Id = id;
        }
    }
}
