/*
 * Builds the static designer commands for boolean controls and the handlers behind them. The
 * commands cover text and image content, content visibility, the default value, mechanical action,
 * LED, button and switch shape, arrow direction, switch orientation, image stretch and color
 * overrides. Each relay command pairs an execute handler with a can-execute handler. The
 * can-execute handler decides whether the command is enabled and also writes the selection's
 * current state into the command parameter, such as a check mark, text, icon or chosen value; the
 * execute handler later reads that parameter back. Execute handlers collect the selected models or
 * view models of one type and change them inside a transaction. Static fields are initialized from
 * top to bottom, so a field that refers to another field, such as a popup parent, a parameter or
 * the shared color converter, must stay below it.
 */
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
	/// <summary> Designer commands related to boolean controls.  </summary>
	public static class BooleanControlCommands
	{
		/// <summary>
		/// Button that asks for an image file and applies it to each selected boolean whose Content
		/// is an ImageModel. CanSetContentGlyph disables the button when no such model is selected,
		/// and otherwise replaces the large icon set here with the selection's common image.
		/// </summary>
		public static readonly ShellSelectionRelayCommand ContentGlyphCommand = new ShellSelectionRelayCommand(ChangeContentGlyph, CanSetContentGlyph)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ContentGlyphCommandName,
			UIType = "button",
			UniqueId = "NI.BooleanCommands:ContentImageCommand",
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ImageCommands), "SourceModel/Design/Resources/SetEmbeddedImageData_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ImageCommands), "SourceModel/Design/Resources/SetEmbeddedImageData_16x16.png")
		};

		/// <summary>
		/// Text box bound to the Content of selected booleans. CanSetContent fills the box with the
		/// common content. SetContent writes the typed text to boolean and check-box view models
		/// and ignores empty text.
		/// </summary>
		public static readonly ShellSelectionRelayCommand ContentCommand = new ShellSelectionRelayCommand(SetContent, CanSetContent)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ContentCommandName,
			UIType = "textBox",
			UniqueId = "NI.BooleanCommands:ContentCommand"
		};

		/// <summary>
		/// Text box for TrueContent. Its handlers only look at BooleanContentButtonViewModel
		/// selections, so other booleans in the selection are left unchanged.
		/// </summary>
		public static readonly ShellSelectionRelayCommand TrueContentCommand = new ShellSelectionRelayCommand(SetTrueContent, CanSetTrueContent)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_TrueContentCommandName,
			UIType = "textBox",
			UniqueId = "NI.BooleanCommands:TrueContentCommand"
		};

		/// <summary>
		/// Picks an image file for the TrueImage of selected BooleanImageButtonBaseModel items. It
		/// starts with the same generic icons as ContentGlyphCommand until CanSetTrueImageContent
		/// sets the large icon from the current images.
		/// </summary>
		public static readonly ShellSelectionRelayCommand TrueImageContentCommand = new ShellSelectionRelayCommand(SetTrueImageContent, CanSetTrueImageContent)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_TrueImageContentCommandName,
			UIType = "button",
			UniqueId = "NI.BooleanCommands:TrueImageContentCommand",
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ImageCommands), "SourceModel/Design/Resources/SetEmbeddedImageData_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ImageCommands), "SourceModel/Design/Resources/SetEmbeddedImageData_16x16.png")
		};

		/// <summary>
		/// Counterpart of TrueContentCommand for FalseContent, handled by SetFalseContent and
		/// CanSetFalseContent on BooleanContentButtonViewModel selections only.
		/// </summary>
		public static readonly ShellSelectionRelayCommand FalseContentCommand = new ShellSelectionRelayCommand(SetFalseContent, CanSetFalseContent)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_FalseContentCommandName,
			UIType = "textBox",
			UniqueId = "NI.BooleanCommands:FalseContentCommand"
		};

		/// <summary>
		/// Counterpart of TrueImageContentCommand that targets the FalseImage of each selected
		/// BooleanImageButtonBaseModel.
		/// </summary>
		public static readonly ShellSelectionRelayCommand FalseImageContentCommand = new ShellSelectionRelayCommand(SetFalseImageContent, CanSetFalseImageContent)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_FalseImageContentCommandName,
			UIType = "button",
			UniqueId = "NI.BooleanCommands:FalseImageContentCommand",
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ImageCommands), "SourceModel/Design/Resources/SetEmbeddedImageData_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ImageCommands), "SourceModel/Design/Resources/SetEmbeddedImageData_16x16.png")
		};

		/// <summary>
		/// Has no handlers and carries only an id, a label and a weight of 0.7, so it serves to
		/// group other entries rather than to act.
		/// </summary>
		public static readonly ICommandEx ValuesSubgroupCommand = new ShellSelectionRelayCommand(null)
		{
			UniqueId = "NI.BooleanCommands:ValuesSubgroupCommand",
			LabelTitle = LocalizedStrings.BooleanCommands_ValuesSubgroupCommandName,
			Weight = 0.7
		};

		/// <summary>
		/// Check box whose check mark is on only when every selected BooleanControlModel has
		/// visible content. Executing it sets all of them to Visible or all to Collapsed through
		/// HandleSetContentVisibility.
		/// </summary>
		public static readonly ICommandEx ContentVisibilityCommand = new ShellSelectionRelayCommand(HandleSetContentVisibility, HandleCanSetContentVisibility)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ContentVisibilityCommandName,
			UIType = "checkBox",
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/Show_16x16.png"),
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/Show_32x32.png"),
			UniqueId = "NI.BooleanCommands:ContentVisibilityCommand"
		};

		/// <summary>
		/// Built from ContentVisibilityCommand with a different label through SetLabelTitle.
		/// ContentVisibilityCommand is declared above because static initializers run in order;
		/// placed higher, this line would read a null field.
		/// </summary>
		public static readonly ICommandEx ImageVisibilityCommand = ContentVisibilityCommand.SetLabelTitle(LocalizedStrings.BooleanRibbonCommands_ImageVisibilityCommandName);

		/// <summary>
		/// Uses the same two handlers as ContentVisibilityCommand, so it also toggles
		/// ContentVisibility; only its label and id differ.
		/// </summary>
		public static readonly ICommandEx TrueContentVisibilityCommand = new ShellSelectionRelayCommand(HandleSetContentVisibility, HandleCanSetContentVisibility)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_TrueContentVisibilityCommandName,
			UIType = "checkBox",
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/Show_16x16.png"),
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/Show_32x32.png"),
			UniqueId = "NI.BooleanCommands:TrueContentVisibilityCommand"
		};

		/// <summary>
		/// Toggles FalseContentVisibility and reads only BooleanSwitchModel selections, so selected
		/// booleans that are not switch models are ignored.
		/// </summary>
		public static readonly ICommandEx FalseContentVisibilityCommand = new ShellSelectionRelayCommand(HandleSetFalseContentVisibility, HandleCanSetFalseContentVisibility)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_FalseContentVisibilityCommandName,
			UIType = "checkBox",
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/Show_16x16.png"),
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/Show_32x32.png"),
			UniqueId = "NI.BooleanCommands:FalseContentVisibilityCommand"
		};

		/// <summary>
		/// The two choices hold boxed true and false values with no images. SetDefaultValue casts
		/// Chosen straight back to bool, so any choice added here must also carry a bool.
		/// </summary>
		public static readonly ICommandParameter DefaultValueCommandParameter = new ChoiceCommandParameter() 
		{ 
			Choices = new[]
			{
				new ChoiceCommandParameterChoice(true, (ImageSource)null, LocalizedStrings.BooleanRibbonCommands_TrueValueName),
				new ChoiceCommandParameterChoice(false, (ImageSource)null, LocalizedStrings.BooleanRibbonCommands_FalseValueName)
			} 
		};

		/// <summary>
		/// Wraps the relay command together with DefaultValueCommandParameter, which must be
		/// initialized above this field. CanSetDefaultValue writes the current default into that
		/// parameter's Chosen, and SetDefaultValue applies whatever the user picks.
		/// </summary>
		public static readonly ICommandEx DefaultValueCommandInstance
			= new ShellCommandInstance(
				new ShellSelectionRelayCommand(
						SetDefaultValue, CanSetDefaultValue)
				{
					LabelTitle = LocalizedStrings.BooleanRibbonCommands_DefaultValueCommandInstanceName,
					UniqueId = "NI.BooleanControlCommands:DefaultValue"
				},
				DefaultValueCommandParameter);

		/// <summary>
		/// Toggle that shows as checked only when every selected default equals true. It is enabled
		/// only when every selected model has a default value provider.
		/// </summary>
		public static readonly ICommandEx SetDefaultValueTrueCommand = new ShellSelectionRelayCommand(SetDefaultValueTrueHandler, CanSetDefaultValueTrueHandler)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_SetDefaultValueTrueCommandName,
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetDefaultTrue_16x16.png"),
			UniqueId = "NI.BooleanCommands:SetDefaultValueTrueCommand",
			UIType = "toggle"
		};

		/// <summary>
		/// Mirror of SetDefaultValueTrueCommand: checked only when every selected default equals
		/// false.
		/// </summary>
		public static readonly ICommandEx SetDefaultValueFalseCommand = new ShellSelectionRelayCommand(SetDefaultValueFalseHandler, CanSetDefaultValueFalseHandler)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_SetDefaultValueFalseCommandName,
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetDefaultFalse_16x16.png"),
			UniqueId = "NI.BooleanCommands:SetDefaultValueFalseCommand",
			UIType = "toggle"
		};

		/// <summary>
		/// Popup parent of the five mechanical action entries below. EnableMechanicalAction enables
		/// it only when the selection's common Directionality is Control. Its own execute handler
		/// is ChangeMechanicalAction, which casts the parameter, so the parent is only useful
		/// through its children.
		/// </summary>
		public static readonly ICommandEx MechanicalActionCommand 
			= new ShellSelectionRelayCommand(
				ChangeMechanicalAction, EnableMechanicalAction)
				{
					LabelTitle = LocalizedStrings.BooleanRibbonCommands_MechanicalActionCommandName,
					UniqueId = "NI.BooleanCommands:MechanicalActionCommand",
					Weight = 0.1
				};

		/// <summary>
		/// Each child carries its BooleanMechanicalAction through SetParameter, and
		/// ChangeMechanicalAction casts it back. CanChangeMechanicalAction checks the entry that
		/// matches the common action. This field must come after MechanicalActionCommand because
		/// PopupMenuParent reads that field during initialization.
		/// </summary>
		public static readonly ICommandEx MechanicalActionSwitchWhenPressedCommand 
			= new ShellSelectionRelayCommand(
				ChangeMechanicalAction, CanChangeMechanicalAction)
				{
					LabelTitle = LocalizedStrings.BooleanRibbonCommands_MechanicalActionSwitchWhenPressedCommandName,
					PopupMenuParent = MechanicalActionCommand,
					UniqueId = "NI.BooleanCommands:MechanicalActionSwitchWhenPressedCommand"
				}.SetParameter(BooleanMechanicalAction.SwitchWhenPressed);

		public static readonly ICommandEx MechanicalActionSwitchWhenReleasedCommand
			= new ShellSelectionRelayCommand(
				ChangeMechanicalAction, CanChangeMechanicalAction)
				{
					LabelTitle = LocalizedStrings.BooleanRibbonCommands_MechanicalActionSwitchWhenReleasedCommandName,
					PopupMenuParent = MechanicalActionCommand,
					UniqueId = "NI.BooleanCommands:MechanicalActionSwitchWhenReleasedCommand"
				}.SetParameter(BooleanMechanicalAction.SwitchWhenReleased);

		public static readonly ICommandEx MechanicalActionSwitchUntilReleasedCommand
			= new ShellSelectionRelayCommand(
				ChangeMechanicalAction, CanChangeMechanicalAction)
				{
					LabelTitle = LocalizedStrings.BooleanRibbonCommands_MechanicalActionSwitchUntilReleasedCommandName,
					PopupMenuParent = MechanicalActionCommand,
					UniqueId = "NI.BooleanCommands:MechanicalActionSwitchUntilReleasedCommand"
				}.SetParameter(BooleanMechanicalAction.SwitchUntilReleased);

		/// <summary>
		/// Whether this entry is visible comes from CanChangeMechanicalAction's HasFlag test
		/// against LatchWhenPressed combined with CanLatch on every selected model.
		/// </summary>
		public static readonly ICommandEx MechanicalActionLatchWhenPressedCommand
			= new ShellSelectionRelayCommand(
				ChangeMechanicalAction, CanChangeMechanicalAction)
				{
					LabelTitle = LocalizedStrings.BooleanRibbonCommands_MechanicalActionLatchWhenPressedCommandName,
					PopupMenuParent = MechanicalActionCommand,
					UniqueId = "NI.BooleanCommands:MechanicalActionLatchWhenPressedCommand"
				}.SetParameter(BooleanMechanicalAction.LatchWhenPressed);

		public static readonly ICommandEx MechanicalActionLatchWhenReleasedCommand
			= new ShellSelectionRelayCommand(
				ChangeMechanicalAction, CanChangeMechanicalAction)
				{
					LabelTitle = LocalizedStrings.BooleanRibbonCommands_MechanicalActionLatchWhenReleasedCommandName,
					PopupMenuParent = MechanicalActionCommand,
					UniqueId = "NI.BooleanCommands:MechanicalActionLatchWhenReleasedCommand"
				}.SetParameter(BooleanMechanicalAction.LatchWhenReleased);

		/// <summary>
		/// Menu header with no handlers; the round and square entries below it do the work.
		/// </summary>
		public static readonly ICommandEx LEDShapeCommand = new ShellSelectionRelayCommand(null)
			{
				LabelTitle = LocalizedStrings.BooleanRibbonCommands_LEDShapeCommandName,
				LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanLEDShape_32x32.png"),
				SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanLEDShape_16x16.png"),
				UniqueId = "NI.BooleanCommands:LEDShapeCommand"
			};

		/// <summary>
		/// Carries LEDShape.Round. ChangeLEDShape assigns it to every selected BooleanLEDModel, and
		/// CanChangeLEDShape checks this entry when that is the common shape.
		/// </summary>
		public static readonly ICommandEx LEDShapeRoundCommand = new ShellSelectionRelayCommand(ChangeLEDShape, CanChangeLEDShape)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_LEDShapeRoundCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanRoundLED_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanRoundLED_16x16.png"),
			UniqueId = "NI.BooleanCommands:LEDShapeRoundCommand"
		}.SetParameter(LEDShape.Round);

		public static readonly ICommandEx LEDShapeSquareCommand = new ShellSelectionRelayCommand(ChangeLEDShape, CanChangeLEDShape)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_LEDShapeSquareCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSquareLED_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSquareLED_16x16.png"),
			UniqueId = "NI.BooleanCommands:LEDShapeSquareCommand"
		}.SetParameter(LEDShape.Square);

		/// <summary>
		/// Header for the button shape entries; it has no handlers.
		/// </summary>
		public static readonly ICommandEx ButtonShapeCommand = new ShellSelectionRelayCommand(null)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ButtonShapeCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanButtonShape_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanButtonShape_16x16.png"),
			UniqueId = "NI.BooleanCommands:ButtonShapeCommand"
		};

		/// <summary>
		/// Carries ButtonShape.Square for ChangeButtonShape, which assigns it to each selected
		/// BooleanButtonModel.
		/// </summary>
		public static readonly ICommandEx ButtonShapeSquareCommand = new ShellSelectionRelayCommand(ChangeButtonShape, 
			CanChangeButtonShape)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ButtonShapeSquareCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSquareButton_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSquareButton_16x16.png"),
			UniqueId = "NI.BooleanCommands:ButtonShapeSquareCommand"
		}.SetParameter(ButtonShape.Square);

		public static readonly ICommandEx ButtonShapeRoundCommand = new ShellSelectionRelayCommand(ChangeButtonShape, CanChangeButtonShape)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ButtonShapeRoundCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanRoundButton_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanRoundButton_16x16.png"),
			UniqueId = "NI.BooleanCommands:ButtonShapeRoundCommand"
		}.SetParameter(ButtonShape.Round);

		/// <summary>
		/// Choosing the Arrow shape is what enables ArrowDirectionCommand and its four direction
		/// entries, since they test for a common shape of Arrow.
		/// </summary>
		public static readonly ICommandEx ButtonShapeArrowCommand = new ShellSelectionRelayCommand(ChangeButtonShape,
			CanChangeButtonShape)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ButtonShapeArrowCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButton_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButton_16x16.png"),
			UniqueId = "NI.BooleanCommands:ButtonShapeArrowCommand"
		}.SetParameter(ButtonShape.Arrow);

		/// <summary>
		/// Header for the switch shape entries; it has no handlers and no parameter.
		/// </summary>
		public static readonly ICommandEx SwitchShapeCommand = new ShellSelectionRelayCommand(null)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommandsSwitchShapeCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSwitchShape_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSwitchShape_16x16.png"),
			UniqueId = "NI.BooleanCommands:SwitchShapeCommand"
		};

		/// <summary>
		/// Unlike the other shape entries, this one has no label and no SetParameter value. Its
		/// execute handler sets SwitchShape.Round directly and makes the size square.
		/// CanChangeSwitchShape returns false whenever parameter.Parameter is null.
		/// </summary>
		public static readonly ICommandEx SwitchShapeRoundCommand = new ShellSelectionRelayCommand(ChangeSwitchShapeToRound, CanChangeSwitchShape)
		{
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanRoundSwitch_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanRoundSwitch_16x16.png"),
			UniqueId = "NI.BooleanCommands:SwitchShapeRoundCommand"
		};

		/// <summary>
		/// Sets SwitchShape.Slider and resizes each switch based on its orientation. A common shape
		/// of Slider is also the condition that enables the orientation commands.
		/// </summary>
		public static readonly ICommandEx SwitchShapeSliderCommand = new ShellSelectionRelayCommand(ChangeSwitchShapeToSlider,
			CanChangeSwitchShape)
		{
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSliderSwitch_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanSliderSwitch_16x16.png"),
			UniqueId = "NI.BooleanCommands:SwitchShapeSliderommand"
		};

		/// <summary>
		/// Parent entry with no execute handler; EnableArrowDirection enables it only when the
		/// selected buttons share the Arrow shape.
		/// </summary>
		public static readonly ICommandEx ArrowDirectionCommand = new ShellSelectionRelayCommand(null, EnableArrowDirection)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ArrowDirectionCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirection_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirection_16x16.png"),
			UniqueId = "NI.BooleanCommands:ArrowDirectionCommand"
		};

		/// <summary>
		/// Carries ArrowDirection.Up. CanChangeArrowDirection checks this entry for the common
		/// direction and disables it unless the common shape is Arrow.
		/// </summary>
		public static readonly ICommandEx ArrowDirectionUpCommand = new ShellSelectionRelayCommand(ChangeArrowDirection, CanChangeArrowDirection)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ArrowDirectionUpCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionUp_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionUp_16x16.png"),
			UniqueId = "NI.BooleanCommands:ArrowDirectionUpCommand"
		}.SetParameter(ArrowDirection.Up);

		/// <summary>
		/// Same handlers as the Up entry, with ArrowDirection.Right as the value assigned to each
		/// selected BooleanButtonModel.
		/// </summary>
		public static readonly ICommandEx ArrowDirectionRightCommand = new ShellSelectionRelayCommand(ChangeArrowDirection, CanChangeArrowDirection)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ArrowDirectionRightCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionRight_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionRight_16x16.png"),
			UniqueId = "NI.BooleanCommands:ArrowDirectionRightCommand"
		}.SetParameter(ArrowDirection.Right);

		public static readonly ICommandEx ArrowDirectionDownCommand = new ShellSelectionRelayCommand(ChangeArrowDirection, CanChangeArrowDirection)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ArrowDirectionDownCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionDown_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionDown_16x16.png"),
			UniqueId = "NI.BooleanCommands:ArrowDirectionDownCommand"
		}.SetParameter(ArrowDirection.Down);

		public static readonly ICommandEx ArrowDirectionLeftCommand = new ShellSelectionRelayCommand(ChangeArrowDirection, CanChangeArrowDirection)
		{
			LabelTitle = LocalizedStrings.BooleanRibbonCommands_ArrowDirectionLeftCommandName,
			LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionLeft_32x32.png"),
			SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/BooleanArrowButtonDirectionLeft_16x16.png"),
			UniqueId = "NI.BooleanCommands:ArrowDirectionLeftCommand"
		}.SetParameter(ArrowDirection.Left);

		/// <summary>
		/// Parent entry with no execute handler; EnableSwitchOrientation enables it only when the
		/// selected switches share the Slider shape.
		/// </summary>
		public static readonly ICommandEx SwitchOrientationCommand = new ShellSelectionRelayCommand(null, EnableSwitchOrientation)
                                                      {
                                                      LabelTitle = LocalizedStrings.BooleanRibbonCommands_SwitchOrientationCommandName,
                                                      LargeImageSource
                                                          = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetOrientation_32x32.png"),
                                                      SmallImageSource
                                                          = ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetOrientation_16x16.png"),
                                                      UniqueId = "NI.BooleanCommands:SwitchOrientationCommand"
                                                      };

		/// <summary>
		/// Carries SMOrientation.Horizontal. ChangeSwitchOrientation applies it through the view
		/// model's SetOrientationAndResize rather than by assigning the model property.
		/// </summary>
		public static readonly ICommandEx SwitchOrientationHorizontalCommand 
			= new ShellSelectionRelayCommand(ChangeSwitchOrientation, CanChangeSwitchOrientation)
			{
				LabelTitle = LocalizedStrings.BooleanRibbonCommands_SwitchOrientationHorizontalCommandName,
				LargeImageSource
					= ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetOrientationHorizontal_32x32.png"),
				SmallImageSource
					= ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetOrientationHorizontal_16x16.png"),
				UniqueId = "NI.BooleanCommands:SwitchOrientationHorizontalCommand"
			}.SetParameter(SMOrientation.Horizontal);

		public static readonly ICommandEx SwitchOrientationVerticalCommand 
			= new ShellSelectionRelayCommand(ChangeSwitchOrientation, CanChangeSwitchOrientation)
			{
				LabelTitle = LocalizedStrings.BooleanRibbonCommands_SwitchOrientationVerticalCommandName,
				LargeImageSource
					= ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetOrientationVertical_32x32.png"),
				SmallImageSource
					= ResourceHelpers.LoadBitmapImage(typeof(BooleanControlCommands), "Resources/SetOrientationVertical_16x16.png"),
				UniqueId = "NI.BooleanCommands:SwitchOrientationVerticalCommand"
			}.SetParameter(SMOrientation.Vertical);

		/// <summary>
		/// Header whose label comes from the platform's image command strings; it has no handlers.
		/// </summary>
		public static readonly ICommandEx StretchModeCommand = new ShellSelectionRelayCommand(null)
		{
			LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ImageCommands_StretchCommandName,
			UniqueId = "NI.BooleanCommands:StretchModeCommand"
		};

		/// <summary>
		/// The label is the localized name of the SMStretch value, so the entry text follows the
		/// enum rather than a command-specific string.
		/// </summary>
		public static readonly ICommandEx StretchModeNoneCommand 
			= new ShellSelectionRelayCommand(ChangeStretchMode, CanChangeStretchMode)
			{
				LabelTitle = LocalizationHelpers.GetLocalizedEnumString(SMStretch.None),
				UniqueId = "NI.BooleanCommands:StretchModeNoneCommand"
			}.SetParameter(SMStretch.None);

		public static readonly ICommandEx StretchModeUniformCommand
			= new ShellSelectionRelayCommand(ChangeStretchMode, CanChangeStretchMode)
			{
				LabelTitle = LocalizationHelpers.GetLocalizedEnumString(SMStretch.Uniform),
				UniqueId = "NI.BooleanCommands:StretchModeUniformCommand"
			}.SetParameter(SMStretch.Uniform);

		public static readonly ICommandEx StretchModeUniformToFillCommand
			= new ShellSelectionRelayCommand(ChangeStretchMode, CanChangeStretchMode)
			{
				LabelTitle = LocalizationHelpers.GetLocalizedEnumString(SMStretch.UniformToFill),
				UniqueId = "NI.BooleanCommands:StretchModeUniformToFillCommand"
			}.SetParameter(SMStretch.UniformToFill);

		/// <summary>
		/// Carries SMStretch.Fill for ChangeStretchMode, which applies it only to selected booleans
		/// whose Content is an ImageModel.
		/// </summary>
		public static readonly ICommandEx StretchModeFillCommand = new ShellSelectionRelayCommand(ChangeStretchMode,
			CanChangeStretchMode)
		{
			LabelTitle = LocalizationHelpers.GetLocalizedEnumString(SMStretch.Fill),
			UniqueId = "NI.BooleanCommands:StretchModeFillCommand"
		}.SetParameter(SMStretch.Fill);

		/// <summary>
		/// Group command that has only an id and no handlers, used to anchor the check box
		/// true-state style entries.
		/// </summary>
		public static readonly ICommandEx CheckBoxTrueStateStyleGroupCommand 
			= new ShellRelayCommand { UniqueId = "NI.BooleanCommands:CheckBoxTrueStateStyleGroupCommand"};

		/// <summary>
		/// Its execute handler is HandleNoop, so it exists only to place a static label; executing
		/// it does nothing.
		/// </summary>
		public static readonly ICommandEx CheckBoxTrueBackgroundTextCommand 
			= new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
			{
				UniqueId = "NI.BooleanCommands:CheckBoxTrueBackgroundTextCommand"
			};

		/// <summary>
		/// Overrides the theme brush of TrueBackgroundSymbol. The second argument is a theme key
		/// passed exactly as written.
		/// </summary>
		public static readonly ICommandEx CheckBoxTrueBackgroundCommand 
			= new ThemeBrushOverrideCommand(BooleanControlModel.TrueBackgroundSymbol, "brush01")
			{
				UniqueId = "NI.BooleanCommands:CheckBoxTrueBackgroundCommand",
				LabelTitle = LocalizedStrings.BooleanCommands_CheckBoxTrueBackgroundCommandName,
			};

		public static readonly ICommandEx CheckBoxFalseStateStyleGroupCommand 
			= new ShellRelayCommand { UniqueId = "NI.BooleanCommands:CheckBoxFalseStateStyleGroupCommand" };

		public static readonly ICommandEx CheckBoxFalseBackgroundTextCommand 
			= new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
			{
				UniqueId = "NI.BooleanCommands:CheckBoxFalseBackgroundTextCommand"
			};

		/// <summary>
		/// Targets the same FalseBackgroundSymbol as FalseBackgroundCommand and
		/// LEDFalseBackgroundCommand, with its own theme key string and label.
		/// </summary>
		public static readonly ICommandEx CheckBoxFalseBackgroundCommand 
			= new ThemeBrushOverrideCommand(
												BooleanControlModel.FalseBackgroundSymbol, "brush_false")
			{
				UniqueId = "NI.BooleanCommands:CheckBoxFalseBackgroundCommand",
				LabelTitle = LocalizedStrings.BooleanCommands_CheckBoxFalseBackgroundCommandName
			};

		public static readonly ICommandEx CheckBoxCheckMarkBrushTextCommand = new ShellRelayCommand(
			ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = "NI.BooleanCommands:CheckBoxCheckMarkBrushTextCommand"
		};

		/// <summary>
		/// Typed as ISelectionCommand rather than ICommandEx, and binds the check mark brush of
		/// LVCheckBoxModel.
		/// </summary>
		public static readonly ISelectionCommand CheckBoxCheckMarkBrushCommand 
			= new ThemeBrushOverrideCommand(LVCheckBoxModel.CheckMarkBrushSymbol, "brush04")
			{
				UniqueId = "NI.BooleanCommands:CheckBoxCheckMarkBrushCommand",
				LabelTitle = LocalizedStrings.BooleanCommands_CheckBoxCheckMarkBrushCommandName
			};

		public static readonly ICommandEx LEDBackgroundStyleGroupCommand 
			= new ShellRelayCommand { UniqueId = "NI.BooleanCommands:LEDBackgroundStyleGroupCommand" };

		/// <summary>
		/// The weights 0.9, 0.91 and 0.92 on the true, false and border groups keep those three
		/// groups in that relative order.
		/// </summary>
		public static readonly ICommandEx TrueStateGroupCommand 
			= new ShellRelayCommand
			{
				UniqueId = "NI.BooleanCommands:TrueStateGroupCommand",
				LabelTitle = LocalizedStrings.BooleanControlCommands_TrueGroupName,
				Weight = 0.9
			};

		public static readonly ICommandEx FalseStateGroupCommand 
			= new ShellRelayCommand
			{
				UniqueId = "NI.BooleanCommands:FalseStateGroupCommand",
				LabelTitle = LocalizedStrings.BooleanControlCommands_FalseGroupName,
				Weight = 0.91
			};

		public static readonly ICommandEx BorderGroupCommand 
			= new ShellRelayCommand
			{
				UniqueId = "NI.BooleanCommands:BorderGroupCommand",
				LabelTitle = LocalizedStrings.BooleanControlCommands_BorderGroupCommand,
				Weight = 0.92
			};

		/// <summary>
		/// Label-only command for the border row; AddOverrideableColorCommands copies its
		/// LabelTitle into the StaticTextFactory text.
		/// </summary>
		public static readonly ICommandEx BorderTextCommand = new ShellRelayCommand(
			ShellDocumentCommandHelpers.HandleNoop) { UniqueId = "NI.BooleanCommands:BorderText",
			LabelTitle = LocalizedStrings.BooleanCommands_BorderCommand };

		/// <summary>
		/// Label-only command reused for the fill row in both the true group and the false group.
		/// </summary>
		public static readonly ICommandEx FillTextCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = "NI.BooleanCommands:FillText",
			LabelTitle = LocalizedStrings.BooleanControlCommands_FillTextLabel,
		};

		/// <summary>
		/// Label-only command for the foreground rows, added only when foreground commands are
		/// requested.
		/// </summary>
		public static readonly ICommandEx ForegroundTextCommand = new ShellRelayCommand(
			ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = "NI.BooleanCommands:ForegroundText",
			LabelTitle = LocalizedStrings.BooleanControlCommands_ForegroundTextLabel,
		};

		/// <summary>
		/// Always used as the true fill color box in AddOverrideableColorCommands; callers cannot
		/// substitute another command for it.
		/// </summary>
		public static readonly ISelectionCommand TrueBackgroundCommand 
			= new ThemeBrushOverrideCommand(BooleanControlModel.TrueBackgroundSymbol, "true_dynamic")
			{
				UniqueId = "NI.BooleanCommands:TrueBackgroundCommand",
				LabelTitle = LocalizedStrings.BooleanCommands_TrueBackgroundCommand,
			};

		/// <summary>
		/// One candidate for the falseBrushCommand argument of AddOverrideableColorCommands.
		/// </summary>
		public static readonly ISelectionCommand FalseBackgroundCommand =
																 new ThemeBrushOverrideCommand(
																							   BooleanControlModel.FalseBackgroundSymbol, "brush08")
		{
			UniqueId = "NI.BooleanCommands:FalseBackgroundCommand",
			LabelTitle = LocalizedStrings.BooleanCommands_FalseBackgroundCommand,
		};

		/// <summary>
		/// Overrides VisualModel.BorderBrushSymbol and is one candidate for the borderBrushCommand
		/// argument; it carries a weight of 0.99.
		/// </summary>
		public static readonly ISelectionCommand BorderCommand = new ThemeBrushOverrideCommand(
			VisualModel.BorderBrushSymbol,
			"border_dynamic")
		{
			UniqueId = "NI.BooleanCommands:BorderCommand",
			LabelTitle = LocalizedStrings.BooleanCommands_BorderCommand,
			Weight = 0.99,
		};

		/// <summary>
		/// Same symbol and label as FalseBackgroundCommand but a different theme key, so LED
		/// controls can pass this as their false fill instead.
		/// </summary>
		public static readonly ISelectionCommand LEDFalseBackgroundCommand =
											new ThemeBrushOverrideCommand(
																		   BooleanControlModel.FalseBackgroundSymbol, "brush_false")
		{
			UniqueId = "NI.BooleanCommands:LEDFalseBackgroundCommand",
			LabelTitle = LocalizedStrings.BooleanCommands_FalseBackgroundCommand,
		};

		/// <summary>
		/// One converter shared by the two foreground commands. It is declared above them because
		/// static fields initialize from top to bottom; placed below them, they would receive null.
		/// </summary>
		private static readonly SMColorToSolidColorBrushConverter _colorConverter = new SMColorToSolidColorBrushConverter();

		/// <summary>
		/// Edits TrueForegroundSymbol through the UI model property data model, with the converter
		/// mapping between SMColor values and the SolidColorBrush shown in the color box.
		/// </summary>
		public static readonly PropertySymbolCommand TrueForegroundCommand 
			= new PropertySymbolCommand(BooleanControlModel.TrueForegroundSymbol,
		    	UIModelPropertySymbolDataModel.GetCreator(), _colorConverter)
			  {UniqueId = "NI.BooleanCommands:TrueForegroundCommand"};

		/// <summary>
		/// Same setup as TrueForegroundCommand, bound to FalseForegroundSymbol.
		/// </summary>
		public static readonly PropertySymbolCommand FalseForegroundCommand 
			= new PropertySymbolCommand(BooleanControlModel.FalseForegroundSymbol,
		    	UIModelPropertySymbolDataModel.GetCreator(), _colorConverter)
			  {UniqueId = "NI.BooleanCommands:FalseForegroundCommand"};


		/// <summary>
		/// Adds a true group and a false group to a configuration pane, each with a fill label and
		/// color box, and optionally a foreground label and color box. A border group is added only
		/// when borderBrushCommand is not null. The true fill is always TrueBackgroundCommand,
		/// while the false fill and border boxes come from the caller.
		/// </summary>
		public static void AddOverrideableColorCommands(ICommandPresentationContext context, bool addForegroundCommands,
														ICommandEx falseBrushCommand, ICommandEx borderBrushCommand)
		{
			// With foregrounds, four columns are created as widths 1.2*, 1*, 1.2*, 1* (4.4 stars
			// in all, so each label column gets about 27% of the width). Without foregrounds, the
			// two columns are 1.2* and 1*.
			int columnCount = addForegroundCommands ? 4 : 2;
			var columnDefinitions = new ColumnDefinition[columnCount];
			// The loop advances by two and fills i and i + 1, so columnCount must be even. Both 4
			// and 2 are even, so each pair is a wider label column followed by a color column.
			for (int i = 0; i < columnCount; i += 2)
			{
				columnDefinitions[i] = new ColumnDefinition()
					{ Width = new GridLength(1.2, GridUnitType.Star) };
				columnDefinitions[i + 1] = new ColumnDefinition()
					{ Width = new GridLength(1, GridUnitType.Star) };
			}

			// Puts a separator next to the true group, and therefore before the first row this
			// method adds.
			context.Add(CommandHelpers.CreateAdjacentSeparator(TrueStateGroupCommand, false));

			using (context.AddGroup(TrueStateGroupCommand))
			{
				// The inner generic group carries the column layout. Children are added as label
				// and color box pairs so that they line up with the column pairs.
				using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(),
										new NColumnLayoutFactory() { ColumnDefinitions = columnDefinitions }))
				{
					// CreateLabel is false because the static text is itself the label; a second
					// generated label would duplicate it.
					context.Add(FillTextCommand,
								new StaticTextFactory
								{
									Text = FillTextCommand.LabelTitle,
									CreateLabel = false,
								});

					// Color box for the true fill, with no generated label for the same reason.
					context.Add(TrueBackgroundCommand,
								new ColorBoxFactory()
								{
									CreateLabel = false,
								});

					// The foreground pair is added only when four columns were created, so the
					// number of children matches the columns.
					if (addForegroundCommands)
					{
						context.Add(ForegroundTextCommand,
									new StaticTextFactory
									{
										Text = ForegroundTextCommand.LabelTitle,
										CreateLabel = false,
									});

						context.Add(TrueForegroundCommand,
									new ColorBoxFactory()
									{
										CreateLabel = false,
									});
					}
				}
			}

			// Mirrors the true group but uses the caller's falseBrushCommand and
			// FalseForegroundCommand. FillTextCommand and ForegroundTextCommand are added here a
			// second time.
			using (context.AddGroup(FalseStateGroupCommand))
			{
				using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(),
										new NColumnLayoutFactory() { ColumnDefinitions = columnDefinitions }))
				{
					context.Add(FillTextCommand,
								new StaticTextFactory
								{
									Text = FillTextCommand.LabelTitle,
									CreateLabel = false,
								});

					context.Add(falseBrushCommand,
								new ColorBoxFactory
								{
									CreateLabel = false,
								});

					if (addForegroundCommands)
					{
						context.Add(ForegroundTextCommand,
									new StaticTextFactory
									{
										Text = ForegroundTextCommand.LabelTitle,
										CreateLabel = false,
									});

						context.Add(FalseForegroundCommand,
									new ColorBoxFactory()
									{
										CreateLabel = false,
									});
					}
				}
			}

			// A null borderBrushCommand omits the whole border group.
			if (borderBrushCommand != null)
			{
				// The border group takes the column layout itself with no inner generic group, and
				// it reuses the same columnDefinitions array as the state groups.
				using (context.AddGroup(BorderGroupCommand,
										new NColumnLayoutFactory() { ColumnDefinitions = columnDefinitions }))
				{
					context.Add(BorderTextCommand,
								new StaticTextFactory
								{
									Text = BorderTextCommand.LabelTitle,
									CreateLabel = false,
								});

					context.Add(borderBrushCommand,
								new ColorBoxFactory
								{
									CreateLabel = false,
								});
				}
			}
		}

		/// <summary>
		/// Shows the image dialog and, on acceptance, passes the selected file to
		/// BooleanImageHelper for every selected boolean whose Content is an ImageModel.
		/// </summary>
		static void ChangeContentGlyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			OpenFileDialog dialog = BooleanImageHelper.CreateImageDialog();

			// ShowDialog returns a nullable bool, so comparing it with true treats both cancel
			// (false) and null as no change. The root window is passed as the dialog's owner.
			if (dialog.ShowDialog(site.RootVisual.AsType<Window>()) == true)
			{
				// The selector returns each model's existing ImageModel, and the transaction
				// title, file name, host and site go to TransactImageContent along with it.
				BooleanImageHelper.TransactImageContent(selection.GetSelectedModels<BooleanControlModel>()
																 .Where(booleanModel => booleanModel.Content is ImageModel),
														"Set boolean image content source", model => (ImageModel)model.Content, dialog.FileName, host, site);
			}
		}

		private static bool CanSetContentGlyph(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
											   DocumentEditSite site)
		{
			// As in ChangeContentGlyph, only models whose Content is an ImageModel are
			// considered.
			IEnumerable<ImageModel> imageModels = selection.GetSelectedModels<BooleanControlModel>()
														   .Where(buttonModel => buttonModel.Content is ImageModel)
														   .Select(buttonModel => (ImageModel)buttonModel.Content);

			// With no image content in the selection the command is disabled, and
			// ConfigureImageParameter is not reached.
			if (!imageModels.Any())
			{
				return false;
			}

			// Called only after the non-empty check, because ConfigureImageParameter reads First()
			// of the sequence.
			ConfigureImageParameter(parameter, imageModels, host);

			return true;
		}

		/// <summary>
		/// Sets the parameter's large icon to the image that all models share, or to the generic
		/// embedded-image icon when the first source is null or the sources differ. Example: two
		/// models with equal sources show that image; one null first source, or two different
		/// sources, show the generic icon. The sequence must hold at least one model, because
		/// First() throws on an empty sequence.
		/// </summary>
		static void ConfigureImageParameter(ICommandParameter parameter, IEnumerable<ImageModel> imageModels, ICompositionHost host)
		{
			var image = (ImageSource)null;

			var firstImageSource = imageModels.First().ImageSource;
			// object.Equals compares every source with the first one, so the check covers all
			// models, not just adjacent pairs.
			if (firstImageSource == null ||
				imageModels.All(x => object.Equals(x.ImageSource, firstImageSource)) == false)
			{
				image = ResourceHelpers.LoadBitmapImage(typeof(ImageCommands), "SourceModel/Design/Resources/SetEmbeddedImageData_32x32.png");
			}
			else
			{
				// Only reached when the first source is non-null and every source equals it, so
				// the first model's image stands for the whole selection.
				image = firstImageSource.CreateImage().Image;
			}

			parameter.LargeImageSource = image;
		}

		/// <summary>
		/// Applies the typed text to the selected boolean and check-box view models through their
		/// resize helpers, as one transaction. A parameter that is not a TextCommandParameter, or
		/// text that is null or empty, leaves everything unchanged.
		/// </summary>
		static void SetContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textParameter = parameter as TextCommandParameter;

			if (textParameter != null)
			{
				var newText = textParameter.Text;
				// Null or empty text returns before a transaction is opened, so this command
				// cannot set content to an empty string.
				if (string.IsNullOrEmpty(newText))
				{
					return;
				}

				// The transaction comes from the first ElementViewModel in the selection; First()
				// throws if the selection contains none.
				using (IActiveTransaction transaction = selection.OfType<ElementViewModel>().First().TransactionManager.BeginTransaction("Update content"))
				{
					foreach (var viewModel in selection.OfType<BooleanControlViewModel>())
					{
						// SetTextContentAndResize sets the text and resizes the control, rather
						// than assigning the model's Content directly.
						viewModel.SetTextContentAndResize(newText);
					}

					// Check-box view models are handled in a separate loop with their own
					// SetTextContentAndResize.
					foreach (var viewModel in selection.OfType<LVCheckBoxViewModel>())
					{
						viewModel.SetTextContentAndResize(newText);
					}

					// Both loops run inside the one transaction, so all view models are committed
					// together.
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Always returns true. When the selection reports a common Content, it is shown in the
		/// text box; otherwise the box keeps its current text.
		/// </summary>
		static bool CanSetContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var commonContent = selection.GetSelectedValueClass<BooleanControlModel, object>(model => model.Content);

			if (commonContent != null)
			{
				if (parameter is TextCommandParameter textParameter)
				{
					// The common content is cast to string, so this relies on Content holding text
					// whenever a common value is reported.
					textParameter.Text = (string)commonContent;
				}
			}

			return true;
		}

		/// <summary>
		/// Applies the typed text as TrueContent on each selected BooleanContentButtonViewModel in
		/// one transaction; empty or null text is ignored.
		/// </summary>
		static void SetTrueContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var textParameter = parameter as TextCommandParameter;

			if (textParameter != null)
			{
				var newText = textParameter.Text;
				if (string.IsNullOrEmpty(newText))
				{
					return;
				}

				// OfType is lazy, so the sequence is enumerated once by First() for the
				// transaction and again by the loop. First() throws if no such view model is
				// selected.
				var booleanControlViewModels = selection.OfType<BooleanContentButtonViewModel>();
				using (IActiveTransaction transaction = booleanControlViewModels.First().TransactionManager.BeginTransaction("Update false content"))
				{
					foreach (BooleanContentButtonViewModel buttonViewModel in booleanControlViewModels)
					{
						// SetTrueTextContentAndResize updates the true content together with the
						// control's size.
						buttonViewModel.SetTrueTextContentAndResize(newText);
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Always returns true, and prefills the text box with the selection's common TrueContent
		/// when one is reported.
		/// </summary>
		static bool CanSetTrueContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
									  DocumentEditSite site)
		{
			// WhereNotNull drops null entries before GetSelectedValueClass reads TrueContent from
			// the matching models.
			var commonContent = selection.OfType<BooleanContentButtonViewModel>().WhereNotNull().GetSelectedValueClass
				<BooleanContentButtonModel, string>(model => model.TrueContent);

			if (commonContent != null)
			{
				if (parameter is TextCommandParameter textParameter)
				{
					textParameter.Text = (string)commonContent;
				}
			}

			return true;
		}

		/// <summary>
		/// Same dialog flow as ChangeContentGlyph, except that it applies to each selected
		/// BooleanImageButtonBaseModel and targets its TrueImage.
		/// </summary>
		static void SetTrueImageContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
										DocumentEditSite site)
		{
			OpenFileDialog dialog = BooleanImageHelper.CreateImageDialog();

			if (dialog.ShowDialog(site.RootVisual.AsType<Window>()) == true)
			{
				BooleanImageHelper.TransactImageContent(
														selection.GetSelectedModels<BooleanImageButtonBaseModel>(), "Set boolean true image content source",
														model => model.TrueImage, dialog.FileName, host, site);
			}
		}

		/// <summary>
		/// Always enabled. ConfigureImageParameter reads First() of this sequence, so it relies on
		/// at least one BooleanImageButtonBaseModel being selected.
		/// </summary>
		private static bool CanSetTrueImageContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
												   DocumentEditSite site)
		{
			IEnumerable<ImageModel> imageModels = selection.GetSelectedModels<BooleanImageButtonBaseModel>()
														   .Select(buttonModel => buttonModel.TrueImage);

			ConfigureImageParameter(parameter, imageModels, host);

			return true;
		}

		/// <summary>
		/// Applies the typed text as FalseContent on each selected BooleanContentButtonViewModel in
		/// one transaction; empty or null text is ignored.
		/// </summary>
		static void SetFalseContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
									DocumentEditSite site)
		{
			var textParameter = parameter as TextCommandParameter;

			if (textParameter != null)
			{
				var newText = textParameter.Text;
				if (string.IsNullOrEmpty(newText))
				{
					return;
				}

				// As in SetTrueContent, the lazy sequence is enumerated by First() and then again
				// by the loop, and First() needs at least one match.
				var booleanControlViewModels = selection.OfType<BooleanContentButtonViewModel>();
				using (IActiveTransaction transaction = booleanControlViewModels.First().TransactionManager.BeginTransaction("Update false content"))
				{
					foreach (BooleanContentButtonViewModel buttonViewModel in booleanControlViewModels)
					{
						buttonViewModel.SetFalseTextContentAndResize(newText);
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Always returns true, and prefills the text box with the common FalseContent when one is
		/// reported.
		/// </summary>
		static bool CanSetFalseContent(ICommandParameter parameter, IEnumerable<IViewModel> selection,
									   ICompositionHost host, DocumentEditSite site)
		{
			var commonContent = selection.OfType<BooleanContentButtonViewModel>().WhereNotNull().GetSelectedValueClass
				<BooleanContentButtonModel, string>(model => model.FalseContent);

			if (commonContent != null)
			{
				if (parameter is TextCommandParameter textParameter)
				{
					textParameter.Text = (string)commonContent;
				}
			}

			return true;
		}

		/// <summary>
		/// Dialog flow for the FalseImage of each selected BooleanImageButtonBaseModel.
		/// </summary>
		static void SetFalseImageContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
										ICompositionHost host, DocumentEditSite site)
		{
			OpenFileDialog dialog = BooleanImageHelper.CreateImageDialog();

			if (dialog.ShowDialog(site.RootVisual.AsType<Window>()) == true)
			{
				BooleanImageHelper.TransactImageContent(
														selection.GetSelectedModels<BooleanImageButtonBaseModel>(), "Set boolean false image content source",
														model => model.FalseImage, dialog.FileName, host, site);
			}
		}

		/// <summary>
		/// Always enabled, and sets the icon from the FalseImage sources; like the true variant, it
		/// needs a non-empty selection of image buttons.
		/// </summary>
		private static bool CanSetFalseImageContent(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
													DocumentEditSite site)
		{
			IEnumerable<ImageModel> imageModels = selection.GetSelectedModels<BooleanImageButtonBaseModel>()
														   .Select(buttonModel => buttonModel.FalseImage);

			ConfigureImageParameter(parameter, imageModels, host);

			return true;
		}

		/// <summary>
		/// Maps false to Collapsed rather than Hidden, so content switched off also gives up its
		/// layout space.
		/// </summary>
		public static Visibility BooleanToVisibility(bool isChecked)
		{
			return isChecked ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Always enabled. For a checkable parameter, the check mark comes from GetCheckedState on
		/// whether each selected BooleanControlModel has Visible content.
		/// </summary>
		static bool HandleCanSetContentVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
												  ICompositionHost host, DocumentEditSite site)
		{
			if (parameter is ICheckableCommandParameter parameterWithState)
			{
				var selectedModels = selection.GetSelectedModels<BooleanControlModel>();
				parameterWithState.IsChecked = CommandHelpers.GetCheckedState(
																			  selectedModels, model => model.ContentVisibility == Visibility.Visible);
			}

			return true;
		}

		/// <summary>
		/// Toggles ContentVisibility for every selected BooleanControlModel in one transaction and
		/// does nothing when none is selected.
		/// </summary>
		static void HandleSetContentVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection,
												ICompositionHost host, DocumentEditSite site)
		{
			var modelsWithContentVisibility = selection.GetSelectedModels<BooleanControlModel>();

			if (modelsWithContentVisibility.Any())
			{
				// Treat null as unchecked.
				var currentVisibility = modelsWithContentVisibility.GetCheckedState(
					model => model.ContentVisibility == Visibility.Visible) == true;
				// Example: three models, two visible and one collapsed. The check state is not
				// true, so the new value is Visible and all three end up visible. Only when all
				// are visible does the command collapse them.
				var newVisibility = BooleanToVisibility(!currentVisibility);
				using (var trans =
					modelsWithContentVisibility.First().TransactionManager.BeginTransaction("Set ContentVisibility"))
				{
					// Every model receives the same value, so a mixed selection always becomes
					// uniform.
					modelsWithContentVisibility.ForEach(model => model.ContentVisibility = newVisibility);
					trans.Commit();
				}
			}
		}

		/// <summary>
		/// Same as HandleCanSetContentVisibility but reads FalseContentVisibility on
		/// BooleanSwitchModel selections only.
		/// </summary>
		static bool HandleCanSetFalseContentVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection,
													   ICompositionHost host, DocumentEditSite site)
		{
			if (parameter is ICheckableCommandParameter parameterWithState)
			{
				var selectedModels = selection.GetSelectedModels<BooleanSwitchModel>();
				parameterWithState.IsChecked = CommandHelpers.GetCheckedState(
																			  selectedModels, model => model.FalseContentVisibility == Visibility.Visible);
			}

			return true;
		}

		/// <summary>
		/// Toggles FalseContentVisibility on the selected switch models in one transaction, using
		/// the same all-visible-then-collapse rule as HandleSetContentVisibility.
		/// </summary>
		static void HandleSetFalseContentVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection,
													ICompositionHost host, DocumentEditSite site)
		{
			var modelsWithContentVisibility = selection.GetSelectedModels<BooleanSwitchModel>();

			if (modelsWithContentVisibility.Any())
			{
				// Treat null as unchecked.
				var currentVisibility = modelsWithContentVisibility.GetCheckedState(
					model => model.FalseContentVisibility == Visibility.Visible) == true;
				var newVisibility = BooleanToVisibility(!currentVisibility);
				using (var trans =
					modelsWithContentVisibility.First().TransactionManager.BeginTransaction("Set FalseContentVisibility"))
				{
					modelsWithContentVisibility.ForEach(model => model.FalseContentVisibility = newVisibility);
					trans.Commit();
				}
			}
		}

		/// <summary>
		/// Disables the command unless every selected model has a default value provider, and
		/// otherwise shows the first model's default as the chosen value.
		/// </summary>
		static bool CanSetDefaultValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
									   DocumentEditSite site)
		{
			// A direct cast is used, so this handler expects DefaultValueCommandParameter or
			// another ChoiceCommandParameter; any other type throws.
			var choiceCommandParameter = (ChoiceCommandParameter)parameter;

			// Every selected model must have a provider for the command to be enabled; the first
			// one decides which choice shows. First() requires a non-empty selection.
			var selectedModel = selection.GetSelectedModels<BooleanControlModel>().First();
			var defaultValueProvider = selectedModel.GetDefaultValueProvider();
			if (defaultValueProvider == null ||
				selection.GetSelectedModels<BooleanControlModel>().Any(model => model.GetDefaultValueProvider() == null))
			{
				return false;
			}

			object defaultValue = defaultValueProvider.DefaultValue;
			// Chosen is set from the first model only, so with mixed defaults the first selected
			// model decides which choice appears selected.
			choiceCommandParameter.Chosen = defaultValue;
			return true;
		}

		/// <summary>
		/// Writes the chosen bool as the default of every selected model in a single transaction.
		/// </summary>
		static void SetDefaultValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
									DocumentEditSite site)
		{
			var choiceCommandParameter = (ChoiceCommandParameter)parameter;
			// The cast matches the boxed true and false choices defined in
			// DefaultValueCommandParameter.
			var defaultChoice = (bool)choiceCommandParameter.Chosen;

			// GetDefaultValueProvider() is dereferenced without a check, so this relies on
			// CanSetDefaultValue having disabled the command when any provider is missing.
			selection.GetSelectedModels<BooleanControlModel>().TransactOnElements("Change boolean default value",
				booleanModel => booleanModel.GetDefaultValueProvider().DefaultValue = defaultChoice);
		}

		/// <summary>
		/// Checked only when every selected default equals true, and enabled only when every
		/// selected model has a provider. Example: defaults true and false give unchecked but
		/// enabled. With an empty selection, All returns true, so the command is both checked and
		/// enabled.
		/// </summary>
		static bool CanSetDefaultValueTrueHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection,
												  ICompositionHost host,
												  DocumentEditSite site)
		{
			// canExecute is cleared from inside the All predicate when a provider is missing. All
			// stops at the first false result, so every model's provider is checked again on return.
			bool canExecute = true;
			var selectedModels = selection.GetSelectedModels<BooleanControlModel>();
			((ICheckableCommandParameter)parameter).IsChecked = selectedModels.All(booleanModel =>
				{
					var defaultValueProvider = booleanModel.GetDefaultValueProvider();
					if (defaultValueProvider == null)
					{
						canExecute = false;
					}
					
					object defaultValue = defaultValueProvider?.DefaultValue;
					// Equals on the boxed default matches a bool true only; a default of another
					// type, such as an integer 1, counts as not true.
					return defaultValue != null && defaultValue.Equals(true);
				});

			return canExecute && selectedModels.All(model => model.GetDefaultValueProvider() != null);
		}

		static void SetDefaultValueTrueHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
											   DocumentEditSite site)
		{
			// Sets every selected default to true in one transaction. It relies on the can handler
			// having ensured that every provider exists.
			selection.GetSelectedModels<BooleanControlModel>().TransactOnElements("Change boolean default value", 
				booleanModel => booleanModel.GetDefaultValueProvider().DefaultValue = true);
		}

		/// <summary>
		/// Mirror of CanSetDefaultValueTrueHandler, comparing each default with false.
		/// </summary>
		static bool CanSetDefaultValueFalseHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
												   DocumentEditSite site)
		{
			bool canExecute = true; 
			var selectedModels = selection.GetSelectedModels<BooleanControlModel>();
			((ICheckableCommandParameter)parameter).IsChecked = selectedModels.All(booleanModel =>
				{
					var defaultValueProvider = booleanModel.GetDefaultValueProvider();
					if (defaultValueProvider == null)
					{
						canExecute = false;
					}

					object defaultValue = defaultValueProvider?.DefaultValue;
					// A missing provider yields a null default, which counts as not false and
					// clears the check mark.
					return defaultValue != null && defaultValue.Equals(false);
				});

			return canExecute && selectedModels.All(model => model.GetDefaultValueProvider() != null);
		}

		static void SetDefaultValueFalseHandler(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
												DocumentEditSite site)
		{
			// Sets every selected default to false in one transaction under the same title as the
			// true variant.
			selection.GetSelectedModels<BooleanControlModel>().TransactOnElements("Change boolean default value",
				booleanModel => booleanModel.GetDefaultValueProvider().DefaultValue = false);
		}

		/// <summary>
		/// Enables the mechanical action menu only for controls. A null common value, such as a
		/// mixed selection, compares unequal to Control and disables it.
		/// </summary>
		static bool EnableMechanicalAction(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
										   DocumentEditSite site)
		{
			var action = selection.GetSelectedValue<BooleanControlModel, Directionality?>(
				model => model.Directionality);
			return action == Directionality.Control;
		}

		/// <summary>
		/// Always returns true, but sets the check mark and visibility of one mechanical action
		/// entry. Entries whose value has the LatchWhenPressed flag are hidden unless every
		/// selected model can latch.
		/// </summary>
		static bool CanChangeMechanicalAction(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
											  DocumentEditSite site)
		{
			BooleanMechanicalAction commandValue = (BooleanMechanicalAction)parameter.Parameter;
			var selectedModels = selection.GetSelectedModels<BooleanControlModel>();
			// All over an empty selection returns true, so with nothing selected the latch entries
			// stay visible.
			bool canLatch = selectedModels.All(model => model.ToBindable().GetBooleanMechanicalActionProvider().CanLatch);
			var currentAction = selection.GetSelectedValue<BooleanControlModel, BooleanMechanicalAction?>(
				model => model.ToBindable().GetBooleanMechanicalActionProvider().MechanicalAction);
			((ICheckableCommandParameter)parameter).IsChecked = currentAction == commandValue;
			// Example: when one selected model reports CanLatch false, entries whose value has the
			// LatchWhenPressed flag get Visible false, and the switch entries, which fail the
			// HasFlag test, remain visible.
			parameter.Visible = (commandValue.HasFlag(BooleanMechanicalAction.LatchWhenPressed) == false) || canLatch;
			return true;
		}

		/// <summary>
		/// Reads the action from the entry's parameter and sets it through the mechanical action
		/// provider of each selected BooleanControlModel in one transaction.
		/// </summary>
		static void ChangeMechanicalAction(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
										   DocumentEditSite site)
		{
			BooleanMechanicalAction mechanicalAction = (BooleanMechanicalAction)parameter.Parameter;
			selection.GetSelectedModels<BooleanControlModel>().TransactOnElements("Change mechanical action",
				model => model.ToBindable().GetBooleanMechanicalActionProvider().MechanicalAction = mechanicalAction);
		}

		/// <summary>
		/// Always enabled. The entry is checked only when the selected LEDs share its shape.
		/// </summary>
		static bool CanChangeLEDShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
									  DocumentEditSite site)
		{
			LEDShape commandValue = (LEDShape)parameter.Parameter;
			// A null common shape compares unequal to the entry's value, so no entry is checked
			// for a mixed selection.
			var current = selection.GetSelectedValue<BooleanLEDModel, LEDShape?>(
				model => model.Shape);
			((ICheckableCommandParameter)parameter).IsChecked = current == commandValue;
			return true;
		}

		/// <summary>
		/// Assigns the entry's LEDShape to every selected BooleanLEDModel in one transaction.
		/// </summary>
		static void ChangeLEDShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
								   DocumentEditSite site)
		{
			LEDShape shape = (LEDShape)parameter.Parameter;
			selection.GetSelectedModels<BooleanLEDModel>().TransactOnElements("Change LED shape", model => model.Shape = shape);
		}

		/// <summary>
		/// Always enabled; it checks the entry whose ButtonShape equals the common shape of the
		/// selected buttons.
		/// </summary>
		static bool CanChangeButtonShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
										 DocumentEditSite site)
		{
			ButtonShape commandValue = (ButtonShape)parameter.Parameter;
			var current = selection.GetSelectedValue<BooleanButtonModel, ButtonShape?>
				(model => model.Shape);
			((ICheckableCommandParameter)parameter).IsChecked = current == commandValue;
			return true;
		}

		/// <summary>
		/// Assigns the entry's ButtonShape to every selected BooleanButtonModel in one transaction.
		/// </summary>
		static void ChangeButtonShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
									  DocumentEditSite site)
		{
			ButtonShape shape = (ButtonShape)parameter.Parameter;
			selection.GetSelectedModels<BooleanButtonModel>().TransactOnElements("Change shape", model => model.Shape = shape);
		}

		/// <summary>
		/// Checks the entry matching the common switch shape. It returns false before the cast when
		/// the entry has no parameter value, because unboxing null into SwitchShape would throw.
		/// </summary>
		static bool CanChangeSwitchShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
										 DocumentEditSite site)
		{
			if (parameter.Parameter == null)
			{
				return false;
			}

			SwitchShape commandValue = (SwitchShape)parameter.Parameter;
			SwitchShape? current = selection.GetSelectedValue<BooleanSwitchModel, SwitchShape?>
				(model => model.Shape);
			((ICheckableCommandParameter)parameter).IsChecked = current == commandValue;
			return true;
		}

		/// <summary>
		/// Sets the slider shape and resizes each switch from its current size in one transaction;
		/// the parameter is not read.
		/// </summary>
		static void ChangeSwitchShapeToSlider(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
											  ICompositionHost host, DocumentEditSite site)
		{
			selection.GetSelectedModels<BooleanSwitchModel>().TransactOnElements("Change shape", model =>
				{
					model.Shape = SwitchShape.Slider;
					// Horizontal switches keep their width and get a height of a quarter of it,
					// for example 200 wide becomes 50 high. Vertical switches keep their height
					// and get a width of two thirds of it, for example 90 high becomes 60 wide.
					if (model.Orientation == SMOrientation.Horizontal)
					{
						model.Height = model.Width / 4;
					}
					else
					{
						model.Width = model.Height * 2 / 3;
					}
				});
		}

		/// <summary>
		/// Sets the round shape and makes each switch square in one transaction; the parameter is
		/// not read.
		/// </summary>
		static void ChangeSwitchShapeToRound(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
											 ICompositionHost host, DocumentEditSite site)
		{
			selection.GetSelectedModels<BooleanSwitchModel>().TransactOnElements("Change shape", model =>
				{
					model.Shape = SwitchShape.Round;
					// The larger side wins. For example, 50 wide by 80 high becomes 80 by 80, and
					// 80 wide by 50 high becomes 80 by 80. Equal sides take the else branch and
					// stay unchanged.
					if (model.Height > model.Width)
					{
						model.Width = model.Height;
					}
					else
					{
						model.Height = model.Width;
					}
				});
		}

		/// <summary>
		/// A mixed or null common shape compares unequal to Arrow and disables the direction menu.
		/// </summary>
		static bool EnableArrowDirection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
										 DocumentEditSite site)
		{
			var shape = selection.GetSelectedValue<BooleanButtonModel, ButtonShape?>(model => model.Shape);
			return shape == ButtonShape.Arrow;
		}

		/// <summary>
		/// Checks the entry matching the common direction, and enables it only when the selected
		/// buttons share the Arrow shape.
		/// </summary>
		static bool CanChangeArrowDirection(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
											ICompositionHost host, DocumentEditSite site)
		{
			ArrowDirection commandValue = (ArrowDirection)parameter.Parameter;
			var currentShape = selection.GetSelectedValue<BooleanButtonModel, ButtonShape?>(model => model.Shape);
			var current = selection.GetSelectedValue<BooleanButtonModel, ArrowDirection?>(model => model.Direction);
			((ICheckableCommandParameter)parameter).IsChecked = current == commandValue;
			// Enablement depends only on the shape, so the check mark is still set even when the
			// entry is disabled.
			return currentShape == ButtonShape.Arrow;
		}

		/// <summary>
		/// Assigns the entry's ArrowDirection to every selected BooleanButtonModel in one
		/// transaction, whatever their current shape.
		/// </summary>
		static void ChangeArrowDirection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host
										 , DocumentEditSite site)
		{
			ArrowDirection arrowDirection = (ArrowDirection)parameter.Parameter;
			selection.GetSelectedModels<BooleanButtonModel>().TransactOnElements("Change arrow direction", 
				model => model.Direction = arrowDirection);
		}

		/// <summary>
		/// Enables the orientation menu only when the selected switches share the Slider shape; a
		/// null or mixed value disables it.
		/// </summary>
		static bool EnableSwitchOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
											DocumentEditSite site)
		{
			var shape = selection.GetSelectedValue<BooleanSwitchModel, SwitchShape?>(model => model.Shape);
			return shape == SwitchShape.Slider;
		}

		/// <summary>
		/// Checks the entry whose orientation matches the common one, and enables it only when the
		/// common switch shape is Slider.
		/// </summary>
		static bool CanChangeSwitchOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection,
											   ICompositionHost host, DocumentEditSite site)
		{
			var shape = selection.GetSelectedValue<BooleanSwitchModel, SwitchShape?>(model => model.Shape);

			var commandValue = (SMOrientation)parameter.Parameter;
			if (parameter.Parameter == null)
			{
				return false;
			}

			// With a mixed orientation the common value is null, so neither the horizontal nor the
			// vertical entry is checked.
			var myOrientation = selection.GetSelectedValue<BooleanSwitchModel, SMOrientation?>(
				model => model.Orientation);
			((ICheckableCommandParameter)parameter).IsChecked = myOrientation == commandValue;
			return shape == SwitchShape.Slider;
		}

		/// <summary>
		/// Applies the orientation through each BooleanSwitchViewModel's SetOrientationAndResize
		/// inside one transaction, and opens no transaction when no switch view model is selected.
		/// </summary>
		static void ChangeSwitchOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection,
											 ICompositionHost host, DocumentEditSite site)
		{
			SMOrientation orientation = (SMOrientation)parameter.Parameter;
			var viewModels = selection.OfType<BooleanSwitchViewModel>();
			if (viewModels.Any())
			{
				using (IActiveTransaction transaction =
					viewModels.First().TransactionManager.BeginTransaction("Update switch orientation"))
				{
					foreach (var viewModel in viewModels)
					{
						// Switches that already have the target orientation are skipped, so they
						// are not resized again.
						if (orientation != ((BooleanSwitchModel)viewModel.Model).Orientation)
						{
							viewModel.SetOrientationAndResize(orientation);
						}
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Always returns true. For a checkable parameter, the check mark comes only from buttons
		/// whose model is a BooleanButtonModel with ImageModel content.
		/// </summary>
		static bool CanChangeStretchMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
										 DocumentEditSite site)
		{
			if (parameter is ICheckableCommandParameter parameterWithState)
			{
				var stretchMode = (SMStretch)parameter.Parameter;

				// Filtering happens on view models, so GetSelectedValue and GetCheckedState below
				// see only image-content buttons.
				var selectedButtons = selection
					.Where(viewModel => viewModel.Model is BooleanButtonModel booleanModel &&
										booleanModel.Content is ImageModel);
				var selectedValue =
					selectedButtons.GetSelectedValue<BooleanButtonModel, SMStretch?>(
						model => ((ImageModel)model.Content).Stretch);


				// The predicate ignores its model argument and compares the common stretch value
				// with this entry's value, so every filtered button gives the same answer.
				parameterWithState.IsChecked = selectedButtons.GetCheckedState(
					model => selectedValue == stretchMode);
			}

			return true;
		}

		/// <summary>
		/// Sets the stretch mode on the ImageModel content of selected BooleanControlModel items,
		/// skipping those whose content is not an image.
		/// </summary>
		static void ChangeStretchMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
									  DocumentEditSite site)
		{
			SMStretch stretchMode = (SMStretch)parameter.Parameter;
			// The filter here uses BooleanControlModel, while CanChangeStretchMode filters on
			// BooleanButtonModel, so the set that is changed can be wider than the set used for
			// the check mark.
			selection.GetSelectedModels<BooleanControlModel>()
					 .Where(booleanModel => booleanModel.Content is ImageModel)
					 .TransactOnElements("Change stretch mode of image in button",
						 model =>
							 {
								 var imageModel = (ImageModel)model.Content;
								 // Each model gets its own nested transaction marked
								 // TransactionPurpose.NonUser, opened inside the transaction that
								 // TransactOnElements runs for the whole selection.
								 using (IActiveTransaction transaction =
									 model.TransactionManager.BeginTransaction("Change strtch mode", TransactionPurpose.NonUser))
								 {
									 imageModel.Stretch = stretchMode;
									 transaction.Commit();
								 }
							 });
		}
	}
}
