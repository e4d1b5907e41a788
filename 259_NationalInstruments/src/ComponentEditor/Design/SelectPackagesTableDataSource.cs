/*
 * Builds the table data source for the package selection dialog. Create adds the chosen column
 * ahead of the base columns, then adds one row per distinct package. A row is flagged as forced
 * chosen when its package equals any entry in the forced list. The constructor is private, so
 * Create is the only way to get an instance, and columns are always set up before rows are added.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;
using System.Collections.Generic;
using System.Linq;


namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// DataSource class for SelectPackages Table
    /// </summary>
    public class SelectPackagesTableDataSource : PackageTableDataSource
    {
        /// <summary>
        /// Create method for the SelectPackages Table Data Source
        /// </summary>
        /// <param name="allAvailablePackages">All Packages</param>
        /// <param name="forceChosenPackages">Packages to force chosen</param>
        /// <returns>The Data Source</returns>
        public static SelectPackagesTableDataSource Create(IEnumerable<Package> allAvailablePackages, IEnumerable<Package> forceChosenPackages)
        {
            var dataSource = new SelectPackagesTableDataSource();
            dataSource.InitializeColumns();
            // Both sequences are materialized to lists once, since the forced list is scanned
            // again for every package.
            dataSource.PopulatePackagesTable(allAvailablePackages.ToList(), forceChosenPackages.ToList());
            return dataSource;
        }

        /// <inheritdoc />
        SelectPackagesTableDataSource()
        {
        }

        /// <inheritdoc />
        protected override void InitializeColumns()
        {
            AddColumn(ChosenColumnDescriptor);
            base.InitializeColumns();
        }

        void PopulatePackagesTable(IReadOnlyList<Package> allAvailablePackages, IReadOnlyList<Package> forceChosenPackages)
        {
            foreach (var package in allAvailablePackages.Distinct())
            {
                // Each package is compared with Equals against the whole forced list. For example,
                // 100 distinct packages and 5 forced ones take up to 500 comparisons.
                var forceChoosePackage = forceChosenPackages.Any(packageToForceChoose => package.Equals(packageToForceChoose));
                var tableRowContent = SelectPackagesTableRowContent.Create(this, package, forceChoosePackage);
                Add(tableRowContent);
            }
        }
    }
}
