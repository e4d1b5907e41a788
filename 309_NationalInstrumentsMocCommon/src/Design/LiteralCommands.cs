/*
 * Defines the shared command objects that diagram literals offer in menus and property panels,
 * together with the handlers behind them. Most commands are shell relay commands built from an
 * execute delegate and a can-execute delegate, each taking the command parameter, the current
 * selection, the composition host and the edit site. The delegates are private handlers in this
 * class or methods of NumericCommandsHelper. Can-execute handlers read the selection to set the
 * parameter's visibility or checked state and to decide whether the command is enabled. Execute
 * handlers wrap their model edits in one transaction begun from a selected element and commit it
 * at the end. Static fields initialize in textual order, so anything a field initializer reads
 * must be declared above it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Literal Supported Commands
    /// </summary>
    public static class LiteralCommands
    {
        /// <summary>
        /// Prefix for every UniqueId assigned below, joined to a name, for example the prefix plus
        /// "ChangeToArray". It must stay the first static field: initializers run top to bottom,
        /// and if it moved lower the ids built above it would be the bare names, because
        /// concatenating a null string yields just the other part.
        /// </summary>
        private static readonly string _literalCommandsUniqueIdPrefix = "NI.LiteralCommands" + ":";

        #region Literal Dock Page Commands

        /// <summary>
        /// A command parameter for the <see cref="SetDigitCountCommand"/>.
        /// </summary>
        public static readonly ICommandParameter SetDigitCountCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice("1", null, "1"),
                new ChoiceCommandParameterChoice("2", null, "2"),
                new ChoiceCommandParameterChoice("3", null, "3"),
                new ChoiceCommandParameterChoice("4", null, "4"),
                new ChoiceCommandParameterChoice("5", null, "5"),
                new ChoiceCommandParameterChoice("6", null, "6"),
            },
        };

        /// <summary>
        /// A command parameter for the <see cref="SetDigitTypeCommand"/>.
        /// </summary>
        public static readonly ICommandParameter SetDigitTypeCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(
                    DigitDisplayType.DigitsOfPrecision,
                    null,
                    LocalizedStrings.LiteralCommands_DigitsOfPrecisionChoiceCommandParameterName),

                new ChoiceCommandParameterChoice(
                    DigitDisplayType.SignificantDigits,
                    null,
                    LocalizedStrings.LiteralCommands_SignificantDigitsChoiceCommandParameterName),
            },
        };

        /// <summary>
        /// Has no execute delegate, only a can-execute check. AddDisplayDigitsContent uses it as
        /// the group header that holds the digit count and digit type controls.
        /// </summary>
        public static readonly ICommandEx SetDisplayDigitsCommand = new ShellSelectionRelayCommand(null, NumericCommandsHelper.CanSetDisplayDigits)
        {
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(SetDisplayDigitsCommand),
            LabelTitle = LocalizedStrings.LiteralCommands_SetDisplayDigitsCommandName,
            Weight = 0.2
        };

        /// <summary>
        /// Sets the digit count on the selection. AddDisplayDigitsContent shows it as a numeric
        /// text box with UseDynamicRange rather than a fixed range.
        /// </summary>
        public static readonly ICommandEx SetDigitCountCommand = new ShellSelectionRelayCommand(NumericCommandsHelper.SetDisplayDigitCount, NumericCommandsHelper.CanSetDisplayDigitCount)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_SetDigitCountCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayDigits_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayDigits_32x32.png"),
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(SetDigitCountCommand),
        };

        /// <summary>
        /// SetParameter attaches the two-choice parameter (DigitsOfPrecision or SignificantDigits).
        /// SetDigitTypeCommandParameter has to be declared above this field, or it would still be
        /// null when this initializer runs.
        /// </summary>
        public static readonly ICommandEx SetDigitTypeCommand = new ShellSelectionRelayCommand(NumericCommandsHelper.SetDisplayDigitType, NumericCommandsHelper.CanSetDisplayDigitType)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_SetDigitTypeCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayDigits_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayDigits_32x32.png"),
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(SetDigitTypeCommand),
        }.SetParameter(SetDigitTypeCommandParameter);

        /// <summary>
        /// Represents a command that shows literal settings control.
        /// </summary>
        public static readonly ICommandEx LiteralSettingsCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.LiteralCommands_LiteralSettingsCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(LiteralSettingsCommand),
            Weight = .5,
        };

        /// <summary>
        /// Represents a command that shows literal design control.
        /// </summary>
        public static readonly ICommandEx LiteralDesignCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.LiteralCommands_LiteralDesignCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(LiteralDesignCommand),
            Weight = .6f,
        };

        /// <summary>
        /// Represents a command that will change a boolean or ring literal to a Control.
        /// </summary>
        public static readonly ICommandEx ChangeToControlCommand = new ShellRoutedCommand
        {
            LabelTitle = LocalizedStrings.LiteralCommands_ChangeToControl,
            SmallImageSource = MocCommonResource.LoadResource("Resources/Diagram/DataAccessors/ChangeToRead_16x16.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = .192
        };

        /// <summary>
        /// Represents a command that will change a boolean or ring literal to an Indicator.
        /// </summary>
        public static readonly ICommandEx ChangeToIndicatorCommand = new ShellRoutedCommand
        {
            LabelTitle = LocalizedStrings.LiteralCommands_ChangeToIndicator,
            UniqueId = _literalCommandsUniqueIdPrefix + "ChangeToIndicator",
            SmallImageSource = MocCommonResource.LoadResource("Resources/Diagram/DataAccessors/ChangeToWrite_16x16.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.53
        };

        /// <summary>
        /// Represents a command that will change a scalar to an equivalent array.
        /// </summary>
        public static readonly ICommandEx ChangeToArrayCommand = new ShellSelectionRelayCommand(HandleChangeToArray, HandleCanChangeToArray)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_ChangeToArrayCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + "ChangeToArray",
            SmallImageSource = MocCommonResource.LoadResource("Resources/Diagram/ScalarToArray_16x16.png"),
            LargeImageSource = MocCommonResource.LoadResource("Resources/Diagram/ScalarToArray_32x32.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.4,
        };

        /// <summary>
        /// Represents a command that will change an array to an equivalent scalar.
        /// </summary>
        public static readonly ICommandEx ChangeToScalarCommand = new ShellSelectionRelayCommand(HandleChangeToScalar, HandleCanChangeToScalar)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_ChangeToScalarCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + "ChangeToScalar",
            SmallImageSource = MocCommonResource.LoadResource("Resources/Diagram/ArrayToScalar_16x16.png"),
            LargeImageSource = MocCommonResource.LoadResource("Resources/Diagram/ArrayToscalar_32x32.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.5,
        };

        /// <summary>
        /// Shown as a check box. The radix show/hide work and its enabled state come from
        /// NumericCommandsHelper.
        /// </summary>
        public static readonly ICommandEx ShowRadixCommand = new ShellSelectionRelayCommand(
            NumericCommandsHelper.HandleShowRadixCommand,
                NumericCommandsHelper.HandleCanShowRadixCommand)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_ShowRadixCommandName,
            UIType = CommandParameterKnownTypes.CheckBox,
            SmallImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/Show_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/Show_32x32.png"),
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(ShowRadixCommand),
            Weight = 0.05,
        };

        /// <summary>
        /// Create the content of the choice combo box for the numeric format of a command section.
        /// </summary>
        /// <param name="context"></param>
        public static void AddDisplayFormatContent(ICommandPresentationContext context)
        {
            // Adds the format controls in a fixed order: format combo box, minimum field width,
            // always show sign, thousands separator. SetDisplayFormatCommand and the others are
            // declared lower in the class, but by the time this method runs every static field has
            // been set.
            context.Add(SetDisplayFormatCommand, new ChoiceComboBoxFactory { CreateLabel = false });
            // The factory is given an Int32 range from 0 to Int32.MaxValue for the minimum width
            // entry, so the range excludes negative widths.
            context.Add(MinimumFieldWidthCommand, new NumericTextBoxFactory(SolvaNia.Int32, new Range<int>(0, Int32.MaxValue)));
            context.Add(AlwaysShowSignCommand);
            context.Add(ThousandsSeparatorCommand);
        }

        /// <summary>
        /// Create the content for the digit count and digit type of a command section.
        /// </summary>
        /// <param name="context"></param>
        public static void AddDisplayDigitsContent(ICommandPresentationContext context)
        {
            // Commands added before the using block closes are placed inside the group headed by
            // SetDisplayDigitsCommand, laid out as two proportional-width controls with no label.
            using (context.AddGroup(SetDisplayDigitsCommand, new TwoProportionalWidthControlsLayoutFactory { CreateLabel = false }))
            {
                // Neither control creates its own label, so the group header supplies the only
                // caption for the pair.
                context.Add(SetDigitCountCommand, new NumericTextBoxFactory(SolvaNia.Int32) { CreateLabel = false, UseDynamicRange = true });
                // The 5-unit left margin keeps the type combo box apart from the count text box
                // placed to its left.
                context.Add(SetDigitTypeCommand, new ChoiceComboBoxFactory { CreateLabel = false, Margin = new SMThickness(5, 0, 0, 0) });
            }
        }

        /// <summary>
        /// Shown as a choice list. The choices and the format change come from
        /// NumericCommandsHelper.
        /// </summary>
        public static readonly ICommandEx SetDisplayFormatCommand = new ShellSelectionRelayCommand(
            NumericCommandsHelper.HandleSetDisplayFormat,
                NumericCommandsHelper.HandleCanSetDisplayFormat)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_SetDisplayTypeCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(SetDisplayFormatCommand),
            UIType = CommandParameterKnownTypes.Choice,
            Weight = 0.1,
        };

        /// <summary>
        /// Its execute delegate is specific to decimal, while the can-execute check is shared with
        /// the SI command. The attached parameter value NumericDisplayFormat.FloatingPoint is the
        /// format this command stands for.
        /// </summary>
        public static readonly ICommandEx SetDisplayTypeDecimalCommand = new ShellSelectionRelayCommand(
            NumericCommandsHelper.HandleSetDisplayTypeDecimal,
                NumericCommandsHelper.HandleCanSetDisplayTypeCommon)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_SetDisplayTypeDecimalCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeDecimal_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeDecimal_16x16.png"),
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(SetDisplayTypeDecimalCommand),
        }.SetParameter(NumericDisplayFormat.FloatingPoint);

        /// <summary>
        /// Same pattern as the decimal command, but with its own execute delegate and the
        /// SystemInternational format as its parameter.
        /// </summary>
        public static readonly ICommandEx SetDisplayTypeSINotationCommand = new ShellSelectionRelayCommand(
            NumericCommandsHelper.HandleSetDisplayTypeSINotation,
                NumericCommandsHelper.HandleCanSetDisplayTypeCommon)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_SetDisplayTypeSINotationCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeSINotation_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeSINotation_16x16.png"),
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(SetDisplayTypeSINotationCommand),
        }.SetParameter(NumericDisplayFormat.SystemInternational);

        /// <summary>
        /// Represents a command that browses for a path
        /// </summary>
        public static readonly ICommandEx BrowseForPathCommand =
        new ShellSelectionRelayCommand(OnBrowse)
        {
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(BrowseForPathCommand),
            LabelTitle = LocalizedStrings.LiteralCommands_BrowseForPathCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PathLiteralViewModel), "Resources/BrowseForPath_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(PathLiteralViewModel), "Resources/BrowseForPath_16x16.png"),
        };

        /// <summary>
        /// Has no execute delegate here. CanSetDataType configures the data type picker each time
        /// the command is queried.
        /// </summary>
        public static readonly DataTypeCommand LiteralDataTypeCommand = new DataTypeCommand(CanSetDataType)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_LiteralDataTypeCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(LiteralDataTypeCommand),
        };

        /// <summary>
        /// Shares its label with LiteralDataTypeCommand but restricts the picker to waveform
        /// literals through CanSetWaveformDataType.
        /// </summary>
        public static readonly DataTypeCommand WaveformDataTypeCommand = new DataTypeCommand(CanSetWaveformDataType)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_LiteralDataTypeCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(WaveformDataTypeCommand),
        };

        /// <summary>
        /// Neither this command nor the ring one below gets a label or UniqueId. Each only supplies
        /// the can-execute delegate that sets up its numeric type list.
        /// </summary>
        public static readonly DataTypeCommand EnumLiteralDataTypeCommand = new DataTypeCommand(CanSetEnumLiteralDataType);
        public static readonly DataTypeCommand RingLiteralDataTypeCommand = new DataTypeCommand(CanSetRingLiteralDataType);

        /// <summary>
        /// Defines a command that changes the AllowUndefinedValueEntry property on a selector in a panel.
        /// </summary>
        public static readonly ICommandEx AllowUndefinedValueEntryCommand = new ShellSelectionRelayCommand(HandleAllowUndefinedValueEntry, HandleCanAllowUndefinedValueEntry)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_AllowUndefinedValueEntryCommandName,
            UIType = CommandParameterKnownTypes.CheckBox,
            UniqueId = _literalCommandsUniqueIdPrefix + "AllowUndefinedValuesCommand",
            Weight = 0.15
        };

        /// <summary>
        /// Defines a command that creates the unlabeled values subgroup in a panel's properties.
        /// </summary>
        public static readonly ICommandEx UnlabeledValuesSubgroupCommand = new ShellSelectionRelayCommand(null, CanShowUnlabeledValuesSubgroupCommand)
        {
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(UnlabeledValuesSubgroupCommand),
            LabelTitle = LocalizedStrings.LiteralCommands_UnlabeledValuesSubgroupCommand
        };

        /// <summary>
        /// Defines a command that changes the IsTypeAheadEnabled property on a selector in a panel.
        /// </summary>
        public static readonly ICommandEx EnableTypingCommand = new ShellSelectionRelayCommand(HandleEnableTyping, HandleCanEnableTyping)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_EnableTypingCommandName,
            UIType = CommandParameterKnownTypes.CheckBox,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(EnableTypingCommand)
        };

        /// <summary>
        /// Defines a command that puts unit suffix in part of the literal display.
        /// </summary>
        public static readonly ICommandEx UnitAnnotationCommand = new ShellSelectionRelayCommand(
            NumericCommandsHelper.SetUnitAnnotation,
                NumericCommandsHelper.CanSetUnitAnnotation)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_ShowUnitAnnotationCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(UnitAnnotationCommand),
            Weight = 0.3,
            UIType = CommandParameterKnownTypes.TextBox
        };

        /// <summary>
        /// A check box whose set and can-set logic is in NumericCommandsHelper.
        /// AddDisplayFormatContent places it last in the format section.
        /// </summary>
        public static readonly ICommandEx ThousandsSeparatorCommand = new ShellSelectionRelayCommand(NumericCommandsHelper.SetThousandSeparator,
                NumericCommandsHelper.CanSetThousandSeparator)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_ShowThousandsSeparatorCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(ThousandsSeparatorCommand),
            Weight = 0.29,
            UIType = CommandParameterKnownTypes.CheckBox
        };


        /// <summary>
        /// Defines a command that always shows the sign in the literal display.
        /// </summary>
        public static readonly ICommandEx AlwaysShowSignCommand = new ShellSelectionRelayCommand(
            NumericCommandsHelper.SetAlwaysShowSign,
                NumericCommandsHelper.CanSetAlwaysShowSign)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_AlwaysShowSignCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(AlwaysShowSignCommand),
            Weight = 0.28,
            UIType = CommandParameterKnownTypes.CheckBox
        };

        /// <summary>
        /// Has no UIType. AddDisplayFormatContent gives it a numeric text box limited to
        /// non-negative Int32 values.
        /// </summary>
        public static readonly ICommandEx MinimumFieldWidthCommand = new ShellSelectionRelayCommand(
            NumericCommandsHelper.SetMinimumFieldWidth,
                NumericCommandsHelper.CanSetMinimumFieldWidth)
        {
            LabelTitle = LocalizedStrings.LiteralCommands_MinimumFieldWidthCommandName,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(MinimumFieldWidthCommand),
            Weight = 0.27,
        };

        #endregion

        #region Literal Handlers

        #region Digits Display Commands

        /// <summary>
        /// Offers array conversion for the first selected literal. If there is no literal or no
        /// edit control it returns false and leaves Visible as it was.
        /// </summary>
        private static bool HandleCanChangeToArray(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Only the first view model whose model is an ILiteralModel is examined, so in a mixed
            // selection the other items do not affect the result.
            var viewModel = selection.FirstOrDefault(viewModel => viewModel.Model is ILiteralModel);

            if (viewModel != null && site.EditControl != null)
            {
                // The literal decides whether it can be wrapped through an IArrayable service. If
                // no service is found, arrayable is null and the command stays hidden.
                var arrayable = viewModel.QueryService<IArrayable>().FirstOrDefault();

                // Visible only when the literal is not already inside an array (no parent, or a
                // parent whose model is not an IArrayModel) and the service reports IsArrayable.
                parameter.Visible = (viewModel.ParentViewModel == null || !(viewModel.ParentViewModel.Model is IArrayModel)) && arrayable != null && arrayable.IsArrayable;
                // A hidden command is also disabled. A visible one is disabled when the edit
                // control is read-only.
                return parameter.Visible && !site.EditControl.IsReadOnly;
            }

            return false;
        }

        /// <summary>
        /// Wraps the first selected scalar literal in a new array literal that takes its place on
        /// the diagram and keeps its wires.
        /// </summary>
        private static void HandleChangeToArray(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // First throws if the selection holds no ILiteralModel. The can-execute check returns
            // false in that case, so execution depends on it having run.
            var firstLiteral = selection.Select(viewModel => viewModel.Model).OfType<ILiteralModel>().First();

            // Every step below runs inside one transaction that is committed only after the scalar
            // has become the array's element.
            using (var transaction = firstLiteral.LiteralModel.TransactionManager.BeginTransaction(LocalizedStrings.LiteralCommands_ChangeToArrayTransactionName))
            {
                var arrayLiteral = ArrayLiteral.Create(ElementCreateInfo.ForNew);

                // The new array joins the diagram that owns the scalar before it gets its array
                // facade and its position.
                firstLiteral.LiteralModel.OwningDiagram.AddChild(arrayLiteral);
                arrayLiteral.AddLiteralFacade(ArrayBehavior.Create(ElementCreateInfo.ForNew));
                // Right edges are aligned. For a scalar whose right edge is 200 and an array 80
                // wide, Left becomes 200 - 80 = 120.
                arrayLiteral.Left = firstLiteral.LiteralModel.Bounds.Right - arrayLiteral.Width;
                arrayLiteral.Top = firstLiteral.LiteralModel.Top;

                // Wires attached to the scalar's output terminal are moved to the array's output
                // terminal. This happens while the scalar is still a diagram child, before it
                // becomes the element.
                WireableTerminal.SwapConnectedTerminals(firstLiteral.LiteralModel.OutputTerminal, arrayLiteral.OutputTerminal);

                // Assigning the scalar as ArrayElement makes it the element template of the new
                // array.
                arrayLiteral.ArrayElement = firstLiteral;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Only the first selected item counts. The command is visible when that item is an array
        /// constant view model, and enabled when that array also has an element view model and the
        /// editor is writable.
        /// </summary>
        private static bool HandleCanChangeToScalar(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Without an edit control it returns false and leaves Visible unchanged.
            if (site.EditControl != null)
            {
                var arrayConstantViewModel = selection.FirstOrDefault() as ArrayConstantViewModel;

                parameter.Visible = arrayConstantViewModel != null;
                return parameter.Visible && arrayConstantViewModel.ArrayElementViewModel != null && !site.EditControl.IsReadOnly;
            }

            return false;
        }

        /// <summary>
        /// Reverses HandleChangeToArray. The array's element literal is moved back onto the
        /// diagram, takes over the array's wires and, where possible, the array's first value, and
        /// then the array is deleted.
        /// </summary>
        private static void HandleChangeToScalar(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Both lookups assume the first selected item is the array constant. The can-execute
            // check requires this.
            var arrayConstantViewModel = selection.FirstOrDefault() as ArrayConstantViewModel;
            // First throws when no selected model is an ILiteralModel. The "as" cast gives null if
            // that literal is not an ArrayLiteral.
            var arrayLiteral = selection.Select(viewModel => viewModel.Model).OfType<ILiteralModel>().First().LiteralModel as ArrayLiteral;

            using (var transaction = arrayLiteral.TransactionManager.BeginTransaction(LocalizedStrings.LiteralCommands_ChangeToScalarTransactionName))
            {
                // The first value is read before the array is taken apart, because the array and
                // its data are deleted further down.
                var array = arrayLiteral.Data as Array;
                object sourceElement = null;

                if (array != null)
                {
                    // For array data {3, 5, 7} this gives 3. For an empty array it gives null, and
                    // the element keeps its own value.
                    sourceElement = GetFirstElementForScalarConversion(array);
                }

                // The element has to be detached from the array (ArrayElement set to null) before
                // it can be added to the diagram as a child in its own right.
                var elementLiteralModel = arrayLiteral.ArrayElement;

                arrayLiteral.ArrayElement = null;
                arrayLiteral.OwningDiagram.AddChild(elementLiteralModel.LiteralModel);

                // Uses the same right-edge alignment as the array conversion: Left = array right
                // edge minus element width.
                elementLiteralModel.LiteralModel.Left = arrayLiteral.Bounds.Right - elementLiteralModel.LiteralModel.Width;
                elementLiteralModel.LiteralModel.Top = arrayLiteral.Top;

                // Moves the array's wires to the element's output terminal before the array is
                // deleted.
                WireableTerminal.SwapConnectedTerminals(elementLiteralModel.LiteralModel.OutputTerminal,
                    arrayLiteral.OutputTerminal);

                // This will delete the owning array constant
                arrayLiteral.Delete();

                // The old element view belonged to the array constant's view, so it is disposed
                // here explicitly.
                if (arrayConstantViewModel.ArrayElementViewModel != null)
                {
                    arrayConstantViewModel.ArrayElementViewModel.ForceDisposeView();
                }

                // A null value (empty array, non-array data or a null first element) leaves the
                // element's existing Data as it is.
                if (sourceElement != null)
                {
                    // The first array value is written only after the element is back on the
                    // diagram and the array is gone.
                    elementLiteralModel.Data = sourceElement;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns the first item the collection enumerates, or null when the collection is null or
        /// empty. A null first item also gives null, so the caller cannot tell that case apart from
        /// an empty collection.
        /// </summary>
        private static object GetFirstElementForScalarConversion(System.Collections.IEnumerable collection)
        {
            if (collection == null)
            {
                return null;
            }

            // The non-generic enumerator goes through a multidimensional array in row-major order,
            // so for a 2×3 array the result is the element at [0,0].
            var enumerator = collection.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                return null;
            }

            return enumerator.Current;
        }
        #endregion // Digits Display Commands

        #region Path Display Commands
        /// <summary>
        /// Asks the user for one file and writes the parsed path into each selected path literal
        /// that has a parser.
        /// </summary>
        private static void OnBrowse(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var fileDialog = new NativeFileDialogService();
            // A cancelled dialog gives an empty or null path, and then nothing is changed.
            var path = fileDialog.ChooseFile(BrowseOption.File);
            if (!String.IsNullOrEmpty(path))
            {
                // Non-path items in the selection are ignored. If none are path literals, no
                // transaction is opened.
                var pathLiterals = selection.OfType<PathLiteralViewModel>();
                var firstPath = pathLiterals.FirstOrDefault();
                if (firstPath != null)
                {
                    // The first path literal's transaction manager is used for a single
                    // transaction that covers every selected path literal.
                    using (var trx = firstPath.TransactionManager.BeginTransaction("setting constant path"))
                    {
                        foreach (var literal in pathLiterals)
                        {
                            // Literals without a PathParser are skipped and keep their old data.
                            if (literal.PathParser != null)
                            {
                                literal.Literal.Data = literal.PathParser.ParsePath(path);
                            }
                        }

                        // Committed even if every literal was skipped.
                        trx.Commit();
                    }
                }
            }
        }
        #endregion //Path Display Commands

        #region Data Type Commands

        /// <summary>
        /// Always returns true. When the parameter is a data type parameter, it is configured for
        /// general literals before the picker is shown.
        /// </summary>
        private static bool CanSetDataType(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (parameter is DataTypeCommandParameter dataTypeParam)
            {
                dataTypeParam.AutoToolTipText = LocalizedStrings.LiteralCommands_LiteralDataTypeCommandAutoToolTip;
                // The picker acts only on selected items that are LiteralViewModels.
                dataTypeParam.SelectionFilter = vm => vm is LiteralViewModel;
                // The Auto entry is offered when at least one selected numeric literal is not
                // fixed and adapts its data. For example, a fixed numeric plus an adapting numeric
                // still shows Auto.
                dataTypeParam.ShowAuto = selection.OfType<NumericLiteralViewModel>().Any(vm => !(vm is FixedNumericLiteralViewModel) && vm.DataAdapt != AutoAdaptOption.NoAdapt);
                dataTypeParam.ShowFixedPoint = true;
            }

            return true;
        }

        /// <summary>
        /// Always returns true. It narrows the picker to waveform literals and turns off the Auto
        /// and fixed-point entries.
        /// </summary>
        private static bool CanSetWaveformDataType(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (parameter is DataTypeCommandParameter dataTypeParam)
            {
                //#1026218 - Forbid changes to the wave literal type
                dataTypeParam.SelectionFilter = vm => vm is WaveformLiteralViewModel;
                dataTypeParam.ShowAuto = false;
                dataTypeParam.ShowFixedPoint = false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true. It limits enum selector literals to the three unsigned SolvaNia
        /// entries listed, with Auto and fixed point hidden.
        /// </summary>
        private static bool CanSetEnumLiteralDataType(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (parameter is DataTypeCommandParameter dataTypeParam)
            {
                dataTypeParam.AutoToolTipText = LocalizedStrings.LiteralCommands_LiteralDataTypeCommandAutoToolTip;
                dataTypeParam.SelectionFilter = vm => vm is SelectorLiteralViewModel;
                dataTypeParam.ShowAuto = false;
                dataTypeParam.ShowFixedPoint = false;
                dataTypeParam.ShowNumericTypes = true;
                // This list replaces the default numeric entries because ShowNumericTypes is set
                // just above.
                dataTypeParam.CustomNumericTypes = new List<ValriTor>
                {
                    SolvaNia.UInt8,
                    SolvaNia.UInt16,
                    SolvaNia.UInt32
                };
            }

            return true;
        }

        /// <summary>
        /// Same setup as the enum case, but with a wider list of ten SolvaNia entries: unsigned and
        /// signed integers from 64 down to 8 bits, then Double and Single.
        /// </summary>
        private static bool CanSetRingLiteralDataType(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (parameter is DataTypeCommandParameter dataTypeParam)
            {
                dataTypeParam.AutoToolTipText = LocalizedStrings.LiteralCommands_LiteralDataTypeCommandAutoToolTip;
                dataTypeParam.SelectionFilter = vm => vm is SelectorLiteralViewModel;
                dataTypeParam.ShowAuto = false;
                dataTypeParam.ShowFixedPoint = false;
                dataTypeParam.ShowNumericTypes = true;
                dataTypeParam.CustomNumericTypes = new List<ValriTor>
                {
                    SolvaNia.UInt64,
                    SolvaNia.UInt32,
                    SolvaNia.UInt16,
                    SolvaNia.UInt8,
                    SolvaNia.Int64,
                    SolvaNia.Int32,
                    SolvaNia.Int16,
                    SolvaNia.Int8,
                    SolvaNia.Double,
                    SolvaNia.Single
                };
            }

            return true;
        }
        #endregion // Data Type Commands

        #region AllowUndefinedValueEntry Command
        /// <summary>
        /// Enabled when at least one selected item resolves to a selector that supports undefined
        /// values. The check box shows the value those selectors share.
        /// </summary>
        private static bool HandleCanAllowUndefinedValueEntry(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The query is lazy, so Any and GetCommonValue each enumerate the selection and
            // resolve the selectors again.
            var selectors = selection.Select(GetSelectorModel<ISelectorSupportsUndefinedValueModel>).Where(v => v != null);
            if (selectors.Any())
            {
                CheckableCommandParameter.SetChecked(parameter, selectors.GetCommonValue(vm => vm.AllowUndefinedValueEntry));
                return true;
            }
            // With no qualifying selector it returns false and leaves the check state untouched.
            return false;
        }

        /// <summary>
        /// Applies the check box value to every selected selector that supports undefined values,
        /// all in one transaction.
        /// </summary>
        private static void HandleAllowUndefinedValueEntry(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // IsCheckedOrDefault turns the parameter's check state into a bool, falling back to a
            // default when none is set.
            var value = CheckableCommandParameter.IsCheckedOrDefault(parameter);
            // The transaction comes from the first selected model, which is cast to Element. That
            // cast throws if the first model is not an Element.
            using (var trx = ((Element)selection.First().Model).TransactionManager.BeginTransaction("Set property"))
            {
                foreach (var viewModel in selection)
                {
                    // Items that resolve to no such selector are skipped without an error.
                    var selectorModel = GetSelectorModel<ISelectorSupportsUndefinedValueModel>(viewModel);
                    if (selectorModel != null)
                    {
                        // Example: labeled values 0, 1 and 2 with a current value of 5. Unchecking
                        // sets the flag to false, and the check below then resets Value to 0.
                        selectorModel.AllowUndefinedValueEntry = value;
                        // we need to set a value if undefined value is no longer allowed and the value is undefined
                        // otherwise the panel will be in an error state
                        if (!value && !selectorModel.SelectorInfos.Any(info => Equals(info.Value, selectorModel.Value)))
                        {
                            // When undefined values are no longer allowed and the value is not a
                            // labeled value, it is reset to the first labeled value so it cannot
                            // remain undefined. First throws if the selector has no entries.
                            selectorModel.Value = selectorModel.SelectorInfos.First().Value;
                        }
                    }
                }

                trx.Commit();
            }
        }
        #endregion // AllowUndefinedValueEntry Command

        #region Ring Commands
        /// <summary>
        /// Both the visibility and the enabled state come from the ring selectors' shared
        /// AllowUndefinedValueEntry setting.
        /// </summary>
        private static bool CanShowUnlabeledValuesSubgroupCommand(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var value = false;
            var selectors = selection.Select(GetSelectorModel<IRingSelectorModel>).Where(v => v != null);
            if (selectors.Any())
            {
                // A mixed selection gives no common value, which the ?? turns into false, so the
                // subgroup is hidden unless every ring selector allows undefined values.
                value = selectors.GetCommonValue(vm => vm.AllowUndefinedValueEntry) ?? false;
            }
            // Visible is always set here, unlike the change-to-array checks, so the subgroup hides
            // itself whenever its condition fails.
            parameter.Visible = value;
            return value;
        }

        /// <summary>
        /// Only the first selected item decides whether the command is enabled and what the check
        /// box shows. First throws on an empty selection.
        /// </summary>
        private static bool HandleCanEnableTyping(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var selectedViewModel = selection.First();
            var selector = GetSelectorModel<IComboBoxSelectorModel>(selectedViewModel);
            if (selector != null)
            {
                CheckableCommandParameter.SetChecked(parameter, selector.IsTypeAheadEnabled);
            }
            return (selector != null);
        }

        /// <summary>
        /// Writes IsTypeAheadEnabled to every selected combo box selector, not only the first, in
        /// one transaction.
        /// </summary>
        private static void HandleEnableTyping(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var value = CheckableCommandParameter.IsCheckedOrDefault(parameter);
            // As in HandleAllowUndefinedValueEntry, the transaction manager comes from the first
            // selected model, which is cast to Element.
            using (var trx = ((Element)selection.First().Model).TransactionManager.BeginTransaction("Set property"))
            {
                foreach (var viewModel in selection)
                {
                    var selectorModel = GetSelectorModel<IComboBoxSelectorModel>(viewModel);
                    if (selectorModel != null)
                    {
                        selectorModel.IsTypeAheadEnabled = value;
                    }
                }
                trx.Commit();
            }
        }

        /// <summary>
        /// Resolves the selector interface T for a view model. It uses the model itself if that
        /// implements T, otherwise the ModelBehavior of a Literal model, otherwise default(T).
        /// </summary>
        private static T GetSelectorModel<T>(IViewModel viewModel) where T : ISelectorModel
        {
            var model = viewModel.Model;
            // A model that implements T directly is returned before the Literal behavior is looked
            // at.
            if (model is T)
            {
                return (T)model;
            }
            var literalModel = model as Literal;
            if (literalModel != null 
                && literalModel.ModelBehavior is T)
            {
                return ((T)literalModel.ModelBehavior);
            }
            // For these interface types default(T) is null, which every caller treats as "not a
            // selector".
            return default(T);
        }

        #endregion // Ring Commands

        /// <summary>
        /// Adds the unit annotation command with the context's default presentation for its TextBox
        /// UI type.
        /// </summary>
        public static void AddUnitAnnotationContent(ICommandPresentationContext context)
        {
            context.Add(UnitAnnotationCommand);
        }

        #region IONameConstant Commands
        /// <summary>
        /// Always enabled. The check box is set from the ShowType value that GetSelectedValue reads
        /// across the selected IONameConstant models.
        /// </summary>
        private static bool CanShowTypeCommand(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var result = selection.GetSelectedValue<IONameConstant, bool>(model => model.ShowType);
            parameter.As<ICheckableCommandParameter>().IsChecked = result;
            return true;
        }

        /// <summary>
        /// Toggles ShowType on all selected IONameConstant models and resizes them to match.
        /// </summary>
        private static void ShowType(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {

            const string transactionName = "Toggle Undefined Values";
            // Does nothing unless the parameter is checkable.
            if (parameter is ICheckableCommandParameter)
            {
                // A selection with no common value gives null, which counts as false, so such a
                // selection is switched on.
                var setChecked = selection.GetSelectedValue<IONameConstant, bool?>(model => model.ShowType) ?? false;
                // TransactOnElements applies the lambda to each selected model under one
                // transaction with the given name.
                selection.GetSelectedModels<IONameConstant>().TransactOnElements(transactionName, (visual) =>
                {
                    visual.ShowType = !setChecked;
                    // Height follows the new state. Turning ShowType on (setChecked false) gives
                    // height 30, and turning it off gives 15.
                    visual.Height = setChecked ? 15 : 30;
                });
            }
        }

        /// <summary>
        /// Always enabled. The check box reflects the ShowNamespace value read from the selected
        /// IONameConstant models.
        /// </summary>
        private static bool CanShowNamespaceCommand(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var result = selection.GetSelectedValue<IONameConstant, bool>(model =>
            model.ShowNamespace);
            parameter.As<ICheckableCommandParameter>().IsChecked = result;
            return true;
        }

        /// <summary>
        /// Works like ShowType, flipping ShowNamespace from the current common value (mixed counts
        /// as false), but leaves Height unchanged.
        /// </summary>
        private static void HandleShowNamespace(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {

            const string transactionName = "Toggle Show Namespace value";
            if (parameter is ICheckableCommandParameter)
            {
                var setChecked = selection.GetSelectedValue<IONameConstant, bool?>(model => model.ShowNamespace) ?? false;
                // Every selected IONameConstant gets the same new value inside a single named
                // transaction.
                selection.GetSelectedModels<IONameConstant>().TransactOnElements(transactionName, (visual) =>
                {
                    visual.ShowNamespace = !setChecked;
                });
            }
        }

        /// <summary>
        /// Defines a command that can be used to switch the ShowType on an IONameConstant.
        /// </summary>
        public static readonly ICommandEx ShowTypeCommand = new ShellSelectionRelayCommand(ShowType, CanShowTypeCommand)
        {
            LabelTitle = LocalizedStrings.IONameConstant_ShowTypeCommand,
            UIType = CommandParameterKnownTypes.CheckBox,
            Weight = .9,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(ShowTypeCommand)
        };

        /// <summary>
        /// Defines a command that can be used to switch the ShowNamespace on an IONameConstant.
        /// </summary>
        public static readonly ICommandEx ShowNamespaceCommand = new ShellSelectionRelayCommand(HandleShowNamespace, CanShowNamespaceCommand)
        {
            LabelTitle = LocalizedStrings.IONameConstant_ShowNamespaceCommand,
            UIType = CommandParameterKnownTypes.CheckBox,
            Weight = .9,
            UniqueId = _literalCommandsUniqueIdPrefix + nameof(ShowNamespaceCommand)

        };

        #endregion
    }
    #endregion
}
