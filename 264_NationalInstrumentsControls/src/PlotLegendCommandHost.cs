/*
 * Builds the right-click context menu that a Legend shows for one of its plots, and carries out
 * the menu's commands on that plot. Setting the AttachContextMenu attached property to true on a
 * Legend hooks two handlers. A preview right-button-up handler hit-tests the legend and stores the
 * plot under the mouse in the SelectedPlot attached property. A create-context-menu handler then
 * reads SelectedPlot and adds the commands that fit that plot's type. Static CommandInfos tables
 * describe submenus as a shared header plus child descriptions, and CommandWrapper turns each
 * table into new RelayCommandEx instances whose parameter is either the selected plot or a handler
 * and plot pair; handlers that add, remove or allow deleting plots come from attached properties
 * on the legend and are read each time a menu is built.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using LocalizationHelpers = NationalInstruments.Controls.Internal.LocalizationHelpers;
namespace NationalInstruments.Controls {
    /// <summary>
    /// Provides support for commands in the context menu of the <see cref="NationalInstruments.Controls.Legend" /> control
    /// </summary>
    public class PlotLegendCommandHost : DependencyObject {

        #region Command Infos

        /// <summary>
        /// Point shape submenu. The first argument is a no-op header command that becomes the
        /// PopupMenuParent of every child. Each child sets one PointShape on the RenderablePlot
        /// that arrives as its command parameter. SetPointShape runs once here, while the type is
        /// initialized, and returns a closure that holds its shape.
        /// </summary>
        private static readonly CommandInfos _pointStyleMenuCommands = new CommandInfos(
                new RelayCommandEx(RelayCommandEx.HandleNoOp) {
                    LabelTitle = LocalizedStrings.PlotLegendCommandHost_PointStyleMenuCommand,
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), "Resources/PointStyleCategory_16x16.png")
                },
                new CommandInfo(
                    execute: SetPointShape(PointShape.Ellipse),
                    label: LocalizedStrings.PlotLegendCommandHost_EllipseCommandName,
                    imageResource: "Resources/PointStyle1_16x16.png"),
                new CommandInfo(
                    execute: SetPointShape(PointShape.Rectangle),
                    label: LocalizedStrings.PlotLegendCommandHost_RectangleCommandName,
                    imageResource: "Resources/PointStyle4_16x16.png"),
                new CommandInfo(
                    execute: SetPointShape(PointShape.Diamond),
                    label: LocalizedStrings.PlotLegendCommandHost_DiamondCommandName,
                    imageResource: "Resources/PointStyle7_16x16.png"),
                new CommandInfo(
                    execute: SetPointShape(PointShape.Cross),
                    label: LocalizedStrings.PlotLegendCommandHost_CrossCommandName,
                    imageResource: "Resources/PointStyle10_16x16.png"),
                new CommandInfo(
                    execute: SetPointShape(PointShape.Plus),
                    label: LocalizedStrings.PlotLegendCommandHost_PlusCommandName,
                    imageResource: "Resources/PointStyle11_16x16.png"));
        /// <summary>
        /// Line width submenu with widths of 1 to 5. Its handler casts the parameter with as
        /// PlotBase rather than asserting RenderablePlot, so CreateContextMenu adds this one table
        /// for renderable, digital and digital signal plots alike.
        /// </summary>
        private static readonly CommandInfos _lineWidthMenuCommands = new CommandInfos(
                new RelayCommandEx(RelayCommandEx.HandleNoOp) {
                    LabelTitle = LocalizedStrings.PlotLegendCommandHost_LineWidthCommandName,
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), "Resources/LineWeightCategory.png")
                },
                new CommandInfo(
                    execute: SetLineWidth(1),
                    label: LocalizedStrings.PlotLegendCommandHost_OnePixelLineCommandName,
                    imageResource: "Resources/1pxLineWeight.png"),
                new CommandInfo(
                    execute: SetLineWidth(2),
                    label: LocalizedStrings.PlotLegendCommandHost_TwoPixelLineCommandName,
                    imageResource: "Resources/2pxLineWeight.png"),
                new CommandInfo(
                    execute: SetLineWidth(3),
                    label: LocalizedStrings.PlotLegendCommandHost_ThreePixelLineCommandName,
                    imageResource: "Resources/3pxLineWeight.png"),
                new CommandInfo(
                    execute: SetLineWidth(4),
                    label: LocalizedStrings.PlotLegendCommandHost_FourPixelLineCommandName,
                    imageResource: "Resources/4pxLineWeight.png"),
                new CommandInfo(
                    execute: SetLineWidth(5),
                    label: LocalizedStrings.PlotLegendCommandHost_FivePixelLineCommandName,
                    imageResource: "Resources/5pxLineWeight.png"));
        /// <summary>
        /// Line style submenu. Each child turns its LineStyle into a dash pattern with
        /// LineStyleValueTranslator.GetDoubleCollection when it runs, and applies that pattern to
        /// the plot.
        /// </summary>
        private static readonly CommandInfos _lineStyleMenuCommands = new CommandInfos(
                new RelayCommandEx(RelayCommandEx.HandleNoOp) {
                    LabelTitle = LocalizedStrings.PlotLegendCommandHost_LineStyleCommandName,
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), "Resources/LineStyleCategory.png")
                },
                new CommandInfo(
                    execute: SetLineStyle(LineStyle.Solid),
                    label: LocalizedStrings.PlotLegendCommandHost_LineStyleSolidCommandName,
                    imageResource: "Resources/LineStyleSolid.png"),
                new CommandInfo(
                    execute: SetLineStyle(LineStyle.Dot),
                    label: LocalizedStrings.PlotLegendCommandHost_LineStyleDotCommandName,
                    imageResource: "Resources/LineStyleDot.png"),
                new CommandInfo(
                    execute: SetLineStyle(LineStyle.DashDot),
                    label: LocalizedStrings.PlotLegendCommandHost_LineStyleDashDotCommandName,
                    imageResource: "Resources/LineStyleDashDot.png"),
                new CommandInfo(
                    execute: SetLineStyle(LineStyle.MediumDash),
                    label: LocalizedStrings.PlotLegendCommandHost_LineStyleMediumDashCommandName,
                    imageResource: "Resources/LineStyleMediumDash.png"),
                new CommandInfo(
                    execute: SetLineStyle(LineStyle.LargeDash),
                    label: LocalizedStrings.PlotLegendCommandHost_LineStyleLargeDashCommandName,
                    imageResource: "Resources/LineStyleLargeDash.png"));
        /// <summary>
        /// Fill baseline submenu, which CreateContextMenu adds only when the plot is a Plot. The
        /// first child passes null as the baseline for its no-fill item, and the other three pass
        /// Zero, NegativeInfinity and PositiveInfinity.
        /// </summary>
        private static readonly CommandInfos _fillBaselineMenuCommands = new CommandInfos(
                new RelayCommandEx(RelayCommandEx.HandleNoOp) {
                    LabelTitle = LocalizedStrings.PlotLegendCommandHost_FillBaselineCommandName,
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), "Resources/FillBaseLineCategory_16x16.png")
                },
                new CommandInfo(
                    execute: SetFillBaseline(null),
                    label: LocalizedStrings.PlotLegendCommandHost_NoFillCommandName,
                    imageResource: "Resources/FillBaseLineNone_16x16.png"),
                new CommandInfo(
                    execute: SetFillBaseline(FillBaseline.Zero),
                    label: LocalizedStrings.PlotLegendCommandHost_FillToZeroCommandName,
                    imageResource: "Resources/FillBaseLineZero_16x16.png"),
                new CommandInfo(
                    execute: SetFillBaseline(FillBaseline.NegativeInfinity),
                    label: LocalizedStrings.PlotLegendCommandHost_FillToNegativeInfinityCommandName,
                    imageResource: "Resources/FillBaseLineNegativeInfinity_16x16.png"),
                new CommandInfo(
                    execute: SetFillBaseline(FillBaseline.PositiveInfinity),
                    label: LocalizedStrings.PlotLegendCommandHost_FillToPositiveInfinityCommandName,
                    imageResource: "Resources/FillBaseLinePositiveInfinity_16x16.png"));
        /// <summary>
        /// Radix submenu for digital plots. Its header and children have no images, because
        /// CommandInfo loads an image only when an image resource is given. The handler asserts
        /// that the parameter is a DigitalPlot, so CreateContextMenu adds this table only for
        /// DigitalPlot.
        /// </summary>
        private static readonly CommandInfos _digitalGroupFormatMenuCommands = new CommandInfos(
                new RelayCommandEx(RelayCommandEx.HandleNoOp) {
                    LabelTitle = LocalizedStrings.PlotLegendCommandHost_FormatCommandName,
                },
                new CommandInfo(
                    execute: SetDigitalGroupFormat(RadixBase.None),
                    label: LocalizedStrings.PlotLegendCommandHost_NoRadixCommandName),
                new CommandInfo(
                    execute: SetDigitalGroupFormat(RadixBase.Decimal),
                    label: LocalizedStrings.PlotLegendCommandHost_DecimalRadixCommandName),
                new CommandInfo(
                    execute: SetDigitalGroupFormat(RadixBase.Hexadecimal),
                    label: LocalizedStrings.PlotLegendCommandHost_HexadecimalRadixCommandName),
                new CommandInfo(
                    execute: SetDigitalGroupFormat(RadixBase.Octal),
                    label: LocalizedStrings.PlotLegendCommandHost_OctalRadixCommandName),
                new CommandInfo(
                    execute: SetDigitalGroupFormat(RadixBase.Binary),
                    label: LocalizedStrings.PlotLegendCommandHost_BinaryRadixCommandName));
        /// <summary>
        /// Digital plot commands, with a null parent. Unlike the other tables, their parameter is
        /// the pair of the digital-plots handler and the selected plot that CreateContextMenu
        /// passes in, which is why each of their handlers unpacks a Pair. Remove is enabled only
        /// through CanRemoveDigitalPlot.
        /// </summary>
        private static readonly CommandInfos _digitalPlotMenuCommands = new CommandInfos(null,
                new CommandInfo(
                    execute: AddDigitalPlot(false),
                    label: LocalizedStrings.PlotLegendCommandHost_AddDigitalPlot),
                new CommandInfo(
                    execute: AddDigitalPlot(true),
                    label: LocalizedStrings.PlotLegendCommandHost_AddDigitalSignalPlot),
                new CommandInfo(
                    execute: RemoveDigitalPlot,
                    label: LocalizedStrings.PlotLegendCommandHost_RemoveDigitalPlot,
                    canExecute: CanRemoveDigitalPlot));

        #endregion Command Infos

        #region Attached Properties

        /// <summary>
        /// Identifies the AttachContextMenu dependency property.
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty = DependencyProperty.RegisterAttached(
           "AttachContextMenu",
           typeof(bool),
           typeof(PlotLegendCommandHost),
           new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// Identifies the ChangeDigitalPlotsHandler dependency property.
        /// </summary>
        public static readonly DependencyProperty ChangeDigitalPlotsHandlerProperty = DependencyProperty.RegisterAttached(
            "ChangeDigitalPlotsHandler",
            typeof(Action<NotifyCollectionChangedAction, object>),
            typeof(PlotLegendCommandHost),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the ChangePlotsHandler dependency property.
        /// </summary>
        public static readonly DependencyProperty ChangePlotsHandlerProperty = DependencyProperty.RegisterAttached(
            "ChangePlotsHandler",
            typeof(Action<NotifyCollectionChangedAction, object>),
            typeof(PlotLegendCommandHost),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the CanDeletePlotsHandler dependency property.
        /// </summary>
        public static readonly DependencyProperty CanDeletePlotsHandlerProperty = DependencyProperty.RegisterAttached(
            "CanDeletePlotsHandler",
            typeof(Func<bool>),
            typeof(PlotLegendCommandHost),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the SelectedPlot dependency property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly DependencyProperty SelectedPlotProperty = DependencyProperty.RegisterAttached(
            "SelectedPlot",
            typeof(PlotBase),
            typeof(PlotLegendCommandHost),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets the AttachContextMenu dependency property value.
        /// </summary>
        public static bool GetAttachContextMenu(UIElement element) {
            element.NotNull("element");

            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets the AttachContextMenu dependency property value.
        /// </summary>
        public static void SetAttachContextMenu(UIElement element, bool value) {
            element.NotNull("element");

            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Gets the ChangeDigitalPlotsHandler dependency property value.
        /// </summary>
        public static Action<NotifyCollectionChangedAction, object> GetChangeDigitalPlotsHandler(UIElement element) {
            element.NotNull("element");

            // The stored value is the handler the host attached, or null when none was set, since
            // the registered default is null. CreateContextMenu offers the digital add and remove
            // items only when this is not null.
            return (Action<NotifyCollectionChangedAction, object>)element.GetValue(ChangeDigitalPlotsHandlerProperty);
        }

        /// <summary>
        /// Sets the ChangeDigitalPlotsHandler dependency property value.
        /// </summary>
        public static void SetChangeDigitalPlotsHandler(UIElement element, Action<NotifyCollectionChangedAction, object> value) {
            element.NotNull("element");

            element.SetValue(ChangeDigitalPlotsHandlerProperty, value);
        }

        /// <summary>
        /// Gets the ChangePlotsHandler dependency property value.
        /// </summary>
        public static Action<NotifyCollectionChangedAction, object> GetChangePlotsHandler(UIElement element) {
            element.NotNull("element");

            // Null unless a host set it. CreateContextMenu uses a non-null value to add both the
            // add-plot and delete-plot items, which call it with Add and null or with Remove and
            // the plot.
            return (Action<NotifyCollectionChangedAction, object>)element.GetValue(ChangePlotsHandlerProperty);
        }

        /// <summary>
        /// Sets the ChangePlotsHandler dependency property value.
        /// </summary>
        public static void SetChangePlotsHandler(UIElement element, Action<NotifyCollectionChangedAction, object> value) {
            element.NotNull("element");

            element.SetValue(ChangePlotsHandlerProperty, value);
        }

        /// <summary>
        /// Gets the CanDeletePlotsHandler dependency property value.
        /// </summary>
        public static Func<bool> GetCanDeletePlotsHandler(UIElement element) {
            element.NotNull("element");

            // A null value here does not block deletion, because DeletePlotCommand treats a
            // missing handler as permission to delete.
            return (Func<bool>)element.GetValue(CanDeletePlotsHandlerProperty);
        }

        /// <summary>
        /// Sets the CanDeletePlotsHandler dependency property value.
        /// </summary>
        public static void SetCanDeletePlotsHandler(UIElement element, Func<bool> value) {
            element.NotNull("element");

            element.SetValue(CanDeletePlotsHandlerProperty, value);
        }

        /// <summary>
        /// Gets the SelectedPlot dependency property value.
        /// </summary>
        public static PlotBase GetSelectedPlot(UIElement element) {
            element.NotNull("element");

            // Holds the plot that OnLegendMouseRightButtonUp last found under the mouse;
            // CreateContextMenu adds nothing when this is null.
            return (PlotBase)element.GetValue(SelectedPlotProperty);
        }

        /// <summary>
        /// Sets the SelectedPlot dependency property value.
        /// </summary>
        public static void SetSelectedPlot(UIElement element, PlotBase value) {
            element.NotNull("element");

            // The right-button handler calls this with the plot found under the mouse, and the
            // commands built afterwards act on that plot.
            element.SetValue(SelectedPlotProperty, value);
        }

        #endregion Attached Properties

        #region Command Constructors

        /// <summary>
        /// Reacts only to Legend instances; on any other element the value is stored and nothing is
        /// hooked.
        /// </summary>
        private static void AttachContextMenuChanged(object sender, DependencyPropertyChangedEventArgs e) {
            Legend legend;
            if ((legend = sender as Legend) == null)
                return;
            // The handler and the right-click hook are removed on every change of the property
            // and added back only while the value is true, so they are never attached twice.
            ContextMenuSupport.RemoveCreateContextMenuHandler(legend, CreateContextMenu);
            legend.PreviewMouseRightButtonUp -= OnLegendMouseRightButtonUp;
            if (!(bool)e.NewValue)
                return;
            ContextMenuSupport.AddCreateContextMenuHandler(legend, CreateContextMenu);
            legend.PreviewMouseRightButtonUp += OnLegendMouseRightButtonUp;
        }

        /// <summary>
        /// Fills the menu in a fixed order for a RenderablePlot: plot style, plot colour, point
        /// style, line width, line style, fill baseline for a Plot only, then add and delete plot.
        /// A DigitalPlot gets line width, format and digital plot commands, and a DigitalSignalPlot
        /// gets line width and digital plot commands. Any selected plot that passes the checks ends
        /// with the visibility toggle, including a plot of none of these types. Nothing is added
        /// when the event arguments are of another type, when no plot is selected, or when the
        /// graph forbids menus.
        /// </summary>
        private static void CreateContextMenu(object sender, RoutedEventArgs e) {
            CreateContextMenuRoutedEventArgs args;
            if ((args = e as CreateContextMenuRoutedEventArgs) == null)
                return;

            var legend = sender.AssertType<Legend>();
            var selectedPlot = GetSelectedPlot(legend);
            if (selectedPlot == null)
                return;
            if (!ShouldShowContextMenu(selectedPlot))
                return;
            // The wrapper makes the selected plot the default parameter of every command it
            // creates from a table.
            var wrapper = new CommandWrapper(args, selectedPlot);

            // The style, colour, point, line and fill items need a RenderablePlot, because their
            // handlers and builders take that type.
            var plot = selectedPlot as RenderablePlot;
            if (plot != null) {
                CreatePlotStyleMenu(args, plot);
                CreatePlotColorMenu(args, plot);
                wrapper.Add(_pointStyleMenuCommands);
                wrapper.Add(_lineWidthMenuCommands);
                wrapper.Add(_lineStyleMenuCommands);
                if (plot is Plot)
                    wrapper.Add(_fillBaselineMenuCommands);

                var addPlotDelegate = GetChangePlotsHandler(legend);
                var canDeletePlotDelegate = GetCanDeletePlotsHandler(legend);
                // The add and delete items are shown only when a plot change handler is attached;
                // delete also asks the can-delete handler, and is allowed when that handler is not
                // set.
                if (addPlotDelegate != null) {
                    args.Add(new AddPlotCommand(addPlotDelegate));
                    args.Add(new DeletePlotCommand(plot, addPlotDelegate, canDeletePlotDelegate));
                }
            }

            // The pair is built whether or not a digital-plots handler is set. The digital plot
            // table is added only when the handler half is not null, and the pair then becomes the
            // parameter of each of its commands.
            var digitalPlotDelegate = new Pair<Action<NotifyCollectionChangedAction, object>, PlotBase> (
                 GetChangeDigitalPlotsHandler(legend), selectedPlot);
            if (selectedPlot is DigitalPlot) {
                wrapper.Add(_lineWidthMenuCommands);
                wrapper.Add(_digitalGroupFormatMenuCommands);
                if (digitalPlotDelegate.Item1 != null)
                    wrapper.Add(_digitalPlotMenuCommands, digitalPlotDelegate);
            }

            // A DigitalSignalPlot gets no radix submenu, because SetDigitalGroupFormat asserts a
            // DigitalPlot.
            if (selectedPlot is DigitalSignalPlot) {
                wrapper.Add(_lineWidthMenuCommands);
                if (digitalPlotDelegate.Item1 != null)
                    wrapper.Add(_digitalPlotMenuCommands, digitalPlotDelegate);
            }

            // Added for every selected plot that reaches this point, whatever its type.
            args.Add(new TogglePlotVisibilityCommand(selectedPlot));
        }

        /// <summary>
        /// The graph can veto the menu through GraphContextMenuManager.GetCanShowContextMenu. When
        /// the graph supplies no such function the menu is shown; otherwise the function's result
        /// decides.
        /// </summary>
        private static bool ShouldShowContextMenu(PlotBase plot) {
            var graph = GetGraphParent(plot);
            var func = graph.GetValueOrDefault(GraphContextMenuManager.GetCanShowContextMenu);
            return func == null || func();
        }

        /// <summary>
        /// Tries IRenderablePlot first, then IChildPlot. Returns null when the plot implements
        /// neither or when its parent is not a GraphBase.
        /// </summary>
        private static GraphBase GetGraphParent(PlotBase plot) {
            var renderablePlot = plot as IRenderablePlot;
            if (renderablePlot != null)
                return renderablePlot.GraphParent as GraphBase;
            var childPlot = plot as IChildPlot;
            if (childPlot != null)
                return childPlot.GraphParent as GraphBase;
            return null;
        }

        /// <summary>
        /// Points are 5 by 5 with no outline, so their colour comes only from Fill, which
        /// SetGroupBrushes assigns.
        /// </summary>
        private static PointPlotRenderer CreatePointRenderer() {
            return new PointPlotRenderer { Size = new System.Windows.Size(5, 5), Stroke = null, StrokeThickness = 0 };
        }

        /// <summary>
        /// Each style command gets a fresh group holding exactly one area, bar, line and point
        /// renderer, so GetRenderer finds each of the four types. A style is then defined by which
        /// of these renderers SetGroupBrushes gives a brush.
        /// </summary>
        private static PlotRendererGroup InitializeNewPlotRendererGroup() {
            var rendererGroup = new PlotRendererGroup();
            var newLinePlot = new LinePlotRenderer();
            var newPointPlot = CreatePointRenderer();
            var newAreaPlot = new AreaPlotRenderer();
            var newBarPlot = new BarPlotRenderer();
            rendererGroup.PlotRenderers.Add(newAreaPlot);
            rendererGroup.PlotRenderers.Add(newBarPlot);
            rendererGroup.PlotRenderers.Add(newLinePlot);
            rendererGroup.PlotRenderers.Add(newPointPlot);
            return rendererGroup;
        }

        /// <summary>
        /// Sets the baseline on the renderer type named by TRenderer. For any type other than
        /// AreaPlotRenderer or BarPlotRenderer, the group is returned unchanged.
        /// </summary>
        private static PlotRendererGroup InitializeNewPlotRendererGroupWithFillBaseline<TRenderer>(
                FillBaseline fillBaseline) {
            var rendererGroup = InitializeNewPlotRendererGroup();
            if (typeof(TRenderer) == typeof(AreaPlotRenderer))
                GetRenderer<AreaPlotRenderer>(rendererGroup).FillBaseline = fillBaseline;
            else if (typeof(TRenderer) == typeof(BarPlotRenderer))
                GetRenderer<BarPlotRenderer>(rendererGroup).FillBaseline = fillBaseline;
            return rendererGroup;
        }

        /// <summary>
        /// Returns the first renderer of the requested type. Enumerable.First throws
        /// InvalidOperationException when none matches; a group built by
        /// InitializeNewPlotRendererGroup holds all four types.
        /// </summary>
        private static TRenderer GetRenderer<TRenderer>(PlotRendererGroup rendererGroup) where TRenderer : PlotRenderer {
            return (TRenderer)rendererGroup.PlotRenderers.First(r => r is TRenderer);
        }

        /// <summary>
        /// Every renderer part gets a value, and null for an unused part is how a style turns that
        /// part off. For example, the Point style calls this with only pointBrush set, so the point
        /// fill takes the plot brush while the line stroke, the area fill and the bar fill and
        /// stroke become null. Bars use one brush for both fill and stroke.
        /// </summary>
        private static void SetGroupBrushes(PlotRendererGroup rendererGroup, Brush lineBrush, Brush pointBrush, Brush areaBrush, Brush barBrush) {
            GetRenderer<LinePlotRenderer>(rendererGroup).Stroke = lineBrush;
            GetRenderer<PointPlotRenderer>(rendererGroup).Fill = pointBrush;
            GetRenderer<AreaPlotRenderer>(rendererGroup).Fill = areaBrush;
            GetRenderer<BarPlotRenderer>(rendererGroup).Fill = barBrush;
            GetRenderer<BarPlotRenderer>(rendererGroup).Stroke = barBrush;
        }

        /// <summary>
        /// Adds the shared style header, then Line, Point, Line and Point, Bar for a Plot only, and
        /// Fill. Each group is built now, when the menu opens. Its brushes are filled only at
        /// execution from plot.GetPlotBrush(), so the chosen style keeps the plot's colour at that
        /// moment.
        /// </summary>
        private static void CreatePlotStyleMenu(CreateContextMenuRoutedEventArgs args, RenderablePlot selectedPlot) {
            args.Add(SetPlotStyleCommand.MenuCommand);
            args.Add(SetPlotStyleCommand.Create(selectedPlot, InitializeNewPlotRendererGroup(),
                LocalizedStrings.PlotLegendCommandHost_LineCommandName, LocalizationHelpers.NotLocalized("Resources/LineStyle_16x16.png"),
                (renderer, brush) => SetGroupBrushes(renderer, brush, null, null, null)));
            args.Add(SetPlotStyleCommand.Create(selectedPlot, InitializeNewPlotRendererGroup(),
                LocalizedStrings.PlotLegendCommandHost_PointCommandName, LocalizationHelpers.NotLocalized("Resources/PointStyle_16x16.png"),
                (renderer, brush) => SetGroupBrushes(renderer, null, brush, null, null)));
            args.Add(SetPlotStyleCommand.Create(selectedPlot, InitializeNewPlotRendererGroup(),
                LocalizedStrings.PlotLegendCommandHost_LineAndPointCommandName, LocalizationHelpers.NotLocalized("Resources/LineAndPointStyle_16x16.png"),
                (renderer, brush) => SetGroupBrushes(renderer, brush, brush, null, null)));

            bool isPlot = selectedPlot is Plot;
            if (selectedPlot is Plot) {
                // The bar group's baseline is the registered default of
                // AreaPlotRenderer.FillBaselineProperty, read from the property metadata.
                var defaultBaseline =
                           (FillBaseline)AreaPlotRenderer.FillBaselineProperty.DefaultMetadata.DefaultValue;
                args.Add(SetPlotStyleCommand.Create(selectedPlot,
                    InitializeNewPlotRendererGroupWithFillBaseline<BarPlotRenderer>(defaultBaseline),
                    LocalizedStrings.PlotLegendCommandHost_BarCommandName, LocalizationHelpers.NotLocalized("Resources/BarStyle_16x16.png"),
                    (renderer, brush) => SetGroupBrushes(renderer, null, null, null, brush)));
            }

            // The Fill style of a Plot uses that same registered default baseline, while any other
            // RenderablePlot fills down to zero.
            var fillBaseline = isPlot
                                  ? (FillBaseline)AreaPlotRenderer.FillBaselineProperty.DefaultMetadata.DefaultValue
                                  : FillBaseline.Zero;
            args.Add(SetPlotStyleCommand.Create(selectedPlot,
                InitializeNewPlotRendererGroupWithFillBaseline<AreaPlotRenderer>(fillBaseline),
                LocalizedStrings.PlotLegendCommandHost_FillCommandName, LocalizationHelpers.NotLocalized("Resources/AreaStyle_16x16.png"),
                (renderer, brush) => SetGroupBrushes(renderer, null, null, brush, null)));
        }

        /// <summary>
        /// Recolours the plot without changing its style. For every renderer in the group, Stroke
        /// and Fill are replaced only where they are already non-null. For example, after the Line
        /// style only the line stroke is set, so picking a new colour changes that stroke and
        /// leaves the point, area and bar parts at null.
        /// </summary>
        private static void SetNonNullGroupBrushes(PlotRendererGroup rendererGroup, Brush brush) {
            foreach (PlotRenderer renderer in rendererGroup.PlotRenderers) {
                foreach (DependencyProperty prop in new[] {Shape.StrokeProperty, Shape.FillProperty}) {
                    if (renderer.GetValue(prop) != null)
                        renderer.SetValue(prop, brush);
                }
            }
        }

        /// <summary>
        /// The top-level item is a no-op command whose menu visual shows a swatch of the plot's
        /// current brush, and its single child is a ColorPicker embedded as a menu item. Colour
        /// changes reach the plot both through the picker's SelectedBrushChanged event and when the
        /// child command executes. Both paths use the one renderer obtained from GetClonedRenderer.
        /// </summary>
        private static void CreatePlotColorMenu(CreateContextMenuRoutedEventArgs args, RenderablePlot selectedPlot) {
            var brush = selectedPlot.GetPlotBrush();
            var command = new RelayCommandEx(RelayCommandEx.HandleNoOp) {
                LabelTitle = LocalizedStrings.PlotLegendCommandHost_PlotColorMenuCommand
            };
            args.Add(command, new PlotColorTopLevelCommandVisualFactory(brush));

            var visual = new ColorPicker {
                ShowAdvanced = true,
                ShowCustomColors = false,
                ShowGradientPicker = false
            };

            var plotColorCommand = SetPlotColorCommand.Create(selectedPlot,
                selectedPlot.GetClonedRenderer(), command, SetNonNullGroupBrushes);
            // The brush is set before the handler is subscribed, so this initial assignment does
            // not run the handler.
            visual.SelectedBrush = brush;
            visual.SelectedBrushChanged += plotColorCommand.OnBrushChanged;
            args.Add(plotColorCommand, ControlMenuItemFactory.FromVisual(visual));
        }

        /// <summary>
        /// Records which plot was right-clicked. The hit test reports the first FrameworkElement
        /// under the mouse, and GetPlot walks up from it to a plot. A plot that is found becomes
        /// SelectedPlot; when none is found, the event is marked handled.
        /// </summary>
        private static void OnLegendMouseRightButtonUp(object sender, MouseButtonEventArgs e) {
            FrameworkElement hit = null;
            // Visuals that are not a FrameworkElement are skipped with Continue. The first
            // FrameworkElement stops the test and is kept in hit, which stays null when the point
            // hits none.
            HitTestResultCallback hitTestResultCallback = delegate(System.Windows.Media.HitTestResult hitTestResult) {
                hit = hitTestResult.VisualHit as FrameworkElement;
                if (hit == null) {
                    return HitTestResultBehavior.Continue;
                }
                return HitTestResultBehavior.Stop;
            };

            var legend = sender.AssertType<Legend>();
            var mousePosition = e.MouseDevice.GetPosition(legend);
            VisualTreeHelper.HitTest(legend, null, hitTestResultCallback, new PointHitTestParameters(mousePosition));

            var plot = GetPlot(hit);
            if (plot != null) {
                SetSelectedPlot(legend, plot);
            } else {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Walks from the element itself up through its ancestors and returns the first DataContext
        /// that is a PlotBase, or null when none is. An element whose own DataContext is something
        /// else therefore still resolves to the nearest ancestor bound to a plot.
        /// </summary>
        private static PlotBase GetPlot(FrameworkElement child) {
            return child.GetAncestorsInclusive<FrameworkElement>()
                .Select(e => e.DataContext as PlotBase)
                .WhereNotNull()
                .FirstOrDefault();
        }

        /// <summary>
        /// Each of these factories runs once while the static tables are built and returns a
        /// closure over its argument. At execution, the parameter is whatever CommandInfo.Create
        /// stored, which by default is the selected plot.
        /// </summary>
        private static RelayCommandEx.ExecuteHandler SetPointShape(PointShape pointShape) {
            return a => a.Parameter.AssertType<RenderablePlot>().SetPointShape(pointShape);
        }

        private static RelayCommandEx.ExecuteHandler SetFillBaseline(FillBaseline baseline) {
            return a => a.Parameter.AssertType<RenderablePlot>().SetFillBaseline(baseline);
        }

        private static RelayCommandEx.ExecuteHandler SetLineWidth(double thickness) {
            return a => (a.Parameter as PlotBase).SetLineWidth(thickness);
        }

        private static RelayCommandEx.ExecuteHandler SetLineStyle(LineStyle style) {
            // The LineStyle value is converted to a dash collection each time the command runs,
            // not when the table is built.
            return a => a.Parameter.AssertType<RenderablePlot>().SetLineStyle(LineStyleValueTranslator.GetDoubleCollection(style));
        }

        private static RelayCommandEx.ExecuteHandler SetDigitalGroupFormat(RadixBase radixBase) {
            return a => a.Parameter.AssertType<DigitalPlot>().SetDigitalGroupFormat(radixBase);
        }

        /// <summary>
        /// Adds a plot or a signal through the host's digital-plots handler, using the handler and
        /// plot pair as the parameter. The DigitalPlot is the plot itself or, for a
        /// DigitalSignalPlot, its PlotParent. With signalPlot true the handler receives Add and
        /// that DigitalPlot; otherwise it receives Add and the DigitalGraph that holds it.
        /// </summary>
        private static RelayCommandEx.ExecuteHandler AddDigitalPlot(bool signalPlot) {
            return a => {
                var commandParam = a.Parameter.AssertType<Pair<Action<NotifyCollectionChangedAction,
                    object>,
                  PlotBase>>();
                var handler = commandParam.Item1;
                var plot = commandParam.Item2;
                var digitalPlot = plot as DigitalPlot ?? plot.AssertType<DigitalSignalPlot>().PlotParent;
                handler(NotifyCollectionChangedAction.Add,
                    signalPlot ? digitalPlot : (object)digitalPlot.GraphParent.AssertType<DigitalGraph>());
            };
        }

        /// <summary>
        /// Enables Remove only when the plot has a non-negative Index and its container holds more
        /// than one member, so the last plot or signal cannot be removed. A DigitalPlot counts the
        /// plots of its DigitalGraph, and a DigitalSignalPlot counts the signal plots of its
        /// parent, or 0 without a parent. For example, a graph with one digital plot gives 1 and
        /// returns false, while a parent with three signals gives 3 and returns true.
        /// </summary>
        private static bool CanRemoveDigitalPlot(ICommandParameter parameter) {
            var commandParam = parameter.Parameter.AssertType<Pair<Action<NotifyCollectionChangedAction, object>,
                   PlotBase>>();
            var plot = commandParam.Item2;
            if (plot.Index < 0)
                return false;
            int plotCount;
            var dPlot = plot as DigitalPlot;
            if (dPlot != null) {
                plotCount = dPlot.GraphParent.AssertType<DigitalGraph>().Plots.Count;
            } else {
                dPlot = plot.AssertType<DigitalSignalPlot>().PlotParent;
                plotCount = dPlot?.SignalPlots.Count ?? 0;
            }
            return plotCount > 1;
        }

        /// <summary>
        /// Passes Remove and the selected plot itself, either a DigitalPlot or a DigitalSignalPlot,
        /// to the host's handler; whether the command is enabled is left to CanRemoveDigitalPlot.
        /// </summary>
        private static void RemoveDigitalPlot(ICommandParameter parameter) {
            var commandParam = parameter.Parameter.AssertType<Pair<Action<NotifyCollectionChangedAction, object>,
                  PlotBase>>();
            var handler = commandParam.Item1;
            var plot = commandParam.Item2;
            handler(NotifyCollectionChangedAction.Remove, plot);
        }

        /// <summary>
        /// An immutable description of one menu item, kept in the static tables. The command itself
        /// is created anew by Create each time a menu is built.
        /// </summary>
        private struct CommandInfo {
            private readonly RelayCommandEx.CanExecuteHandler _canExecute;
            private readonly RelayCommandEx.ExecuteHandler _execute;
            private readonly string _label;
            private readonly string _imageResource;

            public CommandInfo(RelayCommandEx.ExecuteHandler execute, string label,
                string imageResource = null, RelayCommandEx.CanExecuteHandler canExecute = null) {
                _execute = execute;
                _label = label;
                _imageResource = imageResource;
                _canExecute = canExecute;
            }

            /// <summary>
            /// The image is loaded on each call and is null when no resource was given. The third
            /// constructor argument is a callback that writes the captured parameter into the
            /// command parameter p, which is how handlers receive the plot or pair through
            /// a.Parameter.
            /// </summary>
            public RelayCommandEx Create(RelayCommandEx parent, object parameter) {
                var imageSource = _imageResource == null ? null : ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), _imageResource);
                return new RelayCommandEx(_execute, _canExecute, (v, p) => p.Parameter = parameter) {
                    LabelTitle = _label,
                    PopupMenuParent = parent,
                    SmallImageSource = imageSource
                };
            }

            public override string ToString() {
                return _label ?? "<empty>";
            }
        }

        /// <summary>
        /// A submenu table made of one header command, shared by every menu built from it, plus the
        /// child descriptions. A default-constructed value has a null array, which only ToString
        /// checks for.
        /// </summary>
        private struct CommandInfos {
            public RelayCommandEx Parent { get; }

            private readonly CommandInfo[] _infos;

            public CommandInfos(RelayCommandEx parent, params CommandInfo[] infos) {
                Parent = parent;
                _infos = infos;
            }

            /// <summary>
            /// Builds one new command per description, in table order, each with Parent as its
            /// PopupMenuParent and with the same parameter.
            /// </summary>
            public RelayCommandEx[] Create(object parameter) {
                var result = new RelayCommandEx[_infos.Length];
                for (var i = 0; i < _infos.Length; i++)
                    result[i] = _infos[i].Create(Parent, parameter);
                return result;
            }

            /// <summary>
            /// For a five-item table with a header, this gives the header's label followed by ":
            /// Commands=5".
            /// </summary>
            public override string ToString() {
                if (_infos != null) {
                    return Parent != null ? Parent.LabelTitle + ": Commands=" + _infos.Length
                                                     : "Commands=" + _infos.Length;
                }
                return "<empty>";
            }
        }

        /// <summary>
        /// Adds tables to the menu being built, using the selected plot as the parameter unless the
        /// caller supplies another.
        /// </summary>
        private sealed class CommandWrapper {
            private readonly CreateContextMenuRoutedEventArgs _createArgs;
            private readonly PlotBase _selectedPlot;

            public CommandWrapper(CreateContextMenuRoutedEventArgs createArgs, PlotBase selectedPlot) {
                _createArgs = createArgs;
                _selectedPlot = selectedPlot;
            }

            /// <summary>
            /// The header goes in first, then each child in table order.
            /// </summary>
            public void Add(CommandInfos infos, object parameter = null) {
                Add(infos.Parent);
                infos.Create(parameter ?? _selectedPlot).ForEach(Add);
            }

            private void Add(RelayCommandEx command) {
                _createArgs.Add(command);
            }
        }

        /// <summary>
        /// A plot style item; every instance hangs under the one static MenuCommand header.
        /// </summary>
        private class SetPlotStyleCommand : RelayCommandEx {
            public static readonly RelayCommandEx MenuCommand = new RelayCommandEx(
                RelayCommandEx.HandleNoOp) {
                LabelTitle = LocalizedStrings.PlotLegendCommandHost_PlotStyleCommandName,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), "Resources/PlotStyleCategory_16x16.png")
            };

            public static SetPlotStyleCommand Create<TRenderer>(RenderablePlot plot, TRenderer renderer,
                string label, string imageResource, Action<TRenderer, Brush> brushSetter) where TRenderer : PlotRenderer {
                var execute = SetPlotStyle(plot, renderer, brushSetter);
                return new SetPlotStyleCommand(label, imageResource, execute);
            }

            private SetPlotStyleCommand(string label, string imageResource, ExecuteHandler execute) : base(execute) {
                LabelTitle = label;
                PopupMenuParent = MenuCommand;
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlotLegendCommandHost), imageResource);
            }

            /// <summary>
            /// At execution, the plot's current brush is applied to the captured group, and that
            /// same group instance becomes the plot's renderer.
            /// </summary>
            private static RelayCommandEx.ExecuteHandler SetPlotStyle<TRenderer>(RenderablePlot plot,
                TRenderer renderer, Action<TRenderer, Brush> brushSetter) where TRenderer : PlotRenderer {
                return a => {
                    brushSetter(renderer, plot.GetPlotBrush());
                    plot.Renderer = renderer;
                };
            }
        }

        /// <summary>
        /// Gives the colour item a 16 by 16 rectangle icon filled with the brush captured when the
        /// menu was built; Detach clears the icon again.
        /// </summary>
        private class PlotColorTopLevelCommandVisualFactory : PopupMenuItemFactory {
            private readonly Brush _colorBrush;

            public PlotColorTopLevelCommandVisualFactory(Brush colorBrush) {
                _colorBrush = colorBrush;
            }

            public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context) {
                base.Attach(command, visual, context);
                ((PopupMenuItem)GetCommandSourceForVisual(visual)).Icon = new Rectangle {
                    Width = 16,
                    Height = 16,
                    Fill = _colorBrush
                };
            }

            public override void Detach(PlatformVisual visual) {
                base.Detach(visual);
                ((PopupMenuItem)GetCommandSourceForVisual(visual)).Icon = null;
            }
        }

        /// <summary>
        /// The ColorPicker child of the colour item. It has no label and is parented to the
        /// top-level colour command. Both its execute handler and OnBrushChanged go through
        /// UpdateBrush with the same plot, renderer and brush setter.
        /// </summary>
        private class SetPlotColorCommand : RelayCommandEx {
            public static SetPlotColorCommand Create<TRenderer>(RenderablePlot plot, TRenderer renderer,
                           ICommandEx parent, Action<TRenderer, Brush> brushSetter) where TRenderer : PlotRenderer {
                var execute = SetPlotColor(plot, renderer, brushSetter);

                return new SetPlotColorCommand(parent, execute) {
                    OnBrushChanged =
                   (sender, e) => UpdateBrush(sender as ColorPicker, plot, renderer, brushSetter)
                };
            }

            /// <summary>
            /// CreatePlotColorMenu subscribes this handler to the picker's SelectedBrushChanged
            /// event, so each colour chosen in the picker is applied at once.
            /// </summary>
            public EventHandler<EventArgs> OnBrushChanged { get; private set; }

            private SetPlotColorCommand(ICommandEx parent, ExecuteHandler execute) : base(execute) {
                LabelTitle = null;
                PopupMenuParent = parent;
            }

            private static RelayCommandEx.ExecuteHandler SetPlotColor<TRenderer>(RenderablePlot plot,
               TRenderer renderer, Action<TRenderer, Brush> brushSetter) where TRenderer : PlotRenderer {
                // On execution, the picker is found as the Content of the ControlMenuItem that
                // shows this command.
                return parameter =>
                    UpdateBrush(((ControlMenuItem)parameter.AssociatedVisual).Content as ColorPicker,
                            plot, renderer, brushSetter);
            }

            /// <summary>
            /// Does nothing when no ColorPicker was found. Otherwise it recolours the renderer and
            /// assigns it to the plot again, each time with the same renderer instance.
            /// </summary>
            private static void UpdateBrush<TRenderer>(ColorPicker visual, RenderablePlot plot, TRenderer renderer,
                Action<TRenderer, Brush> brushSetter) where TRenderer : PlotRenderer {
                if (visual != null) {
                    brushSetter(renderer, visual.SelectedBrush);
                    plot.Renderer = renderer;
                }
            }
        }

        /// <summary>
        /// The Visible item, which is shown checked while the plot is visible.
        /// </summary>
        private class TogglePlotVisibilityCommand : RelayCommandEx {
            public TogglePlotVisibilityCommand(PlotBase plot) : base(ToggleVisibility(plot), CanToggleVisibility(plot)) {
                LabelTitle = LocalizedStrings.PlotLegendCommandHost_VisibleCommandName;
                Weight = .01;
            }

            /// <summary>
            /// Always enabled. The check state is reported as a side effect: the parameter is cast
            /// to CheckableCommandParameter, and IsChecked is set to true only when the plot is
            /// Visible.
            /// </summary>
            private static CanExecuteHandler CanToggleVisibility(PlotBase plot) {
                return parameter => {
                    var checkableParameter = (CheckableCommandParameter)parameter;
                    checkableParameter.IsChecked = plot.Visibility == Visibility.Visible;
                    return true;
                };
            }

            /// <summary>
            /// Collapsed becomes Visible and any other value becomes Collapsed, so a Hidden plot
            /// becomes Collapsed rather than Visible.
            /// </summary>
            private static ExecuteHandler ToggleVisibility(PlotBase plot) {
                return a => plot.Visibility = plot.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Always enabled. On execution, the host's plot handler receives Add with null as the
        /// object.
        /// </summary>
        private class AddPlotCommand : RelayCommandEx {
            public AddPlotCommand(Action<NotifyCollectionChangedAction, object> action) : base(AddPlot(action), CanAddPlot()) {
                LabelTitle = LocalizedStrings.PlotLegendCommandHost_AddPlot;
            }

            private static CanExecuteHandler CanAddPlot() {
                return parameter => true;
            }

            private static ExecuteHandler AddPlot(Action<NotifyCollectionChangedAction, object> handler) {
                return parameter => handler(NotifyCollectionChangedAction.Add, null);
            }
        }

        /// <summary>
        /// Enabled when no can-delete handler was given or when that handler returns true. On
        /// execution, the host's handler receives Remove and the plot this command was built for.
        /// </summary>
        private class DeletePlotCommand : RelayCommandEx {
            public DeletePlotCommand(RenderablePlot plot,
                Action<NotifyCollectionChangedAction, object> handler, Func<bool> canDeleteHandler)
                : base(DeletePlot(plot, handler), CanDeletePlot(canDeleteHandler)) {
                LabelTitle = LocalizedStrings.PlotLegendCommandHost_DeletePlot;
            }

            private static CanExecuteHandler CanDeletePlot(Func<bool> canDeleteHandler) {
                return parameter => canDeleteHandler == null || canDeleteHandler();
            }

            private static ExecuteHandler DeletePlot(RenderablePlot plot,
                                                        Action<NotifyCollectionChangedAction, object> handler) {
                return parameter => handler(NotifyCollectionChangedAction.Remove, plot);
            }
        }

        #endregion Command Constructors
    }
}
