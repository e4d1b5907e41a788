using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Formats the value of a dependency property as a string containing a compass heading.
    /// </summary>
    public class CompassValueFormatter : ValueFormatter
    {
        #region Methods

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this, so a copy is always a CompassValueFormatter and not
            // the base type.
            return new CompassValueFormatter();
        }

        /// <summary>
        /// Generates the visual representation of a data value by using the supplied settings.
        /// </summary>
        /// <typeparam name="TData">The data type.</typeparam>
        /// <param name="value">The value being displayed.</param>
        /// <param name="args">The data that might be used to dynamically configure visualization parameters.</param>
        /// <param name="existingVisual">The visual currently being used to display the value.</param>
        /// <returns>The visual representation.</returns>
        protected override UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement? existingVisual)
        {
            // Empty text means the value is not a labeled heading, as decided by FormatCore.
            var text = FormatCore(value, args);

            // Display the text in a text block. Collapse the visual if no textblock to display.
            UIElement visual;
            if (!String.IsNullOrEmpty(text))
            {
                visual = ValueFormatterHelper.Visualize(
                    text,
                    existingVisual,
                    Background,
                    Foreground ?? args.Foreground,
                    FontFamily,
                    FontSize,
                    FontStretch,
                    FontStyle,
                    FontWeight);

                // Clears any Collapsed value left by an earlier empty label, so a reused visual
                // shows again.
                visual.ClearValue(UIElement.VisibilityProperty);
            }
            else
            {
                // An existing visual is hidden rather than replaced, so the caller can keep
                // reusing it; a bare UIElement is created only when there is nothing to hide.
                visual = existingVisual ?? new UIElement();
                visual.Visibility = Visibility.Collapsed;
            }

            return visual;
        }

        /// <summary>
        /// Converts numeric value to a string value.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="args">The args.</param>
        /// <returns>Result.</returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // Output only major tick, cardinal and intercardinal directions
            if ((value is double motion) && ((((int)motion) % 30) == 0) && (((int)motion) > 0))
            {
                // Only positive multiples of 30 reach here; the cast truncates, so 90.7 is treated
                // as 90 and gives "E". Zero is excluded so north appears once, as 360.
                switch ((int)motion)
                {
                    case 90:
                        return "E";
                    case 180:
                        return "S";
                    case 270:
                        return "W";
                    case 360:
                        return "N";
                    default:
                        // Other major ticks show the heading in tens of degrees, for example 30
                        // gives "3" and 240 gives "24".
                        return (((int)motion) / 10).ToString(args.Culture);
                }
            }

            // No label if zero value or not a major tick
            return String.Empty;
        }

        /// <summary>
        /// Converts a string value to its numeric equivalent based on the supplied globalization settings.
        /// </summary>
        /// <typeparam name="TData">The type of the parsed value.</typeparam>
        /// <param name="value">The string value to parse.</param>
        /// <param name="args">The args.</param>
        /// <returns>Always <see langword="true" /> if successful in the conversion.</returns>
        /// <exception cref="NotSupportedException">The value cannot be parsed.</exception>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            // Compass labels are display-only, so parsing is never supported.
            throw ExceptionBuilderBase.NotSupported();
        }

        /// <summary>
        /// Attempts to convert a string value to its numeric equivalent based on the supplied globalization settings.
        /// </summary>
        /// <typeparam name="TData">The type of the parsed value.</typeparam>
        /// <param name="value">The string value to parse.</param>
        /// <param name="args">The args.</param>
        /// <param name="parsedValue">When this method returns, contains the value of type <c>TData</c> equivalent to the input string.</param>
        /// <returns>Always <see langword="true" /> if successful in the conversion.</returns>
        /// <exception cref="NotSupportedException">The method is not implemented.</exception>
        public override bool TryParse<TData>(string value, ValuePresenterArgs args, out TData parsedValue)
        {
            // Throws instead of returning false, matching Parse.
            throw ExceptionBuilderBase.NotSupported();
        }

        #endregion Methods
    }
}
