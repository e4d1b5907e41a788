using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A static class that contains the commands for visual models
    /// </summary>
    public static class VisualModelCommands
    {
         /// <summary>
        /// Symbol Command used to set the Foreground color of a the VisualModel.
        /// </summary>
        public static readonly PropertySymbolCommand ForegroundCommand = new PropertySymbolCommand
        (
              VisualModel.ForegroundSymbol,
              UIModelPropertySymbolDataModel.GetCreator(),
              new SMColorToSolidColorBrushConverter()
        )
        {
            LabelTitle = LocalizedStrings.VisualModelCommands_ForegroundColorCommandName,
            UniqueId = "NI.VisualModelCommand:ForegroundCommand",
            Weight = .9,
        };
        
       /// <summary>
        /// Get the font sizes that are defined as a choice control.
        /// </summary>
        public static IEnumerable<ChoiceCommandParameterChoice> FontSizeChoices { get; private set; }

        /// <summary>
        /// Get the percentage values that are defined as a choice control.
        /// </summary>
        public static IEnumerable<ChoiceCommandParameterChoice> PercentageChoices { get; private set; }

        /// <summary>
        /// Get the font families that are defined as a choice control.
        /// </summary>
        public static IEnumerable<ChoiceCommandParameterChoice> FontFamilyChoices { get; private set; }
       
        /// <summary>
        /// Static constructor
        /// </summary>
        static VisualModelCommands()
        {
            // Each choice uses the float size itself as the value, with the label formed by string
            // concatenation, so 12f is labelled "12" in the current culture.
            FontSizeChoices = new[] {6f, 7f, 8f, 9f, 10f, 12f, 14f, 18f, 24f, 36f, 48f, 70f}
                .Select(fontSize =>
                    new ChoiceCommandParameterChoice(fontSize, (ImageSource)null, string.Empty + fontSize));

            // Both the value and the label of each percentage choice are the formatted text, so 50
            // becomes "50 %" for both; callers convert back with ConvertFromLabelToPercentValue.
            PercentageChoices = new double[] {0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100}
                .Select(percentageValue =>
                    new ChoiceCommandParameterChoice(ConvertFromPercentValueToLabel(percentageValue), 
                    (ImageSource)null, ConvertFromPercentValueToLabel(percentageValue)));

            // Font families are sorted by their Source name so the list order is stable and
            // alphabetical; the system font list is read once, when the type initializes.
            FontFamilyChoices = Fonts.SystemFontFamilies
                .OrderBy(fontFamily => fontFamily.Source)
                .Select(fontFamily =>
                    new ChoiceCommandParameterChoice(fontFamily, (ImageSource)null, fontFamily.Source));
        }
        /// <summary>
        /// Determine if we enable or disable the command and if we should provide a default
        /// selection.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        public static bool CanSetFontSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only view models whose element is a VisualModel count; an empty result disables the
            // command.
            var selectedElements = selection.OfType<ViewElementViewModel>().Where(viewModel => viewModel.Element is VisualModel);

            if (!selectedElements.Any())
            {
                return false;
            }

            // Models without a font still leave the command enabled but do not contribute to the
            // preselected size.
            var fontModels = selectedElements.Where(viewModel => ((VisualModel)viewModel.Element).Font != null);
            
            if (fontModels.Any())
            {
                // GetSelectedValue gives the shared size across the selected fonts; it is written
                // to Chosen as it is returned.
                var fontSize = ShellCommandHelpers.GetSelectedValue<VisualModel, float>(fontModels, model => model.Font.Size);            
                ((IChoiceCommandParameter)parameter).Chosen = fontSize;
            }

            return true;
        }

        /// <summary>
        /// Determine if we enable or disable the command and if we should provide a default
        /// selection.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        public static bool CanSetFontFamily(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedElements = selection.OfType<ViewElementViewModel>().Where(viewModel => viewModel.Element is VisualModel);

            if (!selectedElements.Any())
            {
                return false;
            }

            var fontModels = selectedElements.Where(viewModel => ((VisualModel)viewModel.Element).Font != null);

            if (fontModels.Any())
            {
                // The class variant of the helper is used because the family name is a reference
                // type string rather than a value type.
                var fontFamily = ShellCommandHelpers.GetSelectedValueClass<VisualModel, string>(fontModels, model => model.Font.FirstFontFamilyName);
                ((IChoiceCommandParameter)parameter).Chosen = fontFamily;
            }

            return true;
        }
        /// <summary>
        /// Determine if we enable or disable the command and if we should provide a default
        /// selection.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        public static bool CanSetFontStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedElements = selection.OfType<ViewElementViewModel>().Where(viewModel => viewModel.Element is VisualModel);

            if (!selectedElements.Any())
            {
                return false;
            }

            var fontModels = selectedElements.Where(viewModel => ((VisualModel)viewModel.Element).Font != null);

            if (fontModels.Any())
            {
                // When the selection shares no common style the result has no value, and the
                // chosen set is cleared to empty instead.
                var fontStyle = ShellCommandHelpers.GetSelectedValue<VisualModel, SMFontStyles>(fontModels, model => model.Font.Style);

                MultipleChoiceCommandParameter.SetChosen(parameter,
                    fontStyle.HasValue ? fontStyle.Value.GetFlagValues() : Enumerable.Empty<object>());
            }

            return true;
        }


        /// <summary>
        /// Converts a percent value from a label to its double value
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        public static double ConvertFromLabelToPercentValue(this string label)
        {
            double value = 0;
            
            // A trailing " %" (space and percent sign) is removed before parsing, so "50 %" and
            // "50" both give 50.
            if (label.EndsWith(" %", false, CultureInfo.CurrentCulture))
            {
                // A failed parse leaves value at 0 via TryParse, so unreadable labels map to 0.
                double.TryParse(label.Substring(0, label.Length - 2),
                    NumberStyles.Any, CultureInfo.CurrentCulture, out value);
            }
            else
            {
                double.TryParse(label, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
            }

            // The result is clamped to 0 through 100, so "150 %" gives 100 and "-5" gives 0.
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 100)
            {
                value = 100;
            }

            return value;
        }
        /// <summary>
        /// Converts from a percent value to its string value as displayed as a choice control.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ConvertFromPercentValueToLabel(this double value)
        {
            // The format drops trailing zero decimals and keeps at most two, so 12.5 gives "12.5
            // %" and 33.333 gives "33.33 %".
            return string.Format(CultureInfo.CurrentCulture, "{0:##0.##} %", value);
        }
    }
}
