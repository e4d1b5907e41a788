using System.Windows.Controls;

namespace NationalInstruments.X3.X3VI.Design.View.Palette
{
    // Written new (declared in no part): the overlay help catalog looks for it in the editor's root view to point its
    // blocks callout at it. The editor's palette itself is not in the tree, so nothing places one yet and the callout
    // finds none; it holds nothing its callers don't name.

    /// <summary>
    /// The X3 editor's palette control: the blocks of the palette's selected category.
    /// </summary>
    public class X3SelectedItemControl : ItemsControl
    {
    }
}
