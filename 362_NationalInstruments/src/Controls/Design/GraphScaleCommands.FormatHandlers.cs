/*
 * Turns a chosen display kind or digit setting into a new label formatter for each selected axis
 * and writes all the axes in one transaction per command. Can-execute handlers read each axis's
 * major-division label presenter, reduce it to a GraphDisplayFormat, an identifier or a digit
 * count, and publish the common value, or null for a mix, into the command parameter. Execute
 * handlers map each axis's current formatter through CreateFormatter or WithNumericFormat inside
 * SetLabelPresenters. Reads never create major divisions but writes ensure them first, so an axis
 * without divisions counts as having no formatter until something is set.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Written new: the display format and digit handlers of the graph scale commands that the static constructor
    /// (GraphScaleCommands.Constructor.cs) and CanSetAxisDigitCount (GraphScaleCommands.cs) name and no piece holds. They work on
    /// the label presenter of each selected axis's major divisions, with the piece's own formatter tests (IsAutomaticFormatter,
    /// IsDecimalFormatter, IsSIFormatter, the time formatter tests) and its default time formatters. A numeric format is
    /// the digit identifier (NumericValueFormatterConstants: "G" significant digits, "F" digits of precision) followed by
    /// the digit count, as axis formats are written ("G6", "F3"); a custom format ("0.00") counts its decimals as digits
    /// of precision.
    /// </summary>
    public static partial class GraphScaleCommands
    {
        private static IEnumerable<AxisModel> GetAxes(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<AxisModel>();
        }

        private static SMValueFormatter GetLabelPresenter(AxisModel axis)
        {
            // Passing false means an axis without major divisions yields null here instead of
            // gaining divisions during a can-execute query.
            return GetMajorDivisionsFromAxisModel(axis, false)?.LabelPresenter;
        }

        private static void SetLabelPresenters(IEnumerable<AxisModel> axes, string description, System.Func<SMValueFormatter, SMValueFormatter> change)
        {
            // ToList fixes the set of axes before the transaction makes any change.
            axes.ToList().TransactOnElements(description, axis =>
            {
                // Ensuring the divisions can leave change with a null presenter; CreateFormatter
                // and WithNumericFormat both accept null, treating it as decimal with the default
                // numeric format.
                var divisions = GetMajorDivisionsFromAxisModel(axis, true);
                divisions.LabelPresenter = RangeLabeledDivisionsModel.UpdateFormatPrefixWithTimeStampModifier(axis, change(divisions.LabelPresenter));
            });
        }

        private static bool IsTimeFormatter(SMValueFormatter formatter)
        {
            return IsAbsoluteTimeFormatter(formatter) || IsRelativeTimeFormatter(formatter);
        }

        /// <summary>
        /// A formatter accepted by several tests gets the earliest kind in this order, with time
        /// before SI, SI before automatic and automatic before decimal; a null formatter, or one
        /// that no test accepts, gives null.
        /// </summary>
        private static GraphDisplayFormat? GetDisplayFormat(SMValueFormatter formatter)
        {
            if (formatter == null)
            {
                return null;
            }
            if (IsAbsoluteTimeFormatter(formatter))
            {
                return GraphDisplayFormat.AbsoluteTime;
            }
            if (IsRelativeTimeFormatter(formatter))
            {
                return GraphDisplayFormat.RelativeTime;
            }
            if (IsSIFormatter(formatter))
            {
                return GraphDisplayFormat.SystemInternational;
            }
            if (IsAutomaticFormatter(formatter))
            {
                return GraphDisplayFormat.Automatic;
            }
            return IsDecimalFormatter(formatter) ? GraphDisplayFormat.Decimal : (GraphDisplayFormat?)null;
        }

        /// <summary>The numeric format an axis keeps when its kind changes; a time formatter's format gives the default one.</summary>
        private static string GetNumericFormat(SMValueFormatter formatter)
        {
            // A time formatter, a null one, or one with an empty Format all give
            // DefaultLVFormatterSuffix, so switching from time back to decimal starts from that
            // default rather than from a time pattern.
            return formatter == null || IsTimeFormatter(formatter) || string.IsNullOrEmpty(formatter.Format)
                ? ValueFormatterConverter.DefaultLVFormatterSuffix
                : formatter.Format;
        }

        private static SMValueFormatter CreateFormatter(GraphDisplayFormat displayFormat, SMValueFormatter current)
        {
            switch (displayFormat)
            {
                case GraphDisplayFormat.AbsoluteTime:
                    // Both time kinds ignore current entirely.
                    return DefaultAbsoluteTimeFormatter;
                case GraphDisplayFormat.RelativeTime:
                    return DefaultRelativeTimeFormatter;
                case GraphDisplayFormat.SystemInternational:
                    return new SMValueFormatter(ValueFormatterConverter.LVSystemInternationalFormatterPrefix, GetNumericFormat(current), string.Empty);
                case GraphDisplayFormat.Automatic:
                    return new SMValueFormatter(ValueFormatterConverter.LVRelativeSecondsFormatterPrefix, GetNumericFormat(current), AutomaticShortFormat);
                default:
                    // Decimal, and any other value, uses the same prefix as Automatic but an empty
                    // third argument.
                    return new SMValueFormatter(ValueFormatterConverter.LVRelativeSecondsFormatterPrefix, GetNumericFormat(current), string.Empty);
            }
        }

        private static bool CanSetDisplayFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var axes = GetAxes(selection).ToList();
            // GetCommonValue yields null both for an empty selection and for axes showing
            // different kinds, so the combo box then shows no choice.
            ChoiceCommandParameter.SetChosen(parameter, GetCommonValue(axes, axis => GetDisplayFormat(GetLabelPresenter(axis))));
            return axes.Any();
        }

        private static void SetDisplayFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A null choice, or one that is not a GraphDisplayFormat, changes nothing.
            if (ChoiceCommandParameter.GetChosen(parameter) is GraphDisplayFormat displayFormat)
            {
                SetDisplayFormat(selection, displayFormat);
            }
        }

        private static void SetDisplayFormat(IEnumerable<IViewModel> selection, GraphDisplayFormat displayFormat)
        {
            SetLabelPresenters(GetAxes(selection), "Set display format", formatter => CreateFormatter(displayFormat, formatter));
        }

        /// <summary>A format button is enabled for a selection of axes and checked while every one shows that format.</summary>
        private static bool CanSetDisplayType(ICommandParameter parameter, IEnumerable<IViewModel> selection, GraphDisplayFormat displayFormat)
        {
            var axes = GetAxes(selection).ToList();
            // axes.Any() is needed because All is true on an empty list, which would otherwise
            // check the button with nothing selected.
            CheckableCommandParameter.SetChecked(parameter, axes.Any() && axes.All(axis => GetDisplayFormat(GetLabelPresenter(axis)) == displayFormat));
            return axes.Any();
        }

        private static bool CanSetDisplayTypeDecimal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetDisplayType(parameter, selection, GraphDisplayFormat.Decimal);
        }

        private static void SetDisplayTypeDecimal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDisplayFormat(selection, GraphDisplayFormat.Decimal);
        }

        private static bool CanSetDisplayTypeSINotation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetDisplayType(parameter, selection, GraphDisplayFormat.SystemInternational);
        }

        private static void SetDisplayTypeSINotation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDisplayFormat(selection, GraphDisplayFormat.SystemInternational);
        }

        private static bool CanSetDisplayTypeAbsoluteTime(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetDisplayType(parameter, selection, GraphDisplayFormat.AbsoluteTime);
        }

        private static void SetDisplayTypeAbsoluteTime(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDisplayFormat(selection, GraphDisplayFormat.AbsoluteTime);
        }

        private static bool CanSetDisplayTypeRelativeTime(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetDisplayType(parameter, selection, GraphDisplayFormat.RelativeTime);
        }

        private static void SetDisplayTypeRelativeTime(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDisplayFormat(selection, GraphDisplayFormat.RelativeTime);
        }

        /// <summary>Digits apply to an axis whose labels show numbers (not times).</summary>
        private static bool CanSetDigits(IViewModel viewModel)
        {
            // A null view model or a model that is not an axis returns false before any presenter
            // is read.
            return viewModel?.Model is AxisModel axis && !IsTimeFormatter(GetLabelPresenter(axis));
        }

        /// <summary>The digit group is shown while every selected element is an axis that shows numbers.</summary>
        private static bool CanSetDisplayDigits(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selected = selection.ToList();
            return selected.Any() && selected.All(CanSetDigits);
        }

        private static List<string> GetFormats(IEnumerable<IViewModel> selection)
        {
            // Each format passes through GetNumericFormat, so an axis without divisions
            // contributes the default suffix.
            return GetAxes(selection).Select(axis => GetNumericFormat(GetLabelPresenter(axis))).ToList();
        }

        private static string GetFormatIdentifier(string format)
        {
            // Only a leading G in either case counts as significant digits; anything else,
            // including custom patterns such as "0.00" and an empty string, is treated as digits
            // of precision.
            return format.StartsWith(NumericValueFormatterConstants.SignificantDigitsIdentifier, System.StringComparison.OrdinalIgnoreCase)
                ? NumericValueFormatterConstants.SignificantDigitsIdentifier
                : NumericValueFormatterConstants.DigitsOfPrecisionIdentifier;
        }

        /// <summary>The identifier every format shares, or null for a mix.</summary>
        private static string GetUniqueFormatIdentifier(IEnumerable<string> formats)
        {
            // Take(2) stops after a second distinct identifier: G6 and g3 give G, G6 and F2 give
            // null, and no formats give null.
            var identifiers = formats.Select(GetFormatIdentifier).Distinct().Take(2).ToList();
            return identifiers.Count == 1 ? identifiers[0] : null;
        }

        private static int GetDigits(string format)
        {
            // For a letter-prefixed format the rest is parsed as an invariant integer: F3 gives 3,
            // while a bare G or G1x fails to parse and gives 0.
            if (format.Length > 0 && char.IsLetter(format[0]))
            {
                return int.TryParse(format.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var digits) ? digits : 0;
            }
            // For a custom pattern it counts the 0 and # characters directly after the first
            // point: "0.00#" gives 3, "0.0 V" gives 1, "0" gives 0.
            var point = format.IndexOf('.');
            return point < 0 ? 0 : format.Skip(point + 1).TakeWhile(c => c == '0' || c == '#').Count();
        }

        /// <summary>The digit count every format shares, or null for a mix.</summary>
        private static object GetUniqueDigits(IEnumerable<string> formats)
        {
            var digits = formats.Select(GetDigits).Distinct().Take(2).ToList();
            // The result is boxed so the parameter can carry null for a mix; G6 and F6 share 6, so
            // the count shows 6 even though their kinds differ.
            return digits.Count == 1 ? (object)digits[0] : null;
        }

        private static string CreateNumericFormat(string identifier, int digits)
        {
            // The invariant culture keeps the number in ASCII digits: "F" and 3 give "F3".
            return identifier + digits.ToString(CultureInfo.InvariantCulture);
        }

        private static bool CanSetAxisDigitType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selected = selection.ToList();
            // Unlike CanSetDisplayFormat, a single selected element that is not a numeric axis
            // disables the command.
            if (!selected.Any() || !selected.All(CanSetDigits))
            {
                return false;
            }
            var identifier = GetUniqueFormatIdentifier(GetFormats(selected));
            ChoiceCommandParameter.SetChosen(parameter, identifier == null ? (object)null
                : identifier == NumericValueFormatterConstants.SignificantDigitsIdentifier ? DigitDisplayType.SignificantDigits : DigitDisplayType.DigitsOfPrecision);
            return true;
        }

        private static void SetAxisDigitType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (ChoiceCommandParameter.GetChosen(parameter) is DigitDisplayType digitType)
            {
                var identifier = digitType == DigitDisplayType.SignificantDigits
                    ? NumericValueFormatterConstants.SignificantDigitsIdentifier
                    : NumericValueFormatterConstants.DigitsOfPrecisionIdentifier;
                // Each axis keeps its current digit count: G6 switched to precision becomes F6,
                // and a custom "0.00" switched to significant digits becomes G2.
                SetLabelPresenters(GetAxes(selection), "Set digit type", formatter =>
                    WithNumericFormat(formatter, CreateNumericFormat(identifier, GetDigits(GetNumericFormat(formatter)))));
            }
        }

        private static void SetAxisDigitCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = ValueCommandParameter.GetValue(parameter);
            // With a null value, no transaction is opened and every axis is left unchanged.
            if (value == null)
            {
                return;
            }
            // Convert.ToInt32 rounds fractional numbers to the nearest even integer (2.5 gives 2)
            // and throws on text that is not a number.
            var digits = System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            SetLabelPresenters(GetAxes(selection), "Set digit count", formatter =>
                WithNumericFormat(formatter, CreateNumericFormat(GetFormatIdentifier(GetNumericFormat(formatter)), digits)));
        }

        /// <summary>The axis's numeric formatter (decimal when it has none yet) with another format.</summary>
        private static SMValueFormatter WithNumericFormat(SMValueFormatter formatter, string format)
        {
            // A null or unrecognized formatter is rebuilt as decimal before the new format is
            // applied; otherwise the axis keeps its kind and only its Format changes.
            return CreateFormatter(GetDisplayFormat(formatter) ?? GraphDisplayFormat.Decimal, formatter).WithFormat(format);
        }
    }
}
