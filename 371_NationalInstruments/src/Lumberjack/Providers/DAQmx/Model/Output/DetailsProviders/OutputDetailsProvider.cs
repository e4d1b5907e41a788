/*
 * Serves as the base for the output details providers. It holds the range template, a frozen
 * numeric formatter and the formatting arguments that the derived providers use to print minimum
 * and maximum. It also names the model properties whose changes alter the details text. GetDetails
 * returns an empty string unless a derived provider overrides it.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders
{
    internal abstract class OutputDetailsProvider<T> : DetailsProvider<T>
        where T : OutputModel
    {
        /// <summary>
        /// The placeholders take, in order, the formatted minimum, the formatted maximum and the
        /// unit abbreviation.
        /// </summary>
        public const string RangeFormat = "{0} / {1} {2}";
        protected readonly NumericValueFormatter _physicalRangeValueFormatter;
        /// <summary>
        /// Formats numbers in the culture that is current when the provider is constructed.
        /// </summary>
        protected readonly ValuePresenterArgs _valueFormatterArgs = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);

        protected OutputDetailsProvider()
        {
            _physicalRangeValueFormatter = new NumericValueFormatter();
            // The formatter is frozen right after it is built, before any derived provider formats
            // with it.
            _physicalRangeValueFormatter.Freeze();
        }

        /// <inheritdoc />
        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(T model)
        {
            // These strings must match the model's property names. A new list is built on each
            // call.
            return new List<string>
            {
                "Maximum",
                "Minimum",
                "Units"
            };
        }

        /// <inheritdoc />
        public override string GetDetails(T model)
        {
            return string.Empty;
        }
    }
}
