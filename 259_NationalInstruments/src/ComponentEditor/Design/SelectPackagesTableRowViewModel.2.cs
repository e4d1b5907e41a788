using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System.Globalization;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>The row view model that represents each item in the select packages table</summary>
    public class SelectPackagesTableRowViewModel : PackageTableRowViewModel
    {
        #region Public Properties

        /// <summary>Retrieves the row content associated with this row</summary>
        public SelectPackagesTableRowContent RowContent
        {
            get { return (SelectPackagesTableRowContent)base.RowContent; }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>Initializes a new instance of the <see cref="SelectPackagesTableRowViewModel"/> class.</summary>
        /// <param name="content">The data shown in this row.</param>
        /// <param name="dataSource">The row data source.</param>
        /// <param name="tableViewModel">The table view model associated with this row view model.</param>
        public SelectPackagesTableRowViewModel(SelectPackagesTableRowContent content, PackageTableDataSource dataSource, PackageTableViewModel tableViewModel)
            : base(content, dataSource, tableViewModel)
        {
        }

        #endregion Constructor

        #region Public Methods

        public override object GetToolTip(IDataColumn column)
        {
            // The tooltip explains a locked add checkbox; in this dialog that happens only for
            // forced packages.
            if (IsAddPackageCheckBoxDisabled(column))
            {
                return string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.Tooltip_CannotAddPackageAlreadyInDistribution,
                    RowContent.AssociatedPackage.DisplayName
                );
            }

            return base.GetToolTip(column);
        }

        #endregion Public Methods

        #region Private Methods

        private bool IsAddPackageCheckBoxDisabled(IDataColumn column)
        {
            var addPackageCheckBoxColumn = PackageTableDataSource.ChosenColumn;
            // IsEditable is asked for the chosen column, not the column under the pointer, so any
            // other column falls through to the base tooltip.
            return column == addPackageCheckBoxColumn && !IsEditable(addPackageCheckBoxColumn);
        }

        #endregion Private Methods
    }
}
