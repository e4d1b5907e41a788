/*
 * Row content for one package in the select-packages table. It records whether the package is
 * forced to be chosen. That flag sets the initial value of the Chosen cell and decides whether the
 * cell is editable.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    public class SelectPackagesTableRowContent : PackageTableRowContent
    {
        #region Public Properties

        public static SelectPackagesTableRowContent Create(PackageTableDataSource dataSource, Package associatedPackage, bool forceChosen)
        {
            // ForceChosen is set in the initializer before InitializeRowColumnValues runs, since
            // that call reads it to fill the Chosen cell.
            var rowContent = new SelectPackagesTableRowContent(dataSource, associatedPackage) { ForceChosen = forceChosen };
            rowContent.InitializeRowColumnValues();
            return rowContent;
        }

        /// <summary>Gets whether or not this row always needs to be chosen.</summary>
        public bool ForceChosen { get; private set; }

        #endregion Public Properties

        #region Public Overrides

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column)
        {
            // Only the Chosen column is editable, and only for rows that are not forced, so a
            // forced row stays checked.
            return column == PackageTableDataSource.ChosenColumn && !ForceChosen;
        }

        #endregion Public Overrides

        #region Protected Overrides

        /// <inheritdoc />
        protected override void InitializeRowColumnValues()
        {
            base.InitializeRowColumnValues();
            // The Chosen cell starts as the forced flag: true for forced packages and false for
            // all others.
            SetInitialRowColumnValue(PackageTableDataSource.ChosenColumn, ForceChosen);
        }

        #endregion Protected Overrides

        #region Private

        private SelectPackagesTableRowContent(PackageTableDataSource dataSource, Package associatedPackage)
            : base(dataSource, associatedPackage)
        {
        }

        #endregion Private
    }
}
