// Written new: declared nowhere in the tree; 273's type converters (and its MEF cache, 363) name it as
// NationalInstruments.Controls.TreeSelectionMode. No file names a value of it (the tree control's selection is set through
// its AllowSelection property, and the runtime's IsMultiSelect attached property), so it declares none.
namespace NationalInstruments.Controls
{
    /// <summary>
    /// The selection mode of a <see cref="TreeControl"/>.
    /// </summary>
    public enum TreeSelectionMode
    {
    }
}
