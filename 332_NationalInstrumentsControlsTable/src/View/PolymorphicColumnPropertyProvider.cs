/*
 * Lets one column show a different control in each row, depending on the type of the cell value. A
 * cell button view model drives a button, a bool drives a check box, and any other value,
 * including null, shows a label. Each evaluator reads the raw value with GetCellValue and picks
 * the matching visibility, text, alignment or brush, so exactly one of the three controls is
 * visible for a given value. Foreground brushes are shared static instances, and read-only cells
 * use a half-opacity copy of black.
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
    /// Manages polymorphic behaviors that are applied to a column based on the type of the value
    /// in each row.
    /// </summary>
    public class PolymorphicColumnPropertyProvider : ColumnPropertyProviderBase
    {
        /// <summary>
        /// Falls back to the stock WPF brushes when the platform brush has no Brush.
        /// </summary>
        private static readonly Brush _blackBrush = PlatformBrushes.NIBlackBrush.Brush ?? Brushes.Black;
        private static readonly Brush _whiteBrush = PlatformBrushes.NITrueWhiteBrush.Brush ?? Brushes.White;
        /// <summary>
        /// Must stay below _blackBrush because static field initializers run in textual order.
        /// Placed above it, BuildDimBrush would receive null.
        /// </summary>
        private static readonly Brush _dimBlackBrush = BuildDimBrush(_blackBrush);

        /// <summary>
        /// Constructor.
        /// </summary>
        public PolymorphicColumnPropertyProvider(SctDataViewerBehavior behavior) : base(behavior)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            yield return CreatePropertyDescriptor<HorizontalAlignment>(PolymorphicButtonHorizontalAlignment);
            yield return CreatePropertyDescriptor<string>(PolymorphicButtonLabel);
            yield return CreatePropertyDescriptor<double>(PolymorphicButtonMinWidth);
            yield return CreatePropertyDescriptor<Visibility>(PolymorphicButtonVisibility);
            yield return CreatePropertyDescriptor<Brush>(PolymorphicButtonForeground);
            yield return CreatePropertyDescriptor<Brush>(PolymorphicLabelForeground);
            yield return CreatePropertyDescriptor<Visibility>(PolymorphicLabelVisibility);
            yield return CreatePropertyDescriptor<bool>(PolymorphicCheckBoxIsChecked);
            yield return CreatePropertyDescriptor<Visibility>(PolymorphicCheckBoxVisibility);
        }

        /// <summary>
        /// Without a button view model, the alignment defaults to Right, the label to null and the
        /// minimum width to 0. These defaults apply only while the button is collapsed.
        /// </summary>
        internal HorizontalAlignment PolymorphicButtonHorizontalAlignment(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return GetCellButtonViewModel(row, columnDescriptor)?.HorizontalAlignment ?? HorizontalAlignment.Right;
        }

        internal string PolymorphicButtonLabel(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return GetCellButtonViewModel(row, columnDescriptor)?.Text;
        }

        internal double PolymorphicButtonMinWidth(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return GetCellButtonViewModel(row, columnDescriptor)?.MinWidth ?? 0;
        }

        internal Visibility PolymorphicButtonVisibility(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return GetCellButtonViewModel(row, columnDescriptor) == null ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Read-only cells use the half-opacity black and all other cells use solid black.
        /// </summary>
        internal Brush PolymorphicButtonForeground(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return IsReadOnly(row, columnDescriptor) ? _dimBlackBrush : _blackBrush;
        }

        /// <summary>
        /// Selected rows get white text regardless of read-only state. Otherwise the label uses the
        /// same foreground as the button.
        /// </summary>
        internal Brush PolymorphicLabelForeground(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return row.IsSelected ? _whiteBrush : PolymorphicButtonForeground(row, columnDescriptor);
        }

        internal Visibility PolymorphicLabelVisibility(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            var value = row.GetCellValue(columnDescriptor.Column);
            // The bool? test is true exactly when the value is a boxed bool, which is the same
            // case that makes the check box visible.
            return value is ICellButtonViewModel || (value as bool?) != null ? Visibility.Collapsed : Visibility.Visible;
        }

        internal bool PolymorphicCheckBoxIsChecked(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return (row.GetCellValue(columnDescriptor.Column) as bool?) ?? false;
        }

        internal Visibility PolymorphicCheckBoxVisibility(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return row.GetCellValue(columnDescriptor.Column) is bool ? Visibility.Visible : Visibility.Collapsed;
        }

        private static ICellButtonViewModel GetCellButtonViewModel(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return row.GetCellValue(columnDescriptor.Column) as ICellButtonViewModel;
        }

        /// <summary>
        /// Clones the brush so the shared platform brush keeps its own opacity. Freezing makes the
        /// copy immutable, so one static instance can serve every cell.
        /// </summary>
        private static Brush BuildDimBrush(Brush brush)
        {
            var dimBrush = brush.Clone();
            dimBrush.Opacity = 0.5;
            dimBrush.Freeze();
            return dimBrush;
        }
    }
}
