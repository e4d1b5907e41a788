/*
 * Builds and holds the static shell commands that a designer uses to edit graph and chart
 * controls: the color scale dialog, chart history length, anti-aliasing and plot-name options,
 * plot area margins, time stamp use, and showing or locking legends and graph tools. The static
 * constructor creates each command and wires it to a private can-execute and execute handler pair
 * that works on the current selection. Most can-execute handlers also write the selection's
 * current value into the command parameter, so the bound control shows it before anything is
 * executed. Model changes are wrapped in transactions from the element's TransactionManager, and
 * two public methods lay the margin and parts commands out in a presentation context. Four static
 * reset flags tie the scale-layout toggle to the margin boxes: the toggle sets all of them, and
 * each margin query clears its own flag after reloading its box.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Design;

public class GraphCommands
{
    /// <summary>
    /// Prepended to each command's UniqueId in the static constructor, giving ids such as
    /// "NI.GraphCommands:PlotAxesGroupCommand".
    /// </summary>
    private static readonly string _uniqueIdPrefix;

    public static readonly ICommandEx GraphPropertyGridTabCommand;

    public static readonly ICommandEx LabelFontSubgroupCommand;

    public static readonly PropertySymbolCommand IsAntiAliasedCommand;

    public static readonly PropertySymbolCommand MetadataAlwaysOverridesPlotLabelsCommand;

    public static readonly ICommandEx PlotAxesGroupCommand;

    public static readonly ICommandEx CursorAxesGroupCommand;

    public static readonly ICommandEx ColorScaleSettingsCommand;

    public static readonly ICommandEx BindChartHistoryCommand;

    public static readonly ICommandEx PlotAreaSubgroupCommand;

    /// <summary>
    /// Toggles each selected graph between automatic scale layout (margin cleared to NaN) and a
    /// manual plot area margin that the four margin commands below can edit.
    /// </summary>
    public static readonly ICommandEx ToggleSuppressScaleLayoutCommand;

    /// <summary>
    /// Set by ToggleSuppressScaleLayout and read and cleared by CanSetPlotAreaMargin through a ref,
    /// so the next query for the left box reloads it from the desired margin. The field is static,
    /// so one flag serves every graph and document.
    /// </summary>
    private static bool _resetLeft;

    /// <summary>
    /// Same role as _resetLeft for the top margin box.
    /// </summary>
    private static bool _resetTop;

    /// <summary>
    /// Same role as _resetLeft for the right margin box.
    /// </summary>
    private static bool _resetRight;

    /// <summary>
    /// Same role as _resetLeft for the bottom margin box.
    /// </summary>
    private static bool _resetBottom;

    public static readonly ICommandEx SetPlotAreaMarginLeftCommand;

    public static readonly ICommandEx SetPlotAreaMarginTopCommand;

    public static readonly ICommandEx SetPlotAreaMarginRightCommand;

    public static readonly ICommandEx SetPlotAreaMarginBottomCommand;

    public static readonly ICommandEx UseTimeStampCommand;

    public static readonly ICommandEx GraphStyleCommand;

    public static readonly ICommandEx PartsLayoutCommand;

    public static readonly ICommandEx ShowPlotLegendCommand;

    public static readonly ICommandEx ShowCursorLegendCommand;

    public static readonly ICommandEx ShowScaleLegendCommand;

    public static readonly ICommandEx ShowGraphToolsCommand;

    public static readonly ICommandEx ToggleLockPlotLegendCommand;

    public static readonly ICommandEx ToggleLockCursorLegendCommand;

    public static readonly ICommandEx ToggleLockScaleLegendCommand;

    public static readonly ICommandEx ToggleLockGraphToolsCommand;

    /// <summary>
    /// Opens one user transaction on the model's TransactionManager, shows the dialog modally over
    /// the main window, and commits only when DialogResult is true. A false or null result cancels
    /// the transaction, so edits the dialog made to the model while it was open are discarded. The
    /// model must be an Element, or the cast throws before the dialog is created.
    /// </summary>
    private static void LaunchTransactedDialog<TModel>(TModel model, Func<TModel, BaseWindow> createDialog)
    {
        using IActiveTransaction activeTransaction = ((Element)((object)model)).TransactionManager.BeginTransaction("modify settings", TransactionPurpose.User);
        BaseWindow baseWindow = createDialog(model);
        baseWindow.ShowModal(Application.Current.MainWindow, null, null);
        if (baseWindow.DialogResult == true)
        {
            activeTransaction.Commit();
        }
        else
        {
            activeTransaction.Cancel();
        }
    }

    /// <summary>
    /// Enabled only when the selection holds exactly one intensity graph or color scale in total.
    /// For example, one intensity graph plus one color scale gives 1 + 1 = 2, so the command is
    /// disabled.
    /// </summary>
    private static bool CanLaunchColorScaleSettings(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        List<IntensityGraphModel> intensityGraphs = ShellCommandHelpers.GetSelectedModels<IntensityGraphModel>(selection).ToList();
        List<ColorScaleModel> colorScales = ShellCommandHelpers.GetSelectedModels<ColorScaleModel>(selection).ToList();
        return intensityGraphs.Count + colorScales.Count == 1;
    }

    /// <summary>
    /// Prefers a directly selected color scale. Otherwise it edits the ColorScale of the selected
    /// intensity graph; CanLaunchColorScaleSettings guarantees that exactly one of the two is
    /// present.
    /// </summary>
    private static void LaunchColorScaleSettings(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        IntensityGraphModel intensityModel = ShellCommandHelpers.GetSelectedModels<IntensityGraphModel>(selection).FirstOrDefault();
        LaunchTransactedDialog(ShellCommandHelpers.GetSelectedModels<ColorScaleModel>(selection).FirstOrDefault() ?? intensityModel.ColorScale, (ColorScaleModel m) => new IntensityGraphColorScaleSettingsEditor(m));
    }

    /// <summary>
    /// Applies the parameter's integer value as the buffer size of every selected chart inside one
    /// transaction owned by the first chart's manager. An empty selection does nothing.
    /// </summary>
    private static void SetChartHistoryLength(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        ICollection<ChartModel> selectedModels = ShellCommandHelpers.GetSelectedModels<ChartModel>(selection).ToList();
        // The parameter is read before the empty check, so its value must be an int even when no
        // chart is selected.
        int bufferSize = (int)((ValueCommandParameter)parameter).Value;
        if (!selectedModels.IsEmpty())
        {
            using IActiveTransaction activeTransaction = ((Element)selectedModels.First()).TransactionManager.BeginTransaction("Change chart history length", TransactionPurpose.User);
            // Catches only OutOfMemoryException from a large buffer request and cancels the
            // transaction, so no chart keeps the new size. Other exceptions propagate, and the
            // using block disposes the uncommitted transaction.
            try
            {
                foreach (ChartModel item in selectedModels)
                {
                    ((UIModel)item).ToBindable().GetBufferSizeProvider()
                        .BufferSize = bufferSize;
                }
                activeTransaction.Commit();
            }
            catch (OutOfMemoryException)
            {
                activeTransaction.Cancel();
            }
        }
    }

    /// <summary>
    /// Returns true when no selected chart is null, so an empty selection also counts as settable.
    /// When enabled, it fills the parameter from GetSelectedValue over the charts' current buffer
    /// sizes, so the box shows the present history length.
    /// </summary>
    private static bool CanSetChartHistoryLength(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        ICollection<ChartModel> selectedModels = ShellCommandHelpers.GetSelectedModels<ChartModel>(selection).ToList();
        bool canSet = selectedModels.All((ChartModel m) => m != null);
        if (canSet)
        {
            ((ValueCommandParameter)parameter).Value = ShellCommandHelpers.GetSelectedValue(selectedModels, null, (ChartModel m) => ((UIModel)m).ToBindable().GetBufferSizeProvider()
                    .BufferSize);
        }
        return canSet;
    }

    /// <summary>
    /// Places the manual margin editors inside the configuration pane's layout group. The group
    /// holds a separator, a subgroup containing the scale-layout checkbox, and two rows of two
    /// numeric boxes: left and top first, then right and bottom.
    /// </summary>
    public static void AddPlotAreaMarginContent(ICommandPresentationContext context)
    {
        using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
        {
            // The weight 0.69 sits just below the 0.7 given to PlotAreaSubgroupCommand in the
            // static constructor.
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
            {
                Weight = 0.69
            });
            using (context.AddGroup(PlotAreaSubgroupCommand))
            {
                context.Add(ToggleSuppressScaleLayoutCommand, CheckBoxFactory.ForConfigurationPane);
                // Each row is a two-column grid with equal columns and 5 units of spacing, and
                // each column holds one double-typed numeric box.
                using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new NColumnLayoutFactory
                {
                    ColumnDefinitions = new ColumnDefinition[2]
                    {
                        new ColumnDefinition(),
                        new ColumnDefinition()
                    },
                    ColumnSpacing = 5.0
                }))
                {
                    context.Add(SetPlotAreaMarginLeftCommand, new NumericTextBoxFactory(PFTypes.Double));
                    context.Add(SetPlotAreaMarginTopCommand, new NumericTextBoxFactory(PFTypes.Double));
                }
                using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), new NColumnLayoutFactory
                {
                    ColumnDefinitions = new ColumnDefinition[2]
                    {
                        new ColumnDefinition(),
                        new ColumnDefinition()
                    },
                    ColumnSpacing = 5.0
                }))
                {
                    context.Add(SetPlotAreaMarginRightCommand, new NumericTextBoxFactory(PFTypes.Double));
                    context.Add(SetPlotAreaMarginBottomCommand, new NumericTextBoxFactory(PFTypes.Double));
                }
            }
        }
    }

    /// <summary>
    /// Shows a checked or unchecked box when all selected graphs agree on SuppressScaleLayout, and
    /// an indeterminate (null) state when they differ. It always returns true. Every selected model
    /// must implement IGraphModelWithPlotAreaMargin, and an empty selection throws at First().
    /// </summary>
    private static bool CanToggleSuppressScaleLayout(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        bool suppressScaleLayout = ((IGraphModelWithPlotAreaMargin)selection.First().Model).SuppressScaleLayout;
        bool allSame = selection.All((IViewModel g) => ((IGraphModelWithPlotAreaMargin)g.Model).SuppressScaleLayout == suppressScaleLayout);
        ((ICheckableCommandParameter)parameter).IsChecked = (allSame ? new bool?(suppressScaleLayout) : null);
        return true;
    }

    /// <summary>
    /// Uses one transaction from the first selected graph's manager for all items. Each item flips
    /// its own flag, so a mixed selection stays mixed but inverted.
    /// </summary>
    private static void ToggleSuppressScaleLayout(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        using IActiveTransaction activeTransaction = ((Element)ShellCommandHelpers.GetSelectedModels<GraphBaseModel>(selection).First()).TransactionManager.BeginTransaction("modify SuppressScaleLayout", TransactionPurpose.User);
        foreach (IViewModel item in selection)
        {
            IGraphModelWithPlotAreaMargin graphModelWithPlotAreaMargin = (IGraphModelWithPlotAreaMargin)item.Model;
            IGraphViewModelWithPlotAreaMargin graphViewModel = (IGraphViewModelWithPlotAreaMargin)item;
            graphModelWithPlotAreaMargin.SuppressScaleLayout = !graphModelWithPlotAreaMargin.SuppressScaleLayout;
            // When suppression turns off, the margin is cleared to NaN on all four sides, which
            // the code uses for automatic layout. When it turns on, the margin is seeded from the
            // view model's DesiredPlotAreaMargin, so the plot area keeps its current layout as the
            // new manual margin.
            graphModelWithPlotAreaMargin.PlotAreaMargin = ((!graphModelWithPlotAreaMargin.SuppressScaleLayout) ? new SMThickness(float.NaN, float.NaN, float.NaN, float.NaN) : (SMThickness)graphViewModel.DesiredPlotAreaMargin);
        }
        // Forces each margin box to reload from the desired margin on its next can-execute query,
        // because the model margin has just been replaced wholesale.
        _resetLeft = (_resetRight = (_resetBottom = (_resetTop = true)));
        activeTransaction.Commit();
    }

    /// <summary>
    /// Shared can-execute logic for the four margin boxes. getMarginValue picks one side of a
    /// Thickness, and resetValue is that side's static flag. The displayed value is refreshed only
    /// while the user is not editing the control and all selected graphs agree on that side. The
    /// command is enabled only when every selected graph suppresses scale layout.
    /// </summary>
    private static bool CanSetPlotAreaMargin(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<Thickness, double> getMarginValue, ref bool resetValue)
    {
        GraphBaseViewModel vm = (GraphBaseViewModel)selection.First();
        double firstMarginValue = getMarginValue((Thickness)((IGraphModelWithPlotAreaMargin)((VisualViewModel)vm).Model).PlotAreaMargin);
        bool allSameMargin = selection.All((IViewModel g) => getMarginValue((Thickness)((IGraphModelWithPlotAreaMargin)g.Model).PlotAreaMargin) == firstMarginValue);
        ValueCommandParameter valueCommandParameter = (ValueCommandParameter)parameter;
        // The non-short-circuit & evaluates both operands. Skipping the refresh while
        // IsTrackingUser is true keeps the box from overwriting a value the user is still typing.
        if (!((VisualViewModel)vm).EditControl.IsTrackingUser & allSameMargin)
        {
            double? value = (double?)valueCommandParameter.Value;
            IGraphModelWithPlotAreaMargin model = (IGraphModelWithPlotAreaMargin)((VisualViewModel)vm).Model;
            IGraphViewModelWithPlotAreaMargin graphViewModel = (IGraphViewModelWithPlotAreaMargin)vm;
            double marginValue = getMarginValue(graphViewModel.DesiredPlotAreaMargin);
            // A pending reset, or automatic layout with a shown value that differs from the
            // desired margin, loads the desired side into the box and clears the flag. For
            // example, with SuppressScaleLayout false, a desired left of 42 and a box showing 30,
            // the box becomes 42.
            if (resetValue || (!model.SuppressScaleLayout && value != marginValue))
            {
                valueCommandParameter.Value = marginValue;
                resetValue = false;
            }
            else if (model.SuppressScaleLayout && !value.HasValue)
            {
                double currentMarginValue = getMarginValue(graphViewModel.PlotAreaMargin);
                valueCommandParameter.Value = currentMarginValue;
            }
        }
        return selection.All((IViewModel g) => ((IGraphModelWithPlotAreaMargin)g.Model).SuppressScaleLayout);
    }

    /// <summary>
    /// Applies one side's new value to every selected graph. A SimpleSustainedTransaction is
    /// attached to the parameter on the first call and then begun or sustained on each call, so a
    /// run of edits through the same parameter joins one sustained transaction. Each individual
    /// write is committed in a NonUser transaction from the first graph's manager.
    /// </summary>
    private static void SetPlotAreaMargin(ICommandParameter parameter, IEnumerable<IViewModel> selection, string description, Func<double, Thickness, Thickness> setMarginWithNewValue)
    {
        GraphBaseViewModel graphBaseViewModel = (GraphBaseViewModel)selection.First();
        VisualModel model = ((VisualViewModel)graphBaseViewModel).Model;
        if (!parameter.QueryService<SimpleSustainedTransaction>().Any())
        {
            ((IServiceAggregator)parameter).AttachService(new SimpleSustainedTransaction(graphBaseViewModel, ((Element)model).TransactionManager, description));
        }
        parameter.QueryService<SimpleSustainedTransaction>().First().BeginOrSustain();
        using (IActiveTransaction activeTransaction = ((Element)model).TransactionManager.BeginTransaction(description, TransactionPurpose.NonUser))
        {
            foreach (IViewModel item in selection)
            {
                // The other three sides come from each view model's current PlotAreaMargin. For
                // example, a margin of (10, 20, 30, 40) with a new left value of 5 becomes (5, 20,
                // 30, 40).
                Thickness thickness = ((IGraphViewModelWithPlotAreaMargin)item).PlotAreaMargin;
                Thickness newValue = setMarginWithNewValue((double)((ValueCommandParameter)parameter).Value, thickness);
                ((IGraphModelWithPlotAreaMargin)item.Model).PlotAreaMargin = (SMThickness)newValue;
            }
            activeTransaction.Commit();
        }
    }

    /// <summary>
    /// Reads the Left side and uses _resetLeft as the reset flag.
    /// </summary>
    private static bool CanSetPlotAreaMarginLeft(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        return CanSetPlotAreaMargin(parameter, selection, (Thickness margin) => margin.Left, ref _resetLeft);
    }

    /// <summary>
    /// The lambda replaces only Left and copies Top, Right and Bottom from the graph's current
    /// margin.
    /// </summary>
    private static void SetPlotAreaMarginLeft(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        SetPlotAreaMargin(parameter, selection, "PlotAreaMargin.Left change", (double left, Thickness margin) => new Thickness(left, margin.Top, margin.Right, margin.Bottom));
    }

    /// <summary>
    /// Reads the Top side and uses _resetTop as the reset flag.
    /// </summary>
    private static bool CanSetPlotAreaMarginTop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        return CanSetPlotAreaMargin(parameter, selection, (Thickness margin) => margin.Top, ref _resetTop);
    }

    /// <summary>
    /// The lambda replaces only Top and keeps the other three sides.
    /// </summary>
    private static void SetPlotAreaMarginTop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        SetPlotAreaMargin(parameter, selection, "PlotAreaMargin.Top change", (double top, Thickness margin) => new Thickness(margin.Left, top, margin.Right, margin.Bottom));
    }

    /// <summary>
    /// Reads the Right side and uses _resetRight as the reset flag.
    /// </summary>
    private static bool CanSetPlotAreaMarginRight(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        return CanSetPlotAreaMargin(parameter, selection, (Thickness margin) => margin.Right, ref _resetRight);
    }

    /// <summary>
    /// The lambda replaces only Right and keeps the other three sides.
    /// </summary>
    private static void SetPlotAreaMarginRight(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        SetPlotAreaMargin(parameter, selection, "PlotAreaMargin.Right change", (double right, Thickness margin) => new Thickness(margin.Left, margin.Top, right, margin.Bottom));
    }

    /// <summary>
    /// Reads the Bottom side and uses _resetBottom as the reset flag.
    /// </summary>
    private static bool CanSetPlotAreaMarginBottom(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        return CanSetPlotAreaMargin(parameter, selection, (Thickness margin) => margin.Bottom, ref _resetBottom);
    }

    /// <summary>
    /// The lambda replaces only Bottom and keeps the other three sides.
    /// </summary>
    private static void SetPlotAreaMarginBottom(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        SetPlotAreaMargin(parameter, selection, "PlotAreaMargin.Bottom change", (double bottom, Thickness margin) => new Thickness(margin.Left, margin.Top, margin.Right, bottom));
    }

    /// <summary>
    /// The checkbox means "use time stamp", which is the inverse of PreferIndexData. The lifted !
    /// operator keeps a null value as null, leaving the box indeterminate. The method always
    /// returns true.
    /// </summary>
    private static bool CanUseTimeStamp(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        bool? preferIndexData = ShellCommandHelpers.GetSelectedValue(selection, null, (IGraphModelWithPreferIndexData m) => m.PreferIndexData);
        ((ICheckableCommandParameter)parameter).IsChecked = !preferIndexData;
        return true;
    }

    /// <summary>
    /// A checked box stores PreferIndexData false. An unchecked or indeterminate box stores true.
    /// Every selected model must be an Element for the Cast to succeed.
    /// </summary>
    private static void UseTimeStamp(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        ICollection<IGraphModelWithPreferIndexData> selectedModels = ShellCommandHelpers.GetSelectedModels<IGraphModelWithPreferIndexData>(selection).ToList();
        bool preferIndexData = ((CheckableCommandParameter)parameter).IsChecked != true;
        TransactionManagerExtensions.TransactOnElements(selectedModels.Cast<Element>(), LocalizationHelpers.NotLocalized("Toggle UseTimeStamp"), delegate (Element model)
        {
            ((IGraphModelWithPreferIndexData)(object)model).PreferIndexData = preferIndexData;
        });
    }

    /// <summary>
    /// Enables the gallery only when given a ChoiceCommandParameter, and then always sets its
    /// Chosen value to 2, whatever the selection holds.
    /// </summary>
    private static bool CanSetGraphStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
        if (parameter is ChoiceCommandParameter choiceCommandParameter)
        {
            choiceCommandParameter.Chosen = 2;
            return true;
        }
        return false;
    }

    private static void SetGraphStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
    }

    /// <summary>
    /// Flattens, across every selected GraphBaseModel, the follower controls that implement TModel
    /// into one list. The Cast throws if such a follower is not a GraphFollowerModel.
    /// </summary>
    private static ICollection<GraphFollowerModel> GetPartModels<TModel>(IEnumerable<IViewModel> selection) where TModel : IGraphFollowerModel
    {
        return ShellCommandHelpers.GetSelectedModels<GraphBaseModel>(selection).SelectMany((GraphBaseModel model) => model.FollowerControls.OfType<TModel>().Cast<GraphFollowerModel>()).ToList();
    }

    /// <summary>
    /// Sets the checkbox from GetSelectedValue over the Visible flags of every matching part in the
    /// selection. The method always returns true.
    /// </summary>
    private static bool CanShowGraphPart<TModel>(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) where TModel : IGraphFollowerModel
    {
        ICollection<GraphFollowerModel> partModels = GetPartModels<TModel>(selection);
        ((CheckableCommandParameter)parameter).IsChecked = ShellCommandHelpers.GetSelectedValue(partModels, null, (GraphFollowerModel model) => model.Visible);
        return true;
    }

    private static void ShowGraphPart<TModel>(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) where TModel : IGraphFollowerModel
    {
        ICollection<GraphFollowerModel> partModels = GetPartModels<TModel>(selection);
        // Builds the undo description from the interface name with every "Model" removed, so
        // IPlotLegendModel gives "Show/Hide IPlotLegend".
        string partName = typeof(TModel).Name.Replace(LocalizationHelpers.NotLocalized("Model"), string.Empty);
        // Only an explicit true shows the parts; false and an indeterminate null both hide them.
        bool partVisible = ((CheckableCommandParameter)parameter).IsChecked == true;
        TransactionManagerExtensions.TransactOnElements(partModels, LocalizationHelpers.NotLocalized("Show/Hide ") + partName, delegate (GraphFollowerModel model)
        {
            model.Visible = partVisible;
        });
    }

    /// <summary>
    /// Sets the lock toggle from the parts' Locked value, treating null as locked. The toggle is
    /// enabled only when the visibility value computed the same way is true, so hidden or
    /// mixed-visibility parts cannot be locked or unlocked.
    /// </summary>
    private static bool CanToggleLockGraphPart<TModel>(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) where TModel : IGraphFollowerModel
    {
        ICollection<GraphFollowerModel> partModels = GetPartModels<TModel>(selection);
        bool? visibleValue = ShellCommandHelpers.GetSelectedValue(partModels, null, (GraphFollowerModel model) => model.Visible);
        bool? lockedValue = ShellCommandHelpers.GetSelectedValue(partModels, null, (GraphFollowerModel model) => model.Locked);
        ((CheckableCommandParameter)parameter).IsChecked = lockedValue ?? true;
        return visibleValue == true;
    }

    /// <summary>
    /// Writes the toggle's state to every matching part's Locked flag in one transaction named, for
    /// example, "Lock/Unlock IScaleLegend".
    /// </summary>
    private static void ToggleLockGraphPart<TModel>(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) where TModel : IGraphFollowerModel
    {
        ICollection<GraphFollowerModel> partModels = GetPartModels<TModel>(selection);
        string partName = typeof(TModel).Name.Replace(LocalizationHelpers.NotLocalized("Model"), string.Empty);
        // An indeterminate toggle locks the parts, matching the null-as-locked default used in
        // CanToggleLockGraphPart.
        bool partLocked = ((CheckableCommandParameter)parameter).IsChecked ?? true;
        TransactionManagerExtensions.TransactOnElements(partModels, LocalizationHelpers.NotLocalized("Lock/Unlock ") + partName, delegate (GraphFollowerModel model)
        {
            model.Locked = partLocked;
        });
    }

    /// <summary>
    /// Adds one row per requested part, each holding a label-less visibility checkbox with 10 units
    /// of left and right margin followed by a lock toggle. Rows are added in this order: plot
    /// legend, cursor legend, scale legend, graph tools.
    /// </summary>
    public static void AddGraphPartCommandsContent(ICommandPresentationContext context, bool showPlotLegend, bool showCursorLegend, bool showScaleLegend, bool showToolPalette)
    {
        using (context.AddGroup(ConfigurationPaneCommands.PartsGroupCommand))
        {
            using (context.AddGroup(GraphBaseViewModel.PartsCommand, PanelCommon.Design.ControlPartsManagerLayoutFactory.ForConfigurationPane))
            {
                if (showPlotLegend)
                {
                    using (context.AddGroup(PartsLayoutCommand, new PanelCommon.Design.GridLayoutFactory<PanelCommon.Design.PartItemContent>()))
                    {
                        context.Add(ShowPlotLegendCommand, new CheckBoxFactory
                        {
                            Margin = new SMThickness(10f, 0f, 10f, 0f),
                            CreateLabel = false
                        });
                        context.Add(ToggleLockPlotLegendCommand, new ToggleButtonFactory());
                    }
                }
                if (showCursorLegend)
                {
                    using (context.AddGroup(PartsLayoutCommand, new PanelCommon.Design.GridLayoutFactory<PanelCommon.Design.PartItemContent>()))
                    {
                        context.Add(ShowCursorLegendCommand, new CheckBoxFactory
                        {
                            Margin = new SMThickness(10f, 0f, 10f, 0f),
                            CreateLabel = false
                        });
                        context.Add(ToggleLockCursorLegendCommand, new ToggleButtonFactory());
                    }
                }
                if (showScaleLegend)
                {
                    using (context.AddGroup(PartsLayoutCommand, new PanelCommon.Design.GridLayoutFactory<PanelCommon.Design.PartItemContent>()))
                    {
                        context.Add(ShowScaleLegendCommand, new CheckBoxFactory
                        {
                            Margin = new SMThickness(10f, 0f, 10f, 0f),
                            CreateLabel = false
                        });
                        context.Add(ToggleLockScaleLegendCommand, new ToggleButtonFactory());
                    }
                }
                // Returning early still disposes both enclosing groups through their using blocks.
                // The tool palette row is the last row, so nothing is skipped except that row.
                if (!showToolPalette)
                {
                    return;
                }
                using (context.AddGroup(PartsLayoutCommand, new PanelCommon.Design.GridLayoutFactory<PanelCommon.Design.PartItemContent>()))
                {
                    context.Add(ShowGraphToolsCommand, new CheckBoxFactory
                    {
                        Margin = new SMThickness(10f, 0f, 10f, 0f),
                        CreateLabel = false
                    });
                    context.Add(ToggleLockGraphToolsCommand, new ToggleButtonFactory());
                }
            }
        }
    }

    /// <summary>
    /// Builds every command once, when the type is first used. Commands constructed with a null
    /// delegate or as plain ShellRelayCommand carry no handlers here and serve as group or tab
    /// headers. The others are bound to the matching Can/Set handler pairs above.
    /// </summary>
    static GraphCommands()
    {
        _uniqueIdPrefix = "NI.GraphCommands:";
        GraphPropertyGridTabCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GraphCommands_GraphPropertyGridTabCommandName,
            Weight = 0.4000000059604645,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png")
        };
        LabelFontSubgroupCommand = new ShellSelectionRelayCommand(null)
        {
            UniqueId = _uniqueIdPrefix + "LabelFontSubgroupCommand",
            LabelTitle = LocalizedStrings.GraphCommands_SetLabelFontCommandName
        };
        // Unlike most commands here, this one and the next are PropertySymbolCommands tied
        // directly to a GraphBaseModel property symbol instead of to handlers in this class.
        IsAntiAliasedCommand = new PropertySymbolCommand(GraphBaseModel.IsAntiAliasedSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            LabelTitle = LocalizedStrings.GraphCommands_IsAntiAliasedCommandName,
            UniqueId = _uniqueIdPrefix + "IsAntiAliasedCommand",
            UIType = "checkBox",
            Weight = 0.550000011920929
        };
        MetadataAlwaysOverridesPlotLabelsCommand = new PropertySymbolCommand(GraphBaseModel.MetadataAlwaysOverridesPlotNamesSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            LabelTitle = LocalizedStrings.GraphCommands_MetadataAlwaysOverridesPlotNamesCommandName,
            UniqueId = _uniqueIdPrefix + "MetadataAlwaysOverridesPlotLabelsCommand",
            UIType = "checkBox",
            Weight = 0.6000000238418579
        };
        PlotAxesGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GraphCommands_PlotAxesRibbonGroupCommandName,
            UniqueId = _uniqueIdPrefix + "PlotAxesGroupCommand"
        };
        CursorAxesGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GraphCommands_CursorAxesRibbonGroupCommandName,
            UniqueId = _uniqueIdPrefix + "CursorAxesGroupCommand"
        };
        // Enabled only for a single intensity graph or color scale, as checked by
        // CanLaunchColorScaleSettings.
        ColorScaleSettingsCommand = new ShellSelectionRelayCommand(LaunchColorScaleSettings, CanLaunchColorScaleSettings)
        {
            LabelTitle = LocalizedStrings.GraphCommands_ColorScaleSettingsCommandName,
            UIType = "button",
            UniqueId = _uniqueIdPrefix + "ColorScaleSettingsCommand"
        };
        BindChartHistoryCommand = new ShellSelectionRelayCommand(SetChartHistoryLength, CanSetChartHistoryLength)
        {
            LabelTitle = LocalizedStrings.GraphCommands_BindChartHistoryCommandName,
            UniqueId = _uniqueIdPrefix + "BindChartHistoryCommand"
        };
        PlotAreaSubgroupCommand = new ShellSelectionRelayCommand(null)
        {
            UniqueId = _uniqueIdPrefix + "PlotAreaSubgroupCommand",
            LabelTitle = LocalizedStrings.GraphCommands_PlotAreaMarginSubgroup,
            Weight = 0.7
        };
        // Its execute handler also sets all four reset flags used by the margin commands below.
        ToggleSuppressScaleLayoutCommand = new ShellSelectionRelayCommand(ToggleSuppressScaleLayout, CanToggleSuppressScaleLayout)
        {
            UniqueId = _uniqueIdPrefix + "ToggleSuppressScaleLayoutCommand",
            LabelTitle = LocalizedStrings.GraphCommands_ToggleSuppressScaleLayoutCommandName,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/PlotAreaMargin16x16.png"),
            UIType = "toggle"
        };
        // The four margin commands share CanSetPlotAreaMargin and SetPlotAreaMargin and differ
        // only in the side they read and write and in the reset flag they pass.
        SetPlotAreaMarginLeftCommand = new ShellSelectionRelayCommand(SetPlotAreaMarginLeft, CanSetPlotAreaMarginLeft)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetPlotAreaMarginLeftCommandName,
            UniqueId = _uniqueIdPrefix + "SetPlotAreaMarginLeftCommand"
        };
        SetPlotAreaMarginTopCommand = new ShellSelectionRelayCommand(SetPlotAreaMarginTop, CanSetPlotAreaMarginTop)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetPlotAreaMarginTopCommandName,
            UniqueId = _uniqueIdPrefix + "SetPlotAreaMarginTopCommand"
        };
        SetPlotAreaMarginRightCommand = new ShellSelectionRelayCommand(SetPlotAreaMarginRight, CanSetPlotAreaMarginRight)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetPlotAreaMarginRightCommandName,
            UniqueId = _uniqueIdPrefix + "SetPlotAreaMarginRightCommand"
        };
        SetPlotAreaMarginBottomCommand = new ShellSelectionRelayCommand(SetPlotAreaMarginBottom, CanSetPlotAreaMarginBottom)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetPlotAreaMarginBottomCommandName,
            UniqueId = _uniqueIdPrefix + "SetPlotAreaMarginBottomCommand"
        };
        UseTimeStampCommand = new ShellSelectionRelayCommand(UseTimeStamp, CanUseTimeStamp)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetUseTimestampCommandName,
            UniqueId = _uniqueIdPrefix + "UseTimeStampCommand",
            Weight = 0.5,
            UIType = "checkBox"
        };
        // Offers eight choices with ids 1 to 8, all using the same image, and each with its own
        // localized name.
        GraphStyleCommand = new GalleryCommand(CanSetGraphStyle, SetGraphStyle, new ChoiceCommandParameterChoice[8]
        {
            new ChoiceCommandParameterChoice(1, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style1CommandName),
            new ChoiceCommandParameterChoice(2, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style2CommandName),
            new ChoiceCommandParameterChoice(3, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style3CommandName),
            new ChoiceCommandParameterChoice(4, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style4CommandName),
            new ChoiceCommandParameterChoice(5, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style5CommandName),
            new ChoiceCommandParameterChoice(6, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style6CommandName),
            new ChoiceCommandParameterChoice(7, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style7CommandName),
            new ChoiceCommandParameterChoice(8, ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/Settings_32x32.png"), LocalizedStrings.GraphCommands_Style8CommandName)
        })
        {
            LabelTitle = LocalizedStrings.GraphCommands_GraphStyleCommandName,
            UniqueId = _uniqueIdPrefix + "GraphStyleCommand"
        };
        PartsLayoutCommand = new ShellRelayCommand
        {
            UniqueId = _uniqueIdPrefix + "PartsLayoutCommand"
        };
        // The four show commands share the generic handlers, and the type argument selects which
        // kind of follower control they act on.
        ShowPlotLegendCommand = new ShellSelectionRelayCommand(ShowGraphPart<IPlotLegendModel>, CanShowGraphPart<IPlotLegendModel>)
        {
            LabelTitle = LocalizedStrings.GraphCommands_ShowPlotLegendCommandName,
            UniqueId = _uniqueIdPrefix + "ShowPlotLegendCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
        ShowCursorLegendCommand = new ShellSelectionRelayCommand(ShowGraphPart<ICursorLegendModel>, CanShowGraphPart<ICursorLegendModel>)
        {
            LabelTitle = LocalizedStrings.GraphCommands_ShowCursorLegendCommandName,
            UniqueId = _uniqueIdPrefix + "ShowCursorLegendCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
        ShowScaleLegendCommand = new ShellSelectionRelayCommand(ShowGraphPart<IScaleLegendModel>, CanShowGraphPart<IScaleLegendModel>)
        {
            LabelTitle = LocalizedStrings.GraphCommands_ShowScaleLegendCommandName,
            UniqueId = _uniqueIdPrefix + "ShowScaleLegendCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
        ShowGraphToolsCommand = new ShellSelectionRelayCommand(ShowGraphPart<IGraphToolsModel>, CanShowGraphPart<IGraphToolsModel>)
        {
            LabelTitle = LocalizedStrings.GraphCommands_ShowGraphToolsCommandName,
            UniqueId = _uniqueIdPrefix + "ShowGraphToolsCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
        // The four lock commands set no LabelTitle. Their parts rows show only the show checkbox
        // label-less and the lock toggle beside it.
        ToggleLockPlotLegendCommand = new ShellSelectionRelayCommand(ToggleLockGraphPart<IPlotLegendModel>, CanToggleLockGraphPart<IPlotLegendModel>)
        {
            UniqueId = _uniqueIdPrefix + "ToggleLockPlotLegendCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
        ToggleLockCursorLegendCommand = new ShellSelectionRelayCommand(ToggleLockGraphPart<ICursorLegendModel>, CanToggleLockGraphPart<ICursorLegendModel>)
        {
            UniqueId = _uniqueIdPrefix + "ToggleLockCursorLegendCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
        ToggleLockScaleLegendCommand = new ShellSelectionRelayCommand(ToggleLockGraphPart<IScaleLegendModel>, CanToggleLockGraphPart<IScaleLegendModel>)
        {
            UniqueId = _uniqueIdPrefix + "ToggleLockScaleLegendCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
        ToggleLockGraphToolsCommand = new ShellSelectionRelayCommand(ToggleLockGraphPart<IGraphToolsModel>, CanToggleLockGraphPart<IGraphToolsModel>)
        {
            UniqueId = _uniqueIdPrefix + "ToggleLockGraphToolsCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };
    }
}
