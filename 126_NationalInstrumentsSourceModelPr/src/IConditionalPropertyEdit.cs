using System.Collections.Generic;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Describes an optional interface which by its implementation states the type can control if the <see cref="PropertyGrid"/> presents edit contexts on-demand.
    /// </summary>
    public interface IConditionalPropertyEdit
    {
        /// <summary>
        /// Called by the <see cref="PropertyEntry.PropertyValueEditor"/> when starting or finishing an edit. It will identify the item properties,
        /// their types, and what their current values are.
        /// </summary>
        bool ShouldPropertyEdit(IEnumerable<IPropertyEdit> selectedItems);
    }
}
