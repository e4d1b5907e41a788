using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// View model of the package reference management control.
    /// </summary>
    internal class PackageReferenceManagementControlViewModel : ViewModelBase, IViewModel
    {
        private PackageReferencesSourceTableViewModel _sourceTableViewModel;

        /// <summary>
        /// Initializes a new PackageReferenceManagementControlViewModel.
        /// </summary>
        /// <param name="sourceTableViewModel">The view model of the source table.</param>
        public PackageReferenceManagementControlViewModel(PackageReferencesSourceTableViewModel sourceTableViewModel)
        {
            // A null table view model is rejected here because filtering calls into it with no
            // further check.
            Verifier.VerifyArgumentIsNotNull(sourceTableViewModel, "sourceTableViewModel");
            _sourceTableViewModel = sourceTableViewModel;
        }

        /// <summary>
        /// Gets the parent view model: none, the control is one of the project document's root views.
        /// </summary>
        public IViewModel ParentViewModel => null;

        /// <summary>
        /// Filters the source table by the given option.
        /// </summary>
        /// <param name="option">The display option.</param>
        public void FilterSourceTable(PackageReferencesDisplayOption option)
        {
            _sourceTableViewModel.FilterSourceTable(option);
        }
    }
}
