/*
 * Supplies row view models for the package selection table. On the chosen column, when the row's
 * checkbox is not editable, the tooltip names the package and explains why it can't be added.
 * Other columns fall back to the base tooltip.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Design;
using System.Globalization;
using static NationalInstruments.ComponentEditor.Resources.LocalizedStrings;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// RowViewModel for the Select Packages Table
    /// </summary>
    public class SelectPackagesTableRowViewModel : PackageTableRowViewModel
    {
        /// <inheritdoc />
        public SelectPackagesTableRowViewModel(SelectPackagesTableRowContent content, PackageTableDataSource dataSource,
            PackageTableViewModel tableViewModel) : base(content, dataSource, tableViewModel)
        {
        }

        /// <summary>
        /// The row content
        /// </summary>
        public new SelectPackagesTableRowContent RowContent
        {
            // Hides the base property with a typed one; the cast relies on the constructor
            // accepting only SelectPackagesTableRowContent.
            get { return (SelectPackagesTableRowContent)base.RowContent; }
        }

        /// <inheritdoc />
        public override object GetToolTip(IDataColumn column)
        {
            if (IsAddPackageCheckBoxDisabled(column))
            {
                return string.Format(CultureInfo.CurrentCulture, Tooltip_CannotAddPackageAlreadyInDistribution, RowContent.AssociatedPackage.DisplayName);
            }

            return base.GetToolTip(column);
        }

        bool IsAddPackageCheckBoxDisabled(IDataColumn column)
        {
            var chosenColumn = PackageTableDataSource.ChosenColumn;
            // True only for the chosen column when it is not editable; every other column gives
            // false.
            return column == chosenColumn && !IsEditable(chosenColumn);
        }
    }
}
