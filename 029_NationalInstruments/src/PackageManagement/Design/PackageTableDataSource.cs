using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement.Resources;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// The data source of a table of software packages: one <see cref="PackageTableRowContent"/> per package, with
    /// the package's display name, maintainer, version and category, and a chosen column that derived tables add.
    /// </summary>
    public class PackageTableDataSource : ContentDataSource
    {
        private const string ColumnNamespace = "http://www.vendor.example/PackageManagement";

        /// <summary>The column of whether the package is chosen (a check box).</summary>
        public static readonly DataColumn ChosenColumn = new DataColumn(XName.Get("Chosen", ColumnNamespace), string.Empty, typeof(bool), false);

        /// <summary>The descriptor of <see cref="ChosenColumn"/>.</summary>
        public static readonly ColumnDescriptor ChosenColumnDescriptor = new ColumnDescriptor(ChosenColumn);

        /// <summary>The column of the package's display name.</summary>
        public static readonly ColumnDescriptor DisplayNameColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("DisplayName", ColumnNamespace), LocalizedStrings.PackagesTable_DisplayNameColumnLabel, typeof(string), true));

        /// <summary>The column of the package's maintainer.</summary>
        public static readonly ColumnDescriptor MaintainerNameColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("MaintainerName", ColumnNamespace), LocalizedStrings.PackagesTable_MaintainerNameColumnLabel, typeof(string), true));

        /// <summary>The column of the package's version.</summary>
        public static readonly ColumnDescriptor PackageVersionColumnDescriptor = new ColumnDescriptor(new PackageVersionColumn());

        /// <summary>The column of the package's category.</summary>
        public static readonly ColumnDescriptor CategoryColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("Category", ColumnNamespace), LocalizedStrings.PackagesTable_CategoryColumnLabel, typeof(string), true));

        /// <summary>
        /// Gets the rows of all packages of the table, filtered out or not.
        /// </summary>
        public IEnumerable<PackageTableRowContent> AllPackageRowContents => UnderlyingRows.OfType<PackageTableRowContent>();

        /// <summary>
        /// Tells whether the column holds text (the name, maintainer and category columns).
        /// </summary>
        public static bool IsStringTypeColumn(IDataColumn column)
        {
            return column == DisplayNameColumnDescriptor.Column
                || column == MaintainerNameColumnDescriptor.Column
                || column == CategoryColumnDescriptor.Column;
        }

        /// <summary>
        /// Adds the package columns: display name, maintainer, version and category.
        /// </summary>
        protected virtual void InitializeColumns()
        {
            AddColumn(DisplayNameColumnDescriptor);
            AddColumn(MaintainerNameColumnDescriptor);
            AddColumn(PackageVersionColumnDescriptor);
            AddColumn(CategoryColumnDescriptor);
        }
    }
}
