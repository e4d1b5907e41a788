/*
 * Supplies per-row text styling for a column as property descriptors: font size, weight,
 * foreground, icon mask brush, a white-foreground flag and the row icon. The base class names each
 * descriptor after its getter method, so renaming a getter renames the property that bindings see.
 * Styling depends on the row's RowStyleType, the selection state and whether the column is a
 * frozen column styled as a row header.
 */
namespace NationalInstruments.Controls.Tables.View
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media;
    using Core;
    using Model;
    using ViewModel;

    public class CellTextColumnPropertyProvider : ColumnPropertyProviderBase
    {
        public CellTextColumnPropertyProvider(SctDataViewerBehavior behavior)
            : base(behavior)
        {
        }

        /// <summary>
        /// Each descriptor binds its getter to the column descriptor that
        /// GetColumnPropertyDescriptors stored, at the moment the sequence is enumerated.
        /// </summary>
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            yield return CreatePropertyDescriptor<double>(CellTextFontSize);
            yield return CreatePropertyDescriptor<FontWeight>(CellTextFontWeight);
            yield return CreatePropertyDescriptor<Brush>(CellTextForeground);
            yield return CreatePropertyDescriptor<Brush>(RowIconMaskBrush);
            yield return CreatePropertyDescriptor<bool>(IsWhiteForeground);
            yield return CreatePropertyDescriptor<ImageSource?>(RowIcon);
        }

        internal double CellTextFontSize(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            // Frozen columns styled as row headers use the header font size; every other cell uses
            // a fixed 12.
            if (this.IsFrozenColumn(columnDescriptor) && this.StyleFrozenColumnsLikeRowHeaders)
            {
                return LocalizedResources.AllCapsHeaderFontSize;
            }

            return 12.0;
        }

        internal FontWeight CellTextFontWeight(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            var rowType = GetRowStyleType(row);
            // Rows of type Root and RootSelected are bold, and so are frozen row-header columns.
            if (rowType == RowStyleType.Root || rowType == RowStyleType.RootSelected)
            {
                return FontWeights.Bold;
            }

            if (this.IsFrozenColumn(columnDescriptor) && this.StyleFrozenColumnsLikeRowHeaders)
            {
                return FontWeights.Bold;
            }

            return FontWeights.Normal;
        }

        internal Brush CellTextForeground(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            // Cells get white text when IsWhiteForeground holds, and black text otherwise.
            return IsWhiteForeground(row, columnDescriptor) ? PlatformBrushes.NITrueWhiteBrush : PlatformBrushes.NIBlackBrush;
        }

        internal Brush RowIconMaskBrush(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            // A null brush means the row icon is drawn without a mask.
            return IsWhiteForeground(row, columnDescriptor) ? PlatformBrushes.NITrueWhiteBrush : null;
        }

        internal bool IsWhiteForeground(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            // Only Root rows count here, not RootSelected rows; selected cells also turn white
            // through IsCellSelected.
            if (GetRowStyleType(row) == RowStyleType.Root)
            {
                return true;
            }

            if (this.IsCellSelected(row, columnDescriptor))
            {
                return true;
            }

            return false;
        }

        internal ImageSource? RowIcon(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            // The icon comes from the row alone and is the same in every column.
            return (row.Icon);
        }
    }
}
