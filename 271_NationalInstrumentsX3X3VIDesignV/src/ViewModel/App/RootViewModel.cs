using System.ComponentModel.Composition;
using NationalInstruments.X3.Base;

namespace NationalInstruments.X3.X3VI.Design.ViewModel.App
{
    // Written new (declared in no part): the X3 editor's root view model, with only the member the overlay help reads
    // (the root composition host, through 088's wrapper). Its tabs, lobby and palette are not in the tree.

    /// <summary>
    /// The view model of the X3 editor's root view.
    /// </summary>
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class RootViewModel
    {
        /// <summary>
        /// Gets or sets the holder of the editor's root composition host.
        /// </summary>
        [Import]
        public RootCompositionHostWrapper HostWrapper { get; set; }
    }
}
