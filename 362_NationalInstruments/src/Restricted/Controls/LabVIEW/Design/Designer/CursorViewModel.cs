using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public partial class CursorViewModel : UIComponentViewModel, IInteractiveTransactionOwner, IGraphViewModelComponent
    {
        /// <summary>
        /// Format string for the label template: {0} to {4} take the font family, size, style,
        /// weight and decorations, and the doubled braces keep the Binding markup literal after
        /// formatting.
        /// </summary>
        private static readonly string _labelDataTemplateStringFormat = LocalizationHelpers.NotLocalized(
            "<DataTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\">\r\n" +
            "                <TextBlock Text=\"{{Binding Path=., Mode=TwoWay}}\" Cursor=\"IBeam\" TextAlignment=\"Center\" FontFamily=\"{0}\" FontSize=\"{1}\" FontStyle=\"{2}\" FontWeight=\"{3}\" TextDecorations=\"{4}\"/>\r\n" +
            "              </DataTemplate>");

        /// <summary>
        /// Placeholder until InitializeView makes the real monitor, so SetProperty and Removed can
        /// set DisableViewNotifications before any view exists.
        /// </summary>
        private IViewMonitor _cursorMonitor = new NullViewMonitor();

        public CursorViewModel(Element model) : base(model)
        {
        }

        public CursorModel CursorModel
        {
            get { return (CursorModel) Model; }
        }

        public LVMultiPlotCursor CursorElement
        {
            get { return (LVMultiPlotCursor) ProxiedElement; }
        }
        
        /// <summary>
        /// Set between BeginInit and EndInit; while true the monitor ignores Value changes coming
        /// from the view.
        /// </summary>
        public bool IsInitializing { get; private set; }

        public void BeginInit()
        {
            IsInitializing = true;
        }

        public void EndInit()
        {
            IsInitializing = false;
        }

        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            ConfigurationHeaderHelpers
                .AddConfigurationHeaderContent(
                    context,
                    ElementViewModel.IconCommand,
                    PanelCommonCommands.HeaderInstanceNameCommand,
                    PanelCommonCommands.HeaderTypeNameCommand);
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(
                        GraphCursorCommands.DisplayCursorNameCommand,
                        CheckBoxFactory.ForConfigurationPane);

                    context.Add(
                        GraphCursorCommands.DisplayCursorValueCommand,
                        CheckBoxFactory.ForConfigurationPane);

                    context.Add(
                        GraphCursorCommands.SetCursorFillCommand,
                        CheckBoxFactory.ForConfigurationPane);

                    context.Add(
                        GraphCursorCommands.SetCursorColorCommand,
                        new ColorBoxFactory
                        {
                            ColorOnly = true,
                            ShowMoreColors = false
                        });

                    context.Add(
                        GraphCursorCommands.TargetShapeCommand,
                        ChoiceComboBoxFactory.ForConfigurationPane);

                    // Polar graphs get their own crosshair-length parameter for the crosshair
                    // style command; every other owner uses the Cartesian one.
                    var parameter = CursorModel.Owner is PolarGraphModel
                        ? GraphCursorCommands.CursorPolarCrosshairLengthsCommandParameter
                        : GraphCursorCommands.CursorCrosshairLengthsCommandParameter;

                    var crosshairCommand = GraphCursorCommands.CursorCrosshairStyleCommand.SetParameter(parameter);
                    context.Add(
                        crosshairCommand,
                        ChoiceComboBoxFactory.ForConfigurationPane);

                    using (context.AddGroup(GraphCommands.LabelFontSubgroupCommand))
                    {
                        FontEditorHelpers.AddFontEditor(
                            context,
                            ContentFontSettingCommand.UIComponentModelLabelFontFamilyCommand,
                            ContentFontSettingCommand.UIComponentModelLabelFontSizeCommand,
                            ContentFontSettingCommand.UIComponentModelLabelFontStyleCommand);
                    }

                    using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                    {
                        FontEditorHelpers.AddFontEditor(
                            context,
                            ContentFontSettingCommand.UIComponentModelContentFontFamilyCommand,
                            ContentFontSettingCommand.UIComponentModelContentFontSizeCommand,
                            ContentFontSettingCommand.UIComponentModelContentFontStyleCommand);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Snap behavior and allowable plots are offered for every graph except digital
                    // graphs.
                    if (!(Element.Owner is DigitalGraphModel))
                    {
                        context.Add(
                            GraphCursorCommands.CursorSnapBehaviorCommand,
                            ChoiceComboBoxFactory.ForConfigurationPane);

                        context.Add(
                            GraphCursorCommands.CursorAllowablePlotsCommand,
                            CursorAllowablePlotsVisualFactory.ForConfigurationPane);
                    }

                    // X/Y axis choices appear only for Cartesian graphs, matching the
                    // CartesianAxisModel casts used for the scales.
                    if (Element.Owner is CartesianGraphModel)
                    {
                        using (context.AddGroup(GraphCommands.CursorAxesGroupCommand))
                        {
                            context.Add(
                                GraphCursorCommands.SetXAxisForCursorComboBoxCommand,
                                ChoiceComboBoxFactory.ForConfigurationPane);

                            context.Add(
                                GraphCursorCommands.SetYAxisForCursorComboBoxCommand,
                                ChoiceComboBoxFactory.ForConfigurationPane);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs the change in one top-level user transaction; the model's array is replaced, not
        /// changed in place, so the model sees a new AllowablePlots value.
        /// </summary>
        public void HandleChangeAllowablePlotsFromView(NotifyCollectionChangedAction action, object targetPlot)
        {
            CursorModel.TransactionManager.TransactTopLevel(
                "Modifying watched plots",
                TransactionPurpose.User,
                () =>
                {
                    var targetPlotModel = (PlotBaseModel) targetPlot;
                    switch (action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            // Add appends without checking for duplicates, so the same plot can
                            // appear twice.
                            var watchedPlotBaseModels = CursorModel.AllowablePlots.ToList();
                            watchedPlotBaseModels.Add(targetPlotModel);
                            CursorModel.AllowablePlots = watchedPlotBaseModels.ToArray();
                            break;
                        // Every action other than Add is treated as a removal.
                        default:
                            // A null target is ignored; otherwise only the first matching entry is
                            // removed.
                            if (targetPlotModel != null)
                            {
                                var plotList = CursorModel.AllowablePlots.ToList();
                                plotList.Remove(targetPlotModel);
                                CursorModel.AllowablePlots = plotList.ToArray();
                            }
                            break;
                    }
                });
        }

        protected void SetupNewView(LVMultiPlotCursor newView)
        {
            var graph = Element;
            
            // The view's watched plots are rebuilt from the model as soon as the view is set up.
            UpdateAllowablePlots();
        }

        private void UpdateAllowablePlots()
        {
            // Without a view there is nothing to rebuild; SetupNewView calls this again once one
            // exists.
            if (CursorElement != null)
            {
                var watchedPlots = new List<IPlot>();
                // Create the allowablePlots as we have to enforce the plots have virtual children created.
                foreach (var plotModel in (Element as CursorModel).AllowablePlots)
                {
                    // Resolving each plot model also creates its view when the cursor is parented;
                    // plots that resolve to null are left out.
                    var plot = GetPlotFromModel(plotModel);
                    if (plot != null)
                    {
                        watchedPlots.Add(plot);
                    }
                }

                // The cursor view gets the full list at once, replacing what it held.
                CursorElement.RebuildAllowablePlots(watchedPlots);
            }
        }

        public override void SetLabelFontToView()
        {
            CursorElement.LabelTemplate = GetLabelTemplateForView(CursorModel.LabelFont, _labelDataTemplateStringFormat);
        }

        private ValueFormatterGroup ValueFormatterGroupWithFont
        {
            get
            {
                // A frozen presenter can't be changed, so it is swapped for a clone on the cursor
                // before being returned; every access repeats this check.
                if (CursorElement.ValuePresenter.IsFrozen)
                {
                    CursorElement.ValuePresenter = (ValuePresenter) CursorElement.ValuePresenter.Clone();
                }

                // The cast assumes the presenter is a ValueFormatterGroup and throws otherwise.
                return (ValueFormatterGroup) CursorElement.ValuePresenter;
            }
        }

        public override void SetContentFontToView()
        {
            if (ValueFormatterGroupWithFont != null)
            {
                // Each font part is read from the model's ContentFont and set on the same
                // presenter instance on the cursor.
                SMFont font = CursorModel.ContentFont;
                ValueFormatterGroupWithFont.FontFamily = font.AsWpfFontFamily;
                ValueFormatterGroupWithFont.FontSize = font.AsWpfFontSize;
                ValueFormatterGroupWithFont.FontStyle = font.AsWpfFontStyle;
                ValueFormatterGroupWithFont.FontWeight = font.AsWpfFontWeight;
            }
        }

        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelIconData(this)
                    {
                        ImageUri = new ResourceUri(typeof(CursorViewModel), "Resources/FrontPanel/NeutralCursor")
                    };
            }
        }

        public override object CreateView()
        {
            LVMultiPlotCursor newView;

            // While the graph view is adding a component, a cursor view may already exist among
            // the graph's children and is reused instead of creating a second one.
            if (((GraphBaseModel)((IGraphViewModelComponent)this).GraphOwner.Model).ViewIsAddingComponent.IsSet)
            {
                var graphModel = (ICursorGraphModel) CursorModel.Owner;
                // Cursors are matched by position: model cursor 1 with three existing cursor views
                // reuses the second view; with only one view, a new cursor is created.
                var index = graphModel.Cursors.IndexOf(CursorModel);

                var existingCursors = ((LayeredGraph)((GraphBaseViewModel)EditControl.FindOrCreateViewModelForModel(ParentViewModel, (Element)graphModel)).ProxiedElement).Children.OfType<LVMultiPlotCursor>().ToList();
                if (existingCursors.Count > index)
                {
                    newView = existingCursors.ElementAt(index);
                }
                else
                {
                    newView = new LVMultiPlotCursor();
                }
            }
            else
            {
                newView = new LVMultiPlotCursor();
            }
            
            InitializeView(newView);
            return newView;
        }

        protected override void InitializeView(object view)
        {
            var cursor = (LVMultiPlotCursor) view;

            // The label template is set before the monitor exists, so this assignment is never
            // sent back to the model.
            cursor.LabelTemplate = GetLabelTemplateForView(CursorModel.LabelFont, CursorModel.Foreground, _labelDataTemplateStringFormat);
            // The monitor must exist before base.InitializeView, which may push model values
            // through SetProperty, where it is muted and unmuted.
            _cursorMonitor = new CursorViewMonitor(this, cursor);
            base.InitializeView(view);

            // Runs last so the allowable plots are built on the now-initialized view.
            SetupNewView(cursor);
        }

        public override void Removed()
        {
            base.Removed();
            // Muting the monitor after removal stops later view changes from being written to a
            // model this view model no longer shows.
            _cursorMonitor.DisableViewNotifications = true;
        }

        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Mutes the monitor for the whole switch; every case below updates the view without
            // writing back to the model, and it is unmuted at the end.
            _cursorMonitor.DisableViewNotifications = true;

            switch (identifier.Name)
            {
                case "Label":
                    CursorElement.Label = value;
                    break;
                case "SnapToData":
                    CursorElement.SnapToData = (bool)value;
                    break;
                case "Visibility":
                    CursorElement.Visibility =
                        NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    break;
                case "LabelVisibility":
                    CursorElement.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility(((SMVisibility)value));
                    break;
                case "ValueVisibility":
                    CursorElement.ValueVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility(((SMVisibility)value));
                    break;
                case "HorizontalCrosshairLength":
                    CursorElement.HorizontalCrosshairLength = (double)value;
                    break;
                case "VerticalCrosshairLength":
                    CursorElement.VerticalCrosshairLength = (double)value;
                    break;
                case "AllowablePlots":
                    // Only the view is rebuilt from the model's current list; the incoming value
                    // itself is not used.
                    UpdateAllowablePlots();
                    break;
                case "TargetShape":
                    CursorElement.TargetShape = (PointShape) value;
                    break;
                case "SnapToWatchedPlotsOnly":
                    CursorElement.SnapToWatchedPlotsOnly = (bool) value;
                    break;
                case "HorizontalScale":
                    if (value != null)
                    {
                        // The axis model is turned into its axis view model under the graph's view
                        // model, and its view is created so there is a proxied scale to hand to
                        // the cursor.
                        var graphOwnerViewModel = EditControl.FindOrCreateViewModelForModel(ParentViewModel, Element.Owner);
                        var screenPosition = (CartesianAxisViewModel)EditControl
                            .FindOrCreateViewModelForModel(graphOwnerViewModel, (Element) value);
                        screenPosition.EnsureViewCreated();
                        CursorElement.Axis = screenPosition.ProxiedElement as IScale;
                        // Watched plots are rebuilt after the scale changes.
                        UpdateAllowablePlots();
                    }
                    // A null scale leaves the cursor's axis unchanged.
                    break;
                case "VerticalScale":
                    if (value != null)
                    {
                        var graphOwnerViewModel = EditControl.FindOrCreateViewModelForModel(ParentViewModel, Element.Owner);
                        var screenPosition = (CartesianAxisViewModel)EditControl
                            .FindOrCreateViewModelForModel(graphOwnerViewModel, (Element) value);
                        screenPosition.EnsureViewCreated();
                        var newScale = screenPosition.ProxiedElement as IScale;
                        CursorElement.VerticalScale = newScale;
                        UpdateAllowablePlots();
                    }
                    break;
                case "Foreground":
                    CursorElement.Foreground = ((SMSolidColorBrush) value)?.AsBrush;
                    break;
                case "CrosshairBrush":
                    // Skipped when the change came from the view, since the view already shows
                    // this brush.
                    if (!_cursorMonitor.IsFromView)
                    {
                        CursorElement.CrosshairBrush = ((SMSolidColorBrush) value)?.AsBrush;
                    }
                    break;
                case "TargetBrush":
                    if (!_cursorMonitor.IsFromView)
                    {
                        var brush = (SMSolidColorBrush) value;
                        // A transparent brush means an unfilled target and becomes a null
                        // TargetBrush, the inverse of the monitor's TargetBrush case.
                        CursorElement.TargetBrush = brush?.Color != SMColors.Transparent ? brush?.AsBrush : null;
                    }
                    break;
                case "Value":
                    // A stored value is parsed from its string form and applied to the view; with
                    // no stored value a parented cursor is centered at relative position (0.5,
                    // 0.5).
                    if (CursorModel.Value != null)
                    {
                        var cursorValue = NationalInstruments.Controls.Converters.CursorValueConverter.CursorValueFromString(CursorModel.Value);
                        GraphContextMenuManager.SetCursorRuntimeValue(CursorElement, cursorValue);
                    }
                    else if (CursorElement.IsParented)
                    {
                        CursorElement.SetRelativePosition(new Point(0.5, 0.5));
                    }
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }

            // Lifts the mute set at the top; from here view changes reach the model again.
            _cursorMonitor.DisableViewNotifications = false;
        }

        /// <summary>
        /// Cursors don't use the standard selection adorner.
        /// </summary>
        public override bool ShowStandardSelectionAdorner => false;

        private IPlot GetPlotFromModel(PlotBaseModel plotModel)
        {
            IPlot checkPlotModel;
            // View plots can only be resolved when the cursor is in a graph; otherwise the plot is
            // identified by its index alone.
            if (CursorElement != null && CursorElement.IsParented)
            {
                var neededViewModel = EditControl.FindOrCreateViewModelForModel(null, plotModel);
                var watchedPlot = neededViewModel as PlotBaseViewModel;
                // The cast result is used without a null check, so a non-plot view model here
                // throws.
                watchedPlot.EnsureViewCreated();

                checkPlotModel = (IPlot) watchedPlot.ProxiedElement;
            }
            else
            {
                // The index is the plot model's position in its owner graph's Plots, the same
                // position the monitor uses to map view plots back to models.
                return new MockPlot(((IGraphModel)plotModel.Owner).Plots.IndexOf(plotModel));
            }

            return checkPlotModel;
        }

        public void CompleteTransaction(bool cancel)
        {
            var manager = TransactionManager;
            // Ends the interactive transaction only if this view model owns it.
            if (manager != null
                && manager.InteractiveTransactionOwner == this)
            {
                // Ending inside an atomic action makes its effects count as one step; cancel is
                // passed on unchanged.
                using (manager.BeginAtomicAction())
                {
                    manager.EndInteractiveTransaction(this, cancel);
                }
            }
        }

        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Any new interactive transaction takes over at once from this one.
            return TransactionTransferPolicy.ImmediatelyTransfer;
        }

        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }
        /// <summary>
        /// Exposes the current monitor, the NullViewMonitor placeholder until InitializeView runs.
        /// </summary>
        IViewMonitor IGraphViewModelComponent.ViewMonitor => _cursorMonitor;

        /// <summary>
        /// Stands in for a plot when no view is available; only Index is implemented and every
        /// other member throws NotSupportedException.
        /// </summary>
        private sealed class MockPlot : IPlot
        {
            public MockPlot(int index)
            {
                Index = index;
            }

            public int Index { get; private set; }

            bool IPlot.AdjustHorizontalScale
            {
                get { throw new NotSupportedException(); }
            }

            bool IPlot.AdjustVerticalScale
            {
                get { throw new NotSupportedException(); }
            }

            object IPlot.Label
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            DataTemplate IPlot.LabelTemplate
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            Visibility IPlot.Visibility
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }
        }

        /// <summary>
        /// No-op monitor: DisableViewNotifications just stores the flag, and IsFromView has no
        /// setter or initializer, so it is always false.
        /// </summary>
        private class NullViewMonitor : IViewMonitor
        {
            public bool DisableViewNotifications { get; set; }

            public bool IsFromView { get; }
        }
    }
}
