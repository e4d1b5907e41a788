/*
 * Maps each row's RowStyleType, obtained through the base class, to a background brush and to
 * visibility flags for that background and for a border. Every evaluator ignores the column, so
 * all cells in a row get the same style.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Manages binding of the <see cref="RowStyleType"/> of each row to its foreground/background
    /// brushes.
    /// </summary>
    public class RowStyleTypeColumnPropertyProvider : ColumnPropertyProviderBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RowStyleTypeColumnPropertyProvider(SctDataViewerBehavior behavior) : base(behavior)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            yield return CreatePropertyDescriptor<Brush>(RowStyleTypeBackground);
            yield return CreatePropertyDescriptor<Visibility>(RowStyleTypeBackgroundVisibility);
            yield return CreatePropertyDescriptor<Visibility>(RowStyleTypeBorderVisibility);
        }

        internal Brush RowStyleTypeBackground(SctRowViewModel row, Model.ColumnDescriptor columnDescriptor)
        {
            // Root and child rows each have a selected variant with its own brush. None, and any
            // value not listed, falls through to transparent.
            switch (GetRowStyleType(row))
            {
                case RowStyleType.Root:
                    return PlatformBrushes.NIBlueGray.Brush;
                case RowStyleType.RootSelected:
                    return PlatformBrushes.NIBlueAccentBrush.Brush;
                case RowStyleType.ChildBlue:
                    return PlatformBrushes.NIBackgroundBrush.Brush;
                case RowStyleType.ChildWhite:
                    return PlatformBrushes.NICoolWhiteBrush.Brush;
                case RowStyleType.ChildSelected:
                    return PlatformBrushes.NIHighlightBrush.Brush;
                default:
                    return PlatformBrushes.Transparent.Brush;
            }
        }

        /// <summary>
        /// Only None hides the background, so every other style type shows it.
        /// </summary>
        internal Visibility RowStyleTypeBackgroundVisibility(SctRowViewModel row,
            ColumnDescriptor columnDescriptor)
        {
            return GetRowStyleType(row) == RowStyleType.None ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// The border shows only for ChildBlue and ChildWhite. Root, RootSelected, ChildSelected
        /// and None rows hide it.
        /// </summary>
        internal Visibility RowStyleTypeBorderVisibility(SctRowViewModel row,
            ColumnDescriptor columnDescriptor)
        {
            var rowStyleType = GetRowStyleType(row);
            return rowStyleType == RowStyleType.ChildBlue || rowStyleType == RowStyleType.ChildWhite
                ? Visibility.Visible
                : Visibility.Hidden;
        }
    }
}
