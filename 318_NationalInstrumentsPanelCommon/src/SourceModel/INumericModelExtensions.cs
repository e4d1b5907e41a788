using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Windows;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Extension methods for <see cref="INumericModel"/> values.<br/>
    /// This is stable API, meaning it cannot be removed nor have a function signature that changes after a major release.
    /// </summary>
    public static class INumericModelExtensions
    {
        /// <summary>
        /// Gets the advanced numeric text box value formatter for this model.
        /// </summary>
        /// <param name="numericModel">The model to get the text box view value formatter from.</param>
        /// <returns>The visualization view value formatter as a string.</returns>
        public static string GetViewNumericValueFormatter(this INumericModel numericModel)
        {
            // Only UI models can be on an HTML panel; other numeric models are generated for a
            // non-HTML panel.
            bool viewOnHtmlPanel = numericModel is UIModel uiModel && ControlExtensions.IsOnHtmlPanel(uiModel);
            // An empty formatter string falls back to the radix-based default for this model.
            return NumericValueFormatterViewGenerator.Generate(numericModel.ValueFormatter.IsEmpty()
                ? numericModel.GetDefaultValueFormatter() : numericModel.NumericValueFormatter, numericModel.ModelType, viewOnHtmlPanel);
        }

        /// <summary>
        /// Applies the <paramref name="formatterChange"/> to the <see cref="NumericValueFormatter"/> and sets the updated 
        /// value back to <see cref="INumericModel.ValueFormatter"/>.[Restricted]
        /// </summary>
        /// <param name="numericModel">The model to apply the change to.</param>
        /// <param name="formatterChange">The formatter change to apply.</param>
        public static void ApplyNumericValueFormatterChange(this INumericModel numericModel,
                                                            Action<NumericValueFormatterModel> formatterChange)
        {
            // The formatter model is changed in place, then regenerated back into the string
            // property.
            var valueFormatterModel = numericModel.NumericValueFormatter;
            formatterChange(valueFormatterModel);
            numericModel.SetNumericValueFormatter(valueFormatterModel);
        }

        /// <summary>
        /// Applies the <paramref name="formatterChange"/> to the <see cref="NumericValueFormatter"/> and sets the updated
        /// value back to <see cref="INumericModel.ValueFormatter"/>.[Restricted]
        /// </summary>
        /// <param name="numericModel">The model to apply the change to.</param>
        /// <param name="formatterChange">The formatter change to apply.</param>
        /// <param name="startingValueFormatter">The model to apply the formatter change on.</param>
        public static void ApplyNumericValueFormatterChange(this INumericModel numericModel, string startingValueFormatter, 
                                                            Action<NumericValueFormatterModel> formatterChange)
        {
            NumericValueFormatterModel valueFormatterModel;
            // An unparsable starting string falls back to the radix-based default formatter.
            if (!NumericValueFormatterParser.TryParse(startingValueFormatter, out valueFormatterModel))
            {
                valueFormatterModel = numericModel.GetDefaultValueFormatter();
            }

            formatterChange(valueFormatterModel);
            numericModel.SetNumericValueFormatter(valueFormatterModel);
        }

        /// <summary>
        /// Provides the default <see cref="NationalInstruments.Controls.RadixBase"/> for new controls.
        /// </summary>
        public static readonly RadixBase DefaultRadixBase = default(RadixBase);

        /// <summary>
        /// Parses the string to populate the value formatter model and sets the model value formatter to 
        /// point to the <paramref name="numericModel"/>.[Restricted]
        /// </summary>
        /// <param name="numericModel">The model to set the model value formatter for.</param>
        /// <param name="startingValueFormatter">The value formatter to start from.</param>
        public static void SetNumericValueFormatter(this INumericModel numericModel, string startingValueFormatter)
        {
            NumericValueFormatterModel valueFormatterModel;
            if (!NumericValueFormatterParser.TryParse(startingValueFormatter, out valueFormatterModel))
            {
                // Same fallback as the overload above: a parse failure uses the default for this
                // model.
                valueFormatterModel = numericModel.GetDefaultValueFormatter();
            }

            numericModel.SetNumericValueFormatter(valueFormatterModel);
        }

        /// <summary>
        /// Generates the value formatters for the <paramref name="numericModel"/> with the <paramref name="numericValueFormatterModel"/>
        /// </summary>
        /// <param name="numericModel">The model to set the model value formatter for.</param>
        /// <param name="numericValueFormatterModel">The value formatter model to generate and set.</param>
        public static void SetNumericValueFormatter(this INumericModel numericModel, NumericValueFormatterModel numericValueFormatterModel)
        {
            // Overwrites the stored formatter string in full; nothing of the previous value is
            // merged.
            numericModel.ValueFormatter = NumericValueFormatterModelGenerator.Generate(numericValueFormatterModel);
        }

        /// <summary>
        /// Gets the Display Format for the Radix
        /// </summary>
        /// <param name="numericModel">The model to determine the display format of.</param>
        /// <returns>The numeric display format for this model.</returns>
        public static NumericDisplayFormat GetDisplayFormatFromRadix(this INumericModel numericModel)
        {
            var radixBase = numericModel.Radix;
            if (radixBase == RadixBase.Binary)
            {
                return NumericDisplayFormat.Binary;
            }
            else if (radixBase == RadixBase.Hexadecimal)
            {
                return NumericDisplayFormat.Hexadecimal;
            }
            else if (radixBase == RadixBase.Octal)
            {
                return NumericDisplayFormat.Octal;
            }
            else if (radixBase == INumericModelExtensions.DefaultRadixBase)
            {
                return NumericDisplayFormat.Automatic;
            }

            return NumericDisplayFormat.Decimal;
        }

        /// <summary>
        /// Gets the default value formatter for the <paramref name="numericModel"/>. 
        /// Defined when not specified based on the model type and radix.
        /// </summary>
        /// <param name="numericModel">The model to get the default value formatter for.</param>
        /// <returns>The default value formatter for this <see cref="INumericModel"/> instance.</returns>
        public static NumericValueFormatterModel GetDefaultValueFormatter(this INumericModel numericModel)
        {
            bool isFixedPoint = numericModel.ModelType.IsAnyFixedPoint() || numericModel.ModelType.IsAnyComplexFixedPoint();
            if (!isFixedPoint && numericModel.Radix == INumericModelExtensions.DefaultRadixBase)
            {
                // Non-fixed-point types with the default radix use the shared default model.
                return NumericValueFormatterModel.DefaultNumericValueFormatterModel;
            }

            // An unset radix is formatted as base 10.
            RadixBase utilizedRadixBase = (numericModel.Radix == INumericModelExtensions.DefaultRadixBase)
                ? NationalInstruments.Controls.RadixBase.Decimal : numericModel.Radix;

            var radixValueFormatter = new RadixValueFormatter(utilizedRadixBase)
            {
                Signed = utilizedRadixBase == RadixBase.Decimal && numericModel.ModelType.IsAnySignedFixedPoint()
            };

            NumericValueFormatterModel valueFormatterModel;
            if (isFixedPoint)
            {
                // Fixed-point types always use a fixed-point format string, whatever the radix;
                // the parse result is ignored.
                NumericValueFormatterParser.TryParse(LVFixedPointFormatter.GetFixedPointFormatString(numericModel.ModelType, ValueFormatterConverter.DefaultLVFormatterSuffix, radixValueFormatter.ToString()), out valueFormatterModel);
            }
            else
            {
                NumericValueFormatterParser.TryParse(radixValueFormatter.ToString(), out valueFormatterModel);
            }

            return valueFormatterModel;
        }
    }
}
