using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// ViewModel class for SelectPackage's SCT
    /// </summary>
    public class SelectPackagesTableViewModel : PackageTableViewModel
    {
        /// <inheritdoc />
        public override bool HasAnyUserChosenPackages => GetUserChosenPackages().Any();

        /// <summary>
        /// Constructor for SelectPackage's SCT
        /// </summary>
        /// <param name="dataSource">Data Source to use</param>
        public SelectPackagesTableViewModel(SelectPackagesTableDataSource dataSource) : base(dataSource, GenerateSelectPackagesTableRowViewModels)
        {
        }

        /// <summary>
        /// The cast assumes every row content is a SelectPackagesTableRowContent, which holds for
        /// rows added by SelectPackagesTableDataSource.
        /// </summary>
        static SelectPackagesTableRowViewModel GenerateSelectPackagesTableRowViewModels(PackageTableViewModel tableViewModel,
            PackageTableRowContent rowContent)
        {
            return new SelectPackagesTableRowViewModel((SelectPackagesTableRowContent)rowContent, tableViewModel.DataSource, tableViewModel);
        }

        /// <summary>
        /// Gets all user chosen packages in the distribution
        /// </summary>
        public IEnumerable<Package> GetUserChosenPackages()
        {
            // Force-chosen rows are excluded, so only the user's own picks are returned. The query
            // is deferred: it reads Chosen when enumerated, not when this method is called.
            return DataSource.AllPackageRowContents.OfType<SelectPackagesTableRowContent>()
                .Where(row => row.Chosen && !row.ForceChosen).Select(row => row.AssociatedPackage);
        }
    }
}
