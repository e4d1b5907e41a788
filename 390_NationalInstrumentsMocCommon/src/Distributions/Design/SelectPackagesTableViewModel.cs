using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class SelectPackagesTableViewModel : PackageTableViewModel
    {
        /// <summary>
        /// A user has made an explicit choice for a package if they have actually chosen it
        /// and the package isn't automatically chosen because it is a dependency of another chosen
        /// package.
        /// </summary>
        public override bool HasAnyUserChosenPackages
        {
            // Any stops at the first user-chosen row rather than walking every row.
            get { return GetUserChosenPackages().Any(); }
        }

        public SelectPackagesTableViewModel(SelectPackagesTableDataSource dataSource)
            :base(dataSource, GenerateSelectPackagesTableRowViewModels)
        {
        }

        private static SelectPackagesTableRowViewModel GenerateSelectPackagesTableRowViewModels(PackageTableViewModel tableViewModel, PackageTableRowContent rowContent)
        {
            // The cast throws if the base passes row content that is not
            // SelectPackagesTableRowContent.
            return new SelectPackagesTableRowViewModel((SelectPackagesTableRowContent)rowContent, tableViewModel.DataSource, tableViewModel);
        }

        /// <summary>
        /// Gets the set of packages chosen by the user.
        /// </summary>
        /// <returns>IEnumerable{Package} the set of packages chosen by the user</returns>
        public IEnumerable<Package> GetUserChosenPackages()
        {
            // Rows of any other content type are skipped by OfType. A row counts only when Chosen
            // is set and ForceChosen is not, so a package that is both chosen and forced drops
            // out. The query is lazy and re-reads the data source on each enumeration.
            return DataSource.AllPackageRowContents.OfType<SelectPackagesTableRowContent>().Where(row => row.Chosen && !row.ForceChosen).Select(row => row.AssociatedPackage);
        }
    }
}
