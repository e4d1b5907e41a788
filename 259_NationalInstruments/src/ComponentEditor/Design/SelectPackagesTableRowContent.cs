using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// RowContent model class for the Select Packages Table
    /// </summary>
    public class SelectPackagesTableRowContent : PackageTableRowContent
    {
        /// <summary>
        /// Create method for Select Packages Table RowContent
        /// </summary>
        /// <param name="dataSource">Select Packages Data Source</param>
        /// <param name="associatedPackage">Associated Package</param>
        /// <param name="forceChosen">Force this Package to always be chosen</param>
        /// <returns>The RowContent</returns>
        public static SelectPackagesTableRowContent Create(PackageTableDataSource dataSource, Package associatedPackage, bool forceChosen)
        {
            // ForceChosen must be set before InitializeRowColumnValues, which reads it. Otherwise
            // every row would start with Chosen false.
            var tableRowContent = new SelectPackagesTableRowContent(dataSource, associatedPackage) { ForceChosen = forceChosen };
            tableRowContent.InitializeRowColumnValues();
            return tableRowContent;
        }

        SelectPackagesTableRowContent(PackageTableDataSource dataSource, Package associatedPackage)
            : base(dataSource, associatedPackage)
        {
        }

        /// <summary>
        /// Package is always marked chosen
        /// </summary>
        public bool ForceChosen { get; private set; }

        /// <inheritdoc />
        public override bool IsEditable(IDataColumn column)
        {
            // Only the Chosen cell can be edited, and never on a force-chosen row, so those rows
            // stay checked.
            return column == PackageTableDataSource.ChosenColumn
                && !ForceChosen;
        }

        /// <inheritdoc />
        protected override void InitializeRowColumnValues()
        {
            base.InitializeRowColumnValues();
            // Chosen starts true exactly for force-chosen rows; every other row starts unchosen.
            SetInitialRowColumnValue(PackageTableDataSource.ChosenColumn, ForceChosen);
        }
    }
}
