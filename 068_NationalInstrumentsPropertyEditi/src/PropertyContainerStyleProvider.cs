using System.Windows;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Provides target styles for PropertyContainer controls in tables bound to collections.
    /// </summary>
    public class PropertyContainerStyleProvider
    {
        /// <summary>
        /// Gets or sets the style applied to PropertyContainers in this table.
        /// </summary>
        public Style PropertyContainerStyle { get; set; }
    }
}
