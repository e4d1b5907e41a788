/*
 * Builds the rows behind the package selection table: a chosen column placed ahead of the base
 * columns, then one row for each distinct available package, each flagged if it was forced as
 * chosen. Create is the only way to get an instance, and it sets up the columns before filling the
 * rows.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class SelectPackagesTableDataSource : PackageTableDataSource
    {
        public static SelectPackagesTableDataSource Create(
            IEnumerable<Package> allAvailablePackages,
            IEnumerable<Package> forceChosenPackages)
        {
            var tableDataSource = new SelectPackagesTableDataSource();
            tableDataSource.InitializeColumns();
            tableDataSource.PopulatePackagesTable(allAvailablePackages.ToList(), forceChosenPackages.ToList());
            return tableDataSource;
        }

        private SelectPackagesTableDataSource()
        {
            // private empty constructor
        }

        protected override void InitializeColumns()
        {
            // Added before the base columns so that the chosen column comes first.
            AddColumn(ChosenColumnDescriptor);
            base.InitializeColumns();
        }

        private void PopulatePackagesTable(IReadOnlyList<Package> allAvailablePackages, IReadOnlyList<Package> forceChosenPackages)
        {
            // Distinct relies on the equality of Package, so duplicate packages give only one row.
            foreach (var package in allAvailablePackages.Distinct())
            {
                // A package is force-chosen if it equals any entry in the forced list. Forced
                // packages that are not in the available list get no row at all.
                var forceChosenPackage = forceChosenPackages.Any(packageToForceChoose => package.Equals(packageToForceChoose));
                var tableRowContent = SelectPackagesTableRowContent.Create(this, package, forceChosenPackage);
                Add(tableRowContent);
            }
        }
    }
}
