using System.Windows;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Delegate object for overriding the DataTemplate of properties grouped by Category
    /// </summary>
    public abstract class CategoryEditor
    {
        /// <summary>
        /// Returns whether or not the specified PropertyEntry should be displayed by this categoryEdit.
        /// </summary>
        /// <param name="entry">PropertyEntry whose Category is being overridden by this CategoryEditor</param>
        /// <returns>True if the property should use this template, false otherwise</returns>
        public abstract bool ConsumesProperty(PropertyEntry entry);

        /// <summary>
        /// Data Template used to display the properties
        /// </summary>
        public abstract DataTemplate EditorTemplate { get; }

        /// <summary>
        /// Property category name that this editor reference
        /// </summary>
        public abstract string TargetCategory { get; }
    }
}
