/*
 * Builds the designer commands for numeric controls, pointers, progress bars, odometers, time
 * stamps and numeric text boxes as static fields, and holds the handlers they call. Most relay
 * commands pair a query handler with an execute handler. The query handler reads the selected
 * models, fills the command parameter with the chosen option, check state or color, and returns
 * the enabled answer. The execute handler reads that parameter back and changes the matching
 * models inside one named transaction. Choice parameters list enum values with localized labels,
 * and checkable parameters get true, false or null for mixed selections. The static constructor
 * creates the odometer digit commands and records each one's digit count in the shared
 * OdometerDigitsCommandParameters dictionary.
 */
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using System;
using System.Windows.Media;
using System.Diagnostics;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Restricted;
using NationalInstruments.MocCommon.SourceModel;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Composition;
using System.Collections;
using NationalInstruments.Restricted.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.Design
{
    using Resources = NationalInstruments.Controls.LabVIEW.Design.Resources;
	/// <summary>
	/// Contains commands for Numeric controls.
	/// </summary>
	public static class NumericDesignerCommands
	{
        /// <summary>
        /// Format command for time stamp value
        /// </summary>
        public readonly static EditTimeValueFormatterCommand TimeStampTextBoxFormatCommand = new EditTimeValueFormatterCommand();
        #region Ids

        /// <summary>
        /// The id for the SetIntervalCommand
        /// </summary>
        [CLSCompliant(false)]
        public const string SetIntervalCommandId = "NI.NumericCommands:SetNumericIntervalCommand";

        /// <summary>
        /// The id for the SetMinimumCommand
        /// </summary>
        [CLSCompliant(false)]
        public const string SetMinimumCommandId = "NI.NumericCommands:SetNumericMinimumCommand";

        /// <summary>
        /// The id for the SetDefaultValueCommand
        /// </summary>
        [CLSCompliant(false)]
        public const string SetDefaultValueCommandId = "NI.NumericCommands:SetNumericDefaultValueCommand";

        /// <summary>
        /// The id for the SetMaximumCommand
        /// </summary>
        [CLSCompliant(false)]
        public const string SetMaximumCommandId = "NI.NumericCommands:SetNumericMaximumCommand";

        /// <summary>
        /// The id for the BindProgressBarMinimumCommand
        /// </summary>
        [CLSCompliant(false)]
        public const string BindProgressBarMinimumCommandId = "NI.NumericCommands:BindProgressBarMinimumCommand";

        /// <summary>
        /// The id for the BindProgressBarMaximumCommand
        /// </summary>
        [CLSCompliant(false)]
        public const string BindProgressBarMaximumCommandId = "NI.NumericCommands:BindProgressBarMaximumCommand";
        #endregion

        #region Commands

        /// <summary>
        /// The command to Bind or Unbind Value property to the selected Numeric
        /// </summary>
        public static readonly PropertySymbolCommand BindValueCommand =
            new PropertySymbolCommand(NumericControlModel.ValueSymbol, UIModelPropertySymbolDataModel.GetCreator(), null)
            {
                LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_BindValueCommandName,
                UniqueId = "NI.NumericCommands:BindValueCommand"
            };

        /// <summary>
        /// Command to enable/disable binding the default value to the UI for a double numeric control
        /// </summary>
        [CLSCompliant(false)]
        public static readonly PropertySymbolCommand BindNumericDoubleDefaultValueCommand =
            new PropertySymbolCommand(NumericControlModel.ValueSymbol, PropertySymbolDataItemModel.GetCreator())
            {
                LabelTitle = NumericHeaders.NumericDefaultValueLabel,
                UniqueId = "NI.NumericCommands:BindNumericDoubleDefaultValueCommand"
            };

        /// <summary>
        /// The command to Bind or Unbind Minimum property to the selected TimeStamp control
        /// </summary>
        public static readonly PropertySymbolCommand BindTimeStampMinimumCommand =
            new DisableByDirectionalityPropertySymbolCommand(NumericControlModel.MinimumSymbol, MinMaxPropertySymbolDataModel.GetCreator())
            {
                LabelTitle = NumericHeaders.NumericMinimumLabel,
                UniqueId = "NI.NumericCommands:BindTimeStampMinimumCommand"
            };

        /// <summary>
        /// The command to Bind or Unbind Maximum property to the selected TimeStamp control
        /// </summary>
        public static readonly PropertySymbolCommand BindTimeStampMaximumCommand =
            new DisableByDirectionalityPropertySymbolCommand(NumericControlModel.MaximumSymbol, MinMaxPropertySymbolDataModel.GetCreator())
            {
                LabelTitle = NumericHeaders.NumericMaximumLabel,
                UniqueId = "NI.NumericCommands:BindTimeStampMaximumCommand"
            };

        /// <summary>
        /// The command to Bind or Unbind Default Value property to the selected TimeStamp control
        /// </summary>
        public static readonly PropertySymbolCommand BindTimeStampDefaultValueCommand =
            new DefaultValueDirectionalityPropertySymbolCommand(NumericControlModel.ValueSymbol, PropertySymbolDataItemModel.GetCreator())
            {
                LabelTitle = NumericHeaders.NumericDefaultValueLabel,
                UniqueId = "NI.NumericCommands:BindTimeStampDefaultValueCommand"
            };

        /// <summary>
        /// The command to Bind or Unbind Interval property to the selected TimeStamp control
        /// </summary>
        public static readonly PropertySymbolCommand BindTimeStampIntervalCommand =
            new TypedNumericPropertySymbolCommand(NumericControlModel.IntervalSymbol, IntervalPropertySymbolDataModel.GetCreator())
            {
                LabelTitle = NumericHeaders.NumericIntervalLabel,
				UniqueId = "NI.NumericCommands:BindTimeStampIntervalCommand"
			};

        /// <summary>
        /// The command to Bind or Unbind Minimum property to the selected ProgressBar control
        /// </summary>
        [CLSCompliant(false)]
        public static readonly PropertySymbolCommand BindProgressBarMinimumCommand =
            new ProgressBarPropertySymbolCommand(LVProgressBarModel.MinimumSymbol, ProgressBarMinMaxPropertySymbolDataModel.GetCreator())
			{
                LabelTitle = NumericHeaders.NumericMinimumLabel,
                UniqueId = BindProgressBarMinimumCommandId,
				Weight = 0.2
			};
		
        /// <summary>
        /// The command to Bind or Unbind Maximum property to the selected ProgressBar control
        /// </summary>
        [CLSCompliant(false)]
        public static readonly PropertySymbolCommand BindProgressBarMaximumCommand =
            new ProgressBarPropertySymbolCommand(LVProgressBarModel.MaximumSymbol, ProgressBarMinMaxPropertySymbolDataModel.GetCreator())
			{
                LabelTitle = NumericHeaders.NumericMaximumLabel,
                UniqueId = BindProgressBarMaximumCommandId,
				Weight = 0.3
			};

        /// <summary>
        /// The command to Bind or Unbind IsIndeterminate property to the selected ProgressBar control
        /// </summary>
        [CLSCompliant(false)]
        public static readonly PropertySymbolCommand BindProgressBarIsIndeterminateCommand =
            new PropertySymbolCommand(LVProgressBarModel.IsIndeterminateSymbol, UIModelPropertySymbolDataModel.GetCreator(), null)
            {
                LabelTitle = Resources.LocalizedStrings.NumericCommands_ProgressBar_Indeterminate,
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/ProgressBar_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/ProgressBar_16x16.png"),
                UIType = "toggle",
                UniqueId = "NI.NumericCommands:BindProgressBarIsIndeterminateCommand",
                Weight = 0.1
            };
		/// <summary>
		/// The command to Bind or Unbind Pitch property to the selected control
		/// </summary>
		public static readonly PropertySymbolCommand BindAttitudePitchCommand =
			new PropertySymbolCommand(AttitudeModel.ValueSymbol, AttitudePitchPropertySymbolDataModel.GetCreator())
			{
				LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_BindAttitudePitchCommandName,
				UniqueId = "NI.NumericCommands:BindAttitudePitchCommand"
			};

		/// <summary>
		/// The command to Bind or Unbind Roll property to the selected control
		/// </summary>
		public static readonly PropertySymbolCommand BindAttitudeRollCommand =
			new PropertySymbolCommand(AttitudeModel.ValueSymbol, AttitudeRollPropertySymbolDataModel.GetCreator())
			{
				LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_BindAttitudeRollCommandName,
				UniqueId = "NI.NumericCommands:BindAttitudeRollCommand"
			};
        #region ScaleVisibility Commands
        /// <summary>
        /// The mode in which scale labels are shown.
        /// </summary>
        public enum ScaleLabelSetting
        {
            /// <summary>
            /// Show all labels
            /// </summary>
            All,
            /// <summary>
            /// Show only the endpoint labels
            /// </summary>
            Endpoints,
            /// <summary>
            /// Show no labels
            /// </summary>
            None
        }

        /// <summary>
        /// The mode in which scale tick marks are shown.
        /// </summary>
        public enum ScaleTickMarksSetting
        {
            /// <summary>
            /// Show only major ticks
            /// </summary>
            Major,
            /// <summary>
            /// Show major and minor ticks
            /// </summary>
            Minor,
            /// <summary>
            /// Show no ticks
            /// </summary>
            None
        }

        /// <summary>
        /// A parameter containing all option of ScaleLabelSetting enum
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandParameter ScaleLabelsCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        ScaleLabelSetting.All, null,
                        Resources.LocalizedStrings.NumericPointerCommands_ScaleAllLabelsName
                        ),
                    new ChoiceCommandParameterChoice(
                        ScaleLabelSetting.Endpoints, null,
                        Resources.LocalizedStrings.NumericPointerCommands_ScaleEndpointLabelsName
                        ),
                    new ChoiceCommandParameterChoice(
                        ScaleLabelSetting.None, null,
                        Resources.LocalizedStrings.NumericPointerCommands_ScaleNoLabelsName
                        )
                }
        };

        /// <summary>
        /// A ShellSelectionRelayCommand for the SetScaleLabelsSetting command
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx ScaleLabelsCommandInstance = new ShellCommandInstance(new ShellSelectionRelayCommand(SetScaleLabels, CanSetScaleLabels)
        {
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_ScaleLabelsName,
            UniqueId = "NI.NumericCommands:SetScaleLabelsCommand"
        }, ScaleLabelsCommandParameter);

        /// <summary>
        /// A parameter containing all options of ScaleTickMarksSetting enum
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandParameter ScaleTickMarksCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        ScaleTickMarksSetting.Major, null,
                        Resources.LocalizedStrings.NumericPointerCommands_ScaleMajorTickMarksName
                        ),
                    new ChoiceCommandParameterChoice(
                        ScaleTickMarksSetting.Minor, null,
                        Resources.LocalizedStrings.NumericPointerCommands_ScaleMajorAndMinorTickMarksName
                        ),
                    new ChoiceCommandParameterChoice(
                        ScaleTickMarksSetting.None, null,
                        Resources.LocalizedStrings.NumericPointerCommands_ScaleNoTickMarksName
                        )
                }
        };

        /// <summary>
        /// A ShellSelectionRelayCommand for the SetScaleTickMarksSetting command
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx ScaleTickMarksCommandInstance = new ShellCommandInstance(new ShellSelectionRelayCommand(SetScaleTickMarks, CanSetScaleTickMarks)
        {
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_ScaleTickMarksName,
            UniqueId = "NI.NumericCommands:SetScaleTickMarksCommand"
        }, ScaleTickMarksCommandParameter);
        #endregion
        /// <summary>
        /// A checkable Command for Showing the ScaleVisibility option on a Numeric Pointer.
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx ShowScaleCommand = new ShellSelectionRelayCommand(ShowScale, CanShowScale)
        {
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_ShowScaleName,
            UniqueId = "NI.NumericCommands:ShowScaleCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// A checkable Command for Inverting the scale of a Linear Numeric Pointer.
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx LinearNumericPointerInvertScaleCommand = new ShellSelectionRelayCommand(LinearNumericPointerInvertScale, CanLinearNumericPointerInvertScale)
        {
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_InvertScaleName,
            UniqueId = "NI.NumericCommands:LinearNumericPointerInvertScaleCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// A checkable Command for Inverting the scale of a Radial Numeric Pointer.
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx RadialNumericPointerInvertScaleCommand = new ShellSelectionRelayCommand(RadialNumericPointerInvertScale, CanRadialNumericPointerInvertScale)
        {
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_InvertScaleName,
            UniqueId = "NI.NumericCommands:RadialNumericPointerInvertScaleCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// A parameter containing all options for scale mapping.
        /// </summary>
        private static readonly ICommandParameter ScaleMappingCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        RangeScaleKind.Linear, null,
                        Resources.LocalizedStrings.NumericPointerCommands_LinearScaleMappingCommandParameterName
                        ),
                    new ChoiceCommandParameterChoice(
                        RangeScaleKind.LogarithmBase10, null,
                        Resources.LocalizedStrings.NumericPointerCommands_LogarithmicScaleMappingCommandParameterName
                        ),
                }
        };

        /// <summary>
        /// A ShellSelectionRelayCommand for the SetScaleMapping command.
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetScaleMappingCommandInstance = new ShellCommandInstance(new ShellSelectionRelayCommand(SetScaleMapping, CanSetScaleMapping)
        {
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_SetScaleMappingCommandInstanceName,
            UniqueId = "NI.NumericDesignerCommand:SetScaleMappingCommand"
        }, ScaleMappingCommandParameter);

        /// <summary>
        /// A checkable Command for Showing the TextLabels option on a Numeric Pointer.
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx TextLabelsCommand = new PropertySymbolCommand(NumericPointerModel.EnableTextLabelsSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_TextLabelsName,
            UniqueId = "NI.NumericCommands:TextLabelsCommand",
            UIType = "checkBox"

        };

        /// <summary>
        /// A Command for exposing a dialog which will allow users to provide the strings for text labels
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx EditTextLabelItemsCommand = new ShellRelayCommand
        {
            UniqueId = "NI.NumericCommands:EditTextLabelItemsCommand"
        };

        /// <summary>
        /// Command parameter which can be used to transfer an orientation for a numeric pointer
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandParameter OrientationCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        SMOrientation.Horizontal, null,
                        Resources.LocalizedStrings.NumericRibbonCommands_HorizontalOrientationCommandParameterName
                        ),
                    new ChoiceCommandParameterChoice(
                        SMOrientation.Vertical, null,
                        Resources.LocalizedStrings.NumericRibbonCommands_VerticalOrientationCommandParameterName
                        )
                }
        };

        /// <summary>
        /// Command instance which will set the orientation of numeric pointers
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx OrientationCommandInstance = new ShellCommandInstance(new ShellSelectionRelayCommand(SetOrientation, CanSetOrientation)
        {
            LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_OrientationCommandInstanceName,
            UniqueId = "NI.ControlCommands:SetOrientationCommand"
        }, OrientationCommandParameter);

        /// <summary>
        /// A ShellSelectionRelayCommand for the SetOrientation command, hosted on a dropdown menu
        /// </summary>
        /// <seealso cref="NumericDesignerCommands.SetOrientationCommand"/>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetOrientationCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_SetOrientationCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/SetOrientation_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/SetOrientation_16x16.png"),
            UniqueId = "NI.NumericCommands:SetOrientationCommand"
        };

        /// <summary>
        /// A ShellSelectionRelayCommand for the SetOrientationVertical command
        /// </summary>
        /// <seealso cref="NumericDesignerCommands.SetOrientationVerticalCommand"/>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetOrientationVerticalCommand = new ShellSelectionRelayCommand(HandleSetOrientationVertical, HandleCanSetOrientationVertical)
        {
            LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_SetOrientationVerticalCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/SetOrientationVertical_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/SetOrientationVertical_16x16.png"),
            UniqueId = "NI.NumericCommands:SetOrientationVerticalCommand"
        };
        /// <summary>
        /// A ShellSelectionRelayCommand for the SetOrientationHorizontal command
        /// </summary>
        /// <seealso cref="NumericDesignerCommands.SetOrientationHorizontalCommand"/>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetOrientationHorizontalCommand = new ShellSelectionRelayCommand(HandleSetOrientationHorizontal, HandleCanSetOrientationHorizontal)
        {
            LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_SetOrientationHorizontalCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/SetOrientationHorizontal_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/SetOrientationHorizontal_16x16.png"),
            UniqueId = "NI.NumericCommands:SetOrientationHorizontalCommand"
        };

        /// <summary>
        /// A collection of commands for setting the number of places after the decimal in an Odometer
        /// </summary>
        [CLSCompliant(false)]
        public static readonly IEnumerable<ICommandEx> OdometerFractionalDigitsCommands;
		
        /// <summary>
        /// A collection of commands for setting the number of integer places in an Odometer
        /// </summary>
        [CLSCompliant(false)]
        public static readonly IEnumerable<ICommandEx> OdometerIntegerDigitsCommands;

        /// <summary>
        /// A collection of command parameters for the Odometer digit count commands
        /// </summary>
        [CLSCompliant(false)]
        public static readonly Dictionary<ICommandEx, object> OdometerDigitsCommandParameters = new Dictionary<ICommandEx, object>();

        /// <summary>
        /// A command for the top-level item in the dropdown gallery that allows the user to select the integer digits
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetOdometerIntegerDigitsCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_SetOdometerIntegerDigitsCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/IntegerDigits_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/IntegerDigits_16x16.png"),
            UniqueId = "NI.NumericCommands:SetOdometerIntegerDigitsCommand"
        };

        /// <summary>
        /// A command for the top-level item in the dropdown gallery that allows the user to select the fraction digits
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetOdometerFractionDigitsCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_SetOdometerFractionDigitsCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/FractionalDigits_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/FractionalDigits_16x16.png"),
            UniqueId = "NI.NumericCommands:SetOdometerFractionDigitsCommand"
        };
		
        /// <summary>
        /// The command to control Adapt to wired data type functionality.
        /// </summary>
        public static readonly DataTypeCommand DataTypeCommand = new DataTypeCommand(CanSetDataType);

		/// <summary>
		/// A command to modify the fill color for numeric pointers.
		/// </summary>
		[CLSCompliant(false)]
		public static readonly ThemeBrushOverrideCommand FillColorCommand = new ThemeBrushOverrideCommand(LinearNumericPointerModel.FillSymbol, "brush01")
		{
            UniqueId = "NI.NumericCommands:FillColorCommand",
			LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_FillColorCommandName,
			Weight = 0.82
		};

		/// <summary>
		/// A command to modify scale colors for numeric pointers.
		/// </summary>
		[CLSCompliant(false)]
        public static readonly ICommandEx ScaleColorCommand = new ShellSelectionRelayCommand(SetScaleColor, CanSetScaleColor)
        {
            UniqueId = "NI.NumericCommands:ScaleColorCommand",
            LabelTitle = Resources.LocalizedStrings.NumericPointerCommands_ScaleColorName,
            Weight = 0.81
        };

        /// <summary>
        /// A parameter containing all options for coercion mode.
        /// </summary>
        public static readonly ICommandParameter CoercionModeCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        NumericPointerCoercionMode.None, null,
                        Resources.LocalizedStrings.NumericRibbonCommands_NoneCoercionModeCommandParameterName
                        ),
                    new ChoiceCommandParameterChoice(
                        NumericPointerCoercionMode.ToIntervalFromMinimum, null,
                        Resources.LocalizedStrings.NumericRibbonCommands_ToIntervalCoercionModeCommandParameterName
                        ),
                }
        };

        /// <summary>
        /// A ShellSelectionRelayCommand for the SetCoercionMode command.
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx CoercionModeCommandInstance = new ShellCommandInstance(new ShellSelectionRelayCommand(SetCoercionMode, CanSetCoercionMode)
        {
            LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_CoercionModeCommandInstanceName,
            UniqueId = "NI.ControlCommands:SetCoercionModeCommand"
        }, CoercionModeCommandParameter);

        /// <summary>
        /// A toggle command for SetCoercionMode to ToIntervalFromMinimum
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetCoercionModeOnCommand =
            new ShellSelectionRelayCommand(HandleSetCoercionOn,
                CanSetCoercion, CoercionModeOnAttach)
            {
                LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_SetCoercionModeOnCommandName,
                SmallImageSource =
                    ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands),
                        "Resources/SetCoercionModeInterval_16x16.png"),
                UniqueId = "NI.NumericCommands:SetCoercionModeInterval",
                UIType = "toggle"
            };

        /// <summary>
        /// A toggle command for SetCoercionMode to None
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx SetCoercionModeOffCommand =
            new ShellSelectionRelayCommand(HandleSetCoercionOff,
                CanSetCoercion, CoercionModeOffAttach)
            {
                LabelTitle = Resources.LocalizedStrings.NumericRibbonCommands_SetCoercionModeOffCommandName,
                SmallImageSource =
                    ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands),
                        "Resources/SetCoercionModeNone_16x16.png"),
                UniqueId = "NI.NumericCommands:SetCoercionModeNone",
                UIType = "toggle"
            };

        /// <summary>
        /// The command which collapses the increment / decrement buttons on a NumericTextBox
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx IncrementDecrementButtonsLocationCommand =
            new ShellSelectionRelayCommand(null, CanSelectButtonsLocation)
        {
            LabelTitle = Resources.LocalizedStrings.NumericCommands_IncrementDecrementButtonsLocationName,
            UniqueId = "NI.NumericCommands:IncrementDecrementButtonsLocationCommand",
            Weight = 0.55
        };

        /// <summary>
        /// Command instance which sets the increment / decrement buttons to be on the left of the NumericTextBox
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx IncrementDecrementButtonsLocationLeftCommand =
            new ShellSelectionRelayCommand(SetButtonsLocation, CanSetButtonsLocation)
                {
                    LabelTitle = Resources.LocalizedStrings.NumericCommands_IncrementDecrementButtonsLocationLeftName,
                    UniqueId = "NI.NumericCommands:IncrementDecrementButtonsLocationLeftCommand",
                    SmallImageSource =
                        ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands),
                            "Resources/IncDecButtonsLocationLeft_16x16.png")
                }
                .SetParameter(HorizontalLocation.Left);

        /// <summary>
        /// Command instance which sets the increment / decrement buttons to be on the right of the NumericTextBox
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx IncrementDecrementButtonsLocationRightCommand =
            new ShellSelectionRelayCommand(SetButtonsLocation, CanSetButtonsLocation)
                {
                    LabelTitle = Resources.LocalizedStrings.NumericCommands_IncrementDecrementButtonsLocationRightName,
                    UniqueId = "NI.NumericCommands:IncrementDecrementButtonsLocationRightCommand",
                    SmallImageSource =
                        ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands),
                            "Resources/IncDecButtonsLocationRight_16x16.png")
                }
                .SetParameter(HorizontalLocation.Right);

        /// <summary>
        /// Command instance which collapses the increment / decrement buttons
        /// </summary>
        [CLSCompliant(false)]
        public static readonly ICommandEx IncrementDecrementButtonsLocationNoneCommand =
            new ShellSelectionRelayCommand(SetButtonsLocation, CanSetButtonsLocation)
                {
                    LabelTitle = Resources.LocalizedStrings.NumericCommands_IncrementDecrementButtonsLocationNoneName,
                    UniqueId = "NI.NumericCommands:IncrementDecrementButtonsLocationNoneCommand",
                    SmallImageSource =
                        ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands),
                            "Resources/IncDecButtonsLocationNone_16x16.png")
                }
                .SetParameter(null);

        #endregion

        /// <summary>
        /// Runs once, before first use of the class, and is the only place the two readonly
        /// odometer collections are assigned. All field initializers above it have already run, so
        /// OdometerDigitsCommandParameters exists when the loop writes into it.
        /// </summary>
        static NumericDesignerCommands()
        {
            // The commands are collected in local lists first and published to the readonly
            // IEnumerable fields only after the loop has filled them.
            var fractionalDigitsCommands = new List<ICommandEx>();
            var integerDigitsCommands = new List<ICommandEx>();
            // The bounds are inclusive, so exactly twelve fractional and twelve integer commands
            // are made, for counts 1 through 12. For digitCount 3 the images load from
            // "Resources/3fractional_32x32.png" and "Resources/3fractional_16x16.png", and the id
            // becomes "NI.NumericCommands:FractionalDigits3Command". Changing the range means
            // supplying matching image resources for every new count.
            for (int digitCount = 1; digitCount <= 12; digitCount++)
            {
                // Each fractional command shares the same handler pair; only its images, id and
                // recorded digit count tell the twelve apart. No LabelTitle is set, so the images
                // carry the meaning.
                var fractionalDigitsCommand = new ShellSelectionRelayCommand(ChangeOdometerFractionalDigitCount, CanChangeOdometerFractionalDigitCount)
                {
                    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/" + digitCount + "fractional_32x32.png"),
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/" + digitCount + "fractional_16x16.png"),
                    UniqueId = "NI.NumericCommands:FractionalDigits" + digitCount + "Command"
                };
                // Built like the fractional command, but wired to the integer digit handlers,
                // which read and write OdometerModel.IntegerCount instead of FractionDigitCount.
                var integerDigitsCommand = new ShellSelectionRelayCommand(ChangeOdometerIntegerDigitCount, CanChangeOdometerIntegerDigitCount)
                {
                    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/" + digitCount + "integer_32x32.png"),
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(NumericDesignerCommands), "Resources/" + digitCount + "integer_16x16.png"),
                    UniqueId = "NI.NumericCommands:IntegerDigits" + digitCount + "Command"
                };
                // List order follows the loop, so position 0 holds the 1-digit command and
                // position 11 the 12-digit command.
                fractionalDigitsCommands.Add(fractionalDigitsCommand);
                // The dictionary key is the command instance itself. Every command is a new
                // object, so the indexer never overwrites an earlier entry, and the dictionary
                // ends with 24 entries. The digit handlers below cast parameter.Parameter to int,
                // so the value stored for each command must stay a boxed int.
                OdometerDigitsCommandParameters[fractionalDigitsCommand] = digitCount;
                integerDigitsCommands.Add(integerDigitsCommand);
                OdometerDigitsCommandParameters[integerDigitsCommand] = digitCount;
            }
            // Assigning the lists here exposes them only as IEnumerable, so callers of the field
            // see a sequence they are not handed as a list.
            OdometerFractionalDigitsCommands = fractionalDigitsCommands;
            OdometerIntegerDigitsCommands = integerDigitsCommands;
        }

        #region Command Execution

        #region Scale Labels
        /// <summary>
        /// Gets the <see cref="ScaleLabelSetting"/> of the current Numeric selection.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns><see cref="ScaleLabelSetting"/> the selected numerics have or null if there is no common setting.</returns>
        public static ScaleLabelSetting? GetScaleLabelsSetting(IEnumerable<IViewModel> selection)
        {
            // Only NumericPointerModel instances are considered. Other selected items do not
            // affect which label setting is reported.
            var selectedModels = selection.GetSelectedModels<NumericPointerModel>();
            // "All" means every pointer shows every label. With text labels on, every custom
            // division label must be Visible and the endpoint-only flag must be off. Without text
            // labels, major divisions must be in Auto mode with range labels Visible. An empty
            // model set makes All true, so the method then reports ScaleLabelSetting.All.
            bool isAllMode = selectedModels.All(m =>
                                                    {
                                                        // Text-label pointers keep label visibility per
                                                        // custom division, so they are judged by their
                                                        // divisions rather than by the range label
                                                        // properties.
                                                        if (m.EnableTextLabels)
                                                        {
                                                            return
                                                                !m.ShowEndPointsOnCustomDivisions &&
                                                                m.CustomDivisions.All(division => division.LabelVisibility == SMVisibility.Visible);
                                                        }
                                                        // Endpoint mode for range labels also has Visible
                                                        // labels, but uses a two-count division mode instead
                                                        // of Auto. The Auto check keeps endpoint pointers
                                                        // from being reported as All.
                                                        return
                                                            m.MajorRangeDivisionsMode == RangeDivisionsMode.Auto &&
                                                            m.RangeLabelsVisibility == SMVisibility.Visible;
                                                    });
            // Evaluated only when not every pointer is in All mode. "None" requires each pointer
            // to show no labels: every custom division label not Visible with the endpoint flag
            // off, or, for range labels, RangeLabelsVisibility anything other than Visible,
            // whatever the division mode.
            bool isNoneMode = !isAllMode && selectedModels.All(m =>
                                                                       {
                                                                           if (m.EnableTextLabels)
                                                                           {
                                                                               return
                                                                                   !m.ShowEndPointsOnCustomDivisions &&
                                                                                   m.CustomDivisions.All(division => division.LabelVisibility != SMVisibility.Visible);
                                                                           }
                                                                           return
                                                                               m.RangeLabelsVisibility != SMVisibility.Visible;
                                                                       });
            // Endpoint mode is tested only when None was not found. Range-label pointers qualify
            // when their division mode's string form equals that of
            // RangeDivisionsMode.CreateCountMode(2), which compares the modes by text rather than
            // by reference. Text-label pointers qualify whenever ShowEndPointsOnCustomDivisions is
            // set.
            bool isEndpointMode = !isNoneMode && selectedModels.All(m => !m.EnableTextLabels ?
                m.MajorRangeDivisionsMode.ToString() == RangeDivisionsMode.CreateCountMode(2).ToString() :
                m.ShowEndPointsOnCustomDivisions);

            // Checked in the fixed order All, None, Endpoints. When a test short-circuits to
            // false, a later test's result is never the one returned.
            if (isAllMode)
            {
                return ScaleLabelSetting.All;
            }
            if (isNoneMode)
            {
                return ScaleLabelSetting.None;
            }
            if (isEndpointMode)
            {
                return ScaleLabelSetting.Endpoints;
            }
            // Null signals a mixed selection. Example: one pointer in All mode and one in None
            // mode fails All and None, and fails Endpoints because neither uses the two-count
            // mode, so the caller receives null and the choice shows nothing chosen.
            return null;
        }

        /// <summary>
        /// Sets the ScaleLabelSetting for the supplied selection.
        /// </summary>
        /// <param name="selection">An enumerable of view model objects.</param>
        /// <param name="scaleLabelSetting">A ScaleLabelSetting</param>
        public static void SetScaleLabelSetting(IEnumerable<IViewModel> selection, ScaleLabelSetting scaleLabelSetting)
        {
            // The setting is applied only to NumericPointerModel instances in the selection.
            var selectedModels = selection.GetSelectedModels<NumericPointerModel>();
            // All pointers are changed in one transaction under the given name, so one undo step
            // reverts the change for the whole selection.
            selectedModels.TransactOnElements("Change scale marker label settings", numericModel => SetScaleLabelSettingOnModel(scaleLabelSetting, numericModel));
        }

        /// <summary>
        /// Applies one label setting to one pointer, using custom divisions when text labels are
        /// enabled and the range label properties otherwise. Each case writes the same properties
        /// that GetScaleLabelsSetting reads, so after a set the getter reports the value just
        /// applied.
        /// </summary>
        private static void SetScaleLabelSettingOnModel(ScaleLabelSetting setting, NumericPointerModel model)
        {
            // Text-label pointers ignore RangeLabelsVisibility and MajorRangeDivisionsMode here
            // and change only their divisions and the endpoint flag.
            if (model.EnableTextLabels)
            {
                switch (setting)
                {
                    case ScaleLabelSetting.None:
                        // Each division label is collapsed, so the getter's "not Visible" test for
                        // None holds afterwards.
                        foreach (CustomDivisionModel division in model.CustomDivisions)
                        {
                            division.LabelVisibility = SMVisibility.Collapsed;
                        }
                        // The endpoint flag must also be cleared, because the getter's None test
                        // requires it to be off.
                        model.ShowEndPointsOnCustomDivisions = false;
                        break;
                    case ScaleLabelSetting.All:
                        // Each division label is made Visible to satisfy the getter's All test.
                        foreach (CustomDivisionModel division in model.CustomDivisions)
                        {
                            division.LabelVisibility = SMVisibility.Visible;
                        }
                        // Clearing the flag matters when moving from Endpoints to All; if it
                        // stayed set, the getter would not report All.
                        model.ShowEndPointsOnCustomDivisions = false;
                        break;
                    case ScaleLabelSetting.Endpoints:
                        // Only the flag is set. Division label visibilities are left as they were,
                        // and the getter's endpoint test looks only at this flag for text-label
                        // pointers.
                        model.ShowEndPointsOnCustomDivisions = true;
                        break;
                    default:
                        // Debug.Fail reports only in debug builds. In release builds an unknown
                        // value leaves the pointer unchanged.
                        Debug.Fail("Unsupported label setting");
                        break;
                }
            }
            else if (setting == ScaleLabelSetting.None)
            {
                // Collapsed labels satisfy the getter's None test for range-label pointers.
                model.RangeLabelsVisibility = SMVisibility.Collapsed;
                // The division mode is reset to Auto. The getter's None test ignores the mode, but
                // a later switch to All then finds Auto already in place.
                model.MajorRangeDivisionsMode = RangeDivisionsMode.Auto;
            }
            else
            {
                // Both All and Endpoints need labels shown and differ only in the division mode
                // chosen next.
                model.RangeLabelsVisibility = SMVisibility.Visible;
                // Example: Endpoints gives CreateCountMode(2), matching the getter's endpoint
                // string comparison, while All gives Auto.
                model.MajorRangeDivisionsMode = setting == ScaleLabelSetting.All
                                                    ? RangeDivisionsMode.Auto
                                                    : RangeDivisionsMode.CreateCountMode(2); //limit labels to end labels
            }
        }

        /// <summary>
        /// Always enabled. Its real job is to copy the selection's current label setting, or null
        /// when mixed, into the choice parameter so the dropdown shows it.
        /// </summary>
        private static bool CanSetScaleLabels(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = GetScaleLabelsSetting(selection);
            return true;
        }

        private static void SetScaleLabels(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The chosen value is unboxed to ScaleLabelSetting, so it must be one of the enum
            // values listed in ScaleLabelsCommandParameter.
            var scaleLabelSetting = (ScaleLabelSetting)((ChoiceCommandParameter)parameter).Chosen;
            SetScaleLabelSetting(selection, scaleLabelSetting);
        }
        #endregion

        #region ScaleTickMarks
        /// <summary>
        /// Gets the <see cref="ScaleTickMarksSetting"/> of the current Numeric selection.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns><see cref="ScaleTickMarksSetting"/> the selected Numerics have or null if there is no common setting.</returns>
        public static ScaleTickMarksSetting? GetScaleTickMarksSetting(IEnumerable<IViewModel> selection)
        {
            // Tick mode is derived only from NumericPointerModel instances in the selection.
            var selectedModels = selection.GetSelectedModels<NumericPointerModel>();
            // "Major" means major or custom division ticks are all Visible while minor ticks are
            // not Visible. Text-label pointers use their custom division tick visibility in place
            // of MajorTickVisibility. An empty model set makes this true, so Major is reported.
            bool isMajorMode = selectedModels.All(m =>
                {
                    if (m.EnableTextLabels)
                    {
                        return m.CustomDivisions.All(division => division.TickVisibility == SMVisibility.Visible) &&
                            m.MinorTickVisibility != SMVisibility.Visible;
                    }
                    return m.MajorTickVisibility == SMVisibility.Visible &&
                           m.MinorTickVisibility != SMVisibility.Visible;
                });
            // Tested only when Major failed. "Minor" means the same major or custom ticks are
            // Visible and minor ticks are Visible too.
            bool isMinorMode = !isMajorMode && selectedModels.All(m =>
                {
                    if (m.EnableTextLabels)
                    {
                        return m.CustomDivisions.All(division => division.TickVisibility == SMVisibility.Visible) &&
                            m.MinorTickVisibility == SMVisibility.Visible;
                    }
                    return m.MajorTickVisibility == SMVisibility.Visible &&
                           m.MinorTickVisibility == SMVisibility.Visible;
                });
            // None requires every major or custom tick and the minor ticks to be not Visible.
            // Example: a pointer with major ticks Collapsed but minor ticks Visible fails all
            // three tests, so a selection containing it yields null.
            bool isNoneMode = !isMinorMode && selectedModels.All(m =>
                {
                    if (m.EnableTextLabels)
                    {
                        return m.CustomDivisions.All(division => division.TickVisibility != SMVisibility.Visible) &&
                               m.MinorTickVisibility != SMVisibility.Visible;
                    }
                    return m.MajorTickVisibility != SMVisibility.Visible && m.MinorTickVisibility != SMVisibility.Visible;
                });
            // Checked in the order Major, Minor, None. Major and Minor cannot both hold, because
            // they require opposite minor visibility on the same pointers.
            if (isMajorMode)
            {
                return ScaleTickMarksSetting.Major;
            }
            if (isMinorMode)
            {
                return ScaleTickMarksSetting.Minor;
            }
            if (isNoneMode)
            {
                return ScaleTickMarksSetting.None;
            }
            return null;
        }

        /// <summary>
        /// Sets the ScaleTickMarksSetting for the supplied selection.
        /// </summary>
        /// <param name="selection">An enumerable of ViewModel objects.</param>
        /// <param name="scaleLabelSetting">A ScaleTickMarksSetting</param>
        public static void SetScaleTickMarksSetting(IEnumerable<IViewModel> selection, ScaleTickMarksSetting scaleLabelSetting)
        {
            // Only NumericPointerModel instances are changed, in one transaction named after tick
            // marks.
            var selectedModels = selection.GetSelectedModels<NumericPointerModel>();
            selectedModels
                .TransactOnElements("Change scale marker tick mark settings", numericModel =>
                {
                    // Text-label pointers carry major tick visibility on each custom division, so
                    // the divisions are set instead of MajorTickVisibility.
                    if (numericModel.EnableTextLabels)
                    {
                        foreach (CustomDivisionModel division in numericModel.CustomDivisions)
                        {
                            // Both Major and Minor show the division ticks; only None collapses
                            // them.
                            division.TickVisibility = scaleLabelSetting == ScaleTickMarksSetting.None ? SMVisibility.Collapsed : SMVisibility.Visible;
                        }
                    }
                    else
                    {
                        // Range-scale pointers get the same rule on MajorTickVisibility: Collapsed
                        // for None, Visible otherwise.
                        numericModel.MajorTickVisibility = scaleLabelSetting == ScaleTickMarksSetting.None ? SMVisibility.Collapsed : SMVisibility.Visible;
                    }

                    // Applied to every pointer whatever its label mode. Minor ticks are Visible
                    // only for the Minor setting, so Major reads back as Major and None as None.
                    numericModel.MinorTickVisibility = scaleLabelSetting == ScaleTickMarksSetting.Minor ? SMVisibility.Visible : SMVisibility.Collapsed;
                });
        }

        /// <summary>
        /// Always enabled; it only pushes the current tick setting, or null when mixed, into the
        /// choice parameter for display.
        /// </summary>
        private static bool CanSetScaleTickMarks(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = GetScaleTickMarksSetting(selection);
            return true;
        }

        private static void SetScaleTickMarks(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The chosen value is unboxed to ScaleTickMarksSetting, so the parameter must hold one
            // of that enum's values.
            var scaleLabelSetting = (ScaleTickMarksSetting)((ChoiceCommandParameter)parameter).Chosen;
            SetScaleTickMarksSetting(selection, scaleLabelSetting);
        }
        #endregion

        #region ShowScale
        /// <summary>
        /// Always enabled; it only sets the check state from the pointers' ScaleVisibility.
        /// </summary>
        private static bool CanShowScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Any of the three visibilities maps to a definite state: only Visible is checked,
            // while Hidden and Collapsed are unchecked. A result matching none of them, such as a
            // null value, gives an indeterminate null check.
            var currentSetting = selection.GetSelectedValue<NumericPointerModel, SMVisibility>(m => m.ScaleVisibility);
            ((CheckableCommandParameter)parameter).IsChecked = (currentSetting == SMVisibility.Visible || currentSetting == SMVisibility.Hidden || currentSetting == SMVisibility.Collapsed) ? currentSetting == SMVisibility.Visible : (bool?)null;
            return true;
        }

        private static void ShowScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<NumericPointerModel>();

            // IsChecked.Value requires a definite check state when the command runs. Unchecking
            // writes Collapsed, never Hidden.
            SMVisibility scaleVisibility = ((CheckableCommandParameter)parameter).IsChecked.Value ? SMVisibility.Visible : SMVisibility.Collapsed;

            // The same visibility goes to every selected pointer in one transaction.
            models.TransactOnElements("showing/hiding scale on numerics", m => m.ScaleVisibility = scaleVisibility);
        }
        #endregion

        #region InvertScale
        /// <summary>
        /// Always enabled; the check state mirrors IsInverted shared by the selected linear
        /// pointers.
        /// </summary>
        private static bool CanLinearNumericPointerInvertScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var isInverted = selection.GetSelectedValue<LinearNumericPointerModel, bool>(m => m.IsInverted);
            ((CheckableCommandParameter)parameter).IsChecked = isInverted;
            return true;
        }

        private static void LinearNumericPointerInvertScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<LinearNumericPointerModel>();
            // The requested state is read from the parameter, so the command sets rather than
            // flips, and pointers already in that state are written the same value.
            bool isInverted = ((CheckableCommandParameter)parameter).IsChecked.Value;
            // One transaction sets IsInverted on every selected linear pointer.
            models.TransactOnElements("invert/un-invert scale on linear numeric pointers", m => m.IsInverted = isInverted);
        }

        /// <summary>
        /// Radial pointers have no inverted flag; inversion is derived from the sign of the scale
        /// arc's sweep through IsInverted below.
        /// </summary>
        private static bool CanRadialNumericPointerInvertScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var isInverted = selection.GetSelectedValue<RadialNumericPointerModel, bool>(m => IsInverted(m.ScaleArc));
            ((CheckableCommandParameter)parameter).IsChecked = isInverted;
            return true;
        }

        private static void RadialNumericPointerInvertScale(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only RadialNumericPointerModel instances are affected.
            var models = selection.GetSelectedModels<RadialNumericPointerModel>();
            var isInverted = ((CheckableCommandParameter)parameter).IsChecked.Value;
            // Each pointer is adjusted on its own, so a mixed selection ends with every pointer in
            // the requested direction.
            models.TransactOnElements("invert/un-invert scale on radial numeric pointers", m => InvertRadialNumericPointerScale(m, isInverted));
        }

        /// <summary>
        /// Flips the arc only when its current direction differs from the request. Blindly
        /// inverting would turn pointers that were already correct the wrong way.
        /// </summary>
        private static void InvertRadialNumericPointerScale(RadialNumericPointerModel model, bool isInverted)
        {
            // Example: a request for inverted on an arc whose SweepAngle is -270 differs, so the
            // arc is inverted; with SweepAngle 270 nothing changes.
            if (isInverted != IsInverted(model.ScaleArc))
            {
                model.ScaleArc = ArcSweep.Invert(model.ScaleArc);
            }
        }

        /// <summary>
        /// Defines the radial convention used by both the query and the execute handlers: a
        /// positive sweep is inverted, and zero or negative is not.
        /// </summary>
        private static bool IsInverted(ArcSweep arcSweep)
        {
            return arcSweep.SweepAngle > 0;
        }
        #endregion

        #region ScaleMapping

        /// <summary>
        /// Returns null when the view model's Model is not a NumericPointerModel, which the
        /// coercion queries filter out.
        /// </summary>
        private static NumericPointerModel GetNumericPointerModel(IViewModel vm)
        {
            var model = vm.Model as NumericPointerModel;

            return model;
        }

        /// <summary>
        /// Shows the common scale kind and disables the command when any selected pointer uses text
        /// labels.
        /// </summary>
        private static bool CanSetScaleMapping(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choice = (ChoiceCommandParameter) parameter;
            // The Model of each selected view model is read as a NumericPointerModel to get its
            // ScaleKind.
            var selectionScaleKinds = selection.Select(viewmodel => (viewmodel.Model as NumericPointerModel).ScaleKind);
            var firstScaleKind = selectionScaleKinds.FirstOrDefault();
            // If every kind equals the first, that kind becomes the chosen option. Example: Linear
            // and LogarithmBase10 together differ, so Chosen becomes null.
            if (selectionScaleKinds.All(d => d == firstScaleKind))
            {
                choice.Chosen = firstScaleKind;
            }
            else
            {
                choice.Chosen = null;
            }

            // cannot handle text labels and logarithmic mode
            var selectedModels = selection.GetSelectedModels<NumericPointerModel>();
            // Chosen is assigned before this test, so the dropdown still shows the current mapping
            // even when the command is disabled.
            if (selectedModels.Any(m => m.EnableTextLabels))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the chosen RangeScaleKind to every selected pointer.
        /// </summary>
        private static void SetScaleMapping(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var choice = (ChoiceCommandParameter) parameter;
           
            // Unboxing requires Chosen to hold a RangeScaleKind; the choices offered are Linear
            // and LogarithmBase10.
            var scaleKind = (RangeScaleKind) choice.Chosen;

            var models = selection.GetSelectedModels<NumericPointerModel>();
            // All pointers change in one transaction, so a single undo restores every previous
            // mapping.
            models.TransactOnElements("Change scale mapping", scaleModel => scaleModel.ScaleKind = scaleKind);
        }

        #endregion
        #region SetOrientation
        /// <summary>
        /// The check state is set before the enable test, so it is updated even when the command
        /// ends up disabled.
        /// </summary>
        private static bool HandleCanSetOrientationHorizontal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first element is taken; the enable answer itself comes from testing the
            // whole selection.
            var vm = selection.First();
            ((ICheckableCommandParameter)parameter).IsChecked = CheckOrientationMatches(selection, SMOrientation.Horizontal);
            if (vm != null)
            {
                // Enabled only when every selected model is a linear numeric pointer or a linear
                // progress bar. One other control in the selection disables the command.
                return
                    selection.All(b => (b.Model is LinearNumericPointerModel) ||
                                       (b.Model is LVLinearProgressBarModel));
            }
            return false;
        }

        /// <summary>
        /// Mirrors the horizontal query, but checks the button when every selected model is already
        /// vertical.
        /// </summary>
        private static bool HandleCanSetOrientationVertical(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var vm = selection.First();
            ((ICheckableCommandParameter)parameter).IsChecked = CheckOrientationMatches(selection, SMOrientation.Vertical);
            if (vm != null)
            {
                return
                    selection.All(b => (b.Model is LinearNumericPointerModel) ||
                                       (b.Model is LVLinearProgressBarModel));
            }
            return false;
        }

        /// <summary>
        /// Sets the chosen orientation of the parameter from the selected models
        /// </summary>
        private static bool CanSetOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = GetOrientation(selection);
            // Always enabled. Chosen is the common orientation, or null when GetOrientation cannot
            // find one.
            return true;
        }

        /// <summary>
        /// Sets the orientation to be the orientation specified in the parameters
        /// </summary>
        private static void SetOrientation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The value is unboxed to SMOrientation, so the parameter must hold Horizontal or
            // Vertical, the two choices offered.
            var orientation = (SMOrientation)((ChoiceCommandParameter)parameter).Chosen;
            // Passes to the shared overload that also swaps sizes and refreshes the selection.
            SetOrientation(selection, orientation);
        }

        /// <summary>
        /// Extracts an orientation from a group of models
        /// </summary>
        /// <remarks>
        /// This is a general command for linear models, but is tailored towards numeric controls specifically
        /// </remarks>
        private static SMOrientation? GetOrientation(IEnumerable<IViewModel> selection)
        {
            // The type of the first selected model decides which orientation property is read for
            // the whole selection.
            var first = selection.FirstOrDefault();
            if (first != null)
            {
                // Linear pointers report the shared Orientation of the selected
                // LinearNumericPointerModel instances.
                if (first.Model is LinearNumericPointerModel)
                {
                    return selection.GetSelectedValue<LinearNumericPointerModel, SMOrientation>(model => model.Orientation);
                }
                if (first.Model is LVLinearProgressBarModel)
                {
                    // Progress bars are read through the Orientation property of
                    // LVProgressBarModel.
                    return selection.GetSelectedValue<LVProgressBarModel, SMOrientation>(model => model.Orientation);
                }
            }
            // Null covers an empty selection and a first model of any other type, so the choice
            // shows nothing selected.
            return null;
        }

        /// <summary>
        /// Checks to see if all the selected view models are the same as the specified orientation
        /// </summary>
        private static bool CheckOrientationMatches(IEnumerable<IViewModel> selection, SMOrientation orientation)
        {
            // Starts true, so an empty selection counts as matching.
            var sameOrientation = true;
            foreach (var viewModel in selection)
            {
                // Models of other types default to Horizontal, so for this check they always count
                // as horizontal.
                var selectedModelOrientation = SMOrientation.Horizontal;
                if (viewModel.Model is LinearNumericPointerModel)
                {
                    selectedModelOrientation = ((LinearNumericPointerModel)viewModel.Model).Orientation;
                }
                else if (viewModel.Model is LVLinearProgressBarModel)
                {
                    selectedModelOrientation = ((LVLinearProgressBarModel)viewModel.Model).Orientation;
                }
                // The loop stops at the first mismatch. Example: one vertical pointer in a
                // selection tested for Horizontal returns false at once.
                if (selectedModelOrientation != orientation)
                {
                    sameOrientation = false;
                    break;
                }
            }
            return sameOrientation;
        }

        /// <summary>
        /// Set the orientation of the selected numeric pointers and resizes them, if necessary
        /// </summary>
        private static void SetOrientation(IEnumerable<IViewModel> selection, SMOrientation orientation)
        {
            // One user transaction is opened on the first model's transaction manager and covers
            // every model in the selection, so the whole orientation change is one undo step.
            using (var transaction = ((VisualModel)selection.First().Model).TransactionManager.BeginTransaction("Set orientation", TransactionPurpose.User))
            {
                // Each model is updated only when its orientation actually changes.
                foreach (var viewModel in selection)
                {
                    var visualModel = viewModel.Model as VisualModel;
                    if (visualModel != null)
                    {
                        // A linear pointer already at the requested orientation is skipped with
                        // continue, which also skips its size swap, so repeated requests do not
                        // swap its width and height back.
                        var numericVisualModel = visualModel as LinearNumericPointerModel;
                        if (numericVisualModel != null)
                        {
                            if (numericVisualModel.Orientation == orientation)
                                continue;
                            numericVisualModel.Orientation = orientation;
                        }
                        // Progress bars get the same skip-if-unchanged handling as pointers.
                        var progressModel = visualModel as LVLinearProgressBarModel;
                        if (progressModel != null)
                        {
                            if (progressModel.Orientation == orientation)
                                continue;
                            progressModel.Orientation = orientation;
                        }
                        // Turning the control swaps width with height. Example: a 200 by 40
                        // horizontal pointer becomes 40 by 200 when made vertical.
                        var tempNumber = visualModel.Width;
                        visualModel.Width = visualModel.Height;
                        visualModel.Height = tempNumber;
                        // Minimum sizes are swapped too. Otherwise the old MinWidth could stay
                        // larger than the new narrower width, and the swapped size could be
                        // constrained.
                        var tempNumber2 = visualModel.MinWidth;
                        visualModel.MinWidth = visualModel.MinHeight;
                        visualModel.MinHeight = tempNumber2;
                    }
                }
                // Commit is reached only after every model has been processed, so the changes are
                // committed together.
                transaction.Commit();
            }
            // Selection refresh runs after the transaction, on the models' new sizes.
            if (!selection.IsEmpty())
            {
                // The selection tool is looked up from the first view model and then used for
                // every element.
                var selectionTool = SelectionToolViewModel.GetSelectionTool(selection.First());
                // The selection is copied into a list before any deselect call, so the loops below
                // do not depend on the selection object while the tool changes selection state.
                var selectedElements = new List<IViewModel>();
                foreach (var viewModel in selection)
                {
                    selectedElements.Add(viewModel);
                }
                // Everything is deselected first and reselected afterwards. The selection tool
                // then handles each element again with its swapped size.
                foreach (var selectedElement in selectedElements)
                {
                    selectionTool.DeselectItem(selectedElement);
                }
                foreach (var selectedElement in selectedElements)
                {
                    // The false argument is passed on each reselect call, once per element.
                    selectionTool.SelectItem(selectedElement, false);
                }
            }
        }

        /// <summary>
        /// The handler function for the SetOrientationVertical command
        /// </summary>
        private static void HandleSetOrientationVertical(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Uses the same orientation routine as the choice command, with Vertical fixed.
            SetOrientation(selection, SMOrientation.Vertical);
        }

        /// <summary>
        /// The handler function for the SetOrientationHorizontal command
        /// </summary>
        private static void HandleSetOrientationHorizontal(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Uses the same orientation routine as the choice command, with Horizontal fixed.
            SetOrientation(selection, SMOrientation.Horizontal);
        }
        #endregion

        #region Odometer Digit Counts
        /// <summary>
        /// Checks the button when the selected odometers share an IntegerCount equal to this
        /// command's digit count. It is always enabled.
        /// </summary>
        private static bool CanChangeOdometerIntegerDigitCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // parameter.Parameter must be a boxed int; the static constructor records each digit
            // command with an int count.
            var digitCount = (int)parameter.Parameter;
            // The comparison below is false when the shared value differs from the count or when
            // the odometers hold different counts.
            var selectedValue = selection.GetSelectedValue<OdometerModel, int>(model => model.IntegerCount);

            ((ICheckableCommandParameter)parameter).IsChecked = selectedValue == digitCount;
            return true;
        }

        /// <summary>
        /// Sets IntegerCount on every selected odometer to this command's count in one transaction.
        /// </summary>
        private static void ChangeOdometerIntegerDigitCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var digitCount = (int)parameter.Parameter;
            var selectedModels = selection.GetSelectedModels<OdometerModel>();
            // Example: running the 4-digit command on two odometers with counts 2 and 6 sets both
            // to 4.
            selectedModels.TransactOnElements("Change integer digit count", model => model.IntegerCount = digitCount);
        }

        /// <summary>
        /// Works like the integer query, but compares FractionDigitCount with the command's count.
        /// </summary>
        private static bool CanChangeOdometerFractionalDigitCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var digitCount = (int)parameter.Parameter;
            var selectedValue = selection.GetSelectedValue<OdometerModel, int>(model => model.FractionDigitCount);

            ((ICheckableCommandParameter)parameter).IsChecked = selectedValue == digitCount;
            return true;
        }

        /// <summary>
        /// Sets FractionDigitCount on every selected odometer to this command's count in one
        /// undoable transaction.
        /// </summary>
        private static void ChangeOdometerFractionalDigitCount(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var digitCount = (int)parameter.Parameter;
            var selectedModels = selection.GetSelectedModels<OdometerModel>();
            selectedModels.TransactOnElements("Change fractional digit count", model => model.FractionDigitCount = digitCount);
        }
        #endregion

        #region AdaptToWiredDataType
        /// <summary>
        /// Configures the data type parameter and always returns true. A parameter of any other
        /// type is left alone.
        /// </summary>
        private static bool CanSetDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter is tested with as, so any other parameter type skips the configuration
            // without failing.
            var dataTypeCommandParameter = parameter as NationalInstruments.Design.DataTypeCommandParameter;
            if (dataTypeCommandParameter != null)
            {
                dataTypeCommandParameter.AutoToolTipText = Resources.LocalizedStrings.NumericRibbonCommands_AdaptToWiredDataTypeCommandName;
                // The filter keeps only numeric control view models.
                dataTypeCommandParameter.SelectionFilter = vm => vm is NumericControlViewModel;
                // The auto option appears when at least one numeric control either is not a
                // directional control or is read-only and has a default property binding. Example:
                // one read-only bound control in a selection of writable controls is enough to
                // show it.
                dataTypeCommandParameter.ShowAuto = selection.OfType<NumericControlViewModel>().Any(vm => { var model = vm.Model as IDirectionalControl; return model == null || (model.Directionality == Directionality.ReadOnly && ((UIModel)vm.Model).ToBindable().HasDefaultPropertyBinding()); });
                // Fixed point is offered only when every numeric control view model holds a
                // NumericControlModel that supports it; one that does not hides the option for the
                // whole selection.
                dataTypeCommandParameter.ShowFixedPoint = selection.OfType<NumericControlViewModel>().All(vm => vm.Model is NumericControlModel && ((NumericControlModel)vm.Model).SupportsFixedPoint);
            }
            return true;
        }
        #endregion

        #region ScaleColor
        /// <summary>
        /// Shows a single color only when labels and ticks share one brush across the selection. It
        /// is always enabled.
        /// </summary>
        private static bool CanSetScaleColor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            Debug.Assert(parameter is ColorCommandParameter);
            // Black stands in for a label or tick brush the selection does not report as a single
            // value.
            var defaultBrush = new SMSolidColorBrush(SMColors.Black);
            // The ?? operator replaces a null label brush with black, so a null result still
            // yields a brush for the comparison.
            var labelBrush = selection.GetSelectedValueClass<NumericPointerModel, SMBrush>(m => m.LabelBrush) ?? defaultBrush;
            var tickBrush = selection.GetSelectedValueClass<NumericPointerModel, SMBrush>(m => m.TickBrush) ?? defaultBrush;
            // Brushes are compared with Equals. Example: red labels with red ticks show red, red
            // labels with blue ticks show no color, and null for both gives black for both, so
            // black is shown.
            var scaleBrush = labelBrush.Equals(tickBrush) ? labelBrush : null;
            ((ColorCommandParameter)parameter).Value = scaleBrush?.AsBrush;
            return true;
        }

        /// <summary>
        /// Writes one brush to both ticks and labels, so the query afterwards finds them equal and
        /// shows that color.
        /// </summary>
        private static void SetScaleColor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<NumericPointerModel>();
            // The picked WPF Brush is converted to the source model's brush type once and shared
            // by every model.
            var brush = SMBrush.FromBrush((Brush)((ColorCommandParameter)parameter).Value);
            // Ticks and labels change together in one transaction, so undo restores both colors on
            // every pointer.
            models.TransactOnElements("Set scale color", model =>
            {
                model.TickBrush = brush;
                model.LabelBrush = brush;
            });
        }
        #endregion

        #region Coercion Mode
        /// <summary>
        /// Shows the coercion mode of the first selected numeric pointer. Other pointers in the
        /// selection do not affect the choice shown.
        /// </summary>
        private static bool CanSetCoercionMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var refParameter = (ChoiceCommandParameter)parameter;
            // Non-pointer models are dropped through GetNumericPointerModel returning null before
            // the first is taken.
            var firstSelectedNumericPointerModel = (from vm in selection
                                                    select GetNumericPointerModel(vm) into v
                                                    where v != null
                                                    select v).FirstOrDefault();
            // Unlike the other choice queries, a mixed selection does not clear Chosen; the first
            // pointer's mode is shown.
            refParameter.Chosen = firstSelectedNumericPointerModel.CoercionMode;
            return true;
        }

        /// <summary>
        /// Applies the chosen mode through the public overload, which ignores non-pointer models.
        /// </summary>
        private static void SetCoercionMode(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Unboxing requires Chosen to be a NumericPointerCoercionMode; the choices offered are
            // None and ToIntervalFromMinimum.
            var coercionMode = (NumericPointerCoercionMode)((ChoiceCommandParameter)parameter).Chosen;
            SetCoercionMode(selection, coercionMode);
        }

        /// <summary>
        /// Attach handler for the On toggle. It records ToIntervalFromMinimum as the mode this
        /// toggle stands for, which CanSetCoercion later reads.
        /// </summary>
        private static void CoercionModeOnAttach(PlatformVisual visual, ICommandParameter commandParameter, IEnumerable<IViewModel> viewModel, ICompositionHost host, DocumentEditSite site)
        {
            // The service is added only when none exists, so repeated attaches to the same
            // parameter never stack a second ControlCommandParameter.
            if (!commandParameter.QueryService<ControlCommandParameter>().Any())
            {
                commandParameter.AttachService(new ControlCommandParameter { Parameter = NumericPointerCoercionMode.ToIntervalFromMinimum });
            }
        }

        /// <summary>
        /// Attach handler for the Off toggle; it records None the same way.
        /// </summary>
        private static void CoercionModeOffAttach(PlatformVisual visual, ICommandParameter commandParameter, IEnumerable<IViewModel> viewModel, ICompositionHost host, DocumentEditSite site)
        {
            if (!commandParameter.QueryService<ControlCommandParameter>().Any())
            {
                commandParameter.AttachService(new ControlCommandParameter { Parameter = NumericPointerCoercionMode.None });
            }
        }

        /// <summary>
        /// Shared by both toggles. Without a ControlCommandParameter from an attach handler it
        /// disables the command, because it would not know which mode the toggle represents.
        /// </summary>
        private static bool CanSetCoercion(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The first attached ControlCommandParameter holds the mode this toggle stands for.
            var controlParameter = parameter.QueryService<ControlCommandParameter>().FirstOrDefault();
            if (controlParameter == null)
            {
                return false;
            }
            // The stored mode is unboxed to NumericPointerCoercionMode, so only that enum may be
            // attached.
            var expected = (NumericPointerCoercionMode)controlParameter.Parameter;
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                // The check state is set only for checkable parameters: true when all pointers use
                // the expected mode, false when none are selected, and null when modes differ.
                checkableCommandParameter.IsChecked = CurrentCoercionModeMatchesExpected(selection, expected);
            }

            // The check state is set before this point, so it is updated even when the command
            // ends up disabled.
            var first = selection.First();
            if (first != null)
            {
                // Enabled only when every selected model is a NumericPointerModel.
                return selection.All(b => (b.Model is NumericPointerModel));
            }
            return false;
        }

        /// <summary>
        /// The On toggle always writes ToIntervalFromMinimum rather than flipping the current mode.
        /// </summary>
        private static void HandleSetCoercionOn(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site)
        {
            SetCoercionMode(selection, NumericPointerCoercionMode.ToIntervalFromMinimum);
        }

        /// <summary>
        /// The Off toggle always writes None.
        /// </summary>
        private static void HandleSetCoercionOff(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site)
        {
            SetCoercionMode(selection, NumericPointerCoercionMode.None);
        }

        /// <summary>
        /// Sets the coercion mode for the supplied selection of viewmodels.
        /// </summary>
        /// <param name="selection">The selection of viewmodels.</param>
        /// <param name="coercionMode">The desired coercion mode.</param>
        public static void SetCoercionMode(IEnumerable<IViewModel> selection, NumericPointerCoercionMode coercionMode)
		{
			// Non-pointer view models are filtered out before the cast, so mixed selections change
			// only their pointers, all in one transaction.
			selection
				.Where(viewModel => viewModel.Model is NumericPointerModel)
				.Select(viewModel => (NumericPointerModel)viewModel.Model)
				.TransactOnElements("Change Numeric Pointer Coercion Type", model => model.CoercionMode = coercionMode);
		}

        /// <summary>
        /// Collects the selected pointers and delegates the tri-state decision to the core method.
        /// </summary>
        private static bool? CurrentCoercionModeMatchesExpected(IEnumerable<IViewModel> selection, NumericPointerCoercionMode coercionMode)
        {
            // Despite its name, this sequence holds the pointer models, not their modes; the core
            // method extracts the modes.
            var modelCoercionModes = from vm in selection
                                     let v = GetNumericPointerModel(vm)
                                     where v != null
                                     select v;
			return CurrentCoercionModeMatchesExpectedCore(modelCoercionModes, coercionMode);
		}

	    /// <summary>
	    /// Returns a check state from the distinct coercion modes of the given pointers. Example:
	    /// modes None and None reduce to one mode, None, so an expected ToIntervalFromMinimum gives
	    /// false and an expected None gives true.
	    /// </summary>
	    internal static bool? CurrentCoercionModeMatchesExpectedCore(IEnumerable<NumericPointerModel> selectionModels, NumericPointerCoercionMode coercionMode)
	    {
		    // The check state is indeterminate when the pointers' modes differ, and unchecked when
		    // no pointer is selected.
		    var modes = selectionModels.Select(m => m.CoercionMode).Distinct().ToList();
		    if (modes.Count != 1)
		    {
			    // Example: None and ToIntervalFromMinimum give two distinct modes and return null,
			    // while an empty input gives zero modes and returns false.
			    return modes.Count == 0 ? (bool?)false : null;
		    }
		    return modes[0] == coercionMode;
	    }
		#endregion

		#region IncrementDecrementButtons

		/// <summary>
		/// Adds the buttons location group to the presentation context with a combo box layout for
		/// the configuration pane, holding the left, right and none commands in that order.
		/// </summary>
		internal static void AddIncrementDecrementButtonsLocationCommand(ICommandPresentationContext context)
		{
			// The using block marks the group's extent: commands added before disposal belong to
			// the group.
			using (context.AddGroup(IncrementDecrementButtonsLocationCommand, ComboBoxLayoutFactory.ForConfigurationPane))
			{
				context.Add(IncrementDecrementButtonsLocationLeftCommand);
				context.Add(IncrementDecrementButtonsLocationRightCommand);
				context.Add(IncrementDecrementButtonsLocationNoneCommand);
			}
		}

		/// <summary>
		/// Enables the buttons location group unless any selected numeric text box is read-only. An
		/// empty set of text boxes leaves it enabled.
		/// </summary>
		private static bool CanSelectButtonsLocation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
			DocumentEditSite site)
		{
			// Only NumericTextBoxModel instances are considered for the read-only test.
			var selectedModels = selection.GetSelectedModels<NumericTextBoxModel>();
			//it doesn't make sense to show the increment options when you interact with the control in a read only way.
			if (selectedModels.Any(model => model.Directionality == Directionality.ReadOnly))
			{
				return false;
			}
			return true;
		}

        /// <summary>
        /// Always enabled. It sets the check state from the parameter each command was built with:
        /// Left, Right or null for None.
        /// </summary>
        private static bool CanSetButtonsLocation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
			DocumentEditSite site)
		{
			// The parameter is read as a nullable HorizontalLocation, so the None command's null
			// parameter becomes a value without HasValue.
			var desiredLocation = (HorizontalLocation?)parameter.Parameter;

			//check button is checked when all the models in the selection show buttons.  We want to make sure that clicking
			// the check button when all items are checked will uncheck all of them
			var buttonsShown = selection.GetSelectedValue<NumericTextBoxModel, bool>(model => model.CalculateInteractionMode().HasFlag(
				NumericTextBoxInteractionModes.ButtonsAreShown));

			// A location value means the Left or Right command; no value means the None command.
			if (desiredLocation.HasValue)
			{
				// Left or Right is checked only when every text box shows its buttons and they all
				// sit at this location. Example: buttons shown on the right give Right checked and
				// Left unchecked.
				if (desiredLocation == HorizontalLocation.Right ||
					desiredLocation == HorizontalLocation.Left)
				{
					//due to needing to combine tri-state and boolean states together we need to evaluate that logic and determine
					// the correct state for the command.
					((ICheckableCommandParameter)parameter).IsChecked = buttonsShown == true && SelectionMatchesButtonsLocation(selection, desiredLocation.Value);
				}
			}
			else
			{
				((ICheckableCommandParameter)parameter).IsChecked = buttonsShown == false;
			}
			// The check state is assigned on every path except location values other than Left and
			// Right, which leave it untouched.
			return true;
		}

		/// <summary>
		/// Returns true if all ViewModels in the selection have the specified value for the ButtonsLocation, otherwise false.
		/// </summary>
		private static bool SelectionMatchesButtonsLocation(IEnumerable<IViewModel> selection, HorizontalLocation location)
		{
			// The comparison is false when the shared location differs or when the text boxes do
			// not report a single location.
			var partsTheSame = selection.GetSelectedValue<NumericTextBoxModel, HorizontalLocation>(model => model.ButtonsLocation) == location;
			return partsTheSame;
		}

        /// <summary>
        /// Applies the command's own parameter: Left or Right shows the buttons at that side, and
        /// null collapses them.
        /// </summary>
        private static void SetButtonsLocation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, 
			DocumentEditSite site)
		{
			// A null parameter here is how the None command asks to collapse the buttons.
			var buttonsLocation = (HorizontalLocation?)parameter.Parameter;
			var selectedModels = selection.GetSelectedModels<NumericTextBoxModel>();
			// Location values other than Left and Right fall through both branches and change
			// nothing.
			if (buttonsLocation.HasValue)
			{
				if (buttonsLocation == HorizontalLocation.Right ||
					buttonsLocation == HorizontalLocation.Left)
				{
					// The transaction name includes the chosen location.
					selectedModels.TransactOnElements($"Set buttons location to {buttonsLocation}", model =>
					{
						// Visibility is set before the location, so picking a side also restores
						// buttons that were collapsed.
						model.ButtonsVisibility = SMVisibility.Visible;
						model.ButtonsLocation = buttonsLocation.Value;
					});
				}
			}
			else
			{
				// Collapsing leaves ButtonsLocation unchanged, so a later Left or Right choice
				// sets the side again as well as showing the buttons.
				selectedModels.TransactOnElements("Collapse buttons", model => model.ButtonsVisibility = SMVisibility.Collapsed);
			}
		}
		#endregion
		#endregion
	}
}
