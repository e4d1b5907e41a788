using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This is a SCT view model class that represents the data source table.
    /// </summary>
    public class SelectPackagesTableViewModel : PackageTableViewModel
    {
        #region Public Properties

        /// <summary>
        /// The list is rebuilt on every read; it is not cached.
        /// </summary>
        public override bool HasAnyUserChosenPackages => GetUserChosenPackages().Any();

        #endregion Public Properties

        #region Public Constructors

        ///<summary>Initializes a new instance of the <see cref="SelectPackagesTableViewModel"/> class.</summary>
        ///<param name="dataSource">The row data source.</param>
        public SelectPackagesTableViewModel(SelectPackagesTableDataSource dataSource)
            : base(dataSource, GenerateSelectPackagesTableRowViewModels)
        {
        }

        /// <summary>
        /// Generate row viewmodels on demand for the table.
        /// </summary>
        private static SelectPackagesTableRowViewModel GenerateSelectPackagesTableRowViewModels(PackageTableViewModel tableViewModel, PackageTableRowContent rowContent)
        {
            // The cast assumes the data source holds only SelectPackagesTableRowContent rows, as
            // the factory creates.
            return new SelectPackagesTableRowViewModel((SelectPackagesTableRowContent)rowContent, tableViewModel.DataSource, tableViewModel);
        }

        public IEnumerable<Package> GetUserChosenPackages()
        {
            // Forced packages are left out even though they are always chosen.
            return DataSource.AllPackageRowContents.OfType<SelectPackagesTableRowContent>()
                .Where(row => row.Chosen && !row.ForceChosen)
                .Select(row => row.AssociatedPackage);
        }
        #endregion Public Constructors
    }
}
