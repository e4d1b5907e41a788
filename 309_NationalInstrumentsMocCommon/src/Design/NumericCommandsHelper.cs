using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The handlers of the numeric format commands of literals (<see cref="LiteralCommands"/>): display format, digits and
    /// their kind, minimum field width, sign, thousands separator, radix and unit annotation. Each can-execute handler shows
    /// the selected numerics' common value in the command's parameter and enables the command when a numeric is selected;
    /// each execute handler sets the value on every selected numeric in one transaction. The format settings are kept in
    /// the numeric's value formatter string (<see cref="INumericModel.ValueFormatter"/>). Written new: declared in no part.
    /// </summary>
    public static class NumericCommandsHelper
    {
        /// <summary>Whether the digits group (count and kind) is shown: a numeric whose format has digits is selected.</summary>
        public static bool CanSetDisplayDigits(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = GetNumericModels(selection).Any(model => HasDigits(model.NumericValueFormatter.DisplayFormat));
            parameter.Visible = value;
            return value;
        }

        /// <summary>Shows the selected numerics' common digit count.</summary>
        public static bool CanSetDisplayDigitCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetValue(parameter, selection, formatter => (object)formatter.Digits);
        }

        /// <summary>Sets the digit count of the selected numerics.</summary>
        public static void SetDisplayDigitCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = ValueCommandParameter.GetValue(parameter);
            if (value != null)
            {
                var digits = Math.Max(0, Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture));
                SetFormatter(selection, "Set Display Digits", formatter => formatter.Digits = digits);
            }
        }

        /// <summary>Shows whether the selected numerics count significant digits or digits of precision.</summary>
        public static bool CanSetDisplayDigitType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = GetNumericModels(selection).ToList();
            if (!models.Any())
            {
                return false;
            }
            if (models.Select(model => model.NumericValueFormatter.DigitDisplayType).TryGetCommonValue(out var digitType))
            {
                ChoiceCommandParameter.SetChosen(parameter, digitType);
            }
            return true;
        }

        /// <summary>Sets the kind of digits the selected numerics show.</summary>
        public static void SetDisplayDigitType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (ChoiceCommandParameter.GetChosen(parameter) is DigitDisplayType digitType)
            {
                SetFormatter(selection, "Set Digit Type", formatter => formatter.DigitDisplayType = digitType);
            }
        }

        /// <summary>Shows the selected numerics' common display format; the choices are the formats their types support.</summary>
        public static bool HandleCanSetDisplayFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = GetNumericModels(selection).ToList();
            if (!models.Any())
            {
                return false;
            }
            if (parameter is ChoiceCommandParameter choiceParameter)
            {
                IEnumerable<NumericDisplayFormat> formats = null;
                foreach (var viewModel in selection.OfType<NumericLiteralViewModel>())
                {
                    var supported = viewModel.GetFormatsSupported(viewModel.DataType);
                    formats = formats == null ? supported : formats.Intersect(supported);
                }
                choiceParameter.Choices = (formats ?? Enumerable.Empty<NumericDisplayFormat>())
                    .Select(format => new ChoiceCommandParameterChoice(format, null, format.ToString())).ToList();
            }
            if (models.Select(model => model.NumericValueFormatter.DisplayFormat).TryGetCommonValue(out var displayFormat))
            {
                ChoiceCommandParameter.SetChosen(parameter, displayFormat);
            }
            return true;
        }

        /// <summary>Sets the display format chosen for the selected numerics.</summary>
        public static void HandleSetDisplayFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (ChoiceCommandParameter.GetChosen(parameter) is NumericDisplayFormat displayFormat)
            {
                SetDisplayFormat(selection, displayFormat);
            }
        }

        /// <summary>Enables the fixed-format commands (decimal, SI notation): floating-point numerics are selected.</summary>
        public static bool HandleCanSetDisplayTypeCommon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = GetNumericModels(selection).ToList();
            return models.Any() && models.All(model => model.ModelType.IsFloatingPoint());
        }

        /// <summary>Shows the selected numerics in decimal (floating point) notation.</summary>
        public static void HandleSetDisplayTypeDecimal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDisplayFormat(selection, NumericDisplayFormat.FloatingPoint);
        }

        /// <summary>Shows the selected numerics in SI notation.</summary>
        public static void HandleSetDisplayTypeSINotation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDisplayFormat(selection, NumericDisplayFormat.SystemInternational);
        }

        /// <summary>Shows the selected numerics' common minimum field width.</summary>
        public static bool CanSetMinimumFieldWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetValue(parameter, selection, formatter => (object)formatter.MinimumFieldWidth);
        }

        /// <summary>Sets the minimum field width of the selected numerics.</summary>
        public static void SetMinimumFieldWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = ValueCommandParameter.GetValue(parameter);
            if (value != null)
            {
                var width = Math.Max(0, Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture));
                SetFormatter(selection, "Set Minimum Field Width", formatter => formatter.MinimumFieldWidth = width);
            }
        }

        /// <summary>Shows whether the selected numerics always show their sign.</summary>
        public static bool CanSetAlwaysShowSign(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetChecked(parameter, selection, formatter => formatter.AlwaysShowSign);
        }

        /// <summary>Sets whether the selected numerics always show their sign.</summary>
        public static void SetAlwaysShowSign(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = CheckableCommandParameter.IsCheckedOrDefault(parameter);
            SetFormatter(selection, "Set Always Show Sign", formatter => formatter.AlwaysShowSign = value);
        }

        /// <summary>Shows whether the selected numerics show a thousands separator.</summary>
        public static bool CanSetThousandSeparator(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetChecked(parameter, selection, formatter => formatter.ShowThousandsSeparator);
        }

        /// <summary>Sets whether the selected numerics show a thousands separator.</summary>
        public static void SetThousandSeparator(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = CheckableCommandParameter.IsCheckedOrDefault(parameter);
            SetFormatter(selection, "Set Thousands Separator", formatter => formatter.ShowThousandsSeparator = value);
        }

        /// <summary>Shows whether the selected integer numerics show their radix; floating-point numerics have none.</summary>
        public static bool HandleCanShowRadixCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = GetNumericModels(selection).Where(model => model.CanShowRadix && !model.ModelType.IsFloatingPoint()).ToList();
            if (!models.Any())
            {
                return false;
            }
            CheckableCommandParameter.SetChecked(parameter, EnumerableHelper.GetCommonValue(models, model => model.RadixVisibility == SMVisibility.Visible));
            return true;
        }

        /// <summary>Shows or hides the radix of the selected integer numerics.</summary>
        public static void HandleShowRadixCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var visibility = CheckableCommandParameter.IsCheckedOrDefault(parameter) ? SMVisibility.Visible : SMVisibility.Collapsed;
            SetOnModels(selection, "Show Radix", model =>
            {
                if (model.CanShowRadix && !model.ModelType.IsFloatingPoint())
                {
                    model.RadixVisibility = visibility;
                }
            });
        }

        /// <summary>Shows the selected numerics' common unit annotation.</summary>
        public static bool CanSetUnitAnnotation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = GetNumericModels(selection).Where(model => model.CanShowUnitAnnotation).ToList();
            if (!models.Any())
            {
                return false;
            }
            ValueCommandParameter.SetValue(parameter, models.Select(model => model.UnitAnnotation).TryGetCommonValue(out var annotation) ? annotation : string.Empty);
            return true;
        }

        /// <summary>Sets the unit annotation of the selected numerics.</summary>
        public static void SetUnitAnnotation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var annotation = ValueCommandParameter.GetValue(parameter) as string ?? string.Empty;
            SetOnModels(selection, "Set Unit Annotation", model =>
            {
                if (model.CanShowUnitAnnotation)
                {
                    model.UnitAnnotation = annotation;
                }
            });
        }

        /// <summary>
        /// Sets the radix the selection's numeric models show (238's data probe's radix selector).
        /// </summary>
        /// <param name="selection">The view models.</param>
        /// <param name="radix">The radix.</param>
        public static void SetDisplayType(IEnumerable<IViewModel> selection, RadixBase radix)
        {
            SetOnModels(selection, "Set Display Type", model => model.Radix = radix);
        }

        private static bool HasDigits(NumericDisplayFormat displayFormat)
        {
            // Integer radix formats show every digit of the value.
            return displayFormat != NumericDisplayFormat.Binary
                && displayFormat != NumericDisplayFormat.Octal
                && displayFormat != NumericDisplayFormat.Hexadecimal
                && displayFormat != NumericDisplayFormat.Decimal;
        }

        private static void SetDisplayFormat(IEnumerable<IViewModel> selection, NumericDisplayFormat displayFormat)
        {
            SetFormatter(selection, "Set Display Format", formatter => formatter.DisplayFormat = displayFormat);
        }

        private static bool CanSetValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<NumericValueFormatterModel, object> getValue)
        {
            var models = GetNumericModels(selection).ToList();
            if (!models.Any())
            {
                return false;
            }
            if (models.Select(model => getValue(model.NumericValueFormatter)).TryGetCommonValue(out var value))
            {
                ValueCommandParameter.SetValue(parameter, value);
            }
            return true;
        }

        private static bool CanSetChecked(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<NumericValueFormatterModel, bool> getValue)
        {
            var models = GetNumericModels(selection).ToList();
            if (!models.Any())
            {
                return false;
            }
            CheckableCommandParameter.SetChecked(parameter, EnumerableHelper.GetCommonValue(models, model => getValue(model.NumericValueFormatter)));
            return true;
        }

        private static void SetFormatter(IEnumerable<IViewModel> selection, string transactionName, Action<NumericValueFormatterModel> change)
        {
            SetOnModels(selection, transactionName, model =>
            {
                var formatter = model.NumericValueFormatter;
                change(formatter);
#pragma warning disable CS0618 // the formatter is kept as its string; NumericValueFormatter parses it
                model.ValueFormatter = NumericValueFormatterModelGenerator.Generate(formatter);
#pragma warning restore CS0618
            });
        }

        private static void SetOnModels(IEnumerable<IViewModel> selection, string transactionName, Action<INumericModel> change)
        {
            var viewModels = selection.Where(viewModel => GetNumericModel(viewModel) != null).ToList();
            if (!viewModels.Any())
            {
                return;
            }
            using (var transaction = ((Element)viewModels.First().Model).TransactionManager.BeginTransaction(transactionName))
            {
                foreach (var viewModel in viewModels)
                {
                    change(GetNumericModel(viewModel));
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns the value formatter a numeric model gets when its radix is toggled: the format string is reset to the
        /// model's default formatter for the radix (362's numeric text box view model sets the radix, then this).
        /// </summary>
        /// <param name="radix">The radix the model now shows.</param>
        /// <param name="numericModel">The numeric model.</param>
        /// <param name="viewModel">The view model whose radix selector changed.</param>
        /// <returns>The value formatter string.</returns>
        public static string GetValueFormatterForRadixFormat(RadixBase radix, INumericModel numericModel, IViewModel viewModel)
        {
            if (numericModel.Radix != radix)
            {
                numericModel.Radix = radix;
            }
            return NumericValueFormatterModelGenerator.Generate(numericModel.GetDefaultValueFormatter());
        }

        private static IEnumerable<INumericModel> GetNumericModels(IEnumerable<IViewModel> selection)
        {
            return selection.Select(GetNumericModel).Where(model => model != null);
        }

        /// <summary>
        /// The model itself when it is a numeric, else the numeric behavior of a literal; null for anything else.
        /// </summary>
        private static INumericModel GetNumericModel(IViewModel viewModel)
        {
            var model = viewModel?.Model;
            return model as INumericModel ?? (model as Literal)?.ModelBehavior as INumericModel;
        }
    }
}
