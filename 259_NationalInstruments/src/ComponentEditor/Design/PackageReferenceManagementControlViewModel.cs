using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The view model for package reference management control.
    /// </summary>
    internal class PackageReferenceManagementControlViewModel : ViewModelBase
    {
        /// <summary>
        /// This is the table view model the control was built with; filtering is forwarded to it.
        /// </summary>
        private PackageReferencesSourceTableViewModel _sourceTableViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceManagementControlViewModel"/> class.
        /// </summary>
        /// <param name="sourceTableViewModel">The source table view model.</param>
        public PackageReferenceManagementControlViewModel(PackageReferencesSourceTableViewModel sourceTableViewModel)
        {
            // A null table view model fails here, before the filter forwarding that depends on it.
            Verifier.VerifyArgumentIsNotNull(sourceTableViewModel, nameof(sourceTableViewModel));
            this._sourceTableViewModel = sourceTableViewModel;
        }

        /// <summary>
        /// Filters the source table
        /// </summary>
        /// <param name="option">Specifies the option filter to use.</param>
        public void FilterSourceTable(PackageReferencesDisplayOption option)
        {
            // Filtering is left entirely to the table view model.
            this._sourceTableViewModel.FilterSourceTable(option);
        }
    }
}
