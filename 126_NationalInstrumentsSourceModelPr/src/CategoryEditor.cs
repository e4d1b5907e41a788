using System.Windows;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Represents a sub-grid editor within a category.
    /// </summary>
    public abstract class CategoryEditor
    {
        /// <summary>
        /// Controls which properties the <see cref="CategoryEditor"/> consumes and makes its internal PropertyGrid's items source.
        /// </summary>
        public abstract bool ConsumesProperty(PropertyEntry entry);

        /// <summary>
        /// Template that defines how the <see cref="CategoryEditor"/> should be laid out.
        /// </summary>
        public abstract DataTemplate EditorTemplate { get; }

        /// <summary>
        /// Identifier for which category this <see cref="CategoryEditor"/> applies.
        /// </summary>
        public abstract string TargetCategory { get; }
    }
}
