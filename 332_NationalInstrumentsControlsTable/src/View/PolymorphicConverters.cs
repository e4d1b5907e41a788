using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Implements a <see cref="IValueConverter"/> which converts a polymorphic value into the
    /// correct HorizontalAlignment.
    /// </summary>
    /// <remarks>To use, set <see cref="BindingBase.Mode"/> to <see cref="BindingMode.OneWay"/>, and set <see cref="Binding.Converter"/>
    /// to an instance of this class.</remarks>
    [ValueConversion(typeof(object), typeof(HorizontalAlignment))]
    [Obsolete("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonHorizontalAlignment)+"] instead. (2/1/2019)", true)]
    public class PolymorphicButtonHorizontalAlignmentConverter : PolymorphicConverterBase
    {
        /// <inheritdoc/>
        protected override object Convert(object value)
        {
            // Obsolete with error set to true stops compiled code from naming this type, but XAML
            // loaded at run time can still create it; the throw makes such a binding fail loudly
            // instead of showing a wrong alignment.
            throw new InvalidOperationException("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonHorizontalAlignment)+"] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// Implements a <see cref="IValueConverter"/> which converts a polymorphic value into the
    /// correct button text.
    /// </summary>
    /// <remarks>To use, set <see cref="BindingBase.Mode"/> to <see cref="BindingMode.OneWay"/>, and set <see cref="Binding.Converter"/>
    /// to an instance of this class.</remarks> 
    [ValueConversion(typeof(object), typeof(string))]
    [Obsolete("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonLabel)+"] instead. (2/1/2019)", true)]
    public class PolymorphicButtonLabelConverter : PolymorphicConverterBase
    {
        /// <inheritdoc/>
        protected override object Convert(object value)
        {
            // Throws rather than returning a label so that markup still using this converter is
            // found the first time the binding is evaluated; the replacement is the cell property
            // named in the message.
            throw new InvalidOperationException("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonLabel)+"] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// Implements a <see cref="IValueConverter"/> which converts a polymorphic value into the
    /// correct min width.
    /// </summary>
    /// <remarks>To use, set <see cref="BindingBase.Mode"/> to <see cref="BindingMode.OneWay"/>, and set <see cref="Binding.Converter"/>
    /// to an instance of this class.</remarks>    
    [ValueConversion(typeof(object), typeof(double))]
    [Obsolete("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonMinWidth)+"] instead. (2/1/2019)", true)]
    public class PolymorphicButtonMinWidthConverter : PolymorphicConverterBase
    {
        /// <inheritdoc/>
        protected override object Convert(object value)
        {
            // Throws for every input, including null, so a retired binding can never hand a width
            // to layout.
            throw new InvalidOperationException("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonMinWidth)+"] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// Implements a <see cref="IValueConverter"/> which converts a polymorphic value into the
    /// correct ButtonVisibility.
    /// </summary>
    /// <remarks>To use, set <see cref="BindingBase.Mode"/> to <see cref="BindingMode.OneWay"/>, and set <see cref="Binding.Converter"/>
    /// to an instance of this class.</remarks>
    [ValueConversion(typeof(object), typeof(Visibility))]
    [Obsolete("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonVisibility)+"] instead. (2/1/2019)", true)]
    public class PolymorphicButtonVisibilityConverter : PolymorphicConverterBase
    {
        /// <inheritdoc/>
        protected override object Convert(object value)
        {
            // Every retired converter in this file follows one pattern: the Obsolete text and the
            // exception text name the same replacement property, and nameof keeps both in step if
            // that property is renamed.
            throw new InvalidOperationException("Bind directly to ["+nameof(DataGridCell.PolymorphicButtonVisibility)+"] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// Implements a <see cref="IValueConverter"/> which converts a polymorphic value into the
    /// correct CheckBoxVisibility.
    /// </summary>
    /// <remarks>To use, set <see cref="BindingBase.Mode"/> to <see cref="BindingMode.OneWay"/>, and set <see cref="Binding.Converter"/>
    /// to an instance of this class.</remarks>
    [ValueConversion(typeof(object), typeof(Visibility))]
    [Obsolete("Bind directly to ["+nameof(DataGridCell.PolymorphicCheckBoxVisibility)+"] instead. (2/1/2019)", true)]
    public class PolymorphicCheckBoxVisibilityConverter : PolymorphicConverterBase
    {
        /// <inheritdoc/>
        protected override object Convert(object value)
        {
            // Throws on every call; no input reaches the check-box test in the base class from
            // here.
            throw new InvalidOperationException("Bind directly to ["+nameof(DataGridCell.PolymorphicCheckBoxVisibility)+"] instead. (2/1/2019)");
        }
    }
    
    /// <summary>
    /// Implements a <see cref="IValueConverter"/> which converts a polymorphic value into the
    /// correct LabelVisibility.
    /// </summary>
    /// <remarks>To use, set <see cref="BindingBase.Mode"/> to <see cref="BindingMode.OneWay"/>, and set <see cref="Binding.Converter"/>
    /// to an instance of this class.</remarks>  
    [ValueConversion(typeof(object), typeof(Visibility))]
    [Obsolete("Bind directly to ["+nameof(DataGridCell.PolymorphicLabelVisibility)+"] instead. (2/1/2019)", true)]
    public class PolymorphicLabelVisibilityConverter : PolymorphicConverterBase
    {
        /// <inheritdoc/>
        protected override object Convert(object value)
        {
            // Throws on every call; the label rule in the base class is not reached through this
            // type.
            throw new InvalidOperationException("Bind directly to ["+nameof(DataGridCell.PolymorphicLabelVisibility)+"] instead. (2/1/2019)");
        }
    }


    /// <summary>
    /// Implements a base class for converters which convert a polymorphic value into other
    /// values.
    /// </summary>
    public abstract class PolymorphicConverterBase : IValueConverter
    {
        /// <summary>
        /// Converts the given polymorohic valeu into another value.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <returns>The converted value.</returns>
        protected abstract object Convert(object value);

        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Adapts the four-argument WPF signature to the one-argument hook, so targetType,
            // parameter and culture are ignored by every subclass.
            return Convert(value);
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // These converters are for one-way bindings only; a two-way binding fails here on its
            // first write-back.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Check to see if check box should be enable or not.
        /// </summary>
        /// <param name="value">The value currently at the cell.</param>
        /// <returns>Boolean value shows if it is a check box.</returns>
        protected bool ShowCheckBox(object value)
        {
            // Only a boxed bool counts; a nullable bool that holds no value arrives as null and
            // falls through to the label case.
            return value is bool;
        }

        /// <summary>
        /// Check to see if button should be enable or not.
        /// </summary>
        /// <param name="value">The value currently at the cell.</param>
        /// <returns>Boolean value shows if it is a button.</returns>
        protected bool ShowButton(object value)
        {
            // Any view model implementing ICellButtonViewModel shows a button, whatever its
            // concrete type.
            return value is ICellButtonViewModel;
        }

        /// <summary>
        /// Check to see if label should be enable or not.
        /// </summary>
        /// <param name="value">The value currently at the cell.</param>
        /// <returns>Boolean value shows if it is a label.</returns>
        protected bool ShowLabel(object value)
        {
            // The three tests split every value into exactly one kind: check box, button, or, for
            // anything else including null, label.
            return !ShowCheckBox(value) && !ShowButton(value);
        }
    }

    /// <summary>
    /// Implements a <see cref="IValueConverter"/> which converts a polymorphic value into the
    /// correct label foreground.
    /// </summary>
    /// <remarks>To use, set <see cref="BindingBase.Mode"/> to <see cref="BindingMode.OneWay"/>, and set <see cref="Binding.Converter"/>
    /// to an instance of this class.</remarks>  
    [ValueConversion(typeof(bool), typeof(Brush))]
    [Obsolete("Bind directly to ["+nameof(DataGridCell.PolymorphicLabelForeground)+"] instead. (2/1/2019)", true)]
    public class PolymorphicLabelForegroundConverter : PolymorphicConverterBase
    {
        /// <inheritdoc/>
        protected override object Convert(object value)
        {
            // Throws on every call; the foreground is now read from the cell property named in the
            // message.
            throw new InvalidOperationException("Bind directly to ["+nameof(DataGridCell.PolymorphicLabelForeground)+"] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// An abstract converter for converting T into row styling based on <see cref="RowStyleType"/>.
    /// </summary>
    /// <typeparam name="T">Type of the converting result.</typeparam>
    public abstract class RowStyleTypeConverterBase<T> : IValueConverter
    {
        /// <summary>
        /// Converts to type T based on row style type.
        /// </summary>
        /// <param name="rowStyleType">The row style type to be converted.</param>
        /// <returns>Converted value.</returns>
        protected abstract T Convert(RowStyleType rowStyleType);

        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only ContentTableRowViewModel carries a RowStyleType; any other row type, or null,
            // is styled as Default instead of failing.
            var tableRowViewModel = value as ContentTableRowViewModel;
            if (tableRowViewModel == null)
            {
                // Null and unexpected inputs come here, so a subclass's Default mapping must be a
                // value that is valid to show.
                return Convert(RowStyleType.Default);
            }
            var rowStyleType = tableRowViewModel.RowStyleType;
            // Every non-null content row reaches the subclass hook, which in the retired
            // subclasses below throws.
            return Convert(rowStyleType);
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Row styling flows one way only; writing back a brush or thickness has no row style
            // to map to.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// This converter converts <see cref="TableColumnViewModel"/> to index. 
    /// A positive index represent the i-th column and -1 represent the line which extends the width of table.
    /// </summary>
    [Obsolete("Bind directly to [" + nameof(DataGridColumn.LastColumnBorderVisibility) + "] instead. (2/1/2019)", true)]
    public class IsLastColumnConverter :
        SimpleTwoInputConverter<int, NotifyingCollection<NationalInstruments.Controls.Primitives.Tables.DataGridColumn>>
    {
        /// <inheritdoc />
        protected override object Convert(int columnIndex, NotifyingCollection<NationalInstruments.Controls.Primitives.Tables.DataGridColumn> columns)
        {
            // Throws for every index, including -1, before any use of the column collection.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridColumn.LastColumnBorderVisibility) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// This converter converts <see cref="NotifyingCollection{T}"/> to index. 
    /// Index >= -1 represent the table columns except the last one, which is the grid line.
    /// Currently we don't support resizable custom column, so only DefaultTableColumn provide index other than -1.
    /// <see cref="GridLineIndex"/>
    /// </summary>
    [Obsolete("Bind directly to [" + nameof(DataGridColumn.RightHeaderGripperIsEnabled) + "] instead. (2/1/2019)", true)]
    public class IsResizableColumnConverter :
        SimpleTwoInputConverter<int, NotifyingCollection<NationalInstruments.Controls.Primitives.Tables.DataGridColumn>>
    {
        /// <inheritdoc />
        protected override object Convert(int columnIndex, NotifyingCollection<NationalInstruments.Controls.Primitives.Tables.DataGridColumn> columns)
        {
            // Throws for every index and collection; the gripper state is now a column property.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridColumn.RightHeaderGripperIsEnabled) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// This converter converts <see cref="ColumnIndex"/> into border visibility for frozen columns. 
    /// </summary>
    [Obsolete("Bind directly to [" + nameof(DataGridColumn.LastFrozenColumnBorderVisibility) + "] instead. (2/1/2019)", true)]
    public class IsLastFrozenColumnConverter : SimpleTwoInputConverter<int, int>
    {
        /// <inheritdoc />
        protected override object Convert(int columnIndex, int frozenColumnCount)
        {
            // Throws whatever the frozen column count, including zero.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridColumn.LastFrozenColumnBorderVisibility) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// Converter for determining if a cell is in last frozen column.
    /// </summary>
    [Obsolete("Bind directly to [" + nameof(DataGridCell.FrozenCellRightBorderVisibility) + "] instead. (2/1/2019)", true)]
    public class IsCellInLastFrozenColumnConverter : SimpleTwoInputConverter<TableIndex, int>
    {
        /// <inheritdoc />
        protected override object Convert(TableIndex cellIndex, int frozenColumnCount)
        {
            // Throws for every cell index; the border visibility is now a cell property.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridCell.FrozenCellRightBorderVisibility) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// A converter for converting <see cref="RowStyleType"/> into row background.
    /// </summary>
    [ValueConversion(typeof(TableRowViewModel), typeof(Brush))]
    [Obsolete("Bind directly to [" + nameof(DataGridRow.RowStyleTypeBackground) + "] instead. (2/1/2019)", true)]
    public class RowStyleTypeToBackgroundConverter : RowStyleTypeConverterBase<Brush>
    {
        /// <inheritdoc />
        protected override Brush Convert(RowStyleType rowStyleType)
        {
            // Overrides the typed hook, so even the Default path from a null row throws here.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridRow.RowStyleTypeBackground) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// A converter for converting <see cref="RowStyleType"/> into border thickness.
    /// </summary>
    [ValueConversion(typeof(TableRowViewModel), typeof(Thickness))]
    [Obsolete("Bind directly to [" + nameof(DataGridRow.RowStyleTypeBorderThickness) + "] instead. (2/1/2019)", true)]
    public class RowStyleTypeToBorderThicknessConverter : RowStyleTypeConverterBase<Thickness>
    {
        /// <inheritdoc />
        protected override Thickness Convert(RowStyleType rowStyleType)
        {
            // Throws on every row, including the Default path for a null or non-content row.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridRow.RowStyleTypeBorderThickness) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// A converter for converting <see cref="RowStyleType"/> into row font weight.
    /// </summary>
    [ValueConversion(typeof(TableRowViewModel), typeof(FontWeight))]
    [Obsolete("Bind directly to [" + nameof(DataGridRow.RowStyleTypeFontWeight) + "] instead. (2/1/2019)", true)]
    public class RowStyleTypeToFontWeightConverter : RowStyleTypeConverterBase<FontWeight>
    {
        /// <inheritdoc />
        protected override FontWeight Convert(RowStyleType rowStyleType)
        {
            // Throws on every row, including the Default path for a null or non-content row.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridRow.RowStyleTypeFontWeight) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// A converter for converting <see cref="RowStyleType"/> into row foreground.
    /// </summary>
    [ValueConversion(typeof(TableRowViewModel), typeof(Brush))]
    [Obsolete("Bind directly to [" + nameof(DataGridRow.RowStyleTypeForeground) + "] instead. (2/1/2019)", true)]
    public class RowStyleTypeToForegroundConverter : RowStyleTypeConverterBase<Brush>
    {
        /// <inheritdoc />
        protected override Brush Convert(RowStyleType rowStyleType)
        {
            // Throws on every row, including the Default path for a null or non-content row.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridRow.RowStyleTypeForeground) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// A converter for converting <see cref="RowStyleType"/> into root bottom border visibility.
    /// </summary>
    [ValueConversion(typeof(TableRowViewModel), typeof(Visibility))]
    [Obsolete("Bind directly to [" + nameof(DataGridRow.RowStyleTypeRootBottomBorderVisibility) + "] instead. (2/1/2019)", true)]
    public class RowStyleTypeToRootBottomBorderVisibilityConverter : RowStyleTypeConverterBase<Visibility>
    {
        /// <inheritdoc />
        protected override Visibility Convert(RowStyleType rowStyleType)
        {
            // Throws on every row, including the Default path for a null or non-content row.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridRow.RowStyleTypeRootBottomBorderVisibility) + "] instead. (2/1/2019)");
        }
    }

    /// <summary>
    /// A converter for converting <see cref="TableRowViewModel.HierarchicalLevel"/> into row indent margin.
    /// </summary>
    [ValueConversion(typeof(TableRowViewModel), typeof(Thickness))]
    [Obsolete("Bind directly to [" + nameof(DataGridRow.RowIndentMargin) + "] instead. (2/1/2019)", true)]
    public class RowToIndentMarginConverter : IValueConverter
    {
        // At each level, the indent increases this many pixels.
        public const int IndentPerAncestor = 16;

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws before IndentPerAncestor is used; with 16 pixels per level, a level-3 row
            // would have been indented 48 pixels.
            throw new InvalidOperationException("Bind directly to [" + nameof(DataGridRow.RowIndentMargin) + "] instead. (2/1/2019)");
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a margin cannot be turned back into a hierarchy level.
            throw new NotImplementedException();
        }
    }

}
