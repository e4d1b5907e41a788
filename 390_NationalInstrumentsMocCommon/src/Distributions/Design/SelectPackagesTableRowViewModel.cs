using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class SelectPackagesTableRowViewModel : PackageTableRowViewModel
    {
        public SelectPackagesTableRowViewModel(SelectPackagesTableRowContent content, PackageTableDataSource dataSource, PackageTableViewModel tableViewModel)
            : base(content, dataSource, tableViewModel) { }

        /// <summary>
        /// The cast matches the content type that the constructor requires.
        /// </summary>
        public new SelectPackagesTableRowContent RowContent => (SelectPackagesTableRowContent)base.RowContent;
  
        /// <summary>
        /// Gets the tooltip for the given column to display when the mouse hovers over the cell.
        /// </summary>
        /// <param name="column">The column for which to return a tooltip.</param>
        /// <returns>Tooltip data as defined on a control property that supports it.</returns>
        public override object GetToolTip(IDataColumn column)
        {
            // Only the locked chosen cell gets the "already in distribution" text. Every other
            // cell falls back to the base tooltip.
            if (IsAddPackageCheckBoxDisabled(column))
            {
                return string.Format(
                 System.Globalization.CultureInfo.CurrentCulture,
                 LocalizedStrings.Tooltip_CannotAddPackageAlreadyInDistribution,
                  RowContent.AssociatedPackage.DisplayName
                  );
            }
            return base.GetToolTip(column);
        }

        /// <summary>
        /// Determines whether the given column is the chosen column and its check box cannot be edited.
        /// </summary>
        /// <param name="column">The column to check.</param>
        /// <returns>True if the column is the chosen column and is not editable, else false.</returns>
        private bool IsAddPackageCheckBoxDisabled(IDataColumn column)
        {
            DataColumn dataColumn = PackageTableDataSource.ChosenColumn;
            // Any reason IsEditable reports false for the chosen column leads to this tooltip, not
            // only ForceChosen.
            return column == dataColumn && !IsEditable(dataColumn);
        }
    }
}
