/*
 * Defines the shell commands for selector models and radio button groups, all built once in the
 * static constructor. Most are relay commands that pair an execute handler with a can-execute
 * handler; two are theme brush overrides, and two are data-type commands with only a can-execute
 * handler. Each can-execute handler reads the current selection, writes the selection's shared
 * value into the command parameter (checked state, text value or chosen orientation), and returns
 * whether the command is enabled. The execute handlers then pick out the matching model type from
 * the selection and change every such model inside one TransactOnElements call. The toggles flip
 * from the shared value, so a mixed selection is set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using ResourceHelpers = NationalInstruments.ResourceHelpers;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.Controls.Design
{
	public static class LVSelectorCommands
	{
		public static readonly ICommandEx AllowUndefinedValuesCommand;
		public static readonly ICommandEx UnlabeledValuesSubgroupCommand;
		public static readonly ICommandEx NumericValueWidthCommand;
        public static readonly ICommandEx ShowBackgroundCommand;
        public static readonly ICommandEx WrapRadioButtonTextCommand;
        /// <summary>
        /// One choice list, shared through this field, that supplies the Vertical and Horizontal
        /// entries to SetRadioButtonOrientationCommand.
        /// </summary>
        public static readonly ICommandParameter OrientationCommandParameter;
        /// <summary>
        /// Holds a ShellCommandInstance that binds the orientation relay command to
        /// OrientationCommandParameter, not the bare relay command.
        /// </summary>
        public static readonly ICommandEx SetRadioButtonOrientationCommand;
        public static readonly ICommandEx SelectedRadioButtonBackgroundCommand;
        public static readonly ICommandEx UnselectedRadioButtonBackgroundCommand;
        /// <summary>
        /// Built with only a can-execute delegate, which fills in the data-type parameter; no
        /// execute handler is supplied here.
        /// </summary>
        public static readonly DataTypeCommand EnumSelectorDataTypeCommand;
        public static readonly DataTypeCommand RingSelectorDataTypeCommand;


        /// <summary>
        /// Each command is created once, when the class is first used. OrientationCommandParameter
        /// must be assigned before SetRadioButtonOrientationCommand is built, because the
        /// ShellCommandInstance takes the field's current value.
        /// </summary>
        static LVSelectorCommands()
		{
            ShellSelectionRelayCommand allowUndefinedValueEntryCommand = new ShellSelectionRelayCommand(
                AllowUndefinedValueEntry,
                CanAllowUndefinedValueEntry)
			{
				LabelTitle = LocalizedStrings.LVSelectorCommands_AllowUndefinedValuesCommandName,
				LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(LVSelectorCommands), "Resources/AllowUndefinedValue_32x32.png"),
				SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(LVSelectorCommands), "Resources/AllowUndefinedValue_16x16.png"),
				UIType = "checkBox",
				UniqueId = "NI.LVSelectorCommands:AllowUndefinedValuesCommand"
			};
			AllowUndefinedValuesCommand = allowUndefinedValueEntryCommand;

			// The execute delegate is null, so this command only shows or hides according to
			// CanShowUnlabeledValuesSubgroupCommand.
			ShellSelectionRelayCommand unlabeledValuesSubgroupCommand = new ShellSelectionRelayCommand(
				null,
				CanShowUnlabeledValuesSubgroupCommand)
			{
				UniqueId = "NI.LVSelectorCommands:UnlabeledValuesSubgroupCommand",
                LabelTitle = LocalizedStrings.LVSelectorCommands_UnlabeledValuesSubgroupCommand,
            };
			UnlabeledValuesSubgroupCommand = unlabeledValuesSubgroupCommand;

			ShellSelectionRelayCommand setNumericValueWidth = new ShellSelectionRelayCommand(
				SetNumericValueWidth,
				CanSetNumericValueWidth)
			{
				LabelTitle = LocalizedStrings.LVSelectorCommands_NumericValueWidthCommandName,
				UIType = "textBox",
				UniqueId = "NI.LVSelectorCommands:NumericValueWidthCommand"
			};
			NumericValueWidthCommand = setNumericValueWidth;

            ShellSelectionRelayCommand showBackgroundCommand = new ShellSelectionRelayCommand(
                HandleShowBackground,
                CanShowBackground)
            {
                LabelTitle = LocalizedStrings.LVSelectorCommands_ShowBackgroundCommandName,
                UIType = "checkBox",
                Weight = 0.55,
                UniqueId = "NI.LVSelectorCommands:ShowBackgroundCommand"
            };
            ShowBackgroundCommand = showBackgroundCommand;

            ShellSelectionRelayCommand wrapRadioButtonTextCommand = new ShellSelectionRelayCommand(
                HandleWrapRadioButtonText,
                CanWrapRadioButtonText)
            {
                LabelTitle = LocalizedStrings.LVSelectorCommands_WrapRadioButtonTextCommandName,
                UIType = "checkBox",
                Weight = 0.05,
                UniqueId = "NI.LVSelectorCommands:WrapRadioButtonTextCommand"
            };
            WrapRadioButtonTextCommand = wrapRadioButtonTextCommand;

            var orientationCommandParameter = new ChoiceCommandParameter()
            {
                Choices = new[]
                    {
                        new ChoiceCommandParameterChoice(SMOrientation.Vertical, null, LocalizedStrings.LVSelectorCommands_SetRadioButtonVerticalOrientationCommandName),
                        new ChoiceCommandParameterChoice(SMOrientation.Horizontal, null, LocalizedStrings.LVSelectorCommands_SetRadioButtonHorizontalOrientationCommandName),
                    }
            };
            OrientationCommandParameter = orientationCommandParameter;

            ShellSelectionRelayCommand radioButtonGroupOrientationCommand = new ShellSelectionRelayCommand(
                HandleSetRadioButtonOrientation,
                CanSetRadioButtonOrientation)
            {
                LabelTitle = LocalizedStrings.LVSelectorCommands_SetRadioButtonOrientationCommandName,
                UIType = "radioGroup",
                UniqueId = "NI.LVSelectorCommands:SetRadioButtonOrientationCommand"
            };
            // The relay command itself is not stored; only the instance that pairs it with the
            // Vertical/Horizontal parameter is exposed.
            SetRadioButtonOrientationCommand = new ShellCommandInstance(radioButtonGroupOrientationCommand, OrientationCommandParameter);

            // Unlike the relay commands, these two take a RadioButtonGroupModel brush symbol and a
            // string, with no handlers written in this class.
            var selectedRadioButtonBackgroundCommand = new ThemeBrushOverrideCommand(RadioButtonGroupModel.SelectedButtonBackgroundSymbol, "true_dynamic")
			{
				UniqueId = "NI.LVSelectorCommands:SelectedRadioButtonBackgroundCommand",
				LabelTitle = LocalizedStrings.LVSelectorCommands_SelectedRadioButtonBackgroundCommandName,
				Weight = 0.95,
			};
            SelectedRadioButtonBackgroundCommand = selectedRadioButtonBackgroundCommand;

            var unselectedRadioButtonBackgroundCommand = new ThemeBrushOverrideCommand(RadioButtonGroupModel.UnselectedButtonBackgroundSymbol, "brush_false")
            {
                UniqueId = "NI.LVSelectorCommands:UnselectedRadioButtonBackgroundCommand",
                LabelTitle = LocalizedStrings.LVSelectorCommands_UnselectedRadioButtonBackgroundCommandName,
                Weight = 0.96,
            };
            UnselectedRadioButtonBackgroundCommand = unselectedRadioButtonBackgroundCommand;

            EnumSelectorDataTypeCommand = new DataTypeCommand(CanSetEnumSelectorDataType);
            RingSelectorDataTypeCommand = new DataTypeCommand(CanSetRingSelectorDataType);
        }

        /// <summary>
        /// Always enabled. The checkbox state comes from the AllowUndefinedValueEntry value shared
        /// by the selected selectors, with enum selectors skipped through ExcludeEnumSelectorModel.
        /// The parameter is cast directly, so it must implement ICheckableCommandParameter.
        /// </summary>
        private static bool CanAllowUndefinedValueEntry(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
            bool? value = ShellCommandHelpers.GetSelectedValue<LVSelectorModel, bool>(selection,
                ExcludeEnumSelectorModel,
                model => model.AllowUndefinedValueEntry);

            ((ICheckableCommandParameter)parameter).IsChecked = value;
			return true;

		}
		
		/// <summary>
		/// Works as a toggle over the same filtered set that CanAllowUndefinedValueEntry reads, so
		/// the checkbox and the change stay in step.
		/// </summary>
		private static void AllowUndefinedValueEntry(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{

			if (parameter is ICheckableCommandParameter)
			{
              bool? value = ShellCommandHelpers.GetSelectedValue<LVSelectorModel, bool>(selection,
                    ExcludeEnumSelectorModel,
                    model => model.AllowUndefinedValueEntry);

                // Only a shared value of true turns the flag off. A null (for example, one
                // selector true and one false) or false value sets every non-enum selector to
                // true.
                bool setChecked = (value.HasValue && value.Value);

				ShellCommandHelpers.GetSelectedModels<LVSelectorModel>(selection).Where(ExcludeEnumSelectorModel).TransactOnElements(
					"Toggle Undefined Values",
					visual => visual.AllowUndefinedValueEntry = !setChecked);
			}


        }

        /// <summary>
        /// Only RingSelectorModel instances are changed. Each model falls back to its own current
        /// width when the text cannot be parsed.
        /// </summary>
        private static void SetNumericValueWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{

			ShellCommandHelpers.GetSelectedModels<RingSelectorModel>(selection).TransactOnElements(
				"Set numeric value width values",
				visual =>
				{
					double valueWidth = visual.NumericValueWidth;
					try
					{
						// The invariant culture is used, so "12.5" parses as 12.5 whatever the
						// user's locale. Text such as "abc" throws FormatException, which is
						// swallowed, leaving the old width.
						valueWidth = Convert.ToDouble((parameter as ValueCommandParameter).Value, CultureInfo.InvariantCulture);
					}
					catch (FormatException)
					{}

					visual.NumericValueWidth = valueWidth;
				});
		}

		

		/// <summary>
		/// Enabled and visible only while at least one selected ring selector allows undefined
		/// values. This matches the rule in CanSetNumericValueWidth, so the subgroup and its width
		/// box appear together.
		/// </summary>
		private static bool CanShowUnlabeledValuesSubgroupCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			bool enabled = (ShellCommandHelpers.GetSelectedModels<RingSelectorModel>(selection)).Any(model => model.AllowUndefinedValueEntry == true);
			parameter.Visible = enabled; 

			return enabled;
		}

		private static bool CanSetNumericValueWidth(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Pushes the selected rings' shared width into the text box. When there is no single
			// shared width, the box is cleared to null.
			var value = ShellCommandHelpers.GetSelectedValue<RingSelectorModel, double>(selection,
				model => model.NumericValueWidth);

			if (value != null)
				((ValueCommandParameter)parameter).Value = value;
			else
				((ValueCommandParameter)parameter).Value = null;

			// The width box follows AllowUndefinedValueEntry on the ring selectors, not whether
			// any ring is selected. Rings that all disallow undefined values hide it.
			bool enabled = (ShellCommandHelpers.GetSelectedModels<RingSelectorModel>(selection)).Any(model => model.AllowUndefinedValueEntry == true);
			parameter.Visible = enabled;

			return enabled;
        }

        /// <summary>
        /// Enabled as soon as any radio button group is selected. Its checked state is the
        /// ShowBackground value the selected groups share.
        /// </summary>
        private static bool CanShowBackground(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            bool enabled = false;
            var radioButtonGroups = ShellCommandHelpers.GetSelectedModels<RadioButtonGroupModel>(selection);
            if (radioButtonGroups.Any())
            {
                enabled = true;
                CheckableCommandParameter.SetChecked(parameter, radioButtonGroups.GetCommonBoolean(vm => vm.ShowBackground));
            }
            return enabled;
        }

        private static void HandleShowBackground(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ICheckableCommandParameter)
            {
                var value = ShellCommandHelpers.GetSelectedValue<RadioButtonGroupModel, bool>(selection,
                    model => model.ShowBackground);

                // The same toggle rule as AllowUndefinedValueEntry: only an all-true selection is
                // switched off, and anything else switches every group on.
                bool setChecked = (value.HasValue && value.Value);

                ShellCommandHelpers.GetSelectedModels<RadioButtonGroupModel>(selection).TransactOnElements(
                    "Toggle background visibility",
                    model => model.ShowBackground = !setChecked);
            }
        }

        /// <summary>
        /// Sets the checked state whenever groups are selected, but enables the command only when
        /// at least one group is vertical and none is horizontal. For example, two vertical groups
        /// with one wrapping give an indeterminate, enabled checkbox, while adding a horizontal
        /// group disables it.
        /// </summary>
        private static bool CanWrapRadioButtonText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var items = ShellCommandHelpers.GetSelectedModels<RadioButtonGroupModel>(selection);

            bool isHorizontal = items.Any(m => m.Orientation == SMOrientation.Horizontal);
            bool isVertical = items.Any(m => m.Orientation == SMOrientation.Vertical);

            if(items.Any())
            {
                // Stays false when no selected group has either orientation, so the checkbox then
                // shows unchecked.
                bool? setChecked = false;
                if (isHorizontal || isVertical)
                {
                    // All wrapping gives true, none wrapping gives false, and a mix gives null,
                    // the indeterminate state.
                    setChecked = items.All(m => m.WrapRadioButtonText) ? true : items.All(m => !m.WrapRadioButtonText) ? false : (bool?)null;
                }
                CheckableCommandParameter.SetChecked(parameter, setChecked);
            }

            return isVertical && !isHorizontal;
        }

        /// <summary>
        /// Toggles WrapRadioButtonText with the same rule as the other checkboxes: only an all-true
        /// selection is cleared, and otherwise every selected group wraps.
        /// </summary>
        private static void HandleWrapRadioButtonText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ICheckableCommandParameter)
            {
                var value = ShellCommandHelpers.GetSelectedValue<RadioButtonGroupModel, bool>(selection,
                    model => model.WrapRadioButtonText);

                bool setChecked = (value.HasValue && value.Value);

                ShellCommandHelpers.GetSelectedModels<RadioButtonGroupModel>(selection).TransactOnElements(
                    "Toggle background visibility",
                    model => model.WrapRadioButtonText = !setChecked);
            }
        }

        /// <summary>
        /// Enabled for any selected radio button group. The chosen entry is the orientation all
        /// selected groups share, as reported by GetCommonValue.
        /// </summary>
        private static bool CanSetRadioButtonOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            bool enabled = false;
            var items = ShellCommandHelpers.GetSelectedModels<RadioButtonGroupModel>(selection);
            if (items.Any())
            {
                enabled = true;
                ChoiceCommandParameter.SetChosen(parameter, items.GetCommonValue(vm => vm.Orientation));
            }
            return enabled;
        }

        private static void HandleSetRadioButtonOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Turns the selection into an array when it is not one already, so the OfType check
            // does not enumerate a lazy sequence a second time.
            var firstItem = selection as IViewModel[] ?? selection.ToArray();
            // The whole selection is checked for a radio button group. The models actually changed are
            // gathered separately from the whole selection below.
            if (firstItem.OfType<RadioButtonGroupViewModel>().Any())
            {
                // The cast assumes the parameter is the ChoiceCommandParameter whose Chosen value
                // is one of the SMOrientation choices built in the static constructor.
                var orientation = (SMOrientation)((ChoiceCommandParameter)parameter).Chosen;
                // Both properties change inside one transaction per model. Wrapping is cleared
                // before the orientation is set, whichever orientation is chosen.
                ShellCommandHelpers.GetSelectedModels<RadioButtonGroupModel>(selection).TransactOnElements(
                    "Set radio button group orientation",
                    model =>
                    {
                        model.WrapRadioButtonText = false; // The user has chosen "Vertical" because they know it will not fit horizontally
                        model.Orientation = orientation;
                    });
            }
        }

        /// <summary>
        /// Returns false for EnumSelectorModelBase, so the allow-undefined commands act only on the
        /// other selector models.
        /// </summary>
        private static bool ExcludeEnumSelectorModel(LVSelectorModel model)
        {
            return !(model is EnumSelectorModelBase); 
        } 

		/// <summary>
		/// Determines if the Enum Selector data type can be changed.
		/// </summary>
		private static bool CanSetEnumSelectorDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// When the parameter is not a DataTypeCommandParameter, nothing is configured, yet the
			// method still reports true.
			var command = parameter as DataTypeCommandParameter;
			if (command != null)
            {
                command.AutoToolTipText = LocalizedStrings.LVSelectorCommands_AdaptToWiredToolTip;
                command.SelectionFilter = vm => vm is LVSelectorViewModel;
                // Offers the automatic type option when any selected selector adapts to type, is
                // either not directional or an output, and has a default property binding.
                command.ShowAuto = selection.OfType<LVSelectorViewModel>()
                    .Any(vm => vm.Model is IAdaptToType && (!(vm.Model is IDirectionalControl) || (vm.Model as IDirectionalControl).Directionality == Directionality.Output) && vm.Model.ToBindable().HasDefaultPropertyBinding());
                command.ShowFixedPoint = false;
                command.ShowNumericTypes = true;
				// Enum selectors are offered only the three unsigned types listed here.
				command.CustomNumericTypes = new List<ValriTor>
                {
                    PFTypes.UInt8,
                    PFTypes.UInt16,
                    PFTypes.UInt32,
                };
			}

			return true;
		}

        /// <summary>
        /// Determines if the Ring Selector data type can be changed.
        /// </summary>
        private static bool CanSetRingSelectorDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var command = parameter as DataTypeCommandParameter;
			if (command != null)
			{
                command.AutoToolTipText = LocalizedStrings.LVSelectorCommands_AdaptToWiredToolTip;
                command.SelectionFilter = vm => vm is LVSelectorViewModel;
                // Same test as the enum version, except that the model does not have to implement
                // IAdaptToType.
                command.ShowAuto = selection.OfType<LVSelectorViewModel>()
                    .Any(vm => (!(vm.Model is IDirectionalControl) || (vm.Model as IDirectionalControl).Directionality == Directionality.Output) && vm.Model.ToBindable().HasDefaultPropertyBinding());
                command.ShowFixedPoint = false;
                command.ShowNumericTypes = true;
                // Ring selectors get a wider list: the unsigned and signed integers from 64 down
                // to 8 bits, then Double and Single.
                command.CustomNumericTypes = new List<ValriTor>
				{
					PFTypes.UInt64,
					PFTypes.UInt32,
					PFTypes.UInt16,
					PFTypes.UInt8,
					PFTypes.Int64,
					PFTypes.Int32,
					PFTypes.Int16,
					PFTypes.Int8,
					PFTypes.Double,
					PFTypes.Single,
				};
			}

			return true;
		}
	}
}
