using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Xml.Serialization;
using JetBrains.Annotations;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Aware of the most commonly used formatter rules across the application.
    /// </summary>
    public sealed class GeneralFormatter : IValueFormatter
    {
        #region Format Properties
        /// <summary>
        /// Gets the format string representation of the <see cref="GeneralFormatter"/>.
        /// </summary>
        /// <value>The format representation of the <see cref="GeneralFormatter"/>.</value>
        public string FormatString
        {
            get { return _format.Format; }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// The short format is built even when shortFormat is null, so this field is never null.
        /// </summary>
        private readonly FormatString _format;
        private readonly FormatString _shortFormat;
        private const string LogCategory = "General Formatter";
        /// <summary>
        /// This is passed to the shared helper on every parse, so SI-prefixed input such as "5 k"
        /// is also attempted by this formatter.
        /// </summary>
        private const bool TrySIFallback = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralFormatter"/> class.
        /// </summary>
        /// <param name="format">The LabVIEW representation of the formatter's full <see cref="FormatString"/>.</param>
        public GeneralFormatter(string format) : this(format, null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralFormatter"/> class.
        /// </summary>
        /// <param name="format">The LabVIEW representation of the formatter's full <see cref="FormatString"/>.</param>
        /// <param name="shortFormat">The LabVIEW representation of the formatter's abbreviated
        /// <see cref="FormatString"/>.</param>
        public GeneralFormatter(string format, string? shortFormat)
        {
            _format = new FormatString(format);
            _shortFormat = new FormatString(shortFormat);
        }
        #endregion

        #region Parsing

        /// <summary>
        /// Converts the string representation of a number, encoded according to the rules of this instance and a
        /// specified culture, to its value equivalent using that culture.
        /// </summary>
        /// <typeparam name="TData">The targeted parsed type.</typeparam>
        /// <param name="value">
        /// The string representation of the the number to convert.
        /// </param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> applicable when parsing.</param>
        /// <returns>
        /// The parsed value of type <typeparamref name="TData"/>.
        /// </returns>
        public TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // Parse and TryParse share the helper and the log category, so both accept the same
            // inputs.
            return FormatterUtility.Parse<TData>(LogCategory, TrySIFallback, value, args);
        }

        /// <summary>
        /// Converts the string representation of a number, encoded according to the rules of this instance and a
        /// specified culture, to its value equivalent using that culture.  The return value for this method indicates
        /// whether the conversion succeeded or failed.
        /// </summary>
        /// <typeparam name="TData">The targeted parsed type.</typeparam>
        /// <param name="value">
        /// The string representation of the the number to convert.
        /// </param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> applicable when parsing.</param>
        /// <param name="parsedValue">
        /// Receives the parsed value of type <typeparamref name="TData"/>, or the default value for that type if
        /// <paramref name="value"/> cannot be converted.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="value"/> was converted successfully; <see langword="false"/>
        /// otherwise.
        /// </returns>
        public bool TryParse<TData>(string? value, ValuePresenterArgs args, out TData? parsedValue)
        {
            return FormatterUtility.TryParse(LogCategory, TrySIFallback, value, args, out parsedValue);
        }
        #endregion

        #region Formatting
        /// <summary>
        /// Converts a given value to its string representation.
        /// </summary>
        /// <typeparam name="TData">The type of value to convert.</typeparam>
        /// <param name="value">The value to convert.</param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> applicable when formatting.</param>
        /// <returns>The string representation of <paramref name="value"/></returns>
        public string Format<TData>(TData value, [NotNull] ValuePresenterArgs args)
        {
            // Formatting gets both the full and the short format; the helper decides which of the
            // two applies.
            return FormatterUtility.Format(LogCategory, value, args, _format, _shortFormat);
        }
        #endregion
    }
}
