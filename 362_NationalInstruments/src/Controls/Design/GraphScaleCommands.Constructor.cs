/*
 * Builds, once, every shared command object and choice list that the graph-scale design commands
 * use: axis label, mapping, inversion, range, auto-scale, labels, tick marks, digits, display
 * format, location, visibility, limit bands, color scale, polar angular settings and scale colors.
 * Each command pairs an execute handler and an enable predicate, defined elsewhere in this partial
 * class, with a label, images and a UniqueId. Most UniqueIds are built by appending to
 * _uniqueIdPrefix, so that prefix must be set before any command. Choice lists are stored in their
 * own fields and attached through a ShellCommandInstance wrapper or SetParameter. Everything is
 * assigned to static fields that are set only here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;


namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Encapsulates common commands used for scale moc.
	/// </summary>
    public static partial class GraphScaleCommands
    {
        /// <summary>
        /// The C# runtime runs a static constructor once, before the first access to any static
        /// member of GraphScaleCommands. Every command field is therefore fully built by the time
        /// any of them is read, and the order of the statements below matters wherever one
        /// assignment reads a field set earlier.
        /// </summary>
        static GraphScaleCommands()
        {
            // This must stay the first assignment. Later UniqueIds concatenate this field when
            // they are built. If it were still null, C# would treat null + "AxisNameCommand" as
            // just "AxisNameCommand", and the ids would lose their namespace without any error.
            _uniqueIdPrefix = "NI.GraphScaleCommands:";

            #region Set Axis Label Command
            // Enabled state comes from CanSetAxisLabel and the action from SetAxisLabel. Like
            // several commands below, it uses a Weight of 0.5 and the shared 16x16 and 32x32
            // images.
            SetAxisLabelCommand = new ShellSelectionRelayCommand(
                    SetAxisLabel,
                    CanSetAxisLabel)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisLabelCommandName,
                UniqueId = _uniqueIdPrefix + "AxisNameCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_32x32.png")
            };
            #endregion

            #region Set Axis Mapping Command
            // Two choices map RangeScaleKind.Linear and RangeScaleKind.LogarithmBase10 to their
            // display strings. The list is kept in its own field as well as being attached to the
            // command instance below, so other code can reach the same list object.
            AxisMappingCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(RangeScaleKind.Linear, LocalizedStrings.GraphCommands_LinearAxisMappingCommandParameterName),
                    new ChoiceCommandParameterChoice(RangeScaleKind.LogarithmBase10, LocalizedStrings.GraphCommands_LogarithmicAxisMappingCommandParameterName)
                }
            };
            // The relay command is wrapped in a ShellCommandInstance together with
            // AxisMappingCommandParameter, which ties the mapping choice list to the command. That
            // is why this field is an instance rather than a bare relay command.
            SetAxisMappingCommandInstance = new ShellCommandInstance(
                new ShellSelectionRelayCommand(
                    SetAxisMapping,
                    CanSetAxisMapping)
                    {
                        LabelTitle = LocalizedStrings.GraphCommands_SetAxisMappingCommandInstanceName,
                        UniqueId = _uniqueIdPrefix + "SetAxisMappingCommand"
                    },
                AxisMappingCommandParameter
                );
            #endregion

            #region Invert Scale Command

            // Inverts the selected scale through InvertScale and is gated by CanInvertScale. It
            // sets no Weight, unlike the range commands that follow.
            InvertScaleCommand = new ShellSelectionRelayCommand(
                    InvertScale,
                    CanInvertScale)
            {
                LabelTitle = LocalizedStrings.GraphCommands_InvertScaleName,
                UniqueId = _uniqueIdPrefix + "InvertScaleCommand",
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_32x32.png"),
            };

            #endregion

            #region Set Axis Range Minimum Command

            // The minimum and maximum commands are built separately. The minimum uses a predicate
            // with no "Cartesian" in its name, while the maximum uses
            // CanSetCartesianAxisRangeMaximum. Each has its own UniqueId string.
            CartesianAxisRangeMinimumCommand = new ShellSelectionRelayCommand(
                    SetCartesianAxisRangeMinimum,
                    CanSetAxisRangeMinimum)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisRangeMinimumCommandName,
                UniqueId = _uniqueIdPrefix + "CaresiantAxisRangeMinimumCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_32x32.png")
            };

            #endregion

            #region Set Axis Range Maximum Command

            // This is the Cartesian counterpart to PolarAxisRadiusCommand below. Both share the
            // same LabelTitle but have different handlers and UniqueIds.
            CartesianAxisRangeMaximumCommand = new ShellSelectionRelayCommand(
                    SetCartesianAxisRangeMaximum,
                    CanSetCartesianAxisRangeMaximum)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisRangeMaximumCommandName,
                UniqueId = _uniqueIdPrefix + "CartesianAxisRangeMaximumCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_32x32.png")
            };

            #endregion

            #region Set Polar Axis Radius Command

            // The polar radius command reuses the generic "range maximum" label, and its handler
            // is SetPolarAxisRangeMaximum. For a polar axis, then, setting the radius is carried
            // out as setting the range maximum.
            PolarAxisRadiusCommand = new ShellSelectionRelayCommand(
                    SetPolarAxisRangeMaximum,
                    CanSetPolarAxisRangeMaximum)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisRangeMaximumCommandName,
                UniqueId = _uniqueIdPrefix + "PolarAxisRadiusCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/placeholder_32x32.png")
            };

            #endregion

            #region Set Axis Auto Scale Command

            // Only the two fit choices, FitExactly and FitLoosely, are grouped in this array.
            // GrowOnly and None are held as separate single choices below, so code that builds the
            // auto-scale choice list can include or leave out each of those two on its own.
            AdjusterFitChoices = new[]
                {
                    new ChoiceCommandParameterChoice(AxisAutoScaleSetting.FitExactly, LocalizedStrings.GraphCommands_SetAxisAutoScaleFitExactlyName),
                    new ChoiceCommandParameterChoice(AxisAutoScaleSetting.FitLoosely, LocalizedStrings.GraphCommands_SetAxisAutoScaleFitLooselyName)
                };

            // GrowOnly and None are kept as standalone choice objects rather than added to
            // AdjusterFitChoices.
            GrowOnlyAutoScaleCommandParameterChoice = new ChoiceCommandParameterChoice(AxisAutoScaleSetting.GrowOnly, LocalizedStrings.GraphCommands_SetAxisAutoScaleGrowOnlyName);
            NoneAutoScaleCommandParameterChoice = new ChoiceCommandParameterChoice(AxisAutoScaleSetting.None, LocalizedStrings.GraphCommands_SetAxisAutoScaleFitNoneName);

            // Unlike the mapping command, this ShellCommandInstance is created with no choice
            // parameter. AdjusterFitChoices and the two standalone choices are not attached to it
            // in this constructor.
            SetAxisAutoScaleCommand = new ShellCommandInstance(
                    new ShellSelectionRelayCommand(
                    SetAxisAutoScale,
                    CanSetAxisAutoScale)
                    {
                        LabelTitle = LocalizedStrings.GraphCommands_SetAxisAutoScaleCommandName,
                        UniqueId = _uniqueIdPrefix + "SetAxisAutoScaleCommand"
                    });

            #endregion

            // Only an enable predicate, CanEditTimeFormat, is passed here. The edit action belongs
            // to the EditTimeValueFormatterCommand type itself.
            EditTimeValueFormatCommand = new EditTimeValueFormatterCommand(CanEditTimeFormat);

            // This literal is wrapped in NotLocalized, like every format string and format
            // identifier below, rather than taken from LocalizedStrings. In standard .NET numeric
            // formatting, "0.000E+0" writes 12345 as "1.235E+4".
            AutomaticShortFormat = LocalizationHelpers.NotLocalized("0.000E+0");

            // These four identifiers name the display formats (relative seconds, SI, absolute
            // time, relative time) as fixed strings. Any code comparing against them must use
            // these exact values.
            RelativeSecondsFormatIdentifier = LocalizationHelpers.NotLocalized("LVRelativeSeconds");
            SIFormatIdentifier = LocalizationHelpers.NotLocalized("LVSI");
            AbsoluteTimeFormatIdentifier = LocalizationHelpers.NotLocalized("LVTime");
            RelativeTimeFormatIdentifier = LocalizationHelpers.NotLocalized("LVRelativeTime");

            // The absolute-time default formatter uses a pattern whose C# escape \n puts a newline
            // character between its two tokens. Its mode is set to Absolute.
            DefaultAbsoluteTimeFormatter = new SMTimeValueFormatter(
                                               LocalizationHelpers.NotLocalized("#T\n#d"),
                                               3,
                                               true,
                                               SMTimeValueFormatterMode.Absolute);
            // In C#, the doubled backslashes become single ones at runtime, giving
            // d\.hh\:mm\:ss\.fff. Read as a .NET TimeSpan custom format, the backslashes make the
            // dot and colons literal characters. For example, 1 day, 2 h, 3 min and 4.5 s would
            // read "1.02:03:04.500". The mode is set to Relative.
            DefaultRelativeTimeFormatter = new SMTimeValueFormatter(
                                               LocalizationHelpers.NotLocalized("d\\.hh\\:mm\\:ss\\.fff"),
                                               3,
                                               true,
                                               SMTimeValueFormatterMode.Relative);

            #region Scale Labels command
            // There are three label choices, All, Endpoints and None, using the numeric-pointer
            // localized strings. The values come from the nested ScaleLabelSetting type of this
            // class.
            ScaleLabelsCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(GraphScaleCommands.ScaleLabelSetting.All, LocalizedStrings.NumericPointerCommands_ScaleAllLabelsName),
                    new ChoiceCommandParameterChoice(GraphScaleCommands.ScaleLabelSetting.Endpoints, LocalizedStrings.NumericPointerCommands_ScaleEndpointLabelsName),
                    new ChoiceCommandParameterChoice(GraphScaleCommands.ScaleLabelSetting.None, LocalizedStrings.NumericPointerCommands_ScaleNoLabelsName)
                }
            };

            // The labels choice list is attached through a ShellCommandInstance, the same way as
            // the axis mapping command.
            ScaleLabelsCommandInstance = new ShellCommandInstance(
                new ShellSelectionRelayCommand(
                    SetScaleLabels,
                    CanSetScaleLabels)
                    {
                        LabelTitle = LocalizedStrings.NumericPointerCommands_ScaleLabelsName,
                        UniqueId = _uniqueIdPrefix + "SetScaleLabelsCommand"
                    },
                ScaleLabelsCommandParameter
                );

            #endregion

            #region Scale TickMarks command

            // The Minor value is paired with the "major and minor tick marks" string. Major is
            // paired with the major-only string, and None with the no-tick-marks string.
            ScaleTickMarksCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(GraphScaleCommands.ScaleTickMarksSetting.Major, LocalizedStrings.NumericPointerCommands_ScaleMajorTickMarksName),
                    new ChoiceCommandParameterChoice(GraphScaleCommands.ScaleTickMarksSetting.Minor, LocalizedStrings.NumericPointerCommands_ScaleMajorAndMinorTickMarksName),
                    new ChoiceCommandParameterChoice(GraphScaleCommands.ScaleTickMarksSetting.None, LocalizedStrings.NumericPointerCommands_ScaleNoTickMarksName)
                }
            };

            // The tick-mark choice list is attached through a ShellCommandInstance, mirroring the
            // scale labels command.
            ScaleTickMarksCommandInstance = new ShellCommandInstance(
                new ShellSelectionRelayCommand(
                    SetScaleTickMarks,
                    CanSetScaleTickMarks)
                    {
                        LabelTitle = LocalizedStrings.NumericPointerCommands_ScaleTickMarksName,
                        UniqueId = _uniqueIdPrefix + "SetScaleTickMarksCommand"
                    },
                ScaleTickMarksCommandParameter
                );

            #endregion

            #region Set Axis Digit Type Command

            // Null is passed as the execute handler, so this object carries only a label, an id
            // and the CanSetDisplayDigits predicate. The digit type and digit count commands below
            // hold the actions.
            SetDisplayDigitsCommand = new ShellSelectionRelayCommand(
                null,
                CanSetDisplayDigits)
            {
                UniqueId = _uniqueIdPrefix + "SetDisplayDigitsCommand",
                LabelTitle = LocalizedStrings.GraphCommands_SetDisplayDigitsCommandName,
            };

            // The field is assigned whatever SetParameter returns, with the shared
            // LiteralCommands.SetDigitTypeCommandParameter attached. The axis digit type therefore
            // uses the same parameter object as the literal commands.
            SetAxisDigitTypeCommand = new ShellSelectionRelayCommand(
                    SetAxisDigitType,
                    CanSetAxisDigitType)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisDigitTypeCommandName,
                UniqueId = _uniqueIdPrefix + "SetDigitTypeCommand"
            }.SetParameter(LiteralCommands.SetDigitTypeCommandParameter);

            // Like the digit type command, this one reuses a LiteralCommands parameter,
            // SetDigitCountCommandParameter, rather than defining its own.
            SetAxisDigitCountCommand = new ShellSelectionRelayCommand(
                    SetAxisDigitCount,
                    CanSetAxisDigitCount)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisDigitCountCommandName,
                UniqueId = _uniqueIdPrefix + "SetDigitCountCommand"
            }.SetParameter(LiteralCommands.SetDigitCountCommandParameter);

            #endregion

            #region Set Display Type Command

            // The polar list holds only Automatic, Decimal and SystemInternational. Leaving out
            // AbsoluteTime and RelativeTime here, while the Cartesian list below includes them, is
            // what keeps time formats off the polar display-format command.
            SetPolarAxisFormatCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[] 
                {
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.Automatic, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeAutomaticCommandName),
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.Decimal, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeDecimalCommandName),
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.SystemInternational, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeSINotationCommandName)
                }
            };

            // The full five-choice list adds AbsoluteTime and RelativeTime to the three choices in
            // the polar list. Each choice passes PlatformImage.NullImage, so none has an icon.
            SetAxisFormatCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[] 
                {
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.Automatic, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeAutomaticCommandName),
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.Decimal, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeDecimalCommandName),
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.SystemInternational, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeSINotationCommandName),
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.AbsoluteTime, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeAbsoluteTimeCommandName),
                    new ChoiceCommandParameterChoice(GraphDisplayFormat.RelativeTime, PlatformImage.NullImage, LocalizedStrings.GraphCommands_SetDisplayTypeRelativeTimeCommandName)
                }
            };

            // This command and SetPolarDisplayFormatCommand share SetDisplayFormat and
            // CanSetDisplayFormat. They differ only in UniqueId and attached choice list (five
            // choices here, three for polar).
            SetDisplayFormatCommand = new ShellSelectionRelayCommand(
                    SetDisplayFormat,
                    CanSetDisplayFormat)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDisplayTypeCommandName,
                UniqueId = _uniqueIdPrefix + "SetDisplayFormatCommand"
            }.SetParameter(SetAxisFormatCommandParameter);

            // This is the polar variant of the display-format command, bound to the three-choice
            // polar list.
            SetPolarDisplayFormatCommand = new ShellSelectionRelayCommand(
                    SetDisplayFormat,
                    CanSetDisplayFormat)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDisplayTypeCommandName,
                UniqueId = _uniqueIdPrefix + "SetPolarDisplayFormatCommand",
            }.SetParameter(SetPolarAxisFormatCommandParameter);

            // This is the first of four single-purpose display-type commands (decimal, SI,
            // absolute time, relative time). Each has its own handler and predicate and its own
            // pair of images, so none of them needs a choice parameter.
            SetDisplayTypeDecimalCommand = new ShellSelectionRelayCommand(
                SetDisplayTypeDecimal,
                CanSetDisplayTypeDecimal)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDisplayTypeDecimalCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/SetDisplayTypeDecimal_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/SetDisplayTypeDecimal_16x16.png"),
                UniqueId = _uniqueIdPrefix + "SetDisplayTypeDecimalCommand"
            };

            SetDisplayTypeSINotationCommand = new ShellSelectionRelayCommand(
                SetDisplayTypeSINotation,
                CanSetDisplayTypeSINotation)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDisplayTypeSINotationCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/SetDisplayTypeSINotation_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/SetDisplayTypeSINotation_16x16.png"),
                UniqueId = _uniqueIdPrefix + "SetDisplayTypeSINotationCommand"
            };

            SetDisplayTypeAbsoluteTimeCommand = new ShellSelectionRelayCommand(
                SetDisplayTypeAbsoluteTime,
                CanSetDisplayTypeAbsoluteTime)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDisplayTypeAbsoluteTimeCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/AbsoluteTime_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/AbsoluteTime_16x16.png"),
                UniqueId = _uniqueIdPrefix + "SetDisplayTypeAbsoluteTimeCommand"
            };

            SetDisplayTypeRelativeTimeCommand = new ShellSelectionRelayCommand(
                SetDisplayTypeRelativeTime,
                CanSetDisplayTypeRelativeTime)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDisplayTypeRelativeTimeCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/RelativeTime_32x32.png"),
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/RelativeTime_16x16.png"),
                UniqueId = _uniqueIdPrefix + "SetDisplayTypeRelativeTimeCommand"
            }; 

            #endregion

            #region Axis Location Command
            // For a horizontal axis, Far is shown as Top and Near as Bottom. The vertical list
            // below maps Near to Left and Far to Right, so the same RelativeLocation value means
            // a different side depending on the axis orientation.
            HorizontalAxisLocationCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(NationalInstruments.Controls.RelativeLocation.Far, LocalizedStrings.GraphCommands_AxisLocationTop),
                    new ChoiceCommandParameterChoice(NationalInstruments.Controls.RelativeLocation.Near, LocalizedStrings.GraphCommands_AxisLocationBottom)
                }
            };

            // Near maps to Left and Far to Right, which is the reverse of the order used in the
            // horizontal list.
            VerticalAxisLocationCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(NationalInstruments.Controls.RelativeLocation.Near, LocalizedStrings.GraphCommands_AxisLocationLeft),
                    new ChoiceCommandParameterChoice(NationalInstruments.Controls.RelativeLocation.Far, LocalizedStrings.GraphCommands_AxisLocationRight)
                }
            };

            // The horizontal and vertical location commands share SetLocation and the UniqueId
            // "SetLocationCommand". They differ in enable predicate, CanSetLocationHorizontal
            // versus CanSetLocationVertical, and in the choice list that gives Near and Far their
            // side names. UIType "radioGroup" is set on both.
            HorizontalAxisLocationCommand = new ShellCommandInstance(
                new ShellSelectionRelayCommand(
                    SetLocation,
                    CanSetLocationHorizontal)
                    {
                        LabelTitle = LocalizedStrings.GraphCommands_SetLocationCommandName,
                        UniqueId = _uniqueIdPrefix + "SetLocationCommand",
                        Weight = 0.5,
                        SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                        LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/placeholder_32x32.png"),
                        UIType = "radioGroup"
                    },
                    HorizontalAxisLocationCommandParameter
                );

            // This vertical counterpart takes VerticalAxisLocationCommandParameter, so the same
            // Near and Far values are labelled Left and Right instead of Bottom and Top.
            VerticalAxisLocationCommand = new ShellCommandInstance(
                new ShellSelectionRelayCommand(
                    SetLocation,
                    CanSetLocationVertical)
                    {
                        LabelTitle = LocalizedStrings.GraphCommands_SetLocationCommandName,
                        UniqueId = _uniqueIdPrefix + "SetLocationCommand",
                        Weight = 0.5,
                        SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                        LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/placeholder_32x32.png"),
                        UIType = "radioGroup"
                    },
                    VerticalAxisLocationCommandParameter
                );

            #endregion

            #region Set Axis Visibility Command

            // The axis visibility, grid visibility and axis label visibility commands each set
            // UIType to "checkBox" and each have their own handler and predicate pair.
            SetAxisVisibilityCommand = new ShellSelectionRelayCommand(
                    SetAxisVisibility,
                    CanSetAxisVisibility)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisVisibilityCommandName,
                UniqueId = _uniqueIdPrefix + "SetAxisVisibilityCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/placeholder_32x32.png"),
                UIType = "checkBox",
            };

            #endregion

            #region Set Grid Visibility Command

            // The grid visibility toggle has the same shape as the axis visibility command, but
            // with its own handler, predicate and id.
            SetGridVisibilityCommand = new ShellSelectionRelayCommand(
                    SetGridVisibility,
                    CanSetGridVisibility)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetGridVisibilityCommandName,
                UniqueId = _uniqueIdPrefix + "SetGridVisibilityCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/placeholder_32x32.png"),
                UIType = "checkBox"
            };

            #endregion

            #region Set Axis Label Visibility Command

            // The axis label visibility toggle has the same shape as the two commands above, with
            // its own handler, predicate and id.
            SetAxisLabelVisibilityCommand = new ShellSelectionRelayCommand(
                    SetAxisLabelVisibility,
                    CanSetAxisLabelVisibility)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetAxisLabelVisibilityCommandName,
                UniqueId = _uniqueIdPrefix + "SetAxisLabel VisibilityCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/placeholder_32x32.png"),
                UIType = "checkBox"
            };

            #endregion

            #region Scale Limits GroupCommand

            // These three ShellRelayCommands receive no handlers. Each carries only a label and a
            // UniqueId, for the scale limits group and its upper and lower sub-groups.
            ScaleLimitsGroupCommand = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.GraphCommands_ScaleLimitsGroupCommandLabel,
                UniqueId = _uniqueIdPrefix + "ScaleLimitsGroupCommand"
            };

            AxisUpperLimitGroupCommand = new ShellRelayCommand()
            {
                LabelTitle = LocalizedStrings.GraphCommands_AxisUpperLimitGroupName,
                UniqueId = _uniqueIdPrefix + "AxisUpperLimitGroupName"
            };

            AxisLowerLimitGroupCommand = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.GraphCommands_AxisLowerLimitGroupName,
                UniqueId = _uniqueIdPrefix + "AxisLowerLimitGroupName"
            };
            // From here the limit commands come in upper and lower pairs with matching handler and
            // predicate names. A change to one side's settings usually needs the matching change
            // on the other.
            SetAxisUpperLimitEnabledCommand = new ShellSelectionRelayCommand(
                SetAxisUpperLimitEnabled,
                CanSetAxisUpperLimitEnabled)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisUpperLimitEnabledCommand",
                LabelTitle = LocalizedStrings.GraphCommands_AxisUpperLimitShowName
            };
            SetAxisLowerLimitEnabledCommand = new ShellSelectionRelayCommand(
                SetAxisLowerLimitEnabled,
                CanSetAxisLowerLimitEnabled)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisLowerLimitEnabledCommand",
                LabelTitle = LocalizedStrings.GraphCommands_AxisLowerLimitShowName
            };
            // The fill, stroke, stroke style and stroke width commands set only a UniqueId and no
            // LabelTitle.
            SetAxisUpperLimitFillCommand = new ShellSelectionRelayCommand(
                SetAxisUpperLimitFill,
                CanSetAxisUpperLimitFill)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisUpperLimitFillCommand"
            };
            SetAxisLowerLimitFillCommand = new ShellSelectionRelayCommand(
                SetAxisLowerLimitFill,
                CanSetAxisLowerLimitFill)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisLowerLimitFillCommand"
            };
            SetAxisUpperLimitStrokeCommand = new ShellSelectionRelayCommand(
                SetAxisUpperLimitStroke,
                CanSetAxisUpperLimitStroke)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisUpperLimitStrokeCommand"
            };
            SetAxisLowerLimitStrokeCommand = new ShellSelectionRelayCommand(
                SetAxisLowerLimitStroke,
                CanSetAxisLowerLimitStroke)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisLowerLimitStrokeCommand"
            };
            // There are five line styles, each with an image and an empty label string. The images
            // are loaded through ShapeViewModel, so the resource paths are resolved against that
            // type rather than GraphCommands.
            AxisLimitStrokeStyleCommandParameter = new ChoiceCommandParameter
            {
                Choices = new ChoiceCommandParameterChoice[]
                {
                    new ChoiceCommandParameterChoice(LineStyle.Solid, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeStyleSolid.png"), string.Empty),
                    new ChoiceCommandParameterChoice(LineStyle.Dot, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeStyleDot.png"), string.Empty),
                    new ChoiceCommandParameterChoice(LineStyle.DashDot, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeStyleDashDot.png"), string.Empty),
                    new ChoiceCommandParameterChoice(LineStyle.MediumDash, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeStyleMediumDash.png"),string.Empty),
                    new ChoiceCommandParameterChoice(LineStyle.LargeDash, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeStyleLargeDash.png"), string.Empty)
                }
            };
            // The upper and lower stroke style commands both attach the single
            // AxisLimitStrokeStyleCommandParameter object. Any change to its Choices shows up in
            // both commands.
            SetAxisUpperLimitStrokeStyleCommand = new ShellSelectionRelayCommand(
                SetAxisUpperLimitStrokeStyle,
                CanSetAxisUpperLimitStrokeStyle)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisUpperLimitStrokeStyleCommand"
            }.SetParameter(AxisLimitStrokeStyleCommandParameter);
            SetAxisLowerLimitStrokeStyleCommand = new ShellSelectionRelayCommand(
                SetAxisLowerLimitStrokeStyle,
                CanSetAxisLowerLimitStrokeStyle)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisLowerLimitStrokeStyleCommand"
            }.SetParameter(AxisLimitStrokeStyleCommandParameter);
            // Widths 1.0 to 5.0 are written as double literals, so each choice stores a double
            // value. Each also has a thickness image and a localized label, unlike the style list
            // above.
            AxisLimitStrokeWidthCommandParameter = new ChoiceCommandParameter
            {
                Choices = new ChoiceCommandParameterChoice[]
                {
                    new ChoiceCommandParameterChoice(1.0, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeThickness1Pixel.png"), LocalizedStrings.GraphCommands_StrokeThickness1Pixel),
                    new ChoiceCommandParameterChoice(2.0, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeThickness2Pixels.png"), LocalizedStrings.GraphCommands_StrokeThickness2Pixels),
                    new ChoiceCommandParameterChoice(3.0, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeThickness3Pixels.png"),LocalizedStrings.GraphCommands_StrokeThickness3Pixels),
                    new ChoiceCommandParameterChoice(4.0, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeThickness4Pixels.png"), LocalizedStrings.GraphCommands_StrokeThickness4Pixels),
                    new ChoiceCommandParameterChoice(5.0, ResourceHelpers.LoadBitmapImage<ShapeViewModel>(@"SourceModel/Design/Resources/ShapeStrokeThickness5Pixels.png"), LocalizedStrings.GraphCommands_StrokeThickness5Pixels)
                }
            };
            // As with the style list, the upper and lower width commands share the single
            // AxisLimitStrokeWidthCommandParameter instance.
            SetAxisUpperLimitStrokeWidthCommand = new ShellSelectionRelayCommand(
                SetAxisUpperLimitStrokeWidth,
                CanSetAxisUpperLimitStrokeWidth)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisUpperLimitStrokeWidthCommand"
            }.SetParameter(AxisLimitStrokeWidthCommandParameter);
            SetAxisLowerLimitStrokeWidthCommand = new ShellSelectionRelayCommand(
                SetAxisLowerLimitStrokeWidth,
                CanSetAxisLowerLimitStrokeWidth)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisLowerLimitStrokeWidthCommand"
            }.SetParameter(AxisLimitStrokeWidthCommandParameter);

            // The opacity commands for both sides use the same LabelTitle and are told apart only
            // by UniqueId and handler.
            SetAxisUpperLimitOpacityCommand = new ShellSelectionRelayCommand(
                SetAxisUpperLimitOpacity,
                CanSetAxisUpperLimitOpacity)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisUpperLimitOpacityCommand",
                LabelTitle = LocalizedStrings.GraphCommands_AxisLimitOpacityName
            };

            SetAxisLowerLimitOpacityCommand = new ShellSelectionRelayCommand(
                SetAxisLowerLimitOpacity,
                CanSetAxisLowerLimitOpacity)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisLowerLimitOpacityCommand",
                LabelTitle = LocalizedStrings.GraphCommands_AxisLimitOpacityName
            };

            // The value commands likewise share one label, GraphCommands_AxisLimitValueName,
            // across the upper and lower sides.
            SetAxisUpperLimitValueCommand = new ShellSelectionRelayCommand(
                SetAxisUpperLimitValue,
                CanSetAxisUpperLimitValue)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisUpperLimitValueCommand",
                LabelTitle = LocalizedStrings.GraphCommands_AxisLimitValueName
            };

            SetAxisLowerLimitValueCommand = new ShellSelectionRelayCommand(
                SetAxisLowerLimitValue,
                CanSetAxisLowerLimitValue)
            {
                UniqueId = _uniqueIdPrefix + "SetAxisLowerLimitValueCommand",
                LabelTitle = LocalizedStrings.GraphCommands_AxisLimitValueName
            };

            #endregion
            #region Color scale commands

            // This tab command has a label, a Weight of 0.6 and a large image but no UniqueId or
            // handlers.
            ColorScalePropertyGridTabCommand = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.GraphCommands_ColorScalePropertyGridTabCommandName,
                Weight = 0.6f,
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/Settings_32x32.png")
            };

            // This UniqueId is written out with the "NI.ConfigurationPaneCommands:" prefix instead
            // of _uniqueIdPrefix, so changing the prefix field does not change it.
            ColorScaleGroupCommand = new ShellRelayCommand
            {
                UniqueId = "NI.ConfigurationPaneCommands:ColorScaleGroupCommand",
                LabelTitle = LocalizedStrings.GraphCommands_ColorScaleGroupCommandName,
                Weight = 1.2
            };

            // The cool and warm theme commands are built with only ApplyMarkerTheme and no enable
            // predicate. They are identical apart from label, image and id. The gradient each one
            // stands for is recorded in ColorScaleMarkerThemeCommandParameters.
            ColorScaleMarkerThemeCoolCommand = new ShellSelectionRelayCommand(
                ApplyMarkerTheme
                )
                {
                    LabelTitle = LocalizedStrings.GraphCommands_ColorScaleMarkerThemeCoolCommandName,
                    LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/ColorScaleMarkerThemeCool_32x32.png"),
                    UniqueId = _uniqueIdPrefix + "ColorScaleMarkerThemeCoolCommand"
                };

            ColorScaleMarkerThemeWarmCommand = new ShellSelectionRelayCommand(
                ApplyMarkerTheme
                )
                {
                    LabelTitle = LocalizedStrings.GraphCommands_ColorScaleMarkerThemeWarmCommandName,
                    LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/ColorScaleMarkerThemeWarm_32x32.png"),
                    UniqueId = _uniqueIdPrefix + "ColorScaleMarkerThemeWarmCommand"
                };

                // The dictionary uses the two theme command objects as keys, so it must be built
                // after both are assigned. Built earlier, the keys would be null, and Dictionary
                // rejects null keys with an ArgumentNullException. Each brush has three stops at
                // offsets 0, 50 and 100: black, blue, white for cool, and red, orange, yellow for
                // warm.
                ColorScaleMarkerThemeCommandParameters = new Dictionary<ICommandEx, object>()
                {
                    {ColorScaleMarkerThemeCoolCommand, 
                        new SMLinearGradientBrush(new[] { new SMGradientStop(Colors.Black, 0), new SMGradientStop(Colors.Blue, 50), new SMGradientStop(Colors.White, 100)})},
                    {ColorScaleMarkerThemeWarmCommand, 
                        new SMLinearGradientBrush(new[] { new SMGradientStop(Colors.Red, 0), new SMGradientStop(Colors.Orange, 50), new SMGradientStop(Colors.Yellow, 100)})}
                };
            // The add and delete marker commands pass only a null execute handler and no
            // predicate. They carry a label, a small cursor image and an id.
            ColorScaleAddMarkerCommand = new ShellSelectionRelayCommand(
                null
                )
                {
                    LabelTitle = LocalizedStrings.GraphCommands_ColorScaleAddMarkerCommandName,
                    SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/PlusCursor_16x16.png"),
                    UniqueId = _uniqueIdPrefix + "ColorScaleAddMarkerCommand",
                };

            ColorScaleDeleteMarkerCommand = new ShellSelectionRelayCommand(
                null
                )
                {
                    LabelTitle = LocalizedStrings.GraphCommands_ColorScaleDeleteMarkerCommandName,
                    SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/CrossCursor_16x16.png"),
                    UniqueId = _uniqueIdPrefix + "ColorScaleDeleteMarkerCommand"
                };

            // PropertySymbolCommand binds this command to ColorScaleModel.LowColorSymbol through
            // the UI model creator. It uses SolidColorBrushToSMColorConverter to convert between a
            // brush and an SM color. StartTransaction is set to false here and on the high-color
            // command.
            ColorScaleLowColorCommand = new PropertySymbolCommand(
                ColorScaleModel.LowColorSymbol,
                UIModelPropertySymbolDataModel.GetCreator(),
                SolidColorBrushToSMColorConverter.Instance )
                {
                    LabelTitle = LocalizedStrings.GraphCommands_ColorScaleLowColorCommandName,
                    LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/ColorScaleLowColor_32x32.png"),
                    UniqueId = _uniqueIdPrefix + "ColorScaleLowColorCommand",
                    StartTransaction = false
                };

            // This mirrors the low-color command, with the HighColorSymbol property and its own
            // image and id.
            ColorScaleHighColorCommand = new PropertySymbolCommand(
                ColorScaleModel.HighColorSymbol,
                UIModelPropertySymbolDataModel.GetCreator(),
                SolidColorBrushToSMColorConverter.Instance)
            {
                LabelTitle = LocalizedStrings.GraphCommands_ColorScaleHighColorCommandName,
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/ColorScaleHighColor_32x32.png"),
                UniqueId = _uniqueIdPrefix + "ColorScaleHighColorCommand",
                StartTransaction = false
            };

            // The font size and font family commands use plain selection relay commands with only
            // a UniqueId. The style command below uses the FontStyleCommand type instead.
            ColorScaleFontSizeCommand = new ShellSelectionRelayCommand(
                SetColorScaleFontSize,
                CanSetColorScaleFontSize
                )
            {
                UniqueId = _uniqueIdPrefix + "ColorScaleFontSizeCommand"
            };

            ColorScaleFontFamilyCommand = new ShellSelectionRelayCommand(
                SetColorScaleFontFamily,
                CanSetColorScaleFontFamily
                )
            {
                UniqueId = _uniqueIdPrefix + "ColorScaleFontFamilyCommand"
            };

            // Bold and Italic are combined into a single SMFontStyles flags value with a bitwise
            // OR and passed as the third argument.
            ColorScaleFontStyleCommand = new FontStyleCommand(
                SetColorScaleFontStyle,
                CanSetColorScaleFontStyle,
                SMFontStyles.Bold | SMFontStyles.Italic
                )
            {
                UniqueId = _uniqueIdPrefix + "ColorScaleFontStyleCommand"
            };

            #endregion
            #region Invert Angular Scale Command
            // The angular invert command is separate from InvertScaleCommand, with its own
            // handler, predicate and label.
            InvertPolarAngularScaleCommand = new ShellSelectionRelayCommand(
                    InvertPolarAngularScale,
                    CanInvertPolarAngularScale)
            {
                LabelTitle = LocalizedStrings.GraphCommands_PolarAngularInvertScaleName,
                UniqueId = _uniqueIdPrefix + "InvertPolarAngularScaleCommand",
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/placeholder_32x32.png")
            };
            #endregion

            #region PolarAngularAxisDivisions - This is the root command for the annular axis category gallery.
            // This root command has a null handler and only a small category image. The 4, 8 and
            // 12 division commands below each have their own handler, predicate and large image.
            SetPolarAngularAxisDivisionsCommand = new ShellSelectionRelayCommand(null)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetPolarAngularAxisDivisionsCommandName,
                SmallImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>("Resources/DivisionRadialCategory.png"),
                UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisDivisionsCommand"
            };

            // The labels "4", "8" and "12" are plain literals, not localized strings. Each
            // division count has a dedicated handler rather than one handler taking the count as a
            // parameter.
            SetPolarAngularAxisDivisions4Command = new ShellSelectionRelayCommand(
                    SetPolarAngularAxisDivisions4,
                    CanSetPolarAngularAxisDivisions4)
            {
                LabelTitle = "4",
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/DivisionRadial_1.png"),
                UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisDivisions4Command"
            };

            SetPolarAngularAxisDivisions8Command = new ShellSelectionRelayCommand(
                    SetPolarAngularAxisDivisions8,
                    CanSetPolarAngularAxisDivisions8)
            {
                LabelTitle = "8",
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/DivisionRadial_2.png"),
                UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisDivisions8Command"
            };

            SetPolarAngularAxisDivisions12Command = new ShellSelectionRelayCommand(
                    SetPolarAngularAxisDivisions12,
                    CanSetPolarAngularAxisDivisions12)
            {
                LabelTitle = "12",
                LargeImageSource = ResourceHelpers.LoadBitmapImage<GraphCommands>(@"Resources/DivisionRadial_3.png"),
                UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisDivisions12Command"
            };

            // The degrees and radians commands share ChangeAngularAxisFormat and
            // CanChangeAngularAxisFormat. Which format each applies is fixed by the
            // AngularScaleKind value given to SetParameter.
            SetPolarAngularAxisFormatDegreesCommand = new ShellSelectionRelayCommand(
                    ChangeAngularAxisFormat,
                    CanChangeAngularAxisFormat)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetPolarAngularAxisFormatDegreesCommandName,
                UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisFormatDegreesCommand"
            }.SetParameter(AngularScaleKind.Degrees);

            SetPolarAngularAxisFormatRadiansCommand = new ShellSelectionRelayCommand(
                    ChangeAngularAxisFormat,
                    CanChangeAngularAxisFormat)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetPolarAngularAxisFormatRadiansCommandName,
                UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisFormatRadiansCommand"
            }.SetParameter(AngularScaleKind.Radians);

            // This command takes only a null handler and holds the label and id for the angular
            // format group. The degrees and radians commands above carry the actions.
            SetPolarAngularAxisFormatCommand = new ShellSelectionRelayCommand(null)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetPolarAngularAxisFormatCommandName,
                UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisFormatCommand"
            };
            #endregion

            #region Shadow commands
            // The scale color and minor grid line color commands write "NI.GraphScaleCommands:"
            // literally. That equals the current _uniqueIdPrefix value, but the literal will not
            // follow if the field changes. Weights of 0.9, 0.91 and 0.92 order scale color, major
            // and minor grid color, in that sequence.
            ScaleColorCommand = new PropertySymbolCommand(
                ScaleBaseModel.ScaleColorSymbol,
                UIModelPropertySymbolDataModel.GetCreator(),
                SolidColorBrushToSMColorConverter.Instance)
            {
                LabelTitle = LocalizedStrings.GraphScaleCommands_SetScaleColor,
                UniqueId = "NI.GraphScaleCommands:ScaleColorCommand",
                Weight = 0.9f
            };

            // The minor grid color is a PropertySymbolCommand on
            // AxisModel.MinorGridLinesColorSymbol, while the major grid color below uses a relay
            // command with its own handler and predicate.
            MinorGridLinesColorCommand = new PropertySymbolCommand(
                AxisModel.MinorGridLinesColorSymbol,
                UIModelPropertySymbolDataModel.GetCreator(),
                SolidColorBrushToSMColorConverter.Instance)
            {
                LabelTitle = LocalizedStrings.GraphScaleCommands_MinorGridLinesColor,
                UniqueId = "NI.GraphScaleCommands:MinorGridLinesColor",
                Weight = 0.92f
            };

            // Unlike the minor grid color, this command builds its UniqueId from _uniqueIdPrefix
            // and is a ShellSelectionRelayCommand with SetMajorGridLinesColor and
            // CanSetMajorGridLinesColor.
            MajorGridLinesColorCommand = new ShellSelectionRelayCommand(
                SetMajorGridLinesColor,
                CanSetMajorGridLinesColor)
            {
                LabelTitle = LocalizedStrings.GraphScaleCommands_MajorGridLinesColor,
                UniqueId = _uniqueIdPrefix + "MajorGridLinesColor",
                Weight = 0.91f
            };
            #endregion
        }
	}
}
