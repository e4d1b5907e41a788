/*
 * Builds the rows of a package selection table. Create makes a row, records whether its package
 * must be chosen, and then fills the row's column values. The package's category text is replaced
 * by a display string from a map that is built once and shared by every row. A row whose package
 * must be chosen starts checked, and its check box cannot be changed.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class SelectPackagesTableRowContent : PackageTableRowContent
    {
        public static SelectPackagesTableRowContent Create(PackageTableDataSource dataSource, Package associatedPackage,
                                                           bool forceChosen)
        {
            SelectPackagesTableRowContent rowContent = new SelectPackagesTableRowContent(dataSource, associatedPackage)
            {
                ForceChosen = forceChosen
            };
            // This must run after the initializer, because filling the values reads ForceChosen to
            // set the chosen cell.
            rowContent.InitializeRowColumnValues();
            return rowContent;
        }

        private SelectPackagesTableRowContent(PackageTableDataSource dataSource, Package associatedPackage)
            : base(dataSource, associatedPackage)
        {
        }

        public bool ForceChosen { get; private set; }

        static readonly Lazy<Dictionary<string, string>> _localizedCategoryStrings =
            new Lazy<Dictionary<string, string>>(BuildLocalizedCategoryStringsDictionary);

        private static Dictionary<string, string> BuildLocalizedCategoryStringsDictionary()
        {
            Array categories = typeof(DistributionCategory).GetEnumValues();
            var categoryStrings = new Dictionary<string, string>(categories.Length);
            foreach (DistributionCategory category in categories)
            {
                // Keys are the category's control-file strings. If two enum values give the same
                // string, the later one overwrites the earlier.
                categoryStrings[category.GetControlFileString()] = category.GetDisplayString();
            }
            return categoryStrings;
        }

        public override bool IsEditable(IDataColumn column)
        {
            // The chosen column is the only editable cell, and it is locked when the row is
            // forced.
            return(column == PackageTableDataSource.ChosenColumn && !ForceChosen);
        }

        protected override void InitializeRowColumnValues()
        {
            base.InitializeRowColumnValues();
            base.SetInitialRowColumnValue(PackageTableDataSource.CategoryColumnDescriptor.Column,
                                          LocalizePackageCategory(this.AssociatedPackage.Category));
            base.SetInitialRowColumnValue(PackageTableDataSource.ChosenColumn, ForceChosen);
        }

        private string LocalizePackageCategory(string category)
        {
            string localizedString;
            // The null check matters because Dictionary.TryGetValue throws on a null key. A null,
            // empty or unknown category is shown as it stands.
            if (!String.IsNullOrEmpty(category) && _localizedCategoryStrings.Value.TryGetValue(category, out localizedString))
            {
                return localizedString;
            }
            return category;
        }
    }
}
