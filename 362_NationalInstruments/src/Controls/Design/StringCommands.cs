/*
 * Defines the designer commands for string controls and path selectors: scroll bars, escaping,
 * Enter key behavior, type to replace, wrapping, colors, browse dialog type and file filters. Each
 * command pairs an execute handler with a can-execute handler. The can-execute handler summarizes
 * the current selection into the command parameter (Chosen, IsChecked or Value) and returns
 * whether the command is enabled. The execute handler reads that parameter back and writes the new
 * value to every matching selected model inside a transaction. The choice parameters are static
 * instances, so a Chosen value written during a can-execute pass stays there until the next pass
 * or until the user picks a choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;

using SMColor = NationalInstruments.Core.SMColor;
using SMTextDisplayMode = NationalInstruments.Core.SMTextDisplayMode;
using SMColors = NationalInstruments.Core.SMColors;
using SMScrollBarVisibility = NationalInstruments.Core.SMScrollBarVisibility;
using SMSolidColorBrush = NationalInstruments.Core.SMSolidColorBrush;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Static class containing commands for the String control
    /// </summary>
    /// <seealso cref="NationalInstruments.Controls.SourceModel.StringControlModel"/>
    /// <seealso cref="NationalInstruments.Controls.SourceModel.StringIndicatorModel"/>
    /// <seealso cref="NationalInstruments.Controls.SourceModel.StringControlLabelModel"/>
    public static class StringCommands
    {
        /// <summary>
        /// Command to bind a hyperlink URL
        /// </summary>
        public static readonly PropertySymbolCommand BindHyperlinkUrlCommand = new DefaultValueHyperlinkPropertySymbolCommand { UIType = ChoiceCommandParameter.UITextBox, UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(BindHyperlinkUrlCommand) };

        /// <summary>
        /// Command to bind a hyperlink content
        /// </summary>
        public static readonly PropertySymbolCommand BindHyperlinkContentCommand = new HyperlinkContentPropertySymbolCommand { LabelTitle = LocalizedStrings.StringRibbonCommands_BindHyperlinkContentCommandName, UIType = ChoiceCommandParameter.UITextBox, UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(BindHyperlinkContentCommand) };

        /// <summary>
        /// Command to get the current value of hyperlink URL and bind it to a block diagram constant
        /// </summary>
        public static readonly PropertySymbolCommand HyperlinkCurrentUrlCommand = new HyperlinkTargetUrlPropertySymbolCommand { LabelTitle = LocalizedStrings.StringRibbonCommands_HyperlinkCurrentUrlCommandName, UIType = ChoiceCommandParameter.UITextBox, UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ".HyperlinkCurrentUrlCommand" };

        /// <summary>
        /// Command to bind a BindHyperlinkIsUrlSameAsDisplayTextCommand bool value
        /// </summary>
        public static readonly PropertySymbolCommand BindHyperlinkIsUrlSameAsDisplayTextCommand = new PropertySymbolCommand(HyperlinkControlModel.IsUrlSameAsContentSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "TELRAVIK." + nameof(StringCommands) + ":HyperlinkUrlSameAsDisplayTextCommand",
            LabelTitle = LocalizedStrings.StringCommands_HyperlinkUrlSameAsDisplayTextCommandName,
            UIType = ChoiceCommandParameter.UICheckBox
        };

        /// <summary>
        /// Command to bind a default values
        /// </summary>
        public static readonly PropertySymbolCommand BindStringDefaultValueCommand = new DefaultValuePropertySymbolCommand(StringControlModel.TextSymbol, PropertySymbolDataItemModel.GetCreator()) { LabelTitle = LocalizedStrings.StringRibbonCommands_BindStringDefaultValueCommandName, UIType = ChoiceCommandParameter.UITextBox, UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(BindStringDefaultValueCommand) };

        /// <summary>
        /// Command to bind a default value
        /// </summary>
        public static readonly PropertySymbolCommand BindDefaultPathCommand = new DefaultValuePropertySymbolCommand(PathSelectorModel.PathSymbol, PropertySymbolDataItemModel.GetCreator())
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_BindDefaultPathCommandName,
            UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(BindDefaultPathCommand)
        };

        /// <summary>
        /// Summary of one axis' scroll bar setting across the selection. Mixed is produced by the
        /// getters but is not one of the parameter's choices, and both set handlers ignore it.
        /// </summary>
        internal enum ScrollBarVisibilitySelection
        {
            /// <summary>
            /// Reported when no selected string control has the scroll bar hidden on that axis.
            /// When it is chosen, the set handlers write SMScrollBarVisibility.Auto.
            /// </summary>
            AllAutomatic,
            /// <summary>
            /// Reported when every selected string control has the bar hidden, and also when the
            /// selection contains no string control at all. When it is chosen, the set handlers
            /// write Hidden.
            /// </summary>
            AllNone,
            /// <summary>
            /// Reported when the selection holds both hidden and non-hidden string controls.
            /// </summary>
            Mixed,
        }

        /// <summary>
        /// Used by the horizontal scroll bar command. The vertical command has its own instance, so
        /// the Chosen value written by one can-execute handler is not seen by the other.
        /// </summary>
        public static readonly ICommandParameter ScrollBarCommandParameter = new ChoiceCommandParameter()
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(ScrollBarVisibilitySelection.AllNone, null, LocalizedStrings.StringRibbonCommands_NoneScrollbarVisibilityName),
                new ChoiceCommandParameterChoice(ScrollBarVisibilitySelection.AllAutomatic, null, LocalizedStrings.StringRibbonCommands_AutoScrollbarVisibilityName),
            }
        };

        /// <summary>
        /// Command to set the visibility of the horizontal scroll bar.
        /// </summary>
        public static readonly ICommandEx HorizontalScrollBarVisibilityCommand =
            new ShellCommandInstance(
                new ShellSelectionRelayCommand(HandleSetHorizontalScrollBarVisibility, HandleCanSetHorizontalScrollBarVisibility)
                {
                    LabelTitle = LocalizedStrings.StringRibbonCommands_HorizontalScrollBarVisibilityCommandName,
                    UniqueId = "TELRAVIK.TextControlCommands:ShowHorizontalScrollbarCommand",
                },
                ScrollBarCommandParameter);

        /// <summary>
        /// Applies the parameter's Chosen value to the horizontal scroll bar of every selected
        /// StringControlModel. Chosen was last written either by
        /// HandleCanSetHorizontalScrollBarVisibility from the selection or by the user's pick. A
        /// Mixed value matches neither branch, so nothing is changed and no transaction is started.
        /// </summary>
        private static void HandleSetHorizontalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The cast expects Chosen to hold a ScrollBarVisibilitySelection. Both choice values
            // and the can-execute handler's result satisfy that; any other boxed type would throw
            // InvalidCastException.
            var visiblityChoice = (ScrollBarVisibilitySelection)((ChoiceCommandParameter)parameter).Chosen;

            // AllAutomatic maps to SMScrollBarVisibility.Auto; only the Hidden value counts as
            // hidden when the selection is summarized again.
            if (visiblityChoice == ScrollBarVisibilitySelection.AllAutomatic)
                ShellCommandHelpers.GetSelectedModels<StringControlModel>(selection).TransactOnElements("Set Horizontal ScrollBar Visibility", (controlModel) => controlModel.HorizontalScrollBarVisibility = SMScrollBarVisibility.Auto);
            else
            {
                // The nested test keeps Mixed out: only an explicit AllNone hides the bar.
                if (visiblityChoice == ScrollBarVisibilitySelection.AllNone)
                    ShellCommandHelpers.GetSelectedModels<StringControlModel>(selection).TransactOnElements("Set Horizontal ScrollBar Visibility", (controlModel) => controlModel.HorizontalScrollBarVisibility = SMScrollBarVisibility.Hidden);
            }
        }

        /// <summary>
        /// Never disables the command. It only mirrors the selection into the shared
        /// ScrollBarCommandParameter so the choice control shows the current horizontal setting.
        /// </summary>
        private static bool HandleCanSetHorizontalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter commandParameter = (ChoiceCommandParameter)parameter;
            // Recomputed on every can-execute pass, so Chosen follows selection changes even if
            // the user has not picked anything.
            var visiblityChoice = GetHorizontalScrollBarVisibility(selection);
            // Each scroll bar command has its own parameter, so this does not replace the
            // vertical handler's Chosen value.
            commandParameter.Chosen = visiblityChoice;

            // Enabled even when the selection has no string control; the set handler then finds no
            // models to change.
            return true;
        }

        /// <summary>
        /// Folds the HorizontalScrollBarVisibility of all selected string controls into one value.
        /// Example: hidden and auto give Mixed; auto and visible give AllAutomatic, because only
        /// Hidden counts as hidden; hidden and hidden give AllNone.
        /// </summary>
        private static ScrollBarVisibilitySelection GetHorizontalScrollBarVisibility(IEnumerable<IViewModel> selection)
        {
            // Because the result starts at AllNone and allModelsHidden starts true, an empty
            // selection, or one without string controls, reports AllNone rather than AllAutomatic.
            var visibilitySelection = ScrollBarVisibilitySelection.AllNone;
            bool hasHiddenScrollBars = false;
            bool allModelsHidden = true;
            foreach (var viewModel in selection)
            {
                // View models whose Model is not a StringControlModel become null here and touch
                // neither flag.
                var model = viewModel.Model as StringControlModel;

                if (model != null)
                {
                    if (model.HorizontalScrollBarVisibility == SMScrollBarVisibility.Hidden)
                        hasHiddenScrollBars = true;
                    else
                        allModelsHidden = false;
                }
            }

            // If all models are hidden, represent as an all hidden selection.
            // If there is a mix of models with hidden and visible scrollbars, represent as a mixed selection.
            // If there are no models with hidden scrollbars, represent as an automatic selection.
            if (!allModelsHidden)
                visibilitySelection = hasHiddenScrollBars ? ScrollBarVisibilitySelection.Mixed : ScrollBarVisibilitySelection.AllAutomatic;

            return visibilitySelection;
        }

        /// <summary>
        /// Command to set the visibility of the vertical scroll bar.
        /// </summary>
        public static readonly ICommandEx VerticalScrollBarVisibilityCommand =
            new ShellCommandInstance(
                new ShellSelectionRelayCommand(HandleSetVerticalScrollBarVisibility, HandleCanSetVerticalScrollBarVisibility)
                {
                    LabelTitle = LocalizedStrings.StringRibbonCommands_VerticalScrollBarVisibilityCommandName,
                    UniqueId = "TELRAVIK.TextControlCommands:ShowVerticalScrollbarCommand",
                },
                CreateScrollBarCommandParameter());

        /// <summary>
        /// Builds a second ChoiceCommandParameter with the same two choices, used only by
        /// VerticalScrollBarVisibilityCommand, so its Chosen value is separate from the horizontal
        /// one. The horizontal command uses the static field ScrollBarCommandParameter instead.
        /// That field must stay declared above HorizontalScrollBarVisibilityCommand, because static
        /// field initializers run in textual order and a later declaration would still be null.
        /// </summary>
        private static ICommandParameter CreateScrollBarCommandParameter()
        {
            // A new instance on each call; the choice labels and values must be kept in step with
            // ScrollBarCommandParameter by hand.
            return new ChoiceCommandParameter()
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(ScrollBarVisibilitySelection.AllNone, null, LocalizedStrings.StringRibbonCommands_NoneScrollbarVisibilityName),
                    new ChoiceCommandParameterChoice(ScrollBarVisibilitySelection.AllAutomatic, null, LocalizedStrings.StringRibbonCommands_AutoScrollbarVisibilityName),
                }
            };
        }

        /// <summary>
        /// Vertical counterpart of the horizontal set handler, with the same mapping: AllAutomatic
        /// gives Auto, AllNone gives Hidden, and Mixed leaves every model unchanged.
        /// </summary>
        private static void HandleSetVerticalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Reads the parameter created by CreateScrollBarCommandParameter, not the shared
            // horizontal one.
            var visiblityChoice = (ScrollBarVisibilitySelection)((ChoiceCommandParameter)parameter).Chosen;

            if (visiblityChoice == ScrollBarVisibilitySelection.AllAutomatic)
                ShellCommandHelpers.GetSelectedModels<StringControlModel>(selection).TransactOnElements("Set Vertical ScrollBar Visibility", (controlModel) => controlModel.VerticalScrollBarVisibility = SMScrollBarVisibility.Auto);
            else
            {
                if (visiblityChoice == ScrollBarVisibilitySelection.AllNone)
                    ShellCommandHelpers.GetSelectedModels<StringControlModel>(selection).TransactOnElements("Set Vertical ScrollBar Visibility", (controlModel) => controlModel.VerticalScrollBarVisibility = SMScrollBarVisibility.Hidden);
            }
        }

        /// <summary>
        /// Writes the vertical summary into this command's own parameter and always enables the
        /// command.
        /// </summary>
        private static bool HandleCanSetVerticalScrollBarVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter commandParameter = (ChoiceCommandParameter)parameter;
            var visiblityChoice = GetVerticalScrollBarVisibility(selection);
            // Only this command's instance is written, so the horizontal Chosen value is not
            // overwritten.
            commandParameter.Chosen = visiblityChoice;

            return true;
        }

        /// <summary>
        /// Same fold as the horizontal getter, but over VerticalScrollBarVisibility. Example: three
        /// controls with Auto give AllAutomatic; one Hidden among them gives Mixed; an empty
        /// selection gives AllNone.
        /// </summary>
        private static ScrollBarVisibilitySelection GetVerticalScrollBarVisibility(IEnumerable<IViewModel> selection)
        {
            var visibilitySelection = ScrollBarVisibilitySelection.AllNone;
            bool hasHiddenScrollBars = false;
            bool allModelsHidden = true;
            foreach (var viewModel in selection)
            {
                // Non-string models are skipped, as in the horizontal getter.
                var model = viewModel.Model as StringControlModel;

                if (model != null)
                {
                    if (model.VerticalScrollBarVisibility == SMScrollBarVisibility.Hidden)
                        hasHiddenScrollBars = true;
                    else
                        allModelsHidden = false;
                }
            }

            // If all models are hidden, represent as an all hidden selection.
            // If there is a mix of models with hidden and visible scrollbars, represent as a mixed selection.
            // If there are no models with hidden scrollbars, represent as an automatic selection.
            if (!allModelsHidden)
                visibilitySelection = hasHiddenScrollBars ? ScrollBarVisibilitySelection.Mixed : ScrollBarVisibilitySelection.AllAutomatic;

            return visibilitySelection;
        }

        /// <summary>
        /// Command to set the escape text to True or False
        /// </summary>
        public static readonly ICommandEx EscapeTextCommand =
            new ShellSelectionRelayCommand(HandleEscapeText, HandleCanEscapeText)
            {
                LabelTitle = LocalizedStrings.EscapeTextCommandLabel,
                UIType = ChoiceCommandParameter.UICheckBox,
                UniqueId = "TELRAVIK.TextControlCommands:" + nameof(EscapeTextCommand)
            };

        /// <summary>
        /// Sets the check box from the selection: IsChecked is whatever GetCheckedState reports for
        /// "display mode is Escaped". A parameter that is not ICheckableCommandParameter is left as
        /// it is. The command is always enabled.
        /// </summary>
        private static bool HandleCanEscapeText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                // OfType drops other view model types. The `as` cast turns a model of another type
                // into null, and WhereNotNull removes it, so such models are skipped rather than
                // throwing.
                var stringModels = from vm in selection.OfType<StringControlViewModel>().WhereNotNull() let model = vm.Model as StringControlModel select model;
                // The second WhereNotNull removes the nulls produced by the `as` cast in the query
                // above.
                checkableCommandParameter.IsChecked = stringModels.WhereNotNull().GetCheckedState(model => model.TextDisplayMode == SMTextDisplayMode.Escaped);
            }

            return true;
        }

        /// <summary>
        /// Toggles escaping for all selected string controls at once. Example: one Escaped and one
        /// Default control give a checked state that is not true, so setChecked is false and both
        /// become Escaped. Clicking again with both Escaped sets both back to Default.
        /// </summary>
        private static void HandleEscapeText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // This query uses a direct cast, so a StringControlViewModel whose Model is another
            // type throws InvalidCastException instead of being skipped. The query is lazy and is
            // run again by Any, GetCheckedState, First and ForEach.
            IEnumerable<StringControlModel> models = (from vm in selection.OfType<StringControlViewModel>().WhereNotNull() select (StringControlModel)vm.Model).WhereNotNull();
            // With no string controls nothing happens, so First below is never called on an empty
            // sequence.
            if (models.Any())
            {
                bool? currentMode = models.GetCheckedState(model => model.TextDisplayMode == SMTextDisplayMode.Escaped);

                // A null checked state is treated like false, so a partly escaped selection is
                // switched on rather than off.
                bool setChecked = currentMode.HasValue && currentMode.Value;

                // The transaction comes from the first model's TransactionManager, and every model
                // is changed inside it. Commit is reached only if every assignment succeeds.
                using (var transaction = models.First().TransactionManager.BeginTransaction("Set EscapeText", TransactionPurpose.User))
                {
                    // Passing !setChecked inverts the current state; BooleanToSMTextDisplayMode
                    // maps true to Escaped and false to Default.
                    SMTextDisplayMode textMode = BooleanToSMTextDisplayMode(!setChecked);

                    models.ForEach(model => model.TextDisplayMode = textMode);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Command to set the enter key behavior
        /// </summary>
        public static readonly ICommandParameter EnterKeyBehaviorCommandParameter = new ChoiceCommandParameter
        {
            Choices = new []
            {
                new ChoiceCommandParameterChoice(true, null, LocalizedStrings.StringRibbonCommands_CommitsTextCommandParameterName),
                new ChoiceCommandParameterChoice(false, null, LocalizedStrings.StringRibbonCommands_EntersNewlineCommandParameterName)
            }
        };

        /// <summary>
        /// Command to set the enter key behavior
        /// </summary>
        public static readonly ICommandEx EnterKeyBehaviorCommandInstance = new ShellCommandInstance(
            new ShellSelectionRelayCommand(HandleLimitToSingleLine,HandleCanLimitToSingleLine)
            {
                LabelTitle = LocalizedStrings.StringRibbonCommands_EnterKeyBehaviorCommandName,
                UniqueId = "TELRAVIK.ControlCommands:EnterKeyBehaviorCommand"
            }, EnterKeyBehaviorCommandParameter);

        /// <summary>
        /// Sets AcceptsReturn on every selected string control from the chosen Enter key option.
        /// The choice values are true for the "commits text" entry and false for the "enters
        /// newline" entry, so Chosen true writes AcceptsReturn false.
        /// </summary>
        private static void HandleLimitToSingleLine(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choice = (ChoiceCommandParameter)parameter;
            // The direct cast has the same consequence as in HandleEscapeText for view models
            // whose model is another type.
            var stringModels = (from vm in selection.OfType<StringControlViewModel>().WhereNotNull() select (StringControlModel)vm.Model).WhereNotNull();
            if (stringModels.Any())
            {
                // Skipped when there are no string controls, so First always has an element here.
                using (var transaction = stringModels.First().TransactionManager.BeginTransaction("Set AcceptsReturn", TransactionPurpose.User))
                {
                    // Chosen is unboxed as bool and negated. Example: picking "enters newline"
                    // (false) sets AcceptsReturn to true on every model.
                    stringModels.ForEach(model => model.AcceptsReturn = !(bool)choice.Chosen);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Mirrors the selection into EnterKeyBehaviorCommandParameter. Chosen becomes the checked
        /// state of "does not accept return", which lines up with the true/false choice values.
        /// Example: every control accepting return gives false, the "enters newline" entry. The
        /// command is always enabled.
        /// </summary>
        private static bool HandleCanLimitToSingleLine(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The direct cast throws for any other parameter type, so the null test below only
            // guards against a null parameter.
            var choiceCommandParameter = (ChoiceCommandParameter)parameter;
            if (choiceCommandParameter != null)
            {
                var stringModels = (from vm in selection.OfType<StringControlViewModel>().WhereNotNull() select (StringControlModel)vm.Model).WhereNotNull();
                choiceCommandParameter.Chosen = stringModels.GetCheckedState(model => !model.AcceptsReturn);
            }

            return true;
        }

        /// <summary>
        /// Command to set the type to replace
        /// </summary>
        public static readonly ICommandEx TypeToReplaceCommand =
            new ShellSelectionRelayCommand(HandleTypeToReplace, HandleCanTypeToReplace)
            {
                LabelTitle = LocalizedStrings.StringRibbonCommands_TypeToReplaceCommandName,
                UIType = ChoiceCommandParameter.UICheckBox,
                UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(TypeToReplaceCommand)
            };

        /// <summary>
        /// Toggles TypeToReplace with the same rule as escaping: if every control already has it
        /// on, all are turned off; otherwise all are turned on.
        /// </summary>
        private static void HandleTypeToReplace(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var stringModels = (from vm in selection.OfType<StringControlViewModel>().WhereNotNull() select (StringControlModel)vm.Model).WhereNotNull();
            if (stringModels.Any())
            {
                bool? currentMode = stringModels.GetCheckedState(model => model.TypeToReplace);
                // A null state counts as false, so a mixed selection ends with TypeToReplace on
                // for every control.
                bool setChecked = currentMode.HasValue && currentMode.Value;

                // Materializing fixes the set of models once, so First and ForEach work on the
                // same models without running the selection query again.
                var modelsArray = stringModels.ToArray();

                using (var transaction = modelsArray.First().TransactionManager.BeginTransaction("Set TypeToReplace", TransactionPurpose.User))
                {
                    modelsArray.ForEach(model => model.TypeToReplace = !setChecked);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Sets the check box from GetCheckedState over TypeToReplace, skipping non-checkable
        /// parameters. The command is always enabled.
        /// </summary>
        private static bool HandleCanTypeToReplace(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                var stringModels = (from vm in selection.OfType<StringControlViewModel>().WhereNotNull() select (StringControlModel)vm.Model).WhereNotNull();
                checkableCommandParameter.IsChecked = stringModels.GetCheckedState(model => model.TypeToReplace);
            }

            return true;
        }


        /// <summary>
        /// Command to set the wrapping
        /// </summary>
        public static readonly ICommandEx WrappingCommand =
            new ShellSelectionRelayCommand(HandleWrap, HandleCanWrap)
            {
                LabelTitle = LocalizedStrings.StringRibbonCommands_WrappingCommandName,
                UIType = ChoiceCommandParameter.UICheckBox,
                UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(WrappingCommand),
                Weight = 0.4
            };

        /// <summary>
        /// Toggles WordWrap for all selected string controls. Example: two controls, one wrapping:
        /// the state is not true, so both are set to wrap; a second click turns wrapping off for
        /// both.
        /// </summary>
        private static void HandleWrap(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var stringModels = (from vm in selection.OfType<StringControlViewModel>().WhereNotNull() select (StringControlModel)vm.Model).WhereNotNull();
            if (stringModels.Any())
            {
                bool? currentMode = stringModels.GetCheckedState(model => model.WordWrap);
                bool setChecked = currentMode.HasValue && currentMode.Value;

                // One transaction from the first model covers all assignments. The Any check above
                // ensures First has an element.
                using (var transaction = stringModels.First().TransactionManager.BeginTransaction("Set Wrapping", TransactionPurpose.User))
                {
                    stringModels.ForEach(model => model.WordWrap = !setChecked);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Reflects WordWrap into the check box the same way the other toggle commands do, and
        /// always enables the command.
        /// </summary>
        private static bool HandleCanWrap(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                var stringModels = (from vm in selection.OfType<StringControlViewModel>().WhereNotNull() select (StringControlModel)vm.Model).WhereNotNull();
                checkableCommandParameter.IsChecked = stringModels.GetCheckedState(model => model.WordWrap);
            }

            return true;
        }

        /// <summary>
        /// Command to set the string foreground
        /// </summary>
        public static readonly ICommandEx StringForegroundCommand = new ShellSelectionRelayCommand(SetForeground, CanSetForeground)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_StringForegroundCommandName,
            UniqueId = "TELRAVIK." + typeof(StringCommands).Name + "." + nameof(StringForegroundCommand),
            Weight = 0.6
        };

        /// <summary>
        /// Chooses the color shown for the selection: the common Foreground if every selected model
        /// has the same one, otherwise Black. An empty selection also gives Black. Example: Red,
        /// Red gives Red; Red, Blue, Red gives Black, because after the reset to Black the later
        /// comparisons are made against Black.
        /// </summary>
        private static bool CanSetForeground(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var firstColor = SMColors.Black;

            bool firstControl = true;
            foreach (var vm in selection)
            {
                // Every selected model is cast to VisualModel without filtering, so a model of
                // another type throws InvalidCastException.
                var model = (VisualModel)vm.Model;
                if (firstControl)
                {
                    firstColor = model.Foreground;
                    firstControl = false;
                }
                else
                {
                    // Keep the color only while it is the same as the preceding one
                    firstColor = (firstColor == model.Foreground) ? firstColor : SMColors.Black;
                }
            }
            ((ColorCommandParameter)parameter).Value = new SMSolidColorBrush(firstColor);
            // Always enabled; the result is written into the ColorCommandParameter passed in
            // directly.
            return true;
        }

        /// <summary>
        /// Takes the first SMBrush the parameter exposes through QueryService and writes its Color
        /// to the Foreground of each selected VisualModel. First throws if the parameter exposes no
        /// SMBrush, and the cast requires a solid color brush.
        /// </summary>
        private static void SetForeground(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var newValue = parameter.QueryService<SMBrush>().First();
            ShellCommandHelpers.GetSelectedModels<VisualModel>(selection).TransactOnElements("Set foreground", controlModel => controlModel.Foreground = ((SMSolidColorBrush)newValue).Color);
        }

        /// <summary>
        /// Command to set the string background
        /// </summary>
        public static readonly ICommandEx StringBackgroundCommand = new ShellSelectionRelayCommand(SetBackground, CanSetBackground)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_StringBackgroundCommandName
        };

        /// <summary>
        /// Same fold as CanSetForeground, but over the Background brush, compared with Equals, with
        /// a black brush as the fallback. Unlike the foreground check, the result goes to the
        /// ColorCommandParameter held in parameter.Parameter.
        /// </summary>
        private static bool CanSetBackground(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var firstValue = SMBrush.FromBrush(Brushes.Black);

            bool firstControl = true;
            foreach (var vm in selection)
            {
                // Every model is cast to StringControlModel, so selecting another control type
                // throws InvalidCastException.
                var model = (StringControlModel)vm.Model;
                if (firstControl)
                {
                    firstValue = model.Background;
                    firstControl = false;
                }
                else
                {
                    // Keep the background only while it is the same as the preceding one
                    firstValue = Equals(firstValue, model.Background) ? firstValue : SMBrush.FromBrush(Brushes.Black);
                }
            }

            ((ColorCommandParameter)parameter.Parameter).Value = firstValue.AsBrush;
            return true;
        }

        /// <summary>
        /// Reads the brush from the nested parameter.Parameter and converts it to a platform brush
        /// once. SMBrush.FromBrush is then called per model, so each control receives a brush built
        /// from that one value.
        /// </summary>
        private static void SetBackground(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var newValue = parameter.Parameter.QueryService<SMBrush>().First().AsBrush;
            ShellCommandHelpers.GetSelectedModels<StringControlModel>(selection).TransactOnElements("Set background", controlModel => controlModel.Background = SMBrush.FromBrush(newValue));
        }


        /// <summary>
        /// Command to set the path selector dialog type
        /// </summary>
        public static readonly ICommandEx PathSelectorSetDialogTypeCommand = new ShellSelectionRelayCommand(null, CanSelectPathBrowseOptions)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_PathSelectorSetDialogTypeCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayType_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayType_16x16.png"),
            UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(PathSelectorSetDialogTypeCommand),
        };

        /// <summary>
        /// The command has no execute handler; its only logic is this enable check. It is enabled
        /// when no selected PathSelectorModel is an indicator. All returns true for an empty
        /// selection, so the command is enabled then, and every model is cast to PathSelectorModel.
        /// </summary>
        private static bool CanSelectPathBrowseOptions(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            bool allowedModelBrowseOptions = selection.All(x => ((PathSelectorModel)x.Model).GetDirection() != Directionality.Indicator);
            return allowedModelBrowseOptions;
        }

        /// <summary>
        /// Command to set the path selector dialog type to open file
        /// </summary>
        public static readonly ICommandEx SetDialogTypeOpenFileCommand = new ShellSelectionRelayCommand(ChangeBrowseOptions, CanChangeBrowseOptions)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_SetDialogTypeOpenFileCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayTypeOpenFile_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayTypeOpenFile_16x16.png"),
            UniqueId = "TELRAVIK." + typeof (StringCommands).Name + ":" + nameof(SetDialogTypeOpenFileCommand),
        }.SetParameter(BrowseOption.ChooseFile);

        /// <summary>
        /// Command to set the path selector dialog type to select folder
        /// </summary>
        public static readonly ICommandEx SetDialogTypeSelectFolderCommand = new ShellSelectionRelayCommand(ChangeBrowseOptions, CanChangeBrowseOptions)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_SetDialogTypeSelectFolderCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayTypeSelectFolder_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayTypeSelectFolder_16x16.png"),
            UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(SetDialogTypeSelectFolderCommand),
        }.SetParameter(BrowseOption.ChooseFolder);

        /// <summary>
        /// Command to set the path selector dialog type to save as
        /// </summary>
        public static readonly ICommandEx SetDialogTypeSaveAsCommand = new ShellSelectionRelayCommand(ChangeBrowseOptions, CanChangeBrowseOptions)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_SetDialogTypeSaveAsCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayTypeSaveAs_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(StringCommands), "Resources/SetDisplayTypeSaveAs_16x16.png"),
            UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":" + nameof(SetDialogTypeSaveAsCommand),
        }.SetParameter(BrowseOption.SaveFile);

        /// <summary>
        /// parameter.Parameter carries the BrowseOption attached with SetParameter to each of the
        /// three dialog type commands. The entry is checked when the selection's BrowseOptions
        /// value, as returned by GetSelectedValue, equals that option. These entries are always
        /// enabled, unlike PathSelectorSetDialogTypeCommand.
        /// </summary>
        private static bool CanChangeBrowseOptions(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var value = (BrowseOption) parameter.Parameter;
            ((ICheckableCommandParameter) parameter).IsChecked = ShellCommandHelpers.GetSelectedValue<PathSelectorModel, BrowseOption>(selection, model => model.BrowseOptions) == value;

            return true;
        }

        /// <summary>
        /// Writes the command's BrowseOption to every selected path selector. It also overwrites
        /// BrowseDialogTitle with the parameter's LabelTitle, so any title set earlier is replaced
        /// each time an entry is picked.
        /// </summary>
        private static void ChangeBrowseOptions(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var browseOption = (BrowseOption)parameter.Parameter;
            ShellCommandHelpers.GetSelectedModels<PathSelectorModel>(selection).TransactOnElements("Change browse options", model =>
            {
                model.BrowseOptions = browseOption;
                // The title comes from the same parameter as the option, so the title and the
                // option change together in one call.
                model.BrowseDialogTitle = parameter.LabelTitle;
            });
        }

        /// <summary>
        /// Command to bind a Path Filter Label
        /// </summary>
        public static readonly ShellSelectionRelayCommand PathFilterLabelCommand = new ShellSelectionRelayCommand(SetFilterLabel, CanSetFilterLabel)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_BindPathFilterLabelCommandName,
            UIType = ChoiceCommandParameter.UITextBox,
            UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":BindPathFilterLabelCommand"
        };

        /// <summary>
        /// Writes the text box value to FilterLabel of every selected path selector in one
        /// transaction. The value is cast to string, so a null Value is stored as null.
        /// </summary>
        private static void SetFilterLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = (from vm in selection.OfType<PathSelectorViewModel>().WhereNotNull() select (PathSelectorModel)vm.Model).WhereNotNull();
            if (models.Any())
            {
                // The cast happens only when there are path selectors, so an empty selection never
                // requires a ValueCommandParameter here.
                var valueParameter = (ValueCommandParameter) parameter;
                using (var transaction = models.First().TransactionManager.BeginTransaction("Set Path Selector Filter Label", TransactionPurpose.User))
                {
                    models.ForEach(model => model.FilterLabel = (string) valueParameter.Value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Shows the shared FilterLabel, or null when the labels differ. Example: "Images" and
        /// "Images" show "Images"; "Images" and "Text" show null. The command is disabled if any
        /// selected path selector is an indicator. With no path selectors, Value is left untouched
        /// and the command stays enabled.
        /// </summary>
        private static bool CanSetFilterLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var valueParameter = (ValueCommandParameter)parameter;
            bool enabled = true;

            var models = (from vm in selection.OfType<PathSelectorViewModel>().WhereNotNull() select (PathSelectorModel)vm.Model).WhereNotNull();
            if (!models.IsEmpty())
            {
                string firstValue = models.First().FilterLabel;
                // "Not any differs" is equivalent to "all equal", and string != compares by value,
                // so two null labels also count as the same.
                bool allTheSame = !models.Any(x => x.FilterLabel != firstValue);
                valueParameter.Value = allTheSame ? firstValue : null;
                // Indicator direction decides enabling only once at least one path selector is
                // selected.
                enabled = !models.Any(x => x.GetDirection() == Directionality.Indicator);
            }

            return enabled;
        }

        /// <summary>
        /// Command to bind a Path Filter extension
        /// </summary>
        public static readonly ShellSelectionRelayCommand PathFilterExtensionCommand = new ShellSelectionRelayCommand(SetFilterExtension, CanSetFilterExtension)
        {
            LabelTitle = LocalizedStrings.StringRibbonCommands_BindPathFilterExtensionCommandName,
            UIType = ChoiceCommandParameter.UITextBox,
            UniqueId = "TELRAVIK." + typeof(StringCommands).Name + ":BindPathFilterExtensionCommand"
        };

        /// <summary>
        /// Same flow as SetFilterLabel, but writes the value to Filter.
        /// </summary>
        private static void SetFilterExtension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = (from vm in selection.OfType<PathSelectorViewModel>().WhereNotNull() select (PathSelectorModel)vm.Model).WhereNotNull();
            if (models.Any())
            {
                var valueParameter = (ValueCommandParameter) parameter;
                using (var transaction = models.First().TransactionManager.BeginTransaction("Set Path Selector Filter Label", TransactionPurpose.User))
                {
                    models.ForEach(model => model.Filter = (string) valueParameter.Value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Same summary as CanSetFilterLabel, applied to Filter. Example: "*.txt" on both selectors
        /// shows "*.txt"; different filters show null. The command is disabled when any selector is
        /// an indicator.
        /// </summary>
        private static bool CanSetFilterExtension(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var valueParameter = (ValueCommandParameter) parameter;
            bool enabled = true;

            var models = (from vm in selection.OfType<PathSelectorViewModel>().WhereNotNull() select (PathSelectorModel)vm.Model).WhereNotNull();
            if (!models.IsEmpty())
            {
                string firstValue = models.First().Filter;
                // As with the labels, equal or both-null filters count as the same.
                bool allTheSame = !models.Any(x => x.Filter != firstValue);
                valueParameter.Value = allTheSame ? firstValue : null;
                enabled = !models.Any(x => x.GetDirection() == Directionality.Indicator);
            }

            return enabled;
        }

        /// <summary>
        /// Maps a check state to a text display mode: true gives Escaped, false gives Default.
        /// HandleEscapeText passes the inverted current state.
        /// </summary>
        static SMTextDisplayMode BooleanToSMTextDisplayMode(bool isChecked)
        {
            return (isChecked == false) ? SMTextDisplayMode.Default : SMTextDisplayMode.Escaped;
        }
    }
}
