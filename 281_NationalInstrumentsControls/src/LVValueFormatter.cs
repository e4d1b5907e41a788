/*
 * Formatter that parses strings into the requested type through one shared ScalarConverter,
 * forcing conversion with the caller's culture.
 */
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    public sealed class LVValueFormatter : GeneralValueFormatter
    {
        private static ScalarConverter _converter;

        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

            // The field is static, so the converter is created on the first parse and reused by
            // every instance.
            if (_converter == null)
            {
                _converter = new ScalarConverter();
            }

            object result = _converter.ConvertData(value, args.Culture, typeof(TData), 
                InlineConverterModes.ForceConversion | 
                InlineConverterModes.FromString);

            // A null conversion result yields default(TData), for example 0 for int, instead of
            // casting null.
            return result != null
                ? (TData)result
                : default(TData);
        }

        /// <summary>
        /// Prefixes the inherited Format with "LV:".
        /// </summary>
        public override string ToString()
        {
            return "LV:" + Format;
        }
    }
}
