/*
 * Defines the designer's command objects for graph plots: visibility, render style, fill baseline,
 * color, line thickness and style, point shape, axis assignment, and digital-plot display mode,
 * transition location and radix. Most commands pair a query handler, which inspects the selection
 * and writes the current state into the command parameter (Chosen, IsChecked or Value), with an
 * execute handler that reads that parameter back and changes the selected models inside a named
 * transaction. The render-style helpers keep a renderer's four brushes (line stroke, point fill,
 * bar fill, area fill) consistent by setting one or two and clearing the rest. The query handlers
 * then infer the current style from which of those brushes are non-null. Plots without their own
 * renderer fall back to the graph's renderer list, indexed by the plot's position modulo the
 * list's length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Container for graph-specific commands
    /// </summary>
    public static class GraphPlotCommands
    {
        /// <summary>
        /// Prepended to every command's UniqueId below, so all ids from this class share one
        /// namespace-like prefix.
        /// </summary>
        static readonly string _uniqueIdPrefix = "NI.GraphPlotCommands:";

        /// <summary>
        /// Toggles plot visibility
        /// </summary>
        public static readonly ICommandEx SetPlotVisibilityCommand = new ShellSelectionRelayCommand(SetPlotVisibility, CanSetPlotVisibility)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetPlotVisibilityCommandName,
            UniqueId = _uniqueIdPrefix + "SetPlotVisibilityCommand",
            Weight = .5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(Design.GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(Design.GraphCommands), "Resources/placeholder_32x32.png"),
            UIType = "checkBox"
        };

        /// <summary>
        /// Sets Cartesian plot style
        /// </summary>
        public static readonly ICommandEx CartesianPlotStyleCommand = new GalleryCommand(CanSetPlotStyle, SetPlotStyle,
            new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(1, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineStyle.png"), LocalizedStrings.GraphCommands_LinePlotStyleCommandName),
                new ChoiceCommandParameterChoice(2, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/PointStyle.png"), LocalizedStrings.GraphCommands_PointPlotStyleCommandName),
                new ChoiceCommandParameterChoice(3,  ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineAndPointStyle.png"), LocalizedStrings.GraphCommands_LineAndPointPlotStyleCommandName),
                new ChoiceCommandParameterChoice(4, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/BarStyle.png"), LocalizedStrings.GraphCommands_BarPlotStyleCommandName),
                new ChoiceCommandParameterChoice(5, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/FillToZeroStyle.png"), LocalizedStrings.GraphCommands_AreaPlotStyleCommandName)
            })
        {
            // The integer choice values are the codes SetPlotStyle switches on: 1 line, 2 point, 3
            // line and point, 4 bar, 5 area. CanSetPlotStyle maps the selected renderer's brushes
            // back to these same codes, so both sides must change together.
            LabelTitle = LocalizedStrings.GraphCommands_PlotStyleCommandName,
            UniqueId = _uniqueIdPrefix + "CartesianPlotStyleCommand",
        };

        /// <summary>
        /// Sets Polar plot style
        /// </summary>
        public static readonly ICommandEx PolarPlotStyleCommand = new GalleryCommand(CanSetPlotStyle, SetPlotStyle,
            new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(1, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineStyle.png"), LocalizedStrings.GraphCommands_LinePlotStyleCommandName),
                new ChoiceCommandParameterChoice(2, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/PointStyle.png"), LocalizedStrings.GraphCommands_PointPlotStyleCommandName),
                new ChoiceCommandParameterChoice(3,  ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineAndPointStyle.png"), LocalizedStrings.GraphCommands_LineAndPointPlotStyleCommandName),
                new ChoiceCommandParameterChoice(5, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/FillToZeroStyle.png"), LocalizedStrings.GraphCommands_AreaPlotStyleCommandName)
            })
        {
            // The polar gallery omits code 4, so bar style is not offered here. The remaining
            // codes keep their Cartesian meaning because both galleries share CanSetPlotStyle and
            // SetPlotStyle.
            LabelTitle = LocalizedStrings.GraphCommands_PlotStyleCommandName,
            UniqueId = _uniqueIdPrefix + "PolarPlotStyleCommand",
        };

        /// <summary>
        /// Unlike the gallery codes above, these choice values are Renderers flags, which
        /// SetDefaultPlotStyle and SetNegativeInfinityPlotStyle cast Chosen straight back to. This
        /// field must stay above the two galleries that use it: static field initializers run in
        /// textual order, and from a later position it would still be null when those commands are
        /// built.
        /// </summary>
        static readonly ChoiceCommandParameterChoice[] CartesianPlotStyles =
        {
            new ChoiceCommandParameterChoice(Renderers.Line, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineStyle.png"), LocalizedStrings.GraphCommands_LinePlotStyleCommandName),
            new ChoiceCommandParameterChoice(Renderers.Point, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/PointStyle.png"), LocalizedStrings.GraphCommands_PointPlotStyleCommandName),
            new ChoiceCommandParameterChoice(Renderers.Point | Renderers.Line,  ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineAndPointStyle.png"), LocalizedStrings.GraphCommands_LineAndPointPlotStyleCommandName),
            new ChoiceCommandParameterChoice(Renderers.Bar, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/BarStyle.png"), LocalizedStrings.GraphCommands_BarPlotStyleCommandName),
            new ChoiceCommandParameterChoice(Renderers.Area, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/FillToZeroStyle.png"), LocalizedStrings.GraphCommands_AreaPlotStyleCommandName)
        };

        /// <summary>
        /// Sets plot style in the Default Values of XY and Polar Graph nodes. 
        /// If CanExecute is true and some of graphs have no plots/renderers set, the node 
        /// will add a default plot/renderer when the execute handler is called.
        /// </summary>

        public static readonly ICommandEx	 DefaultCartesianPlotStyleCommand = new GalleryCommand(
            CanSetDefaultPlotStyle, 
            SetDefaultPlotStyle,
            CartesianPlotStyles)
        {
            LabelTitle = LocalizedStrings.GraphCommands_PlotStyleCommandName,
            UniqueId = _uniqueIdPrefix + "CartesianPlotStyleCommand",
        };

        /// <summary>
        /// Sets plot style in Polar Graph. 
        /// If CanExecute is true and some of graphs have no plots/renderers set, the node 
        /// will add a default plot/renderer when the execute handler is called.
        /// </summary>
        public static readonly ICommandEx DefaultPolarPlotStyleCommand = new GalleryCommand(
            CanSetDefaultPlotStyle, 
            SetDefaultPlotStyle,
            new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(Renderers.Line, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineStyle.png"), LocalizedStrings.GraphCommands_LinePlotStyleCommandName),
                new ChoiceCommandParameterChoice(Renderers.Point, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/PointStyle.png"), LocalizedStrings.GraphCommands_PointPlotStyleCommandName),
                new ChoiceCommandParameterChoice(Renderers.Point | Renderers.Line,  ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/LineAndPointStyle.png"), LocalizedStrings.GraphCommands_LineAndPointPlotStyleCommandName),
                new ChoiceCommandParameterChoice(Renderers.Area, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/FillToZeroStyle.png"), LocalizedStrings.GraphCommands_AreaPlotStyleCommandName)
            })
        {
            // Uses the same Renderers flag values as CartesianPlotStyles, minus Bar, and shares
            // CanSetDefaultPlotStyle and SetDefaultPlotStyle with the Cartesian default gallery.
            LabelTitle = LocalizedStrings.GraphCommands_PlotStyleCommandName,
            UniqueId = _uniqueIdPrefix + "PolarPlotStyleCommand",
        };

        /// <summary>
        /// Sets plot style in XY Graph to baseline negative infinity. 
        /// If CanExecute is true and some of graphs have no plots/renderers set, the node 
        /// will add a default plot/renderer when the execute handler is called.
        /// </summary>
        public static readonly ICommandEx NegativeInfinityPlotStyleCommand = new GalleryCommand(
            CanSetDefaultPlotStyle, 
            SetNegativeInfinityPlotStyle,
            CartesianPlotStyles)
        {
            LabelTitle = LocalizedStrings.GraphCommands_PlotStyleCommandName,
            UniqueId = _uniqueIdPrefix + "NegativeInfinityPlotStyleCommand",
        };

        /// <summary>
        /// Choice values for the fill-style combo box. GetPlotFillBaseline and GetFillBaseline
        /// convert between these and the FillBaseline values stored on renderers.
        /// </summary>
        private enum PlotFillBaseline
        {
            /// <summary>
            /// Shown when a plot has neither area nor bar fill. GetFillBaseline turns it into null,
            /// which makes SetPlotFillStyle clear both fills and give the plot a line stroke
            /// instead.
            /// </summary>
            None,
            /// <summary>
            /// The other three members map one-to-one onto FillBaseline.Zero, PositiveInfinity and
            /// NegativeInfinity.
            /// </summary>
            Zero,
            PositiveInfinity,
            NegativeInfinity
        }

        /// <summary>
        /// Plot fill style command parameter
        /// </summary>
        public static readonly ICommandParameter PlotFillStyleCommandParameter = new ChoiceCommandParameter
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(PlotFillBaseline.None,             null,   LocalizedStrings.GraphCommands_SetPlotFillStyleNoneCommandName),
                new ChoiceCommandParameterChoice(PlotFillBaseline.Zero,             null,   LocalizedStrings.GraphCommands_SetPlotFillStyleZeroCommandName),
                new ChoiceCommandParameterChoice(PlotFillBaseline.PositiveInfinity, null,   LocalizedStrings.GraphCommands_SetPlotFillStylePositiveInfinityCommandName),
                new ChoiceCommandParameterChoice(PlotFillBaseline.NegativeInfinity, null,   LocalizedStrings.GraphCommands_SetPlotFillStyleNegativeInfinityCommandName)
            }
        };

        /// <summary>
        /// Sets plot fill style
        /// </summary>
        public static readonly ICommandEx SetPlotFillStyleCommand = new ShellSelectionRelayCommand(SetPlotFillStyle, CanSetPlotFillStyle)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetPlotFillStyleCommandName,
            UniqueId = _uniqueIdPrefix + "SetPolarAngularAxisFormatCommand"
        }.SetParameter(PlotFillStyleCommandParameter);

        /// <summary>
        /// Sets plot color for simple color fill
        /// </summary>
        public static readonly ICommandEx SetPlotColorCommand = new ShellSelectionRelayCommand(SetPlotColor, CanSetPlotColor)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetPlotColorCommandName,
            UniqueId = _uniqueIdPrefix + "SetPlotColorCommand",
            Weight = .5
        };

        /// <summary>
        /// Each choice uses the localized label as both its value and its text. Chosen is therefore
        /// a display string: SetLineThickness parses it back to a number after removing the unit
        /// text, and CanSetLineThickness finds the current preset by formatting the thickness with
        /// the same localized format.
        /// </summary>
        private static readonly IEnumerable<ChoiceCommandParameterChoice> _defaultPlotThicknessChoices = new ChoiceCommandParameterChoice[]
        {
            new ChoiceCommandParameterChoice(LocalizedStrings.GraphCommands_StrokeThickness1Pixel, 
                ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness1Pixel.png"),
                LocalizedStrings.GraphCommands_StrokeThickness1Pixel),
            new ChoiceCommandParameterChoice(LocalizedStrings.GraphCommands_StrokeThickness2Pixels,
                ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness2Pixels.png"),
                LocalizedStrings.GraphCommands_StrokeThickness2Pixels),
            new ChoiceCommandParameterChoice(LocalizedStrings.GraphCommands_StrokeThickness3Pixels,
                ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness3Pixels.png"),
                LocalizedStrings.GraphCommands_StrokeThickness3Pixels),
            new ChoiceCommandParameterChoice(LocalizedStrings.GraphCommands_StrokeThickness4Pixels,
                ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness4Pixels.png"),
                LocalizedStrings.GraphCommands_StrokeThickness4Pixels),
            new ChoiceCommandParameterChoice(LocalizedStrings.GraphCommands_StrokeThickness5Pixels,
                ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeThickness5Pixels.png"),
                LocalizedStrings.GraphCommands_StrokeThickness5Pixels)
        };

        /// <summary>
        /// The preset list with one extra entry in front whose value is null. CanSetLineThickness
        /// switches to this list when the current thickness matches no preset, and tells which list
        /// is active by testing whether the first choice's value is null. Concat is lazy, so each
        /// enumeration walks the preset list again.
        /// </summary>
        private static readonly IEnumerable<ChoiceCommandParameterChoice> _plotThicknessChoicesWithCustomItem =
            new[] { new ChoiceCommandParameterChoice(null, PlatformImage.NullImage, LocalizedStrings.GraphCommands_StrokeThicknessCustom), }
            .Concat(_defaultPlotThicknessChoices);

        /// <summary>
        /// Plot thickness command parameter
        /// </summary>
        public static readonly ICommandParameter PlotThicknessCommandParameter = new ChoiceCommandParameter
        {
            Choices = _defaultPlotThicknessChoices,
        };

        /// <summary>
        /// Sets line thickness for plot
        /// </summary>
        public static readonly ICommandEx LineThicknessCommand = new ShellSelectionRelayCommand(SetLineThickness, CanSetLineThickness)
        {
            UniqueId = _uniqueIdPrefix + "LineThicknessCommand",
        }.SetParameter(PlotThicknessCommandParameter);

        /// <summary>
        /// Gets plot line style parameter
        /// </summary>
        public static readonly ICommandParameter LineStyleCommandParameter = new ChoiceCommandParameter
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(LineStyle.Solid, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeStyleSolid.png"), string.Empty),
                new ChoiceCommandParameterChoice(LineStyle.Dot, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeStyleDot.png"), string.Empty),
                new ChoiceCommandParameterChoice(LineStyle.DashDot, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeStyleDashDot.png"), string.Empty),
                new ChoiceCommandParameterChoice(LineStyle.MediumDash, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeStyleMediumDash.png"), string.Empty),
                new ChoiceCommandParameterChoice(LineStyle.LargeDash, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/ShapeStrokeStyleLargeDash.png"), string.Empty),
            },
        };

        /// <summary>
        /// Sets line style for plot
        /// </summary>
        public static readonly ICommandEx LineStyleCommand = new ShellSelectionRelayCommand(SetLineStyle, CanSetLineStyle)
        {
            LabelTitle = LocalizedStrings.GraphCommands_LineStyleCommandName,
            UniqueId = _uniqueIdPrefix + "LineStyleCommand",
        }.SetParameter(LineStyleCommandParameter);

        /// <summary>
        /// Command parameter for Point Style setting
        /// </summary>
        public static readonly ICommandParameter PlotPointStyleCommandParameter = new ChoiceCommandParameter
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(PointShape.Ellipse, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleEllipse.png"), LocalizedStrings.GraphCommands_PointStyleEllipseCommandName),
                new ChoiceCommandParameterChoice(PointShape.Rectangle, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleRectangle.png"), LocalizedStrings.GraphCommands_PointStyleRectangleCommandName),
                new ChoiceCommandParameterChoice(PointShape.Diamond, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleDiamond.png"), LocalizedStrings.GraphCommands_PointStyleDiamondCommandName),
                new ChoiceCommandParameterChoice(PointShape.Cross, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStyleCross.png"), LocalizedStrings.GraphCommands_PointStyleCrossCommandName),
                new ChoiceCommandParameterChoice(PointShape.Plus, ResourceHelpers.LoadBitmapImage(typeof(ShapeViewModel), "SourceModel/Design/Resources/PointStylePlus.png"), LocalizedStrings.GraphCommands_PointStylePlusCommandName),
            },
        };

        /// <summary>
        /// Sets point style for plot
        /// </summary>
        public static readonly ICommandEx SetPointStyleCommand = new ShellSelectionRelayCommand(SetPointStyle, CanSetPointStyle)
        {
            LabelTitle = LocalizedStrings.GraphCommands_PointStyleCommandName,
            UniqueId = _uniqueIdPrefix + "SetPointStyleCommand"
        }.SetParameter(PlotPointStyleCommandParameter);

        /// <summary>
        /// Sets the y axis for a plot. The parameter will have a combo box on the command bar showing the axis instances
        /// of the current containing graph
        /// </summary>
        public static readonly ICommandEx SetYAxisForPlotComboBoxCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(SetYAxisForPlot,
                CanSetYAxisForPlot)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetYAxisForPlotComboBoxCommandName,
                UniqueId = _uniqueIdPrefix + "SetYAxisForPlotCommand",
                Weight = .5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png"),
            });

        /// <summary>
        /// Sets the x axis for a plot. The parameter will have a combo box on the command bar showing the axis instances
        /// of the current containing graph
        /// </summary>
        public static readonly ICommandEx SetXAxisForPlotComboBoxCommand = new ShellCommandInstance(
            new ShellSelectionRelayCommand(SetXAxisForPlot,
                CanSetXAxisForPlot)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetXAxisForPlotComboBoxCommandName,
                UniqueId = _uniqueIdPrefix + "SetXAxisForPlotCommand",
                Weight = .5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png"),
            });

        /// <summary>
        /// Command parameter for <see cref="SetDigitalPlotDisplayModeCommandInstance"/>.
        /// </summary>
        public static readonly ICommandParameter DigitalPlotDisplayModeCommandParameter = new ChoiceCommandParameter
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(DigitalPlotDisplayMode.GroupAndSignals,    null, LocalizedStrings.GraphCommands_DigitalPlotDisplayModeCommandParameterGroupAndSignalsChoiceName),
                new ChoiceCommandParameterChoice(DigitalPlotDisplayMode.GroupOrSignals,     null, LocalizedStrings.GraphCommands_DigitalPlotDisplayModeCommandParameterGroupOrSignalsChoiceName),
                new ChoiceCommandParameterChoice(DigitalPlotDisplayMode.Group,              null, LocalizedStrings.GraphCommands_DigitalPlotDisplayModeCommandParameterGroupChoiceName),
                new ChoiceCommandParameterChoice(DigitalPlotDisplayMode.Signals,            null, LocalizedStrings.GraphCommands_DigitalPlotDisplayModeCommandParameterSignalsChoiceName)
            },
        };

        /// <summary>
        /// Sets the plot display mode for a selected digital plot.
        /// </summary>
        public static readonly ICommandEx SetDigitalPlotDisplayModeCommandInstance = new ShellCommandInstance(
            new ShellSelectionRelayCommand(
                SetDigitalPlotDisplayMode,
                CanSetDigitalPlotDisplayMode)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDigitalPlotDisplayModeCommandInstanceCommandName,
                UniqueId = _uniqueIdPrefix + "SetDigitalPlotDisplayModeCommand"
            },
            DigitalPlotDisplayModeCommandParameter);

        /// <summary>
        /// Command parameter for <see cref="SetDigitalTransitionLocationCommandInstance"/>.
        /// </summary>
        public static readonly ICommandParameter DigitalTransitionLocationCommandParameter = new ChoiceCommandParameter
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(DigitalTransitionLocation.Edge,            null, LocalizedStrings.GraphCommands_DigitalTransitionLocationCommandParameterEdgeChoiceName),
                new ChoiceCommandParameterChoice(DigitalTransitionLocation.Center,          null, LocalizedStrings.GraphCommands_DigitalTransitionLocationCommandParameterCenterChoiceName),
            },
        };

        /// <summary>
        /// Sets the transition location for a selected digital plot.
        /// </summary>
        public static readonly ICommandEx SetDigitalTransitionLocationCommandInstance = new ShellCommandInstance(
            new ShellSelectionRelayCommand(
                SetDigitalTransitionLocation,
                CanSetDigitalTransitionLocation)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetDigitalTransitionLocationCommandInstanceCommandName,
                UniqueId = _uniqueIdPrefix + "SetDigitalTransitionLocationCommand"
            },
            DigitalTransitionLocationCommandParameter);

        /// <summary>
        /// Group command for digital radix base commands.
        /// </summary>
        public static readonly ICommandEx SetDigitalRadixBaseCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetDigitalRadixBaseCommand,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayType_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayType_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetDigitalRadixBaseCommand",
        };

        /// <summary>
        /// Set digital plot radix base to none.
        /// </summary>
        public static readonly ICommandEx SetDigitalRadixBaseNoneCommand = new ShellSelectionRelayCommand(SetDigitalRadixBase, CanSetDigitalRadixBase)
        {
            LabelTitle = LocalizedStrings.GraphCommands_NoneCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Hide_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Hide_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetDigitalRadixBaseNoneCommand",
        }.SetParameter(RadixBase.None);

        /// <summary>
        /// Set digital plot radix base to decimal.
        /// </summary>
        public static readonly ICommandEx SetDigitalRadixBaseDecimalCommand = new ShellSelectionRelayCommand(SetDigitalRadixBase, CanSetDigitalRadixBase)
        {
            LabelTitle = LocalizedStrings.GraphCommands_DecimalCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeDecimal_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeDecimal_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetDigitalRadixBaseDecimalCommand",
        }.SetParameter(RadixBase.Decimal);

        /// <summary>
        /// Set digital plot radix base to hexadecimal.
        /// </summary>
        public static readonly ICommandEx SetDigitalRadixBaseHexadecimalCommand = new ShellSelectionRelayCommand(SetDigitalRadixBase, CanSetDigitalRadixBase)
        {
            LabelTitle = LocalizedStrings.GraphCommands_HexadecimalCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeHexadecimal_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeHexadecimal_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetDigitalRadixBaseHexadecimalCommand",
        }.SetParameter(RadixBase.Hexadecimal);

        /// <summary>
        /// Set digital plot radix base to octal.
        /// </summary>
        public static readonly ICommandEx SetDigitalRadixBaseOctalCommand = new ShellSelectionRelayCommand(SetDigitalRadixBase, CanSetDigitalRadixBase)
        {
            LabelTitle = LocalizedStrings.GraphCommands_OctalCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeOctal_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeOctal_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetDigitalRadixBaseOctalCommand",
        }.SetParameter(RadixBase.Octal);

        /// <summary>
        /// Set digital plot radix base to binary.
        /// </summary>
        public static readonly ICommandEx SetDigitalRadixBaseBinaryCommand = new ShellSelectionRelayCommand(SetDigitalRadixBase, CanSetDigitalRadixBase)
        {
            LabelTitle = LocalizedStrings.GraphCommands_BinaryCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeBinary_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(MocCommon.Design.LiteralCommands), "Resources/Diagram/Constants/SetDisplayTypeBinary_16x16.png"),
            UniqueId = _uniqueIdPrefix + "SetDigitalRadixBaseBinaryCommand",
        }.SetParameter(RadixBase.Binary);

        #region Public methods

        /// <summary>
        /// Always enabled. The check box shows checked only when every selected plot is Visible;
        /// All returns true on an empty sequence, so a selection with no plots also shows checked.
        /// </summary>
        static bool CanSetPlotVisibility(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<PlotBaseModel>();
            parameter.As<ICheckableCommandParameter>().IsChecked = models.All(m => m.Visibility == SMVisibility.Visible);
            return true;
        }

        /// <summary>
        /// Applies the check state to every selected plot in one transaction, so a single undo
        /// restores all of them.
        /// </summary>
        static void SetPlotVisibility(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<PlotBaseModel>();
            // Comparing to true turns a null (indeterminate) check state into false, so an
            // indeterminate box collapses the plots.
            var isChecked = parameter.As<CheckableCommandParameter>().IsChecked == true;
            models.TransactOnElements("modify plot visibility", model =>
            {
                // Unchecked maps to Collapsed, which is the value CanSetPlotVisibility treats as
                // not visible.
                model.Visibility = isChecked ? SMVisibility.Visible : SMVisibility.Collapsed;
            });
        }

        /// <summary>
        /// Reads only one plot, the one GetSelectedPlot picks, and derives the gallery code from
        /// which of the effective renderer's four brushes are set. For example, line stroke null,
        /// point fill set, and bar and area null gives 2. Any other mix, such as line plus bar,
        /// keeps the default of 1.
        /// </summary>
        static bool CanSetPlotStyle(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter.As<ChoiceCommandParameter>();
            // When a graph view model is in the selection, this is the graph's SelectedPlot rather
            // than any plot view model that is also selected.
            var selectedPlot = GetSelectedPlot(selection);
            // GetRendererForPlot returns the renderer the graph actually uses for this plot, which
            // may be a shared graph renderer rather than the plot's own.
            var selectedModel = selectedPlot.Owner.GetRendererForPlot(selectedPlot);
            // Set before the checks so that a missing renderer, or an unmatched brush combination,
            // shows Line.
            choiceParameter.Chosen = 1;
            if (selectedModel != null)
            {
                // Each branch requires exactly the matching brushes non-null and the rest null.
                // This mirrors the Set*PlotStyleCore helpers, which clear every brush they do not
                // set.
                if (selectedModel.LineStroke == null && selectedModel.PointFill != null && selectedModel.BarFill == null && selectedModel.AreaFill == null)
                    choiceParameter.Chosen = 2;
                else if (selectedModel.LineStroke == null && selectedModel.PointFill == null && selectedModel.BarFill != null && selectedModel.AreaFill == null)
                    choiceParameter.Chosen = 4;
                else if (selectedModel.LineStroke == null && selectedModel.PointFill == null && selectedModel.BarFill == null && selectedModel.AreaFill != null)
                    choiceParameter.Chosen = 5;
                else if (selectedModel.LineStroke != null && selectedModel.PointFill != null && selectedModel.BarFill == null && selectedModel.AreaFill == null)
                    choiceParameter.Chosen = 3;
            }
            // The gallery stays enabled whatever the selection holds; only Chosen changes.
            return true;
        }

        /// <summary>
        /// Restyles every selected RenderablePlotModel in one transaction. Each plot keeps the
        /// color its graph reports for it, because the wrappers below pass that color into the
        /// renderer-level helpers.
        /// </summary>
        static void SetPlotStyle(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {   
            var choiceParameter = parameter.As<ChoiceCommandParameter>();
            selection.GetSelectedModels<RenderablePlotModel>().TransactOnElements("Modify plot style", plotModel => 
            { 
                // Chosen holds the boxed integer code from the gallery choices. A code outside 1
                // to 5 matches no case and leaves the plot unchanged.
                switch ((int)choiceParameter.Chosen)
                {
                    case 1:
                        SetLinePlotStyleCore(plotModel);
                        break;
                    case 2:
                        SetPointPlotStyleCore(plotModel);
                        break;
                    case 3:
                        SetLineAndPointPlotStyleCore(plotModel);
                        break;
                    case 4:
                        SetBarPlotStyleCore(plotModel);
                        break;
                    case 5:
                        SetFillPlotStyleCore(plotModel);
                        break;
                }
            });
        }

        /// <summary>
        /// Looks up the plot's current color on its owning graph and passes it as the brush, so
        /// switching style keeps the plot's color instead of using the renderer's default brush.
        /// The change is written to the plot's own Renderer.
        /// </summary>
        static void SetLinePlotStyleCore(RenderablePlotModel plotModel)
        {
            var color = ((IRenderableGraphModel)plotModel.Owner).GetPlotColor(plotModel);
            SetLinePlotStyleCore(plotModel.Renderer, color);
        }

        /// <summary>
        /// Same pattern as the line wrapper: the graph's color for this plot becomes the point
        /// fill.
        /// </summary>
        static void SetPointPlotStyleCore(RenderablePlotModel plotModel)
        {
            var color = ((IRenderableGraphModel)plotModel.Owner).GetPlotColor(plotModel);
            SetPointPlotStyleCore(plotModel.Renderer, color);
        }

        /// <summary>
        /// The graph's color for this plot is used for both the line stroke and the point fill.
        /// </summary>
        static void SetLineAndPointPlotStyleCore(RenderablePlotModel plotModel)
        {
            var color = ((IRenderableGraphModel)plotModel.Owner).GetPlotColor(plotModel);
            SetLineAndPointPlotStyleCore(plotModel.Renderer, color);
        }

        /// <summary>
        /// fillBaseline stays null when called from SetPlotStyle, and the renderer-level helper
        /// then falls back to FillBaseline.Zero.
        /// </summary>
        static void SetBarPlotStyleCore(RenderablePlotModel plotModel, FillBaseline fillBaseline = null)
        {
            var color = ((IRenderableGraphModel)plotModel.Owner).GetPlotColor(plotModel);
            SetBarPlotStyleCore(plotModel.Renderer, fillBaseline, color);
        }

        /// <summary>
        /// As with bars, a null baseline ends up as FillBaseline.Zero in the renderer-level helper.
        /// </summary>
        static void SetFillPlotStyleCore(RenderablePlotModel plotModel, FillBaseline fillBaseline = null)
        {
            var color = ((IRenderableGraphModel)plotModel.Owner).GetPlotColor(plotModel);
            SetFillPlotStyleCore(plotModel.Renderer, fillBaseline, color);
        }

        /// <summary>
        /// Folds per-graph styles into one value for the gallery. The first call passes overall as
        /// null and gets current back; later calls return current only if it equals overall,
        /// otherwise null. For example, Bar then Bar gives Bar, while Bar then Area gives null.
        /// </summary>
        static Renderers? GetOverallPlotStyle(Renderers? overall, Renderers current)
        {
            if (overall != null)
            {
                // Comparing the nullable overall with the non-nullable current lifts current to
                // Renderers?, so a mismatch yields null, meaning the selection is mixed.
                return overall != current ? (Renderers?)null : current;
            }
            else
            {
                return current; 
            }

        }

        /// <summary>
        /// Enabled only when every selected view model's model is an IRenderableGraphModel. Chosen
        /// reflects the first renderer of each selected graph that has renderers; graphs with none
        /// do not affect it. If no graph has a renderer, Chosen ends up null.
        /// </summary>
        static bool CanSetDefaultPlotStyle(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter.As<ChoiceCommandParameter>();
            // Only the first renderer of each graph is inspected, so graphs whose later renderers
            // use other styles still show the first renderer's style.
            var plots = from graph_model 
                        in selection.GetSelectedModels<IRenderableGraphModel>()
                        where graph_model.Renderers.Any()
                        select graph_model.Renderers.FirstOrDefault();

            Renderers? chosen = null;
            foreach (var plot in plots)
            {
                // GetUsedRenderers returns a Renderers flag set. Sets not listed below, such as a
                // bare Line, no flags, or Line with Bar, fall to the default case and count as
                // Line.
                var used = plot.GetUsedRenderers();
                switch (used)
                {
                    case Renderers.Point:
                        chosen = GetOverallPlotStyle(chosen, Renderers.Point);
                        break;
                    case Renderers.Point | Renderers.Line:
                        chosen = GetOverallPlotStyle(chosen, Renderers.Point | Renderers.Line);
                        break;
                    case Renderers.Bar:
                        chosen = GetOverallPlotStyle(chosen, Renderers.Bar);
                        break;
                    case Renderers.Area:
                        chosen = GetOverallPlotStyle(chosen, Renderers.Area);
                        break;
                    default:
                        chosen = GetOverallPlotStyle(chosen, Renderers.Line);
                        break;
                }

                // Stop at the first mismatch. GetOverallPlotStyle treats a null overall as
                // "nothing seen yet", so continuing would let the next graph's style replace the
                // mixed result.
                if (chosen == null)
                    break;
            }

            // A null Chosen leaves the gallery with no item selected.
            choiceParameter.Chosen = chosen;

            // This checks the raw selection, not the filtered models, so selecting a plot or any
            // other element together with a graph disables the command.
            return selection.All(s => s.Model is IRenderableGraphModel);
        }

        /// <summary>
        /// Gives a graph with no renderers one renderer per default plot color. Point shapes cycle
        /// by index modulo the shape count: 8 colors and 3 shapes give shapes 0,1,2,0,1,2,0,1. With
        /// at least one color, at least one default point shape is required for that modulo. Both
        /// baselines start at Zero.
        /// </summary>
        static void InitializeRenderers(IRenderableGraphModel model)
        {
            if (model.Renderers.Count == 0)
            {
                // The owner's Host supplies the creation info for the new renderer elements. This
                // requires that the graph model also be a GraphBaseModel.
                var owner = (GraphBaseModel)model;
                var colors = model.GetDefaultPlotColors();
                var shapes = model.GetDefaultPlotPointShapes();
                // An empty default color list adds nothing, so the graph stays without renderers
                // and SetRenderStyle's first loop has nothing to restyle.
                for (var i = 0; i < colors.Count; i++)
                {
                    var renderer = PlotRendererModel.Create(new ElementCreateInfo(owner.Host));
                    // New renderers start as line plots. SetRenderStyle then restyles them, and
                    // its helpers take GetRendererBrush when no brush is passed.
                    renderer.LineStroke = new SMSolidColorBrush(colors[i]);
                    renderer.PointShape = shapes[i % shapes.Count];
                    renderer.BarBaseline = FillBaseline.Zero;
                    renderer.AreaBaseline = FillBaseline.Zero;
                    model.Renderers.Add(renderer);
                }
            }
        }

        /// <summary>
        /// Chosen holds a Renderers flag value from the gallery. Bar and area styles get a zero
        /// baseline.
        /// </summary>
        static void SetDefaultPlotStyle(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var renderStyle = (Renderers)parameter.As<ChoiceCommandParameter>().Chosen;
            // ToList materializes the selected graphs before the transaction begins, so the
            // sequence is read once.
            ModifyPlotStyle(selection.GetSelectedModels<GraphBaseModel>().ToList(), renderStyle, FillBaseline.Zero);
        }

        /// <summary>
        /// Same as SetDefaultPlotStyle, except that bar and area styles get a negative-infinity
        /// baseline.
        /// </summary>
        static void SetNegativeInfinityPlotStyle(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var renderStyle = (Renderers)parameter.As<ChoiceCommandParameter>().Chosen;
            ModifyPlotStyle(selection.GetSelectedModels<GraphBaseModel>().ToList(), renderStyle, FillBaseline.NegativeInfinity);
        }

        /// <summary>
        /// Processes each graph in one transaction. It first makes sure the graph has renderers to
        /// style, then applies the style to both its renderers and its plots.
        /// </summary>
        static void ModifyPlotStyle(ICollection<GraphBaseModel> graphModels, Renderers renderStyle, FillBaseline fillBaseline)
        {
            graphModels.TransactOnElements("Modify plot style", graphModel =>
            {
                // Each selected GraphBaseModel must also implement IRenderableGraphModel for this
                // cast.
                var renderableGraph = (IRenderableGraphModel)graphModel;
                if (renderableGraph.Renderers.Count == 0)
                    InitializeRenderers(renderableGraph);
                SetRenderStyle(renderableGraph, renderStyle, fillBaseline);
            });
        }

        /// <summary>
        /// Works in two passes. First, every graph-level renderer is restyled with no brush passed,
        /// so each keeps the brush from GetRendererBrush. Second, plots that have their own
        /// renderer are restyled with the graph's color for that plot. Plots without their own
        /// renderer pick up the change through the shared graph renderers. A renderStyle value not
        /// listed changes nothing.
        /// </summary>
        static void SetRenderStyle(IRenderableGraphModel renderableGraph, Renderers renderStyle, FillBaseline fillBaseline)
        {   
            foreach (var renderer in renderableGraph.Renderers)
            {
                // Point | Line is a separate case value, so combined flags must match exactly. Any
                // other combination, such as Line | Bar, is skipped.
                switch (renderStyle)
                {
                    case Renderers.Line:
                        SetLinePlotStyleCore(renderer);
                        break;
                    case Renderers.Point:
                        SetPointPlotStyleCore(renderer);
                        break;
                    case Renderers.Point | Renderers.Line:
                        SetLineAndPointPlotStyleCore(renderer);
                        break;
                    case Renderers.Bar:
                        SetBarPlotStyleCore(renderer, fillBaseline);
                        break;
                    case Renderers.Area:
                        SetFillPlotStyleCore(renderer, fillBaseline);
                        break;
                }
            }

            // The explicit element type in foreach casts each plot, so every entry in Plots must
            // be a RenderablePlotModel.
            foreach (RenderablePlotModel plotModel in renderableGraph.Plots)
            {
                // Plots without their own renderer are left alone, since the first loop already
                // restyled the graph renderers they draw with.
                if (plotModel.HasRendererSet())
                {
                    switch (renderStyle)
                    {
                        case Renderers.Line:
                            SetLinePlotStyleCore(plotModel);
                            break;
                        case Renderers.Point:
                            SetPointPlotStyleCore(plotModel);
                            break;
                        case Renderers.Point | Renderers.Line:
                            SetLineAndPointPlotStyleCore(plotModel);
                            break;
                        case Renderers.Bar:
                            SetBarPlotStyleCore(plotModel, fillBaseline);
                            break;
                        case Renderers.Area:
                            SetFillPlotStyleCore(plotModel, fillBaseline);
                            break;                   
                    }
                }
            }
        }

        /// <summary>
        /// Leaves only the line stroke set. Clearing the other three brushes keeps the style that
        /// CanSetPlotStyle and GetUsedRenderers infer from non-null brushes unambiguous. A null
        /// brush falls back to GetRendererBrush.
        /// </summary>
        static void SetLinePlotStyleCore(PlotRendererModel rendererModel, SMBrush lineStroke = null)
        {
            rendererModel.LineStroke = lineStroke ?? rendererModel.GetRendererBrush();
            rendererModel.ClearProperty(PlotRendererModel.PointFillSymbol);
            rendererModel.ClearProperty(PlotRendererModel.BarFillSymbol);
            rendererModel.ClearProperty(PlotRendererModel.AreaFillSymbol);
        }

        /// <summary>
        /// Leaves only the point fill set and clears the line, bar and area brushes.
        /// </summary>
        static void SetPointPlotStyleCore(PlotRendererModel rendererModel, SMBrush pointFill = null)
        {
            rendererModel.PointFill = pointFill ?? rendererModel.GetRendererBrush();
            rendererModel.ClearProperty(PlotRendererModel.LineStrokeSymbol);
            rendererModel.ClearProperty(PlotRendererModel.BarFillSymbol);
            rendererModel.ClearProperty(PlotRendererModel.AreaFillSymbol);
        }

        /// <summary>
        /// Uses one brush for both point fill and line stroke, and clears bar and area. This is the
        /// exact combination CanSetPlotStyle reports as code 3.
        /// </summary>
        static void SetLineAndPointPlotStyleCore(PlotRendererModel rendererModel, SMBrush brush = null)
        {
            if (brush == null)
                brush = rendererModel.GetRendererBrush();
            rendererModel.PointFill = brush;
            rendererModel.LineStroke = brush;
            rendererModel.ClearProperty(PlotRendererModel.BarFillSymbol);
            rendererModel.ClearProperty(PlotRendererModel.AreaFillSymbol);
        }

        /// <summary>
        /// Sets the bar fill and baseline and clears the other three brushes. A null baseline
        /// becomes Zero, so a bar plot previously at negative infinity is reset to zero when
        /// restyled from the plain gallery.
        /// </summary>
        static void SetBarPlotStyleCore(PlotRendererModel rendererModel, FillBaseline baseline = null, SMBrush barFill = null)
        {
            rendererModel.BarFill = barFill ?? rendererModel.GetRendererBrush();
            rendererModel.BarBaseline = baseline ?? FillBaseline.Zero;
            rendererModel.ClearProperty(PlotRendererModel.LineStrokeSymbol);
            rendererModel.ClearProperty(PlotRendererModel.PointFillSymbol);
            rendererModel.ClearProperty(PlotRendererModel.AreaFillSymbol);
        }

        /// <summary>
        /// Area counterpart of the bar helper. It sets the area fill, sets the baseline (Zero when
        /// null), and clears the line, point and bar brushes.
        /// </summary>
        static void SetFillPlotStyleCore(PlotRendererModel rendererModel, FillBaseline baseline = null, SMBrush areaFill = null)
        {
            rendererModel.AreaFill = areaFill ?? rendererModel.GetRendererBrush();
            rendererModel.AreaBaseline = baseline ?? FillBaseline.Zero;
            rendererModel.ClearProperty(PlotRendererModel.LineStrokeSymbol);
            rendererModel.ClearProperty(PlotRendererModel.PointFillSymbol);
            rendererModel.ClearProperty(PlotRendererModel.BarFillSymbol);
        }

        // Gets the current baseline setting of the plot. Value of null is returned if the renderer is set to a baseline unrelated value
        // such as bar or line.
        static FillBaseline GetPlotBaseline(RenderablePlotModel plotModel)
        {
            // Reads the renderer the graph uses for this plot, shared or the plot's own. Area fill
            // is tested first, so a renderer with both area and bar fill reports the area
            // baseline. Line-only and point-only renderers give null.
            var currentStyle = plotModel.Owner.GetRendererForPlot(plotModel);
            if (currentStyle.AreaFill != null)
            {
                return currentStyle.AreaBaseline;
            }
            else if (currentStyle.BarFill != null)
            {
                return currentStyle.BarBaseline;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Converts the renderer's FillBaseline into the combo box enum. Any value not equal to one
        /// of the three known baselines, including null, becomes None.
        /// </summary>
        static PlotFillBaseline GetPlotFillBaseline(FillBaseline baseline)
        {
            if (baseline == FillBaseline.Zero)
            {
                return PlotFillBaseline.Zero;
            }
            else if (baseline == FillBaseline.PositiveInfinity)
            {
                return PlotFillBaseline.PositiveInfinity;
            }
            else if (baseline == FillBaseline.NegativeInfinity)
            {
                return PlotFillBaseline.NegativeInfinity;
            }
            return PlotFillBaseline.None;
        }

        /// <summary>
        /// Inverse of GetPlotFillBaseline. None, or any unlisted member, returns null, which
        /// SetPlotFillStyle treats as "remove the fill".
        /// </summary>
        static FillBaseline GetFillBaseline(PlotFillBaseline baseline)
        {
            switch(baseline)
            {
                case PlotFillBaseline.NegativeInfinity:
                    return FillBaseline.NegativeInfinity;
                case PlotFillBaseline.PositiveInfinity:
                    return FillBaseline.PositiveInfinity;
                case PlotFillBaseline.Zero:
                    return FillBaseline.Zero;
            }
            return null;
        }

        /// <summary>
        /// Enabled only when no selected plot's effective renderer has a point fill. The current
        /// baseline is shown only when all plots share it. At least one plot must be selected,
        /// because First is called on the selection.
        /// </summary>
        static bool CanSetPlotFillStyle(
            ICommandParameter parameter, 
            IEnumerable<IViewModel> selection, 
            Composition.ICompositionHost host, 
            DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<RenderablePlotModel>();

            // Initialize the baseline to the first selected item.
            var firstBaseline = GetPlotBaseline(models.First());

            // Does the baseline match across the entire selection or should the setting be nulled.
            var matchesSelection = models.All(m => GetPlotBaseline(m) == firstBaseline);

            // Does no model in the selection have point fills
            var pointsOnlySelection = models.All(plotModel => plotModel.Owner.GetRendererForPlot(plotModel).PointFill == null);

            // Examples: two area plots at Zero show Zero. An area plot at Zero beside a bar plot
            // at NegativeInfinity shows nothing. Any plot with points disables the command, and
            // its Chosen is nulled.
            if (matchesSelection && pointsOnlySelection)
            {
                // Select the item matching the baseline
                parameter.As<ChoiceCommandParameter>().Chosen = GetPlotFillBaseline(firstBaseline);
            }
            else
            {
                // Null the setting parameter because the selection has mixed settings.
                parameter.As<ChoiceCommandParameter>().Chosen = null;
            }
            // The return value depends only on the absence of point fills, not on whether the
            // baselines agree.
            return pointsOnlySelection;
        }

        /// <summary>
        /// Applies the chosen baseline to every selected plot's own renderer in one transaction.
        /// Plot colors are looked up on the owner of the first selected RenderablePlotViewModel,
        /// and that one graph is used for every plot in the selection.
        /// </summary>
        static void SetPlotFillStyle(
            ICommandParameter parameter, 
            IEnumerable<IViewModel> selection, 
            Composition.ICompositionHost host, 
            DocumentEditSite site)
        {
            // Chosen is unboxed to the private enum, then mapped to a FillBaseline; None becomes
            // null.
            var selectedBaseline = GetFillBaseline((PlotFillBaseline)parameter.As<ChoiceCommandParameter>().Chosen);
            var graphModel = (IRenderableGraphModel)selection.OfType<RenderablePlotViewModel>().First().Element.Owner;
            selection.GetSelectedModels<RenderablePlotModel>().TransactOnElements("Modify plot fill style", plotModel => 
            {
                var rendererModel = plotModel.Renderer;
                var color = graphModel.GetPlotColor(plotModel);
                // The used-renderer flags decide below whether the fill goes to the bar or to the
                // area.
                var used = rendererModel.GetUsedRenderers();
                // Only global equivalents to GlobalPlotFillBaseline are provided.
                if (selectedBaseline != null)
                {
                    // A plot that is not drawing bars becomes an area plot: it gets the baseline
                    // and the plot's color as area fill, and its point fill is removed. Its line
                    // stroke is kept, so a line plot with baseline Zero becomes line plus area.
                    if (!used.HasFlag(Renderers.Bar))
                    {
                        // If no bar exists on the plot, switch the plot to area fill mode and remove
                        // any point meta data from fill.
                        rendererModel.AreaBaseline = selectedBaseline;
                        rendererModel.AreaFill = color;
                        rendererModel.ClearProperty(PlotRendererModel.PointFillSymbol);
                    }
                    else
                    {
                        // Bar plots keep their bar style and only get the new baseline, with the
                        // bar fill repainted in the plot's color.
                        rendererModel.BarBaseline = selectedBaseline;
                        rendererModel.BarFill = color;
                    }
                }
                else
                {
                    // Since the fill is set globally, setting area or bar fill
                    // to none should just clear out the fill since there is no line local equivalent.
                    rendererModel.ClearProperty(PlotRendererModel.AreaFillSymbol);
                    // With both fills cleared, the plot is given a line stroke in its own color so
                    // that it still draws something. Any point fill is left as it was.
                    rendererModel.ClearProperty(PlotRendererModel.BarFillSymbol);
                    rendererModel.LineStroke = color;
                }
            });
        }

        /// <summary>
        /// Fills the color box with the current color. A renderable plot with its own renderer uses
        /// the first non-null of its line, point, bar and area brushes. A renderable plot without
        /// one uses the graph's default colors, cycled by plot index. A digital plot uses its
        /// renderer stroke or its default stroke. With no plot at all, the command is disabled.
        /// </summary>
        static bool CanSetPlotColor(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Black is shown when a renderable plot has no renderer of its own and the graph lists
            // no default colors.
            var color = SMBrush.FromBrush(Brushes.Black);
            var selectedPlot = GetSelectedPlot(selection);
            if (selectedPlot != null)
            {
                if (selectedPlot.HasRendererSet())
                {
                    color = selectedPlot.Renderer.LineStroke ??
                            selectedPlot.Renderer.PointFill ??
                            selectedPlot.Renderer.BarFill ??
                            selectedPlot.Renderer.AreaFill;
                }
                else
                {
                    var renderableGraph = (IRenderableGraphModel)selectedPlot.Owner;
                    var defaultColors = renderableGraph.GetDefaultPlotColors();
                    if (defaultColors.Count > 0)
                    {       
                        // Cycles through the default colors by plot position. For example, the
                        // plot at index 5 with 4 default colors gets color 5 % 4 = 1.
                        var index = renderableGraph.Plots.IndexOf(selectedPlot) % defaultColors.Count;
                        color = new SMSolidColorBrush(defaultColors[index]);
                    }
                    
                }
            }
            else
            {
                var selectedDigitalPlot = GetSelectedDigitalPlot(selection);
                // Reached only when no renderable plot was found. A missing digital plot, or one
                // whose Plot is null, disables the command.
                if (selectedDigitalPlot?.Plot == null)
                    return false;
                color = selectedDigitalPlot.HasRenderersSet() ? selectedDigitalPlot.Renderer.Stroke : selectedDigitalPlot.DefaultStroke;
            }
            // Value can be null here if a renderable plot's own renderer has none of its four
            // brushes set.
            parameter.As<ColorCommandParameter>().Value = color;
            return true;
        }

        /// <summary>
        /// Recolors each selected plot in one transaction. Renderable plots only get new values for
        /// the brushes that GetRenderers reports in use: a bar-only plot gets a new bar fill and
        /// keeps no line stroke. Every other PlotBaseModel is treated as digital and gets a new
        /// renderer stroke.
        /// </summary>
        static void SetPlotColor(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // The chosen color comes from the first SMBrush the parameter provides, converted to a
            // platform brush. SMBrush.FromBrush then builds a model brush from it for each plot.
            var brush = parameter.QueryService<SMBrush>().First().AsBrush;
            selection.GetSelectedModels<PlotBaseModel>().TransactOnElements("Set Plot Color", plotBaseModel =>
            {
                var plotModel = plotBaseModel as RenderablePlotModel;
                var digitalPlotModel = plotBaseModel as IDigitalPlotModel;
                var brushSMColor = SMBrush.FromBrush(brush);
                if (plotModel != null)
                {
                    var renderers = plotModel.GetRenderers();
                    var rendererModel = plotModel.Renderer;
                    if (renderers.HasFlag(Renderers.Line))
                        rendererModel.LineStroke = brushSMColor;
                    if (renderers.HasFlag(Renderers.Point))
                        rendererModel.PointFill = brushSMColor;
                    if (renderers.HasFlag(Renderers.Bar))
                        rendererModel.BarFill = brushSMColor;
                    if (renderers.HasFlag(Renderers.Area))
                        rendererModel.AreaFill = brushSMColor;
                }
                else
                {
                    // Any selected plot that is not a RenderablePlotModel must implement
                    // IDigitalPlotModel, because the cast result is used without a null check.
                    digitalPlotModel.Renderer.Stroke = brushSMColor;
                }
                                
            });
        }

        /// <summary>
        /// Adds common plot line options content to provided context.
        /// </summary>
        /// <param name="context">The command presentation context to add content to.</param>
        public static void AddLineOptionsContent(ICommandPresentationContext context)
        {
            // Non-digital layout, which includes the line style combo box.
            AddLineOptionsContent(context, false);
        }

        /// <summary>
        /// Adds common plot line options content to provided context.
        /// </summary>
        /// <param name="context">The command presentation context to add content to.</param>
        /// <param name="isDigital">Whether the plot is a digital plot.</param>
        public static void AddLineOptionsContent(ICommandPresentationContext context, bool isDigital)
        {
            // Builds one grid column per control added below. A non-digital plot gets three
            // columns (color, line style, thickness); a digital plot gets two (color, thickness).
            // The first column is sized to content and the rest share the remaining width equally.
            var columnDefinitions = new List<System.Windows.Controls.ColumnDefinition>
                {
                    new System.Windows.Controls.ColumnDefinition { Width = System.Windows.GridLength.Auto }
                };
            if (!isDigital)
            {
                columnDefinitions.Add(new System.Windows.Controls.ColumnDefinition { Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star) });
            }
            columnDefinitions.Add(new System.Windows.Controls.ColumnDefinition { Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star) });
            // The group stays open until the using block disposes it, so the controls added inside
            // land in this column layout in the order they are added.
            using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(),
                new NColumnLayoutFactory
                {
                    ColumnDefinitions = columnDefinitions,
                    ColumnSpacing = 5,
                }))
            {
                context.Add(GraphPlotCommands.SetPlotColorCommand, new ColorBoxFactory { CreateLabel = false, ColorOnly = true, ShowMoreColors = false });
                if (!isDigital)
                {
                    context.Add(GraphPlotCommands.LineStyleCommand, new ChoiceComboBoxFactory() { CreateLabel = false });
                }
                // The combo box is editable, so a user can type a thickness that is not a preset.
                // CanSetLineThickness and SetLineThickness handle such values.
                context.Add(GraphPlotCommands.LineThicknessCommand, new ChoiceComboBoxFactory { CreateLabel = false, IsEditable = true });
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// For a renderable plot, reads the thickness from its effective renderer (its own, or the
        /// graph renderer cycled by index). For a digital plot, reads its renderer's stroke
        /// thickness, or else the default value registered for
        /// PlotRendererModel.LineThicknessSymbol.
        /// </summary>
        private static double GetLineThickness(PlotBaseModel plotModel)
        {
            if (plotModel is RenderablePlotModel renderablePlotModel)
            {
                return GetPlotRendererModel(renderablePlotModel).LineThickness;
            }
            else
            {
                var digitalPlotModel = (IDigitalPlotModel)plotModel;
                return digitalPlotModel.HasRenderersSet()
                ? digitalPlotModel.Renderer.StrokeThickness
                : (double)PlotRendererModel.LineThicknessSymbol.DefaultMetadata.DefaultValue;
            }
        }

        /// <summary>
        /// Digital plots always count as having a line, so the thickness command stays enabled for
        /// them.
        /// </summary>
        private static bool IsLineStrokeSet(PlotBaseModel plotModel)
        {
            if (plotModel is RenderablePlotModel renderablePlotModel)
            {
                return GetPlotRendererModel(renderablePlotModel).LineStroke != null;
            }
            else
            {
                return plotModel is IDigitalPlotModel;
            }
        }

        /// <summary>
        /// Enabled only when every selected plot has a line. When enabled, it shows the current
        /// thickness as formatted text and swaps in the list with the extra custom entry when that
        /// text matches no preset. The Choices check before each swap means the list is replaced
        /// only when it actually needs to change.
        /// </summary>
        private static bool CanSetLineThickness(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var plotModels = selection.GetSelectedModels<PlotBaseModel>();
            var isLineStrokeSet = plotModels.All(IsLineStrokeSet);
            var currentValue = plotModels.GetSelectedValue(
                filter: null,
                valueSelector: GetLineThickness);
            var choiceParameter = parameter.As<IChoiceCommandParameter>();

            if (isLineStrokeSet)
            {
                // The localized pixel format gives the same text as the preset values. For
                // example, if the current thickness is 2 and that text equals a preset value, the
                // preset stays selected. A null currentValue formats with an empty number and
                // matches no choice.
                var formattedThickness = string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    LocalizedStrings.GraphCommands_StrokeThicknessNPixelFormat,
                    currentValue);
                // Example: a thickness of 7 formats to text that no preset equals, so the custom
                // list is used and Chosen holds the formatted 7.
                if (currentValue.HasValue && choiceParameter.Choices.All(choice => !formattedThickness.Equals(choice.Value)))
                {
                    // A non-null first value means the preset list is still active.
                    if (choiceParameter.Choices.First().Value != null)
                    {
                        choiceParameter.Choices = _plotThicknessChoicesWithCustomItem;
                    }

                    choiceParameter.Chosen = formattedThickness;
                }
                else
                {
                    // Back on a preset value, or with no single current value: restore the preset
                    // list if the custom one is showing.
                    if (choiceParameter.Choices.First().Value == null)
                    {
                        choiceParameter.Choices = _defaultPlotThicknessChoices;
                    }

                    choiceParameter.Chosen = formattedThickness;
                }
            }
            else
            {
                if (choiceParameter.Choices.First().Value == null)
                {
                    choiceParameter.Choices = _defaultPlotThicknessChoices;
                }

                // No line on some selected plot: show no selection, and make sure the preset list
                // is the one displayed.
                choiceParameter.Chosen = null;
            }
            return isLineStrokeSet;
        }

        private static void SetLineThickness(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter.As<ChoiceCommandParameter>();
            // A null choice, as from an empty or mixed combo box, changes nothing.
            if (choiceParameter.Chosen == null)
            {
                return;
            }

            var unit = LocalizedStrings.GraphCommands_StrokeThicknessUnit;
            // Removes the localized unit text from the chosen or typed string and parses what
            // remains. Text that is not a number is ignored without any change.
            if (!double.TryParse(((string)choiceParameter.Chosen).Replace(unit, string.Empty).Trim(), out double lineThickness))
            {
                return;
            }

            // Clamps to 1 through 10 pixels. For example, 0.5 becomes 1, 12 becomes 10, and 3
            // stays 3.
            lineThickness = Math.Max(1, Math.Min(lineThickness, 10));
            selection.GetSelectedModels<PlotBaseModel>().TransactOnElements("Set Line Thickness", plotModel =>
            {
                if (plotModel is RenderablePlotModel renderablePlotModel)
                {
                    renderablePlotModel.Renderer.LineThickness = lineThickness;
                    // A thickness has no visible effect without a line, so a plot that had none is
                    // given a line stroke in the color its graph reports for it.
                    if (renderablePlotModel.Renderer.LineStroke == null)
                    {
                        var graph = (IRenderableGraphModel)renderablePlotModel.Owner;
                        renderablePlotModel.Renderer.LineStroke = graph.GetPlotColor(renderablePlotModel);
                    }
                }
                else
                {
                    // Non-renderable plots are treated as digital, and their renderer takes the
                    // stroke thickness.
                    var digitalPlotModel = (IDigitalPlotModel)plotModel;
                    digitalPlotModel.Renderer.StrokeThickness = lineThickness;
                }
            });
        }

        /// <summary>
        /// Reads the line style from the renderer the graph uses for this plot, which may be a
        /// shared graph renderer.
        /// </summary>
        private static LineStyle GetLineStyle(RenderablePlotModel plotModel)
        {
            return plotModel.Owner.GetRendererForPlot(plotModel).LineStyle;
        }

        /// <summary>
        /// Enabled only when every selected plot's effective renderer has a line stroke. The combo
        /// box shows a style only when all plots use the first plot's style; otherwise it shows
        /// none. At least one renderable plot must be selected, because First is called.
        /// </summary>
        private static bool CanSetLineStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var plotModels = selection.GetSelectedModels<RenderablePlotModel>();
            var firstLineStyle = GetLineStyle(plotModels.First());
            var allHaveLineStroke = plotModels.All(plotModel => plotModel.Owner.GetRendererForPlot(plotModel).LineStroke != null);
            parameter.As<IChoiceCommandParameter>().Chosen = plotModels.All(plotModel => GetLineStyle(plotModel) == firstLineStyle) && allHaveLineStroke ? (LineStyle?)firstLineStyle : null;
            return allHaveLineStroke;
        }

        /// <summary>
        /// Writes the style to each plot's own Renderer. As with thickness, a plot without a line
        /// stroke gets one in its graph's color, so the style becomes visible.
        /// </summary>
        private static void SetLineStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var lineStyle = (LineStyle)parameter.As<ChoiceCommandParameter>().Chosen;
            selection.GetSelectedModels<RenderablePlotModel>().TransactOnElements("Set LineStyle", plotModel =>
            {
                plotModel.Renderer.LineStyle = lineStyle;
                if (plotModel.Renderer.LineStroke == null)
                {
                    var graph = (IRenderableGraphModel)plotModel.Owner;
                    plotModel.Renderer.LineStroke = graph.GetPlotColor(plotModel);
                }
            });
        }

        /// <summary>
        /// Reads the point shape from the renderer the graph uses for this plot.
        /// </summary>
        private static PointShape GetPointShape(RenderablePlotModel plotModel)
        {
            return plotModel.Owner.GetRendererForPlot(plotModel).PointShape;
        }

        /// <summary>
        /// Point counterpart of CanSetLineStyle. It is enabled only when every effective renderer
        /// has a point fill, and it shows a shape only when all selected plots share the first
        /// plot's shape.
        /// </summary>
        private static bool CanSetPointStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var plotModels = selection.GetSelectedModels<RenderablePlotModel>();
            var firstPointShape = GetPointShape(plotModels.First());
            var allHavePointFill = plotModels.All(plotModel => plotModel.Owner.GetRendererForPlot(plotModel).PointFill != null);
            parameter.As<IChoiceCommandParameter>().Chosen = plotModels.All(plotModel => GetPointShape(plotModel) == firstPointShape) && allHavePointFill ? firstPointShape : null;
            return allHavePointFill;
        }

        /// <summary>
        /// Writes the shape to each plot's own Renderer and adds a point fill in the plot's color
        /// when there was none, so the shape is drawn.
        /// </summary>
        private static void SetPointStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var pointShape = (PointShape)parameter.As<ChoiceCommandParameter>().Chosen;
            selection.GetSelectedModels<RenderablePlotModel>().TransactOnElements("Set PointShape", plotModel =>
            {
                plotModel.Renderer.PointShape = pointShape;
                if (plotModel.Renderer.PointFill == null)
                {
                    var graph = (IRenderableGraphModel)plotModel.Owner;
                    plotModel.Renderer.PointFill = graph.GetPlotColor(plotModel);
                }
            });
        }

        /// <summary>
        /// Enabled only when at least one Cartesian plot is selected and all share one owner graph.
        /// It shows the axis for the requested orientation only when every plot uses the same one.
        /// For example, with plots on Y axes A and A it shows A, but with A and B it shows nothing.
        /// </summary>
        private static bool CanSetAxisForPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, SMOrientation orientation)
        {
            var models = selection.GetSelectedModels<CartesianPlotModel>();
            var firstGraphOwner = models.Any() ? (GraphBaseModel)models.First().Owner : null;
            var sharedOwner = firstGraphOwner != null && models.All(pM => pM.Owner == firstGraphOwner);
            if (sharedOwner)
            {
                // The first axis setting comes from GetSelectedPlot, which prefers the graph's
                // SelectedPlot over the plot view models in the selection.
                var cartesianPlotModel = (CartesianPlotModel)GetSelectedPlot(selection);
                var graphModel = (CartesianGraphModel)cartesianPlotModel.Owner;
                var firstAxisSetting = orientation == SMOrientation.Vertical ? cartesianPlotModel.VerticalScale : cartesianPlotModel.HorizontalScale;
                var sameAxisSetting = models.All(pM => (orientation == SMOrientation.Vertical ? pM.VerticalScale : pM.HorizontalScale) == firstAxisSetting);
                parameter.As<ChoiceCommandParameter>().Chosen = sameAxisSetting ? firstAxisSetting : null;

                // The choice list holds every axis of the owner graph with the requested
                // orientation, labelled with the axis label.
                var allAxes = new HashSet<CartesianAxisModel>(graphModel.Axes.Where(a => a.Orientation == orientation));
                var choices = parameter.As<ChoiceCommandParameter>().Choices;
                // SetEquals ignores order, so the list is rebuilt only when axes are added or
                // removed, not on every query.
                if (choices == null || !allAxes.SetEquals(choices.Select(c => c.Value).OfType<CartesianAxisModel>()))
                {
                    parameter.As<ChoiceCommandParameter>().Choices = allAxes.Select(a => new ChoiceCommandParameterChoice(a, null, a.Label));
                }
            }
            return sharedOwner;
        }

        /// <summary>
        /// Assigns the chosen axis to the matching scale of every selected Cartesian plot in one
        /// transaction. A null Chosen casts to null and is assigned as is.
        /// </summary>
        private static void SetAxisForPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, SMOrientation orientation)
        {
            selection.GetSelectedModels<CartesianPlotModel>().TransactOnElements("Set Plot Axis", plotModel =>
            {
                if (orientation == SMOrientation.Vertical)
                {
                    plotModel.VerticalScale = (CartesianAxisModel)parameter.As<ChoiceCommandParameter>().Chosen;
                }
                else
                {
                    plotModel.HorizontalScale = (CartesianAxisModel)parameter.As<ChoiceCommandParameter>().Chosen;
                }
            });
        }

        /// <summary>
        /// The Y-axis command uses vertical axes and the X-axis command below uses horizontal axes.
        /// The four wrappers only fix the orientation.
        /// </summary>
        private static bool CanSetYAxisForPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            return CanSetAxisForPlot(parameter, selection, SMOrientation.Vertical);
        }

        private static void SetYAxisForPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            SetAxisForPlot(parameter, selection, SMOrientation.Vertical);
        }

        private static bool CanSetXAxisForPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            return CanSetAxisForPlot(parameter, selection, SMOrientation.Horizontal);
        }

        private static void SetXAxisForPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            SetAxisForPlot(parameter, selection, SMOrientation.Horizontal);
        }

        /// <summary>
        /// Enabled only when a digital plot with a non-null Plot is selected. The combo box then
        /// shows that plot's display mode.
        /// </summary>
        private static bool CanSetDigitalPlotDisplayMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter.As<ChoiceCommandParameter>();
            var digitalPlot = GetSelectedDigitalPlot(selection)?.Plot;
            if (digitalPlot == null)
                return false;
            choiceParameter.Chosen = digitalPlot.DisplayMode;
            return true;
        }

        private static void SetDigitalPlotDisplayMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Chosen holds the boxed DigitalPlotDisplayMode from the choices.
            var mode = (DigitalPlotDisplayMode)parameter.As<ChoiceCommandParameter>().Chosen;
            var digitalPlot = GetSelectedDigitalPlot(selection).Plot;
            // Uses the digital plot's own transaction manager, so the change is one undoable step.
            using (var transaction = digitalPlot.TransactionManager.BeginTransaction("modify plot display mode"))
            {
                digitalPlot.DisplayMode = mode;
                // Asks the command system to re-run the query handlers before commit, so command
                // states are refreshed after the mode changes.
                CommandExtensions.InvalidateRequerySuggested();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Shows Edge when the digital plot has no renderers set. Enabled only when a digital plot
        /// with a non-null Plot is selected.
        /// </summary>
        private static bool CanSetDigitalTransitionLocation(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter.As<ChoiceCommandParameter>();
            var digitalPlot = GetSelectedDigitalPlot(selection);
            var hasRenderersSet = digitalPlot?.HasRenderersSet() == true;
            choiceParameter.Chosen = hasRenderersSet ? digitalPlot.Renderer.TransitionLocation : DigitalTransitionLocation.Edge;
            return digitalPlot?.Plot != null;
        }

        private static void SetDigitalTransitionLocation(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Chosen holds the boxed DigitalTransitionLocation from the choices.
            var mode = (DigitalTransitionLocation)parameter.As<ChoiceCommandParameter>().Chosen;
            var digitalPlot = GetSelectedDigitalPlot(selection).Plot;
            using(var transaction = digitalPlot.TransactionManager.BeginTransaction("modify plot transition location"))
            {
                // Both the group renderer and the signal renderer get the same location, so the
                // whole plot switches together.
                digitalPlot.GroupRenderer.TransitionLocation = mode;
                digitalPlot.SignalRenderer.TransitionLocation = mode;
                CommandExtensions.InvalidateRequerySuggested();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Each of the five radix commands is checked when its fixed parameter equals the plot's
        /// current base. The base is parsed from the renderer's ValuePresenter string; an empty
        /// string, or a formatter without a base, reads as None. A plot with no renderers set
        /// counts as hexadecimal.
        /// </summary>
        private static bool CanSetDigitalRadixBase(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var param = (RadixBase)parameter.Parameter;
            var digitalPlot = GetSelectedDigitalPlot(selection);

            RadixBase rbase;
            if (digitalPlot?.HasRenderersSet() == true)
            {
                var valuePresenter = digitalPlot.Renderer.ValuePresenter;
                var valueFormatterConverter = new ValueFormatterConverter();
                // A non-empty presenter string must deserialize to a RadixValueFormatter for this
                // cast.
                var valueFormatter = string.IsNullOrEmpty(valuePresenter)
                    ? null
                    : (RadixValueFormatter)valueFormatterConverter.ConvertFromInvariantString(valuePresenter);

                rbase = valueFormatter?.RadixBase ?? RadixBase.None;
            }
            else
            {
                rbase = RadixBase.Hexadecimal;
            }

            parameter.As<CheckableCommandParameter>().IsChecked = param == rbase;
            // The check state is set even when no plot is selected, but the command is then
            // disabled.
            return digitalPlot?.Plot != null;
        }

        private static void SetDigitalRadixBase(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // The base comes from the fixed parameter given to each command by SetParameter, not
            // from a user choice.
            var radixBase = (RadixBase)parameter.Parameter;
            var digitalPlot = GetSelectedDigitalPlot(selection);

            using (var transaction = digitalPlot.Plot.TransactionManager.BeginTransaction("Set digital plot radix base"))
            {
                // None is stored as a null presenter, which CanSetDigitalRadixBase reads back as
                // None. Any other base is stored as the formatter's string form, the same form the
                // converter parses.
                digitalPlot.Renderer.ValuePresenter = radixBase == RadixBase.None ? null : new RadixValueFormatter(radixBase).ToString();
                transaction.Commit();
            }
        }

        /// <summary>
        /// A plot with its own renderer uses it. Otherwise it borrows a graph renderer by position:
        /// a plot at index 5 in a graph with 3 renderers uses renderer 5 % 3 = 2. This requires at
        /// least one graph renderer.
        /// </summary>
        private static PlotRendererModel GetPlotRendererModel(RenderablePlotModel renderablePlotModel)
        {
            var graphModel = (IRenderableGraphModel)renderablePlotModel.Owner;
            if (!renderablePlotModel.HasRendererSet())
            {
                return graphModel.Renderers[graphModel.Plots.IndexOf(renderablePlotModel) % graphModel.Renderers.Count];
            }

            return renderablePlotModel.Renderer;
        }

        /// <summary>
        /// Returns the graph's SelectedPlot when a graph view model is in the selection, even if
        /// that is null. Otherwise it returns the model of the first selected plot view model, or
        /// null if there is none.
        /// </summary>
        static RenderablePlotModel GetSelectedPlot(IEnumerable<IViewModel> selection)
        {
            var graphBaseViewModel = selection.OfType<GraphBaseViewModel>().FirstOrDefault();
            var graphModel = graphBaseViewModel?.Model as IRenderableGraphModel;
            if (graphModel != null)
                return graphModel.SelectedPlot;
            var renderablePlotViewModel = selection.OfType<RenderablePlotViewModel>().FirstOrDefault();
            return renderablePlotViewModel?.Model as RenderablePlotModel;
        }

        /// <summary>
        /// Checks, in order, a digital graph (its SelectedPlot), a digital plot view model, and a
        /// digital signal plot view model. The first kind present decides the result; null means
        /// none was selected.
        /// </summary>
        static IDigitalPlotModel GetSelectedDigitalPlot(IEnumerable<IViewModel> selection)
        {
            var digitalGraphViewModel = selection.OfType<DigitalGraphViewModel>().FirstOrDefault();
            if (digitalGraphViewModel != null)
                return ((DigitalGraphModel)digitalGraphViewModel.Model).SelectedPlot;

            var digitalPlotViewModel = selection.OfType<DigitalPlotViewModel>().FirstOrDefault();
            if (digitalPlotViewModel != null)
                return digitalPlotViewModel.PlotModel;

            var digitalSignalPlotViewModel = selection.OfType<DigitalSignalPlotViewModel>().FirstOrDefault();
            if (digitalSignalPlotViewModel != null)
                return digitalSignalPlotViewModel.PlotModel;

            return null;
        }

        #endregion
    }
}
