using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// A row of a <see cref="PackageTableDataSource"/>: the package and its cell values. The package's own columns are
    /// filled once (<see cref="InitializeRowColumnValues"/>); only editable columns take later values.
    /// </summary>
    public class PackageTableRowContent : RowContent
    {
        private readonly Dictionary<IDataColumn, object> _values = new Dictionary<IDataColumn, object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageTableRowContent"/> class.
        /// </summary>
        /// <param name="dataSource">The table's data source.</param>
        /// <param name="associatedPackage">The package of the row.</param>
        public PackageTableRowContent(PackageTableDataSource dataSource, Package associatedPackage)
        {
            DataSource = dataSource;
            AssociatedPackage = associatedPackage;
        }

        /// <summary>Gets the table's data source.</summary>
        public PackageTableDataSource DataSource { get; }

        /// <summary>Gets the package of the row.</summary>
        public Package AssociatedPackage { get; }

        /// <summary>Gets whether the package is chosen (the value of the chosen column).</summary>
        public bool Chosen => GetValue(PackageTableDataSource.ChosenColumn) is bool chosen && chosen;

        /// <inheritdoc />
        public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

        /// <inheritdoc />
        public override bool IsSet(IDataColumn column) => _values.ContainsKey(column);

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column) => column == PackageTableDataSource.ChosenColumn;

        /// <inheritdoc />
        public override object GetValue(IDataColumn column)
        {
            _values.TryGetValue(column, out object value);
            return value;
        }

        /// <inheritdoc />
        public override bool SetValue(IDataColumn column, object newValue)
        {
            if (!IsEditable(column) || Equals(GetValue(column), newValue))
            {
                return false;
            }
            _values[column] = newValue;
            return true;
        }

        /// <summary>
        /// Fills the package's columns from the package (display name, maintainer, version, category) and leaves the
        /// package unchosen.
        /// </summary>
        protected virtual void InitializeRowColumnValues()
        {
            SetInitialRowColumnValue(PackageTableDataSource.DisplayNameColumnDescriptor.Column, AssociatedPackage.DisplayName);
            SetInitialRowColumnValue(PackageTableDataSource.MaintainerNameColumnDescriptor.Column, AssociatedPackage.MaintainerName);
            SetInitialRowColumnValue(PackageTableDataSource.PackageVersionColumnDescriptor.Column, AssociatedPackage.PackageVersion);
            SetInitialRowColumnValue(PackageTableDataSource.CategoryColumnDescriptor.Column, AssociatedPackage.Category);
            SetInitialRowColumnValue(PackageTableDataSource.ChosenColumn, false);
        }

        /// <summary>
        /// Sets a cell's value whether or not the column is editable (the row's initial values).
        /// </summary>
        protected void SetInitialRowColumnValue(IDataColumn column, object value)
        {
            _values[column] = value;
        }
    }
}
