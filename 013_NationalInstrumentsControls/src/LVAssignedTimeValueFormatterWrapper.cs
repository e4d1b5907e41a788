using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This wrapper is used for picking up the style of the LV attributes dialog 
    /// and assigning it to the Formatter required for the value presenters.
    /// </summary>
    /// <seealso cref="NationalInstruments.Controls.Primitives.TimeValueFormatter" />
    public sealed class LVAssignedTimeValueFormatterWrapper : TimeValueFormatter
    {
        /// <summary>
        /// Shared by every wrapper that has no formatter assigned.
        /// </summary>
        private static readonly TimeValueFormatter DefaultFormatter = new TimeValueFormatter().SafeFreeze<TimeValueFormatter>();

        private TimeValueFormatter _formatter;

        /// <summary>
        /// Gets the value formatter instance used for formatting the value presenter data.
        /// </summary>
        /// <value>
        /// The value formatter.
        /// </value>
        public TimeValueFormatter ValueFormatter
        {
            get
            {
                return _formatter ?? DefaultFormatter;
            }

            set
            {
                // Binds this wrapper's Format, FractionalSeconds and ExpandStandardFormats one way
                // to the assigned formatter. Its later changes then show on the wrapper, but
                // changes to the wrapper never flow back. Each assignment replaces the bindings
                // made by the previous one.
                _formatter = value;

                DependencyProperty[] toBindTo = new DependencyProperty[]
                {
                    FormatProperty,
                    FractionalSecondsProperty,
                    ExpandStandardFormatsProperty
                };

                foreach (DependencyProperty property in toBindTo)
                {
                    BindingBase binding = Create.Binding(_formatter, property, null, null, BindingMode.OneWay);
                    this.SetBinding(property, binding);
                }
            }
        }

        /// <summary>
        /// Formats the specified value.
        /// </summary>
        /// <typeparam name="TData">Type of the value.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>
        /// Returns the formatted string.
        /// </returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // When the context is a time stamp text box, the value passed in is ignored. The box's
            // own Value is formatted instead, converted for its DisplayKind.
            var context = args.Context as ITimeStampTextBox<TData>;

            if (context is not null)
            {
                // Update the value for the time zone
                value = context.GetDisplayValue(context.Value, context.DisplayKind);
            }

            // Formatting always goes through the assigned formatter, or the shared default when
            // none is set.
            return ValueFormatter.Format(value, args);
        }

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>
        /// Returns the parsed value.
        /// </returns>
        public override TValue Parse<TValue>(string value, ValuePresenterArgs args)
        {
            // Parsing is delegated without the display-kind conversion that FormatCore applies.
            return ValueFormatter.Parse<TValue>(value, args);
        }

        /// <summary>
        /// Tries to parse the specified value.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="value">The value.</param>
        /// <param name="args">The arguments.</param>
        /// <param name="parsedValue">The parsed value.</param>
        /// <returns>
        /// If the parse operation is successful returns <c>true</c>; otherwise, <c>false</c>.
        /// </returns>
        public override bool TryParse<TValue>(string value, ValuePresenterArgs args, out TValue parsedValue)
        {
            return ValueFormatter.TryParse(value, args, out parsedValue);
        }

        /// <summary>
        /// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable" /> derived class.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.Freezable" />.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            return new LVAssignedTimeValueFormatterWrapper();
        }
    }
}
