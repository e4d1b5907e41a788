/*
 * Reads a C-like numeric format string from the source, such as %.3f or %x, and turns it into a
 * radix, a digit count, whether that count is precision or significant digits, and a
 * NumericValueFormatterModel, then applies them to a numeric model. SetRadixFromFormat runs the
 * private parser and fills the instance fields, and SetUnitAnnotationFromFormat separately fills
 * UnitAnnotation. ConfigureBehaviorAccordingToFormat must come after them, since it adjusts the
 * stored values for the model's data type, writes them to the model and logs any conversion
 * messages. LogMessageFlag carries an unrecognized format from parsing to that logging step and is
 * cleared once the message is written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Controls;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Class wraps FormatString to find if it matches c-like format
    /// (precision or radix or significant digits)
    /// </summary>
    public class PreserveFormatString
    {
        /// <summary>
        /// Set only by the p conversion; ConfigureBehaviorAccordingToFormat later keeps it only for
        /// single, double and complex floating types that are not pointer models.
        /// </summary>
        internal bool IsSiNotation;
        /// <summary>
        /// Raised when the parser finds no supported conversion; cleared after
        /// ConfigureBehaviorAccordingToFormat logs the message.
        /// </summary>
        internal bool LogMessageFlag;
        internal DigitDisplayType DigitDisplayType;
        internal int Digits;
        internal RadixBase Radix;
        internal SMVisibility RadixVisibility;
        internal NumericValueFormatterModel NumericValueFormatter;
        /// <summary>
        /// Upper bound for parsed digit counts: f, g, d and p counts are clamped to it, while an e
        /// or u count above it falls back to the default instead.
        /// </summary>
        internal int MaxPrecisionOrSignificantDigits;
        internal string UnitAnnotation;

        /// <summary>
        /// Digit count used when the format gives none, or when an e or u count is 0 or above the
        /// maximum.
        /// </summary>
        private const int DefaultPrecisionOrSignificantDigits = 6;
        /// <summary>
        /// Marker radix the parser returns when it finds no x, o, b, p, d, f or g conversion; it
        /// sends SetRadixFromFormat to its default branch.
        /// </summary>
        private const string UnsupportedRadix = "UNSUPPORTED";

        //class to store precision or significant digits, isPrecision and radix
        private class ParserResult
        {
            public bool IsPrecision { get; set; }
            /// <summary>
            /// Null means the format gave no digit count, and SetRadixFromFormat then uses the
            /// default of 6.
            /// </summary>
            public int? Digits { get; set; }
            public string Radix { get; set; }
        }

        /// <summary>
        /// Defaults describe automatic formatting with 6 significant digits, the default radix
        /// shown visibly, no SI notation and no unit annotation.
        /// </summary>
        public PreserveFormatString()
        {
            IsSiNotation = false;
            LogMessageFlag = false;
            Radix = INumericModelExtensions.DefaultRadixBase;
            RadixVisibility = SMVisibility.Visible;
            Digits = DefaultPrecisionOrSignificantDigits;
            DigitDisplayType = DigitDisplayType.SignificantDigits;
            NumericValueFormatter = NumericValueFormatterModel.DefaultNumericValueFormatterModel;
            MaxPrecisionOrSignificantDigits = 99;
            UnitAnnotation = null;
        }

        /// <summary>
        /// sets NumericValueFormatterModel from the format string present in the source
        /// </summary>
        /// <param name="format">format string from source</param>
        public void SetRadixFromFormat(string format)
        {
            ParserResult formatSpecifiers = FormatStringParser(format);
            string radix = formatSpecifiers.Radix;
            // The digit settings are stored first because every branch below copies them into the
            // formatter.
            Digits = formatSpecifiers.Digits ?? DefaultPrecisionOrSignificantDigits;
            DigitDisplayType = formatSpecifiers.IsPrecision ? DigitDisplayType.DigitsOfPrecision : DigitDisplayType.SignificantDigits;

            switch (radix)
            {
                // x, b and o set both the integer radix and the matching display format.
                case "x":
                    Radix = RadixBase.Hexadecimal;
                    NumericValueFormatter = new NumericValueFormatterModel
                    {
                        DisplayFormat = NumericDisplayFormat.Hexadecimal,
                        DigitDisplayType = DigitDisplayType,
                        Digits = Digits
                    };
                    break;
                case "b":
                    Radix = RadixBase.Binary;
                    NumericValueFormatter = new NumericValueFormatterModel
                    {
                        DisplayFormat = NumericDisplayFormat.Binary,
                        DigitDisplayType = DigitDisplayType,
                        Digits = Digits
                    };
                    break;
                case "o":
                    Radix = RadixBase.Octal;
                    NumericValueFormatter = new NumericValueFormatterModel
                    {
                        DisplayFormat = NumericDisplayFormat.Octal,
                        DigitDisplayType = DigitDisplayType,
                        Digits = Digits
                    };
                    break;
                case "p":
                    IsSiNotation = true; // Symbolic prefixes (like using micro to display 0.000065) do not work all the time, so }
                    Radix = INumericModelExtensions.DefaultRadixBase;    // found that formatted % string should display in optimal format
                    NumericValueFormatter = new NumericValueFormatterModel
                    {
                        DisplayFormat = NumericDisplayFormat.Automatic,
                        DigitDisplayType = DigitDisplayType,
                        Digits = Digits
                    };
                    break;
                case "d":
                    Radix = RadixBase.Decimal;
                    NumericValueFormatter = new NumericValueFormatterModel
                    {
                        DisplayFormat = NumericDisplayFormat.Decimal,
                        DigitDisplayType = DigitDisplayType,
                        Digits = Digits
                    };
                    break;
                // g and f both map to the floating-point display with the default radix, and the
                // parsed digits decide precision or significant digits, so %.3f and %.3g give the
                // same result.
                case "g":
                    Radix = INumericModelExtensions.DefaultRadixBase;
                    NumericValueFormatter = new NumericValueFormatterModel
                    {
                        DisplayFormat = NumericDisplayFormat.FloatingPoint,
                        DigitDisplayType = DigitDisplayType,
                        Digits = Digits
                    };
                    break;
                case "f":
                    Radix = INumericModelExtensions.DefaultRadixBase;
                    NumericValueFormatter = new NumericValueFormatterModel
                    {
                        DisplayFormat = NumericDisplayFormat.FloatingPoint,
                        DigitDisplayType = DigitDisplayType,
                        Digits = Digits
                    };
                    break;
                case UnsupportedRadix: //this condition cannot be checked before swtich block as C-Like format formats to scientific radix
                //In NG scientific is different from C-Like
                default:
                    // The existing formatter object is kept and only its digit settings are
                    // updated, with a message flagged for later logging.
                    LogMessageFlag = true;
                    Radix = INumericModelExtensions.DefaultRadixBase;
                    NumericValueFormatter.DigitDisplayType = DigitDisplayType;
                    NumericValueFormatter.Digits = Digits;
                    break;
            }
        }

        /// <summary>
        /// Returns the conversion character, digit count and precision flag of the format. A format
        /// that does not start with % is treated as decimal with no digit count. Otherwise each
        /// segment between top-level % signs is scanned, its last character is taken as the
        /// conversion character, and the first segment whose conversion is x, o, b, p, d, f or g
        /// decides the result.
        /// </summary>
        private ParserResult FormatStringParser(string format)
        {
            bool isPrecision = false;
            const char percentSign = '%';
            int indx = 0;

            if (format[indx++] != percentSign)
            {
                return new ParserResult
                {
                    Digits = null,
                    IsPrecision = false,
                    Radix = "d"
                };
            }

            char ch = 'A';     // unrecognized ch
            int significantDigits = 0;

            bool significantDigitsFlag = false;
            var significantSpecifier = false;
            var specifierFound = false;
            for (; indx < format.Length; indx++)
            {
                if (format[indx] != percentSign)
                {
                    // i accumulates the decimal digits of the current number, and nesting counts
                    // unclosed < brackets so a % inside <...> does not end the segment.
                    int i = 0, nesting = 0;

                    while (indx < format.Length)
                    {
                        if (format[indx] >= '0' && format[indx] <= '9')
                        {
                            i = i * 10 + (format[indx] - '0');
                            specifierFound = true;
                        }
                        else
                        {
                            switch (format[indx])
                            {
                                case '<':
                                    nesting++;
                                    break;
                                case '>':
                                    nesting--;
                                    break;
                                case '.':
                                    // A dot marks the following number as precision and restarts
                                    // the count, so for %10.3f the width 10 is dropped and 3 is
                                    // kept.
                                    isPrecision = true;
                                    i = 0;
                                    break;
                                // An underscore also restarts the count, so only the number after
                                // it is kept.
                                case '_':
                                    i = 0;
                                    break;
                            }
                        }
                        // ch ends up as the last character before the next top-level % or the end
                        // of the string and is read as the conversion character; the outer loop's
                        // increment then steps over that %.
                        ch = format[indx++];
                        if (indx >= format.Length || format[indx] == percentSign && nesting == 0)
                        {
                            break;
                        }
                    }

                    // Integer radixes return at once with no digit count, so %5x keeps only its
                    // radix.
                    if (ch == 'x' || ch == 'o' || ch == 'b')
                    {
                        return new ParserResult
                        {
                            Digits = null,
                            IsPrecision = isPrecision,
                            Radix = ch.ToString(CultureInfo.InvariantCulture)
                        };
                    }

                    // e and u counts are not clamped here because after the loop an out-of-range
                    // count is replaced by the default instead: %150f gives 99, but %150e gives 6.
                    i = (ch == 'u' || ch == 'e') ? i : Math.Min(i, MaxPrecisionOrSignificantDigits);

                    if (ch == 'p' || ch == 'd' || ch == 'f' || ch == 'g')
                    {
                        // specifierFound tells an explicit 0 from no digits: %d returns null
                        // digits, while %0d returns 0.
                        return new ParserResult
                        {
                            Digits = specifierFound ? (int?) i : null,
                            IsPrecision = isPrecision,
                            Radix = ch.ToString(CultureInfo.InvariantCulture)
                        };
                    }
                    else if (!significantDigitsFlag && (ch == 'u' || ch == 'e'))
                    {
                        // Only the first e or u segment is remembered; scanning goes on, and a
                        // later supported conversion still wins, as in %e%d, which returns d.
                        significantDigitsFlag = true;
                        significantDigits = i;
                        significantSpecifier = !isPrecision;
                    }
                }
            }

            int significantDigitsParsed;
            // Worked case %.3e: the count 3 is in range and the dot was seen, so the result is 3
            // digits of precision with the unsupported marker. With no e or u segment at all, as
            // for a lone %, the default of 6 is used.
            if (significantDigitsFlag)
            {
                significantDigitsParsed = significantDigits > MaxPrecisionOrSignificantDigits || significantDigits == 0 ? DefaultPrecisionOrSignificantDigits : significantDigits;
                // Restores the precision flag as it was when the e or u segment was read.
                isPrecision = !significantSpecifier;
            }
            else
            {
                significantDigitsParsed = DefaultPrecisionOrSignificantDigits;
            }

            return new ParserResult
            {
                Radix = UnsupportedRadix,
                Digits = significantDigitsParsed,
                IsPrecision = isPrecision
            };
        }

        /// <summary>
        /// Sets the unit annotation from format string of old numeric representation
        /// </summary>
        /// <param name="format">format string from old source</param>
        public bool SetUnitAnnotationFromFormat(string format)
        {
            // Digits and minus signs are removed before the lookup, so m-2 is looked up as m; the
            // method returns true only when a known unit was found.
            var unitAnnotation = GetNextGenUnitAnnotationCommandParameter(Regex.Replace(format, @"[\d-]", string.Empty));
            UnitAnnotation = unitAnnotation;
            return !String.IsNullOrEmpty(unitAnnotation);
        }

        /// <summary>
        /// Unit symbols as they can appear in source formats, including degC and degF, which
        /// GetNextGenUnitAnnotationCommandParameter rewrites with degree signs.
        /// </summary>
        public static readonly HashSet<string> CurrentGenUnits = new HashSet<string>()
        {
            "mol", "deg", "'", "rad", "\"", "sr", "acre", "b", "ha", "P", "A", "C", "F", "H", "Ohm", "S", "V",
            "Btu", "cal", "eV", "erg", "J", "dyn", "N", "lbf", "Hz", "fc", "lx",
            "Angstrom", "AU", "chain", "cubit", "fathom", "fermi", "ft", "furlong",
            "hubble", "in", "ly", "line", "m", "mi", "rod", "yd", "dpt", "lm",
            "cd", "emu", "Gs", "Mx", "Oe", "T", "Wb", "CM", "dr", "gr", "g", "t",
            "oz", "lb", "slug", "stone", "Ton", "ton", "u", "hp", "W", "atm",
            "bar", "m.Hg", "Pa", "psi", "torr", "Bq", "Ci", "Gy", "Rad", "rem",
            "r", "Sv", "Cdeg", "degC", "degF", "Fdeg", "K", "d", "h", "min", "s",
            "a", "kn", "barrel", "bushel", "fl.dr", "fl.oz", "UKgal", "gal", "gil",
            "l", "minim", "peck", "pint", "quart"
        };

        /// <summary>
        /// Gets current gen unit annotation command parameter.
        /// </summary>
        /// <param name="currentGenUnitAnnotation">The current gen unit annotation.</param>
        /// <returns>The unit annotation command parameter.</returns>
        public static string GetNextGenUnitAnnotationCommandParameter(string currentGenUnitAnnotation)
        {
            // The accepted annotations are the values of NumericCommandsHelper.UnitDictionary,
            // rebuilt into a set on each call.
            HashSet<string> unitAnnotationCommandParameters = NumericCommandsHelper.UnitDictionary.Values.ToHashSet();

            switch (currentGenUnitAnnotation)
            {
                // degC and degF are rewritten to °C and °F without consulting the dictionary.
                case "degC":
                    return "°C";
                case "degF":
                    return "°F";

                default:
                    // Any other annotation passes through unchanged only if it is one of the
                    // dictionary values; otherwise the empty string signals that no usable unit
                    // was found.
                    if (!unitAnnotationCommandParameters.Contains(currentGenUnitAnnotation))
                    {
                        return String.Empty;
                    }
                    break;
            }

            return currentGenUnitAnnotation;
        }

        /// <summary>
        /// Configures the behavior according to format.
        /// </summary>
        /// <param name="behavior">The behavior.</param>
        /// <param name="formatInformation">The format information.</param>
        public void ConfigureBehaviorAccordingToFormat(INumericModel behavior, PreserveFormatString formatInformation, BasicObjectConversionContext context, string nameOfNode)
        {
            // All reads and writes go through formatInformation, not the instance the method is
            // called on. SI notation survives only for single, double and their complex forms, and
            // never for pointer models.
            formatInformation.IsSiNotation = formatInformation.IsSiNotation &&
                                             (behavior.ModelType.IsSingle()
                                              || behavior.ModelType.IsDouble()
                                              || behavior.ModelType.IsComplexSingle()
                                              || behavior.ModelType.IsComplexDouble())
                                              && (!(behavior is INumericPointerModel));

            var type = behavior.ModelType;
            // Integer types ignore the parsed digits and always use 6 significant digits, so %.3d
            // on an Int32 ends up with 6 significant digits.
            if (type.IsInt8() || type.IsInt16() || type.IsInt32() || type.IsInt64() || type.IsUInt8() || type.IsUInt16() || type.IsUInt32() || type.IsUInt64())
            {
                formatInformation.NumericValueFormatter.DigitDisplayType = DigitDisplayType.SignificantDigits;
                formatInformation.NumericValueFormatter.Digits = DefaultPrecisionOrSignificantDigits;
            }

            // The display format is derived again from the radix, replacing the one chosen in
            // SetRadixFromFormat, and SI notation forces Automatic instead.
            var displayFormat = NumericCommandsHelper.GetDisplayFormatFromRadix(formatInformation.Radix);
            formatInformation.NumericValueFormatter.DisplayFormat = formatInformation.IsSiNotation ? NumericDisplayFormat.Automatic : displayFormat;

            // The unsupported-format message is logged once, and the flag is cleared so a second
            // call with the same object does not log it again.
            if (formatInformation.LogMessageFlag)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.NodeFormattingNotSupported(nameOfNode));
                formatInformation.LogMessageFlag = false;
            }

            // Radix is written only to models that can show it; types that are not integer or
            // fixed point always get a visible radix, whatever visibility is stored.
            if (behavior.CanShowRadix)
            {
                behavior.Radix = formatInformation.Radix;
                behavior.RadixVisibility = type.IsIntegerOrFixedPoint() ? formatInformation.RadixVisibility : SMVisibility.Visible;
            }

            behavior.SetNumericValueFormatter(formatInformation.NumericValueFormatter);

            // UnitAnnotation stays null unless SetUnitAnnotationFromFormat has run; the annotation
            // is applied and logged only when the model can show it.
            if (formatInformation.UnitAnnotation != null)
            {
                if (behavior.CanShowUnitAnnotation)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.UnitsMovedToAnnotations(nameOfNode));
                    behavior.UnitAnnotation = formatInformation.UnitAnnotation;
                }
            }
        }
    }
}
