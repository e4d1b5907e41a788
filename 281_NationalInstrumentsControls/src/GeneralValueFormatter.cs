using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Common;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    using Internal;

    /// <summary>
    /// Implements a general formatter for ValuePresenters.
    /// </summary>
    /// <include file='GeneralValueFormatter.xdoc'
    ///     path='GeneralValueFormatter/Remarks/Remark[@name="ConvertingToBasicLabelPresenter"]'/>
    public class GeneralValueFormatter : ValueFormatter
    {
        #region Constants and Static Fields

        /// <summary>
        /// Category name passed to every FormatterUtility call below.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1823:Unused field 'LogCategory'.",
            Justification = "Moving to roslyn")]
        private const string LogCategory
            = "General Value Formatter";

        /// <summary>
        /// Passed to both Parse and TryParse, so the throwing and non-throwing paths always use the
        /// same fallback setting.
        /// </summary>
        private const Boolean TrySIFallback = false;

        /// <summary>Identifies the <see cref="Format"/> dependency property.</summary>
        public static readonly DependencyProperty FormatProperty;

        /// <summary>Identifies the <see cref="ShortFormat"/> dependency property.</summary>
        public static readonly DependencyProperty ShortFormatProperty;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes static members of the GeneralValueFormatter class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", 
            Justification = "AUTOGEN: Initializes static members.")]
        static GeneralValueFormatter()
        {
            // Both properties default to null, and their change callbacks drop the cached
            // FormatString objects so they are rebuilt from the new text.
            FormatProperty =
                DependencyProperty.Register("Format", typeof(string), typeof(GeneralValueFormatter),
                    new PropertyMetadata(null, FormatChangedShim));

            ShortFormatProperty =
                DependencyProperty.Register("ShortFormat", typeof(string), typeof(GeneralValueFormatter),
                    new PropertyMetadata(null, ShortFormatChangedShim));
        }

        /// <summary>
        /// Initializes a new instance of the GeneralValueFormatter class.
        /// </summary>
        public GeneralValueFormatter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the GeneralValueFormatter class with the specified format string.
        /// </summary>
        /// <param name="format">The format string used by this GeneralValueFormatter instance.</param>
        public GeneralValueFormatter(string format) : this(format, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GeneralValueFormatter class with the specified format strings.
        /// </summary>
        /// <param name="format">The format string used by this GeneralValueFormatter instance.</param>
        /// <param name="shortFormat">The shortened format string used by this GeneralValueFormatter instance.</param>
        public GeneralValueFormatter(string format, string shortFormat)
        {
            // The format is set first and the short format second. Each set raises its own change
            // callback, which clears only its own cache.
            this.SafeSetCurrentValue(FormatProperty, format);
            this.SafeSetCurrentValue(ShortFormatProperty, shortFormat);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a format string that defines how values will be rendered by <b>ValuePresenters</b>.
        /// </summary>
        /// <remarks>
        /// The <b>Format</b> string resembles a standard .NET "type" format specifier.
        /// <example>For example, C, D, E, F, G, X, are accepted type format
        /// specifiers (and they are case sensitive), and likewise a
        /// <b>Format</b> of "<b>G3</b>" and "<b>5E</b>" are also accepted.</example>
        /// <para><b>Custom Value Formats</b></para>
        /// <para>In addition to the standard .NET format specifiers, you can also
        /// create custom number formats. Some of the more common formatting options
        /// are listed here.
        /// </para>
        /// <list type="bullet">
        /// <item><b>+ -</b></item>
        /// <item><b>. (period)</b></item>
        /// <item><b>%</b></item>
        /// <item><b>e E</b></item>
        /// <item><b>g G</b></item>
        /// </list>
        /// <para>For further details please consult the Microsoft .NET Documentation.</para>
        /// </remarks>
        public string Format
        {
            get
            {
                return (string) GetValue(FormatProperty);
            }

            set
            {
                SetValue(FormatProperty, value);
            }
        }

        /// <summary>
        /// PropertyMetadata needs a static callback, so this forwards to the instance handler; d is
        /// always a GeneralValueFormatter because the property is registered on this type.
        /// </summary>
        private static void FormatChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralValueFormatter)d).OnFormatChanged();
        }

        /// <summary>
        /// Gets or sets an optional alternative format string.
        /// </summary>
        /// <remarks>
        /// Identical to the <see cref="Format"/> property with the exception
        /// that may be used to alternative, often shorter or abbreviated, version of
        /// the value defined by the Format string.
        /// </remarks>
        public string ShortFormat
        {
            get
            {
                return (string) GetValue(ShortFormatProperty);
            }

            set
            {
                SetValue(ShortFormatProperty, value);
            }
        }

        private static void ShortFormatChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GeneralValueFormatter)d).OnShortFormatChanged();
        }

        internal FormatString FormatString
        {
            get
            {
                // A null cache means the text changed or was never parsed. It is rebuilt from the
                // current Format on first read, so the parse cost is paid once per change.
                if(__FormatString == null)
                {
                    FormatString = new FormatString(Format);
                }
                return __FormatString;
            }
            set
            {
                // Assigning an equal FormatString keeps the existing instance. Assigning null
                // always clears the cache unless it is already null.
                if(!Object.Equals(__FormatString, value))
                {
                    __FormatString = value;
                }
            }
        }
        private FormatString __FormatString;

        private FormatString ShortFormatString
        {
            get
            {
                if(__ShortFormatString == null)
                {
                    // Same lazy rebuild as FormatString, but from ShortFormat, which may be null
                    // when no short form is set.
                    ShortFormatString = new FormatString(ShortFormat);
                }
                return __ShortFormatString;
            }
            set
            {
                if(!Object.Equals(__ShortFormatString, value))
                {
                    __ShortFormatString = value;
                }
            }
        }
        private FormatString __ShortFormatString;

        #endregion

        #region Formatting

        /// <inheritdoc cref="ValueFormatter.FormatCore{TData}"/>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // Both format strings are handed over, and FormatterUtility decides which one applies
            // for these args.
            return FormatterUtility.Format(LogCategory, value, args, FormatString, ShortFormatString);
        }

        /// <inheritdoc cref="ValueFormatter.Parse{TData}"/>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            return FormatterUtility.Parse<TData>(LogCategory, TrySIFallback, value, args);
        }

        /// <inheritdoc cref="ValueFormatter.TryParse{TData}"/>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            return FormatterUtility.TryParse(LogCategory, TrySIFallback, value, args, out parsedValue);
        }

        /// <inheritdoc cref="ValueFormatter.ToString"/>
        public override string ToString()
        {
            string shortFormat = ShortFormat;
            // A ">>" marker separates the short format only when it has visible text. For example,
            // Format "F2" with ShortFormat "F0" gives the prefix followed by "F2>>F0", while a
            // null ShortFormat gives the prefix followed by "F2".
            if(!string.IsNullOrWhiteSpace(shortFormat))
            {
                shortFormat = ">>" + shortFormat;
            }
            return ValueFormatterConverter.GeneralFormatterPrefix + Format + shortFormat;
        }

        #endregion

        #region Helpers

        private void OnFormatChanged()
        {
            // Clearing the cache here keeps the FormatString property in step with Format without
            // parsing on every change.
            FormatString = null; // Lazy initialize
        }
    
        private void OnShortFormatChanged()
        {
            ShortFormatString = null; // Lazy initialize
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Here to manually override the documentation produced for this method simply by
        /// the use of Freezable.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a new GeneralValueFormatter here so that copies keep Format
            // and ShortFormat.
            return new GeneralValueFormatter();
        }

        #endregion
    }
}
