using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; this assembly's string table holds its strings): the font commands of the
    // configuration pane. Their values travel in their parameters: the family as the chosen choice, the size as the
    // chosen choice or the text typed in (checked here), the style as the chosen flags of a multiple choice. 362's
    // graph parts, data grid columns, string controls and legends add and remove the component commands; 341's comment
    // commands and 351/381's panel selection use the parameter checks and the panel's font commands.

    /// <summary>
    /// The commands that set the fonts of the selected elements, and the helpers that read the fonts' commands'
    /// parameters and set a component's label or content font.
    /// </summary>
    public static class ContentFontSettingCommand
    {
        private const string UniqueIdPrefix = "NI.ContentFontSettingCommand:";
        private const SMFontStyles StrikeoutAndUnderline = SMFontStyles.Underline | SMFontStyles.Strikethrough;

        /// <summary>The group under which the content font commands are shown.</summary>
        public static readonly ICommandEx ContentFontSubgroupCommand = new ShellRelayCommand
        {
            UniqueId = UniqueIdPrefix + "ContentFontSubgroup",
            LabelTitle = LocalizedStrings.ContentFontSettingCommand_ContentFontName
        };

        /// <summary>Sets the family of the selected components' content font.</summary>
        public static readonly ICommandEx UIComponentModelContentFontFamilyCommand = CreateComponentCommand("ContentFontFamily", true, SetFontFamilyOnUIComponentModels, CanSetFontFamilyOnUIComponentModels, new ChoiceCommandParameter());

        /// <summary>Sets the size of the selected components' content font.</summary>
        public static readonly ICommandEx UIComponentModelContentFontSizeCommand = CreateComponentCommand("ContentFontSize", true, SetFontSizeOnUIComponentModels, CanSetFontSizeOnUIComponentModels, new ChoiceCommandParameter());

        /// <summary>Sets the style of the selected components' content font.</summary>
        public static readonly ICommandEx UIComponentModelContentFontStyleCommand = CreateComponentCommand("ContentFontStyle", true, SetFontStyleOnUIComponentModels, CanSetFontStyleOnUIComponentModels, new MultipleChoiceCommandParameter());

        /// <summary>Sets the family of the selected components' label font.</summary>
        public static readonly ICommandEx UIComponentModelLabelFontFamilyCommand = CreateComponentCommand("LabelFontFamily", false, SetFontFamilyOnUIComponentModels, CanSetFontFamilyOnUIComponentModels, new ChoiceCommandParameter());

        /// <summary>Sets the size of the selected components' label font.</summary>
        public static readonly ICommandEx UIComponentModelLabelFontSizeCommand = CreateComponentCommand("LabelFontSize", false, SetFontSizeOnUIComponentModels, CanSetFontSizeOnUIComponentModels, new ChoiceCommandParameter());

        /// <summary>Sets the style of the selected components' label font.</summary>
        public static readonly ICommandEx UIComponentModelLabelFontStyleCommand = CreateComponentCommand("LabelFontStyle", false, SetFontStyleOnUIComponentModels, CanSetFontStyleOnUIComponentModels, new MultipleChoiceCommandParameter());

        /// <summary>Sets the font family of the selected panel elements (and of the elements they hold).</summary>
        public static readonly ICommandEx FontFamilyCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(
                (parameter, selection, host, site) =>
                {
                    if (CheckFontFamilyParameter(parameter, out var family))
                    {
                        selection.GetSelectedModels<VisualModel>().TransactOnElements("Set font family", model => model.RecursiveSetFontFamilyToVisualModel(family));
                    }
                },
                (parameter, selection, host, site) => ShowCommonValue(parameter, selection.GetSelectedModels<VisualModel>(), model => model.Font?.FirstFontFamilyName))
            {
                UniqueId = UniqueIdPrefix + "FontFamily"
            },
            new ChoiceCommandParameter());

        /// <summary>Sets the font size of the selected panel elements (and of the elements they hold).</summary>
        public static readonly ICommandEx FontSizeCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(
                (parameter, selection, host, site) =>
                {
                    if (CheckFontSizeParameter(parameter, out var size))
                    {
                        selection.GetSelectedModels<VisualModel>().TransactOnElements("Set font size", model => model.RecursiveSetFontSizeToVisualModel(size));
                    }
                },
                (parameter, selection, host, site) => ShowCommonValue(parameter, selection.GetSelectedModels<VisualModel>(), model => (object)model.Font?.Size))
            {
                UniqueId = UniqueIdPrefix + "FontSize"
            },
            new ChoiceCommandParameter());

        /// <summary>Sets the font style (bold, italic, underline, strikethrough) of the selected panel elements.</summary>
        public static readonly ICommandEx FontStyleFullSupportedCommand = CreateVisualModelStyleCommand("FontStyleFullSupported", true);

        /// <summary>Sets the bold and italic font style of the selected panel elements (their underline and strikethrough
        /// are kept).</summary>
        public static readonly ICommandEx FontStyleBoldItalicCommand = CreateVisualModelStyleCommand("FontStyleBoldItalic", false);

        /// <summary>
        /// Reads the font family chosen in a font family command's parameter.
        /// </summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="fontFamily">The family, or null when none is chosen.</param>
        /// <returns>Whether a family is chosen.</returns>
        public static bool CheckFontFamilyParameter(ICommandParameter parameter, out string fontFamily)
        {
            fontFamily = ChoiceCommandParameter.GetChosen(parameter)?.ToString();
            return !string.IsNullOrEmpty(fontFamily);
        }

        /// <summary>
        /// Reads the font size chosen or typed in a font size command's parameter. A value that is no number, or that is
        /// not a positive finite size, is told to the user and refused.
        /// </summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="fontSize">The size.</param>
        /// <returns>Whether the value is a font size.</returns>
        public static bool CheckFontSizeParameter(ICommandParameter parameter, out float fontSize)
        {
            object chosen = ChoiceCommandParameter.GetChosen(parameter);
            double size;
            if (chosen is IConvertible convertible && !(chosen is string))
            {
                size = convertible.ToDouble(CultureInfo.CurrentCulture);
            }
            else if (!double.TryParse(chosen?.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out size))
            {
                fontSize = 0;
                NIMessageBox.Show(LocalizedStrings.ContentFontSettingCommand_SetFontSizeException_NotANumber, LocalizedStrings.ContentFontSettingCommand_SetFontSizeException_Title);
                return false;
            }
            if (!(size > 0) || size > float.MaxValue)
            {
                fontSize = 0;
                NIMessageBox.Show(LocalizedStrings.ContentFontSettingCommand_SetFontSizeException_RangeExceeded, LocalizedStrings.ContentFontSettingCommand_SetFontSizeException_Title);
                return false;
            }
            fontSize = (float)size;
            return true;
        }

        /// <summary>
        /// Reads the font style flags chosen in a font style command's parameter.
        /// </summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="fontStyles">The chosen flags together (regular when none is chosen).</param>
        /// <returns>Always true: no flag chosen is the regular style.</returns>
        public static bool CheckFontStyleParameter(ICommandParameter parameter, out SMFontStyles fontStyles)
        {
            fontStyles = (MultipleChoiceCommandParameter.GetChosen(parameter) ?? Enumerable.Empty<object>())
                .OfType<SMFontStyles>()
                .Aggregate(default(SMFontStyles), (all, style) => all | style);
            return true;
        }

        /// <summary>Sets the font family chosen in the parameter on the components' content or label font.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="models">The components.</param>
        /// <param name="contentFont">True for the content font, false for the label font.</param>
        public static void SetFontFamilyOnUIComponentModels(ICommandParameter parameter, IEnumerable<UIComponentModel> models, bool contentFont)
        {
            if (CheckFontFamilyParameter(parameter, out var family))
            {
                models.TransactOnElements("Set font family", model =>
                {
                    if (contentFont)
                    {
                        model.SetContentFontFamily(family);
                    }
                    else
                    {
                        model.LabelFont = model.LabelFont.SetFamily(family);
                    }
                });
            }
        }

        /// <summary>Shows the components' common font family in the parameter; false when there is no component.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="models">The components.</param>
        /// <param name="contentFont">True for the content font, false for the label font.</param>
        /// <returns>Whether the command applies.</returns>
        public static bool CanSetFontFamilyOnUIComponentModels(ICommandParameter parameter, IEnumerable<UIComponentModel> models, bool contentFont)
        {
            return ShowCommonValue(parameter, models, model => GetFont(model, contentFont)?.FirstFontFamilyName);
        }

        /// <summary>Sets the font size chosen in the parameter on the components' content or label font.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="models">The components.</param>
        /// <param name="contentFont">True for the content font, false for the label font.</param>
        public static void SetFontSizeOnUIComponentModels(ICommandParameter parameter, IEnumerable<UIComponentModel> models, bool contentFont)
        {
            if (CheckFontSizeParameter(parameter, out var size))
            {
                models.TransactOnElements("Set font size", model =>
                {
                    if (contentFont)
                    {
                        model.SetContentFontSize(size);
                    }
                    else
                    {
                        model.LabelFont = model.LabelFont.SetSize(size);
                    }
                });
            }
        }

        /// <summary>Shows the components' common font size in the parameter; false when there is no component.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="models">The components.</param>
        /// <param name="contentFont">True for the content font, false for the label font.</param>
        /// <returns>Whether the command applies.</returns>
        public static bool CanSetFontSizeOnUIComponentModels(ICommandParameter parameter, IEnumerable<UIComponentModel> models, bool contentFont)
        {
            return ShowCommonValue(parameter, models, model => (object)GetFont(model, contentFont)?.Size);
        }

        /// <summary>Sets the font style chosen in the parameter on the components' content or label font.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="models">The components.</param>
        /// <param name="contentFont">True for the content font, false for the label font.</param>
        public static void SetFontStyleOnUIComponentModels(ICommandParameter parameter, IEnumerable<UIComponentModel> models, bool contentFont)
        {
            CheckFontStyleParameter(parameter, out var style);
            models.TransactOnElements("Set font style", model =>
            {
                if (contentFont)
                {
                    model.SetContentFontStyle(style, false);
                }
                else
                {
                    model.LabelFont = model.LabelFont.SetStyle(style);
                }
            });
        }

        /// <summary>Shows the components' common font style flags in the parameter; false when there is no component.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <param name="models">The components.</param>
        /// <param name="contentFont">True for the content font, false for the label font.</param>
        /// <returns>Whether the command applies.</returns>
        public static bool CanSetFontStyleOnUIComponentModels(ICommandParameter parameter, IEnumerable<UIComponentModel> models, bool contentFont)
        {
            var styles = models.Select(model => GetFont(model, contentFont)?.Style).Distinct().ToList();
            if (styles.Count == 0)
            {
                return false;
            }
            // Mixed styles show no flag chosen.
            MultipleChoiceCommandParameter.SetChosen(parameter, styles.Count == 1 && styles[0].HasValue
                ? styles[0].Value.GetFlagValues().Cast<object>()
                : Enumerable.Empty<object>());
            return true;
        }

        private static SMFont GetFont(UIComponentModel model, bool contentFont)
        {
            return contentFont ? model.ContentFont : model.LabelFont;
        }

        private static bool ShowCommonValue<TModel>(ICommandParameter parameter, IEnumerable<TModel> models, Func<TModel, object> getValue)
        {
            var values = models.Select(getValue).Distinct().ToList();
            if (values.Count == 0)
            {
                return false;
            }
            // Mixed values show no choice.
            ChoiceCommandParameter.SetChosen(parameter, values.Count == 1 ? values[0] : null);
            return true;
        }

        private static ICommandEx CreateComponentCommand(
            string name,
            bool contentFont,
            Action<ICommandParameter, IEnumerable<UIComponentModel>, bool> set,
            Func<ICommandParameter, IEnumerable<UIComponentModel>, bool, bool> canSet,
            ICommandParameter parameter)
        {
            return new ShellCommandInstance(
                new ShellSelectionRelayCommand(
                    (commandParameter, selection, host, site) => set(commandParameter, selection.GetSelectedModels<UIComponentModel>(), contentFont),
                    (commandParameter, selection, host, site) => canSet(commandParameter, selection.GetSelectedModels<UIComponentModel>(), contentFont))
                {
                    UniqueId = UniqueIdPrefix + name
                },
                parameter);
        }

        private static ICommandEx CreateVisualModelStyleCommand(string name, bool allStyles)
        {
            return new ShellCommandInstance(
                new ShellSelectionRelayCommand(
                    (parameter, selection, host, site) =>
                    {
                        CheckFontStyleParameter(parameter, out var style);
                        // Bold and italic only: the elements keep their own underline and strikethrough.
                        selection.GetSelectedModels<VisualModel>().TransactOnElements("Set font style", model => model.RecursiveSetFontStyleToVisualModel(allStyles ? style : style & ~StrikeoutAndUnderline, !allStyles));
                    },
                    (parameter, selection, host, site) =>
                    {
                        var styles = selection.GetSelectedModels<VisualModel>().Select(model => model.Font?.Style).Distinct().ToList();
                        if (styles.Count == 0)
                        {
                            return false;
                        }
                        MultipleChoiceCommandParameter.SetChosen(parameter, styles.Count == 1 && styles[0].HasValue
                            ? styles[0].Value.GetFlagValues().Cast<object>()
                            : Enumerable.Empty<object>());
                        return true;
                    })
                {
                    UniqueId = UniqueIdPrefix + name
                },
                new MultipleChoiceCommandParameter());
        }
    }
}
