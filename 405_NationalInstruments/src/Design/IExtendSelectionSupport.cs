namespace NationalInstruments.Design
{
    // Written new (declared in no part): 341's system document view models and 390's distribution items let a Ctrl+click
    // add them to the selection, as a Shift+click does (SelectionToolViewModel.ShouldExtendSelection).

    /// <summary>
    /// A view model that says whether a click with the Ctrl key down adds it to the selection.
    /// </summary>
    public interface IExtendSelectionSupport
    {
        /// <summary>Gets whether a click with the Ctrl key down adds the view model to the selection.</summary>
        bool ControlKeyExtendsSelection { get; }
    }
}
