// Written new: declared nowhere in the tree; 273's type converters (and its MEF cache, 363) name it as
// NationalInstruments.Controls.ListBoxSelectionMode, and the HTML list box commands (219's HtmlListBoxCommands) name its values.
namespace NationalInstruments.Controls
{
    /// <summary>
    /// How many items of a list box can be selected.
    /// </summary>
    public enum ListBoxSelectionMode
    {
        /// <summary>Exactly one item is selected.</summary>
        SingleSelection,

        /// <summary>At most one item is selected.</summary>
        AllowEmptySelection,

        /// <summary>One or more items are selected.</summary>
        MultipleSelection,

        /// <summary>Any number of items, none included, are selected.</summary>
        AllowEmptyMultipleSelection
    }
}
