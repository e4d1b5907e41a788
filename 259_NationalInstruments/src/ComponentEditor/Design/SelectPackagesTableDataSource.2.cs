/*
 * Table data source for the select-packages dialog, built only through Create. Create first sets
 * up the columns, with the Chosen column added ahead of the base columns. It then adds one row per
 * distinct available package, marking a row as forced when that package equals any entry of the
 * forced list.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.PackageManagement;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ComponentEditor.Design
{
    public class SelectPackagesTableDataSource : PackageTableDataSource
    {
        public static SelectPackagesTableDataSource Create(IEnumerable<Package> allAvailablePackages, IEnumerable<Package> forceChosenPackages)
        {
            var sctDataSource = new SelectPackagesTableDataSource();
            // Columns must exist before rows are added, which the private constructor enforces by
            // leaving Create as the only way in.
            sctDataSource.InitializeColumns();
            sctDataSource.PopulatePackagesTable(allAvailablePackages.ToList(), forceChosenPackages.ToList());
            return sctDataSource;
        }

        private SelectPackagesTableDataSource()
        {
        }

        #region Overrides

        /// <inheritdoc />
        protected override void InitializeColumns()
        {
            AddColumn(ChosenColumnDescriptor);
            base.InitializeColumns();
        }

        #endregion Overrides

        #region Private Helpers

        private void PopulatePackagesTable(IReadOnlyList<Package> allAvailablePackages, IReadOnlyList<Package> forceChosenPackages)
        {
            // Duplicates by package equality become one row; a forced package that is not in the
            // available list gets no row.
            foreach (var package in allAvailablePackages.Distinct())
            {
                var isForceChosen = forceChosenPackages.Any(packageToForceChoose => package.Equals(packageToForceChoose));
                var rowContent = SelectPackagesTableRowContent.Create(this, package, isForceChosen);
                Add(rowContent);
            }
        }

        #endregion Private Helpers
    }
}
