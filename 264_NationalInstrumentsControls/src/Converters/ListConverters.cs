// Written new: declared nowhere in the tree; FileDialogFilter.Extensions, NIListBox.SelectedIndices and CursorValue
// name these as their type converters (XAML and property-grid text).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a list of values to and from text whose items are separated by any of a set of characters.
    /// </summary>
    public abstract class ListConverterBase<T> : TypeConverter
    {
        private readonly char[] _separators;
        private readonly string _joiner;

        /// <summary>
        /// Initializes a new instance with the separators that split the text and the one that joins it.
        /// </summary>
        protected ListConverterBase(char[] separators, string joiner)
        {
            _separators = separators;
            _joiner = joiner;
        }

        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            var items = text.Split(_separators, StringSplitOptions.RemoveEmptyEntries)
                .Select(item => item.Trim())
                .Where(item => item.Length > 0)
                .Select(item => Parse(item, culture ?? CultureInfo.InvariantCulture))
                .ToList();
            return CreateList(items);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var items = value as IEnumerable<T>;
            if (items != null && destinationType == typeof(string))
            {
                return string.Join(_joiner, items.Select(item => Format(item, culture ?? CultureInfo.InvariantCulture)));
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>Parses one item.</summary>
        protected abstract T Parse(string text, CultureInfo culture);

        /// <summary>Formats one item.</summary>
        protected virtual string Format(T item, CultureInfo culture)
        {
            return Convert.ToString(item, culture);
        }

        /// <summary>Creates the converted value from its items.</summary>
        protected virtual object CreateList(List<T> items)
        {
            return items;
        }
    }

    /// <summary>
    /// Converts file-name extensions to and from text such as "*.txt;*.csv" (semicolons, as a file dialog's
    /// filters separate them, or commas).
    /// </summary>
    public class ExtensionListConverter : ListConverterBase<string>
    {
        /// <summary>Initializes a new instance of the <see cref="ExtensionListConverter"/> class.</summary>
        public ExtensionListConverter()
            : base(new[] { ';', ',' }, ";")
        {
        }

        /// <inheritdoc />
        protected override string Parse(string text, CultureInfo culture)
        {
            return text;
        }
    }

    /// <summary>
    /// Converts a list of integers (such as selected indices) to and from text such as "0, 2, 5".
    /// </summary>
    public class IntegerListConverter : ListConverterBase<int>
    {
        /// <summary>Initializes a new instance of the <see cref="IntegerListConverter"/> class.</summary>
        public IntegerListConverter()
            : base(new[] { ',', ';', ' ' }, ", ")
        {
        }

        /// <inheritdoc />
        protected override int Parse(string text, CultureInfo culture)
        {
            return int.Parse(text, NumberStyles.Integer, culture);
        }
    }

    /// <summary>
    /// Converts a <see cref="CursorValue"/> (a cursor's position along each axis) to and from text such as
    /// "1.5, 2", always with invariant numbers, as markup is written.
    /// </summary>
    public class CursorValueConverter : ListConverterBase<double>
    {
        /// <summary>Initializes a new instance of the <see cref="CursorValueConverter"/> class.</summary>
        public CursorValueConverter()
            : base(new[] { ',', ';', ' ' }, ", ")
        {
        }

        /// <summary>
        /// Writes a cursor's values (one number for each axis) as text, as markup is written (362's cursor model keeps
        /// its view's values so).
        /// </summary>
        /// <param name="values">The values; null gives the empty string.</param>
        /// <returns>The text.</returns>
        public static string ListToString(System.Collections.IList values)
        {
            return values == null
                ? string.Empty
                : (string)new CursorValueConverter().ConvertTo(null, CultureInfo.InvariantCulture, values.Cast<object>().Select(Convert.ToDouble).ToList(), typeof(string));
        }

        /// <summary>
        /// Reads a cursor's values from the text <see cref="ListToString"/> writes (362's graph view models put a stored
        /// cursor back at its data position so).
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The cursor value.</returns>
        public static CursorValue CursorValueFromString(string text)
        {
            return (CursorValue)new CursorValueConverter().ConvertFrom(null, CultureInfo.InvariantCulture, text);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var cursorValue = value as CursorValue;
            if (cursorValue != null && destinationType == typeof(string))
            {
                return base.ConvertTo(context, CultureInfo.InvariantCulture, cursorValue.List.Cast<object>().Select(Convert.ToDouble).ToList(), destinationType);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <inheritdoc />
        protected override double Parse(string text, CultureInfo culture)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        protected override string Format(double item, CultureInfo culture)
        {
            return item.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <inheritdoc />
        protected override object CreateList(List<double> items)
        {
            return new CursorValue(items);
        }
    }
}
