using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class SelectPackagesTableBehavior : PackageTableDataViewerBehavior
    {
        public override double FocusVisualOpacity => 0;

        /// <summary>
        /// Creates cell adorner row handles for this behavior.
        /// </summary>
        /// <param name="sct">The view of the scalable configuration table.</param>
        /// <param name="adornedElement">The row that requests row handle.</param>
        /// <returns>Collection of cell adorners to add to the row this behavior is attached to.</returns>
        public override IEnumerable<CellAdorner> CreateCellAdorners(IScalableConfigurationTable sct, UIElement adornedElement)
        {
            return Enumerable.Empty<CellAdorner>();
        }

        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);

            // Only the chosen column is relabeled; other columns keep the base headers.
            if (columnDescriptor.Column == PackageTableDataSource.ChosenColumn)
            {
                column.Header = LocalizedStrings.SelectPackagesDialog_AddColumnLabel;
            }
        }

        protected override PlatformBrush GetTextForegroundBrush(PackageTableRowViewModel rowViewModel)
        {
            // Force-chosen rows are drawn in gray to show they cannot be deselected. The cast
            // assumes every row is a SelectPackagesTableRowViewModel.
            return ((SelectPackagesTableRowViewModel)rowViewModel).RowContent.ForceChosen
                ? PlatformBrushes.NIGrayNeutral68
                : base.GetTextForegroundBrush(rowViewModel);
        }
    }
}
