using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Commands for configuring graph cursors.
    /// </summary>
    public static class GraphCursorCommands
    {        
        /// <summary>
        /// All command unique ids share this prefix so they can be told apart from other command
        /// groups.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.GraphCursorCommands" + ":";
        
        /// <summary>
        /// Initializes static members of the <see cref="GraphCursorCommands"/> class.
        /// </summary>
        static GraphCursorCommands()
        {
            // ShellCommandInstance wraps the relay command. The axis commands are used as combo
            // boxes and receive their choices dynamically in CanSetAxisForCursor.
            SetYAxisForCursorComboBoxCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(SetYAxisForCursor, CanSetYAxisForCursor)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetYAxisForCursorComboBoxCommandName,
                UniqueId = _uniqueIdPrefix + "SetYAxisForPlotCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/placeholder_32x32.png")
            });

            SetXAxisForCursorComboBoxCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(SetXAxisForCursor, CanSetXAxisForCursor)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetXAxisForCursorComboBoxCommandName,
                UniqueId = _uniqueIdPrefix + "SetXAxisForCursorCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/placeholder_32x32.png")
            });

            SetCursorColorCommand = new ShellSelectionRelayCommand(SetCursorColor, CanSetCursorColor)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetCursorColorCommandName,
                UniqueId = _uniqueIdPrefix + "SetCursorColorCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/placeholder_32x32.png")
            };

            CursorTargetShapeCommandParameter = new ChoiceCommandParameter()
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        value: PointShape.Ellipse,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleEllipse.png"),
                        label: LocalizedStrings.GraphCommands_PointStyleEllipseCommandName),

                    new ChoiceCommandParameterChoice(
                        value: PointShape.Rectangle,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleRectangle.png"),
                        label: LocalizedStrings.GraphCommands_PointStyleRectangleCommandName),

                    new ChoiceCommandParameterChoice(
                        value: PointShape.Diamond,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleDiamond.png"),
                        label: LocalizedStrings.GraphCommands_PointStyleDiamondCommandName),

                    new ChoiceCommandParameterChoice(
                        value: PointShape.Cross,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleCross.png"),
                        label: LocalizedStrings.GraphCommands_PointStyleCrossCommandName),

                    new ChoiceCommandParameterChoice(
                        value: PointShape.Plus,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStylePlus.png"),
                        label: LocalizedStrings.GraphCommands_PointStylePlusCommandName)
                }
            };

            // SetParameter attaches the shape choices, so the command always sees a
            // ChoiceCommandParameter.
            TargetShapeCommand = new ShellSelectionRelayCommand(SetCursorTargetShape, CanSetCursorTargetShape)
            {
                LabelTitle = LocalizedStrings.GraphCommands_CursorTargetShapeCommandName,
                UniqueId = _uniqueIdPrefix + "CursorTargetShapeCommand",
            }.SetParameter(CursorTargetShapeCommandParameter);

            SetCursorFillCommand = new ShellSelectionRelayCommand(SetCursorFill, CanSetCursorFill)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetCursorFillName,
                UniqueId = _uniqueIdPrefix + "SetCursorFillCommand",
                Weight = 0.5,
            };

            DisplayCursorNameCommand = new ShellSelectionRelayCommand(DisplayCursorName, CanDisplayCursorName)
            {
                LabelTitle = LocalizedStrings.GraphCommands_DisplayCursorNameCommandName,
                UniqueId = _uniqueIdPrefix + "DisplayCursorNameCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png"),
                UIType = "checkBox"
            };

            DisplayCursorValueCommand = new ShellSelectionRelayCommand(DisplayCursorValue, CanDisplayCursorValue)
            {
                LabelTitle = LocalizedStrings.GraphCommands_DisplayCursorValueCommandName,
                UniqueId = _uniqueIdPrefix + "DisplayCursorValueCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png"),
                UIType = "checkBox"
            };

            CursorSnapToDataCommand = new ShellSelectionRelayCommand(CursorSnapToData, CanCursorSnapToData)
            {
                LabelTitle = LocalizedStrings.GraphCommands_CursorSnapToDataCommandName,
                UniqueId = _uniqueIdPrefix + "CursorSnapToDataCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png"),
                UIType = "checkBox"
            };

            // This command has no execute action. It exists only so its enabled state can follow
            // the snap-to-watched setting.
            CursorAllowablePlotsCommand = new ShellSelectionRelayCommand(null, CanSetCursorAllowablePlots)
            {
                LabelTitle = LocalizedStrings.GraphCommands_CursorAllowablePlotsCommandName,
                UniqueId = _uniqueIdPrefix + "CursorAllowablePlotsCommand",
            };

            CursorSnapBehaviorChoices = new[]
            {
                    new ChoiceCommandParameterChoice(
                        value: CursorSnapBehaviorSetting.SnapToAnyPlot,
                        imageSource: null,
                        label: LocalizedStrings.GraphCommands_SetSnapToAnyPlotCommandName),
                    new ChoiceCommandParameterChoice(
                        value: CursorSnapBehaviorSetting.FreePosition,
                        imageSource: null,
                        label: LocalizedStrings.GraphCommands_SetFreePositionCommandName),
            };
            // This choice is kept out of the public array because it is added only when all
            // selected cursors can snap to watched plots.
            CursorSnapToWatchedPlots = new ChoiceCommandParameterChoice(
                value: CursorSnapBehaviorSetting.SnapToWatchedPlots,
                imageSource: null,
                label: LocalizedStrings.GraphCommands_SetSnapToWatchedPlotsCommandName);
            CursorSnapBehaviorCommand = new ShellSelectionRelayCommand(SetCursorSnapBehavior, CanSetCursorSnapBehavior)
            {
                LabelTitle = LocalizedStrings.GraphCommands_CursorSnapBehaviorCommandName,
                UniqueId = _uniqueIdPrefix + "CursorSnapBehaviorCommand",
            };

            CursorCrosshairLengthsCommandParameter = new ChoiceCommandParameter()
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.None,
                        imageSource: null,
                        label: LocalizedStrings.GraphCommands_SetNoCrosshairsCommandName),
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.All,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/AllCrosshairs_16x16.png"),
                        label: LocalizedStrings.GraphCommands_SetAllCrosshairsCommandName),
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.Vertical,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/VerticalCrosshair_16x16.png"),
                        label: LocalizedStrings.GraphCommands_SetOnlyVerticalCrosshairCommandName),
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.Horizontal,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/HorizontalCrosshair_16x16.png"),
                        label: LocalizedStrings.GraphCommands_SetOnlyHorizontalCrosshairCommandName)
                }
            };

            // These are the same flag values as the cartesian set, with different images and
            // labels. Vertical is shown as the angle crosshair and Horizontal as the radius
            // crosshair.
            CursorPolarCrosshairLengthsCommandParameter = new ChoiceCommandParameter()
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.None,
                        imageSource: null,
                        label: LocalizedStrings.GraphCommands_SetNoCrosshairsCommandName),
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.All,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/PolarCursorAllCrosshairs_16x16.png"),
                        label: LocalizedStrings.GraphCommands_SetAllCrosshairsCommandName),
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.Vertical,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/PolarCursorAngleCrosshair_16x16.png"),
                        label: LocalizedStrings.GraphCommands_SetOnlyAngleCrosshairCommandName),
                    new ChoiceCommandParameterChoice(
                        value: CrosshairSettings.Horizontal,
                        imageSource: ResourceHelpers.LoadBitmapImage(typeof(GraphCommands),"Resources/PolarCursorRadiusCrosshair_16x16.png"),
                        label: LocalizedStrings.GraphCommands_SetOnlyRadiusCrosshairCommandName)
                }
            };

            CursorCrosshairStyleCommand = new ShellSelectionRelayCommand(SetCrosshairLengths, CanSetCrosshairLengths)
            {
                LabelTitle = LocalizedStrings.GraphCommands_CrosshairStyleCommandName,
                UniqueId = _uniqueIdPrefix + "CrosshairStyleCommand",
            };
        }

        /// <summary>
        /// Gets the cartesian scale being used for given cursor model.
        /// </summary>
        /// <param name="model">The cursor model.</param>
        /// <param name="orientation">The orientation of cartesian scale.</param>
        /// <returns>returns cartesian axis being used.</returns>
        private static CartesianAxisModel GetCursorScale(CursorModel model, SMOrientation orientation)
        {
            // Precondition: the cursor's owner must be a CartesianGraphModel. Callers reach this
            // only after CanSetAxisForCursor has confirmed a cartesian owner.
            var graphModel = (CartesianGraphModel)model.Owner;
            var customScale = orientation == SMOrientation.Vertical
                ? model.VerticalScale
                : model.HorizontalScale;
            // A null custom scale means the cursor uses the graph's default axis for that
            // orientation.
            if (customScale == null)
            {
                bool IsCorrectOrientation (CartesianAxisModel a) => a.Orientation == orientation;
                // The default is the first axis of the matching orientation. The result is null if
                // the graph has no such axis.
                return graphModel.Axes.FirstOrDefault(IsCorrectOrientation);
            }
            else
            {
                return customScale;
            }
        }

        /// <summary>
        /// Checks if axis can be set for selected cursors.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursors.</param>
        /// <param name="orientation">The orientation.</param>
        private static bool CanSetAxisForCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection, SMOrientation orientation)
        {
            var selectedCursor = GetSelectedCursor(selection);
            // The axis commands only apply to cartesian graphs. For any other owner the command is
            // disabled before the parameter is touched.
            var cartesianGraphModel = selectedCursor.Owner as CartesianGraphModel;
            if (cartesianGraphModel == null)
            {
                return false;
            }
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            var firstGraphOwner = (GraphBaseModel)cursorModels.First().Owner;
            // True only when every selected cursor sits on the same graph as the first one and
            // none of them snaps to data. Snapping cursors follow plot data, so the axis combo box
            // is offered only for free-positioned cursors on a single graph.
            var anyFreePositionCursors = cursorModels.All(cM => cM.Owner == firstGraphOwner && !cM.SnapToData);
            if (anyFreePositionCursors)
            {
                CartesianAxisModel FirstAxisSetting() => GetCursorScale(selectedCursor, orientation);
                // Shows the shared effective axis only when every cursor resolves to the same one.
                // A null Chosen makes the combo box show a mixed selection.
                var isAlreadyAssigned = cursorModels.All(cM => GetCursorScale(cM, orientation) == FirstAxisSetting());
                ((ChoiceCommandParameter)parameter).Chosen = isAlreadyAssigned ? FirstAxisSetting() : null;

                // The choices are every axis of the requested orientation on the graph. A set is
                // used so the comparison below ignores order.
                var existingAxes = new HashSet<CartesianAxisModel>(
                    cartesianGraphModel.Axes.Where(a => a.Orientation == orientation));
                // When the axis set is unchanged, Choices is left alone. Reassigning it would
                // rebuild the combo box on every query.
                if (((ChoiceCommandParameter)parameter).Choices != null &&
                    existingAxes.SetEquals(((ChoiceCommandParameter)parameter).Choices.Select(c => c.Value).OfType<CartesianAxisModel>()))
                {
                    // There is a performance issue with the control when we're setting the same items.
                    // The callee tests against the current choices so that we can exit eariler and not
                    // trigger a whole slew of unnecessary layout code.
                    return anyFreePositionCursors;
                }

                ((ChoiceCommandParameter)parameter).Choices = existingAxes
                    .Select(a => new ChoiceCommandParameterChoice(a, null, a.Label));
            }
            else
            {
                ((ChoiceCommandParameter)parameter).Chosen = null;
            }
            return anyFreePositionCursors;
        }

        /// <summary>
        /// Sets the axis for cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursors.</param>
        /// <param name="orientation">The orientation.</param>
        private static void SetAxisForCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection, SMOrientation orientation)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();

            // All selected cursors change inside one transaction, so a single undo reverts the
            // whole selection.
            cursorModels.TransactOnElements("Set Cursor Axis", cursorModel =>
            {
                if (orientation == SMOrientation.Vertical)
                {
                    cursorModel.VerticalScale =
                        (CartesianAxisModel)((ChoiceCommandParameter)parameter).Chosen;
                    // After the vertical scale is set, the horizontal scale is written as its
                    // effective value. This keeps both scales explicit, so a cursor that was on
                    // the default axis stays on the same axis as before.
                    cursorModel.HorizontalScale = GetCursorScale(cursorModel, SMOrientation.Horizontal);
                }
                else
                {
                    cursorModel.HorizontalScale =
                        (CartesianAxisModel)((ChoiceCommandParameter)parameter).Chosen;
                    // This mirrors the vertical branch: the vertical scale is pinned to its
                    // effective value so only the chosen orientation changes.
                    cursorModel.VerticalScale = GetCursorScale(cursorModel, SMOrientation.Vertical);
                }
            });
        }

        /// <summary>
        /// Determines whether this instance can set Y Axis for cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected plot.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static bool CanSetYAxisForCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            CanSetAxisForCursor(parameter, selection, SMOrientation.Vertical);

        /// <summary>
        /// Sets the Y axis for cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected plot.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void SetYAxisForCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            SetAxisForCursor(parameter, selection, SMOrientation.Vertical);

        /// <summary>
        /// Determines whether this instance can set X Axis for cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected plot.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static bool CanSetXAxisForCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            CanSetAxisForCursor(parameter, selection, SMOrientation.Horizontal);

        /// <summary>
        /// Sets the X axis for cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected plot.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void SetXAxisForCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            SetAxisForCursor(parameter, selection, SMOrientation.Horizontal);

        /// <summary>
        /// Determines whether this instance can choose a color for the cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>Whether the color dialog should appear enabled.</returns>
        private static bool CanSetCursorColor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModel = GetSelectedCursor(selection);
            ((ColorCommandParameter)parameter).Value = (SMSolidColorBrush)cursorModel.CrosshairColor;
            return true;
        }

        /// <summary>
        /// Sets the color of the cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void SetCursorColor(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The colour comes from the first SMBrush that the parameter's query service supplies.
            var color = ((IQueryService)parameter).QueryService<SMBrush>().First().AsBrush;
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            cursorModels.TransactOnElements("Set cursor color", cursorModel =>
            {
                // The crosshair colour always follows the chosen colour.
                cursorModel.CrosshairColor = (SMSolidColorBrush)SMBrush.FromBrush(color);
                // The target colour follows only for filled cursors. An unfilled cursor keeps its
                // transparent target, so the fill state and target colour stay consistent.
                if (cursorModel.Fill)
                {
                    cursorModel.TargetColor = (SMSolidColorBrush)SMBrush.FromBrush(color);
                }
            });
        }

        /// <summary>
        /// Gets the selected cursor.
        /// </summary>
        /// <param name="selection">The selection.</param>
        private static CursorModel GetSelectedCursor(IEnumerable<IViewModel> selection)
        {
            // When a graph is selected, the graph's own selected cursor is the one whose state
            // fills the check boxes and colour. Otherwise the first selected cursor view model is
            // used.
            var graphVM = selection.OfType<GraphBaseViewModel>().FirstOrDefault();
            if (graphVM != null)
            {
                var graphModel = (ICursorGraphModel)graphVM.Model;
                return graphModel.SelectedCursor;
            }

            var cursorVM = selection.OfType<CursorViewModel>().FirstOrDefault();
            // The result is null if the selection contains neither a graph nor a cursor.
            return cursorVM?.Model as CursorModel;
        }

        /// <summary>
        /// Determines whether this instance can set target shape for the cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>
        /// Whether the target shape should appear enabled.
        /// </returns>
        private static bool CanSetCursorTargetShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            // The initial target shape comes from the first selected cursor.
            var firstTargetShape = cursorModels.First().TargetShape;
            ((IChoiceCommandParameter)parameter).Chosen = cursorModels.All(cursorModel => cursorModel.TargetShape == firstTargetShape)
                    ? firstTargetShape
                    : null;

            return true;
        }

        /// <summary>
        /// Sets the selected cursor target shape.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void SetCursorTargetShape(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Chosen must be a PointShape taken from CursorTargetShapeCommandParameter.
            var targetShape = (PointShape)((ChoiceCommandParameter)parameter).Chosen;
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            cursorModels.TransactOnElements("Set Cursor TargetShape", cursorModel =>
            {
                cursorModel.TargetShape = targetShape;
            });
        }

        /// <summary>
        /// Determines whether this instance can toggle the selected cursor fill.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static bool CanSetCursorFill(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModel = GetSelectedCursor(selection);
            ((CheckableCommandParameter)parameter).Value = cursorModel.Fill;
            return true;
        }

        /// <summary>
        /// Toggles the fill of the selected cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void SetCursorFill(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            cursorModels.TransactOnElements("Set cursor fill", cursorModel =>
            {
                // Every selected cursor receives the same checkbox value, so a mixed selection
                // becomes uniform.
                cursorModel.Fill = (bool)((CheckableCommandParameter)parameter).Value;
                // Fill and TargetColor change together. Filled means the target copies the
                // crosshair colour; unfilled means the target is transparent. SetCursorColor
                // relies on this pairing.
                cursorModel.TargetColor = cursorModel.Fill
                    ? cursorModel.CrosshairColor
                    : new SMSolidColorBrush(SMColors.Transparent);
            });
        }

        /// <summary>
        /// Determines whether this instance can toggle the display of the cursor name.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>true</returns>
        private static bool CanDisplayCursorName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModel = GetSelectedCursor(selection);
            ((ICheckableCommandParameter)parameter).IsChecked = cursorModel.LabelVisibility == SMVisibility.Visible;
            return true;
        }

        /// <summary>
        /// Toggles the name of the cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void DisplayCursorName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            cursorModels.TransactOnElements("modify cursor display name", cursorModel =>
            {
                // Each cursor is toggled on its own state rather than set to one value. In a mixed
                // selection, visible names become hidden and hidden names become visible.
                cursorModel.LabelVisibility = cursorModel.LabelVisibility == SMVisibility.Visible
                                            ? SMVisibility.Hidden
                                            : SMVisibility.Visible;
            });
        }

        /// <summary>
        /// Determines whether this instance can toggle the selected cursor value display.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>true</returns>
        private static bool CanDisplayCursorValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModel = GetSelectedCursor(selection);
            ((ICheckableCommandParameter)parameter).IsChecked = cursorModel.ValueVisibility == SMVisibility.Visible;
            return true;
        }

        /// <summary>
        /// Toggles the value display of the cursor.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void DisplayCursorValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            cursorModels.TransactOnElements("modify cursor display value", cursorModel =>
            {
                // This toggles each cursor individually, the same way as the name display above.
                cursorModel.ValueVisibility = cursorModel.ValueVisibility == SMVisibility.Visible
                                            ? SMVisibility.Hidden
                                            : SMVisibility.Visible;
            });
        }

        /// <summary>
        /// Determines whether this instance can toggle the the cursor snap to data.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static bool CanCursorSnapToData(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModel = GetSelectedCursor(selection);
            ((ICheckableCommandParameter)parameter).IsChecked = cursorModel.SnapToData;
            return true;
        }

        /// <summary>
        /// Toggles the cursor snap to data.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void CursorSnapToData(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            cursorModels.TransactOnElements("modify cursor snap to data", cursorModel =>
            {
                // This also flips each cursor's own state. A mixed selection therefore stays
                // mixed, with every state inverted.
                cursorModel.SnapToData = !cursorModel.SnapToData;
            });
        }

        /// <summary>
        /// Determines whether this instance can set the allowable plots for selected cursors.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static bool CanSetCursorAllowablePlots(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The command is enabled only when the selection reports snapping restricted to
            // watched plots. Comparing with true treats an absent or mixed result as false.
            var snapOnlyToWatched = selection.GetSelectedValue<CursorModel, bool>(m =>  m.SnapToData && m.SnapToWatchedPlotsOnly);
            return snapOnlyToWatched == true;
        }

        /// <summary>
        /// Determines whether this instance can set the cursor snap behavior.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static bool CanSetCursorSnapBehavior(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            var snapEnabled = selection.GetSelectedValue<CursorModel, bool>(m => m.SnapToData) == true;
            var snapOnlyToWatched = selection.GetSelectedValue<CursorModel, bool>(m => m.SnapToWatchedPlotsOnly) == true;
            // A copy is taken so that appending the watched-plots option never alters the shared
            // public array.
            List<ChoiceCommandParameterChoice> snapBehaviorChoices = new List<ChoiceCommandParameterChoice>(CursorSnapBehaviorChoices);

            var cursorCommandParameter = (ChoiceCommandParameter)parameter;
            var currChoices = cursorCommandParameter.Choices;
            // The watched-plots option is offered only when every selected cursor supports it.
            if (cursorModels.All(m => m.CanSnapToWatchedPlots))
            {
                snapBehaviorChoices.Add(CursorSnapToWatchedPlots);
            }
            // Only assign the choices once so we do not trigger changed notifications every time the menu is opened.
            // Assigning the same choices causes the combobox editors to recreate themselves and that in turn
            // makes the controls act weird.
            if (currChoices == null || !currChoices.SequenceEqual(snapBehaviorChoices))
            {
                cursorCommandParameter.Choices = snapBehaviorChoices;
            }
            // A behaviour is shown only when all cursors agree on both flags. Otherwise Chosen is
            // null.
            if (cursorModels.All(cM => cM.SnapToData == snapEnabled && cM.SnapToWatchedPlotsOnly == snapOnlyToWatched))
            {
                CursorSnapBehaviorSetting snapBehavior;
                // When snapping is off, the cursor is free-positioned regardless of the
                // watched-only flag.
                if (!snapEnabled)
                {
                    snapBehavior = CursorSnapBehaviorSetting.FreePosition;
                }
                else
                {
                    snapBehavior = snapOnlyToWatched
                        ? CursorSnapBehaviorSetting.SnapToWatchedPlots
                        : CursorSnapBehaviorSetting.SnapToAnyPlot;
                }
                cursorCommandParameter.Chosen = snapBehavior;
            }
            else
            {
                cursorCommandParameter.Chosen = null;
            }
            // The choices and the current value are refreshed first, but the command is disabled
            // if any cursor belongs to a digital graph.
            return cursorModels.All(cM =>!(cM.Owner is DigitalGraphModel));
        }

        /// <summary>
        /// Sets the selected cursor snap behavior.
        /// </summary>
        /// <param name="parameter">The parameter of the command.</param>
        /// <param name="selection">The selected cursor.</param>
        /// <param name="host">The host for design environment.</param>
        /// <param name="site">The document edit site.</param>
        private static void SetCursorSnapBehavior(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Chosen must hold a CursorSnapBehaviorSetting here. The unboxing cast fails on null.
            var snapBehavior = (CursorSnapBehaviorSetting)((ChoiceCommandParameter)parameter).Chosen;
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            cursorModels.TransactOnElements("Set cursor snap behavior", cursorModel =>
            {
                // Each case sets both flags, so no stale watched-only flag survives. For example,
                // choosing FreePosition clears SnapToWatchedPlotsOnly as well as SnapToData.
                switch (snapBehavior)
                {
                    case CursorSnapBehaviorSetting.SnapToWatchedPlots:
                        cursorModel.SnapToWatchedPlotsOnly = true;
                        cursorModel.SnapToData = true;
                        break;
                    case CursorSnapBehaviorSetting.SnapToAnyPlot:
                        cursorModel.SnapToWatchedPlotsOnly = false;
                        cursorModel.SnapToData = true;
                        break;
                    case CursorSnapBehaviorSetting.FreePosition:
                        cursorModel.SnapToWatchedPlotsOnly = false;
                        cursorModel.SnapToData = false;
                        break;
                    // An unrecognised value leaves the cursor unchanged.
                    default:
                        break;
                }
            });
        }
        
        /// <summary>
        /// These are flags. All is the union of Vertical and Horizontal, so HasFlag can test each
        /// crosshair separately.
        /// </summary>
        [Flags]
        private enum CrosshairSettings
        {
            None = 0,
            Vertical = 1,
            Horizontal = 2,
            All = Vertical | Horizontal
        }

        /// <summary>
        /// Any positive length counts as a shown crosshair, and zero or less counts as hidden. For
        /// example, (Infinity, 0) gives Horizontal, and (5, 5) gives All.
        /// </summary>
        private static CrosshairSettings CrosshairLengthsToCrosshairSettings(double horizontalLength, double verticalLength)
        {
            if (horizontalLength > 0 && verticalLength > 0)
            {
                return CrosshairSettings.All;
            }
            else
            {
                if (horizontalLength > 0)
                {
                    return CrosshairSettings.Horizontal;

                }
                else
                {
                    if (verticalLength > 0)
                    {
                        return CrosshairSettings.Vertical;
                    }
                    else
                    {
                        return CrosshairSettings.None;
                    }
                }
            }
        }

        private static bool CanSetCrosshairLengths(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            var cursorCommandParameter = (ChoiceCommandParameter)parameter;

            // Cursors with two or more allowable plots disable the command. The value is fixed to
            // Vertical so the disabled box still shows something.
            if (cursorModels.Any(m => m.AllowablePlots.Count >= 2)) // disable for multiplot
            {
                cursorCommandParameter.Chosen = CrosshairSettings.Vertical;
                return false;
            }
            
            // This shows the crosshair style shared by the selection, derived from each cursor's
            // two lengths.
            cursorCommandParameter.Chosen = cursorModels.GetSelectedValue<CursorModel, CrosshairSettings>(null, m => CrosshairLengthsToCrosshairSettings(m.HorizontalCrosshairLength, m.VerticalCrosshairLength));
            
            return true;
        }
        
        private static void SetCrosshairLengths(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Chosen must be a CrosshairSettings value. A null value fails the unboxing cast.
            var crosshairSettings = (CrosshairSettings)((ChoiceCommandParameter)parameter).Chosen;
            // A shown crosshair gets infinite length and a hidden one gets zero. Reading these
            // values back through CrosshairLengthsToCrosshairSettings gives the same setting: All
            // becomes (Infinity, Infinity), which maps back to All.
            var horizontalLength = crosshairSettings.HasFlag(CrosshairSettings.Horizontal)
                ? Double.PositiveInfinity : 0.0;
            var verticalLength = crosshairSettings.HasFlag(CrosshairSettings.Vertical)
                ? Double.PositiveInfinity : 0.0;
            
            var cursorModels = selection.GetSelectedModels<CursorModel>();
            // The two lengths are computed once and written to every cursor in a single
            // transaction.
            cursorModels.TransactOnElements("Set cursor crosshair lengths", cursorModel =>
            {
                cursorModel.HorizontalCrosshairLength = horizontalLength;
                cursorModel.VerticalCrosshairLength = verticalLength;
            });
        }

        /// <summary>
        /// Command to set the Y Axis for the selected cursor.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx SetYAxisForCursorComboBoxCommand;
        
        /// <summary>
        /// Command to set the X Axis for the selected cursor.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx SetXAxisForCursorComboBoxCommand;
        
        /// <summary>
        /// Command to set the cursor color.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx SetCursorColorCommand;
        
        /// <summary>
        /// Command parameter to set the cursor target shape.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandParameter CursorTargetShapeCommandParameter;
        
        /// <summary>
        /// Command to set the cursor target shape.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx TargetShapeCommand;
        
        /// <summary>
        /// Command to toggle cursor fill.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx SetCursorFillCommand;
        
        /// <summary>
        /// Command to toggle cursor name visibility.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx DisplayCursorNameCommand;
        
        /// <summary>
        /// Command to toggle cursor value visibility.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx DisplayCursorValueCommand;
        
        /// <summary>
        /// Command to toggle cursor snap to data.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx CursorSnapToDataCommand;
        
        /// <summary>
        /// Command to toggle the cursor allowable plots.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx CursorAllowablePlotsCommand;
        
        /// <summary>
        /// Command parameter for CursorSnapBehaviorCommand.
        /// Available cursor snap behavior settings.
        /// </summary>
        public static readonly NationalInstruments.Core.ChoiceCommandParameterChoice[] CursorSnapBehaviorChoices;
        
        /// <summary>
        /// This field is private because it is appended to the public choices only under a
        /// condition. Callers see only the two unconditional choices.
        /// </summary>
        private static readonly NationalInstruments.Core.ChoiceCommandParameterChoice CursorSnapToWatchedPlots;
        
        /// <summary>
        /// Command to set the cursor snap behavior.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx CursorSnapBehaviorCommand;
        
        /// <summary>
        /// Command parameter to set the crosshair lengths on a cursor.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandParameter CursorCrosshairLengthsCommandParameter;
        
        /// <summary>
        /// Command parameter to set the polar crosshair lengths on a cursor.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandParameter CursorPolarCrosshairLengthsCommandParameter;
        
        /// <summary>
        /// Command to set the crosshair lengths on a cursor.
        /// </summary>
        public static readonly NationalInstruments.Core.ICommandEx CursorCrosshairStyleCommand;
        
    }
}
