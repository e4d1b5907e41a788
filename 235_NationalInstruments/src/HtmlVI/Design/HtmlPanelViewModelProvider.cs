/*
 * Registers design-time view model factories for HTML front panel elements, exported for the
 * HtmlVIPanelControl document type and created anew for each import. The constructor maps each
 * element model type to a factory lambda that receives the model instance and builds its view
 * model. Most factories only wrap the model, while graphs, charts, the data grid, gauge, list box,
 * string control, tab control, tank, tree control and URL image also get an
 * HtmlControlResizeViewModel that limits which resize modes apply to that control. After creation,
 * OnAnyViewModelCreated adds a panel control service to UI view models whose edit control hosts an
 * HtmlVIPanelControl document.
 */
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// Provides design-time support for front panel elements
    /// </summary>
    [ExportProvideViewModels(typeof(HtmlVIPanelControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HtmlPanelViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Used for MEF - Initializes a new instance of the <see cref="HtmlPanelViewModelProvider"/> class.
        /// </summary>
        public HtmlPanelViewModelProvider()
        {
            // Each AddSupportedModel call pairs one model type with a factory; e is the model
            // instance of that type, and these single-expression factories attach no extra
            // services.
            AddSupportedModel<HtmlArrayViewerModel>(e => new HtmlArrayViewerViewModel(e));
            AddSupportedModel<HtmlBooleanButtonModel>(e => new HtmlBooleanButtonViewModel(e));
            AddSupportedModel<HtmlBooleanLEDModel>(e => new HtmlBooleanLEDViewModel(e));
            AddSupportedModel<HtmlBooleanSwitchModel>(e => new HtmlBooleanSwitchViewModel(e));
            AddSupportedModel<HtmlCartesianAxisModel>(e => new HtmlCartesianAxisViewModel(e));
            // Multi-statement factory: the view model must be built before the resize service,
            // because the service takes that same view model as its container.
            AddSupportedModel<HtmlCartesianGraphModel>(
                e =>
                {
                    var viewModel = new HtmlCartesianGraphViewModel(e);
                    // None, Width and Height together let the graph be resized along either axis
                    // independently; a mode left out of this array is not among the effective
                    // resize modes for the control.
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Width, ControlResizeMode.Height
                            }));
                    // The factory returns the view model with the service already attached, so
                    // callers never see it without resize handling.
                    return viewModel;
                });
            AddSupportedModel<HtmlCartesianPlotModel>(e => new HtmlCartesianPlotViewModel(e));
            // Charts get the same resize modes as Cartesian graphs: None, Width and Height.
            AddSupportedModel<HtmlChartModel>(
                e =>
                {
                    var viewModel = new HtmlChartViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Width, ControlResizeMode.Height
                            }));
                    return viewModel;
                });
            AddSupportedModel<HtmlCheckBoxModel>(e => new HtmlCheckBoxViewModel(e));
            AddSupportedModel<HtmlClusterModel>(e => new HtmlClusterViewModel(e));
            AddSupportedModel<HtmlColorScaleModel>(e => new HtmlColorScaleViewModel(e));
            AddSupportedModel<HtmlCursorLegendModel>(e => new HtmlCursorLegendViewModel(e));
            AddSupportedModel<HtmlCursorModel>(e => new HtmlCursorViewModel(e));
            AddSupportedModel<HtmlDataGridColumnAggregateModel>(e => new HtmlDataGridColumnAggregateViewModel(e));
            AddSupportedModel<HtmlDataGridColumnAggregatesModel>(e => new HtmlDataGridColumnAggregatesViewModel(e));
            AddSupportedModel<HtmlDataGridColumnModel>(e => new HtmlDataGridColumnViewModel(e));
            // The data grid is built the same way, but its mode list differs from the graph and
            // chart lists.
            AddSupportedModel<HtmlDataGridModel>(
                e =>
                {
                    var viewModel = new HtmlDataGridViewModel(e);
                    // Only None and Width are listed, so unlike the graph and chart, Height is not
                    // an effective resize mode for the data grid.
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[] { ControlResizeMode.None, ControlResizeMode.Width }));
                    return viewModel;
                });
            AddSupportedModel<HtmlDropDownSelectorModel>(e => new HtmlDropDownSelectorViewModel(e));
            AddSupportedModel<HtmlEnumSelectorModel>(e => new HtmlEnumSelectorViewModel(e));
            AddSupportedModel<HtmlFlexibleLayoutComponentModel>(e => new HtmlFlexibleLayoutComponentViewModel(e));
            AddSupportedModel<HtmlFlexibleLayoutContainerModel>(e => new HtmlFlexibleLayoutContainerViewModel(e));
            AddSupportedModel<HtmlFlexibleLayoutGroupModel>(e => new HtmlFlexibleLayoutGroupViewModel(e));
            AddSupportedModel<HtmlFlexibleLayoutWrapperModel>(e => new HtmlFlexibleLayoutWrapperViewModel(e));
            AddSupportedModel<HtmlFlexibleLayoutModel>(e => new HtmlFlexibleLayoutViewModel(e));
            AddSupportedModel<HtmlFrontPanel>(e => new HtmlFrontPanelViewModel(e));
            // Gauges list None and Height, the reverse of the data grid: Width is left out and
            // Height is kept.
            AddSupportedModel<HtmlGaugeModel>(
                e =>
                {
                    var viewModel = new HtmlGaugeViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Height
                            }));
                    return viewModel;
                });
            AddSupportedModel<HtmlGraphToolsModel>(e => new HtmlGraphToolsViewModel(e));
            AddSupportedModel<HtmlHyperlinkControlModel>(e => new HtmlHyperlinkControlViewModel(e));
            // Intensity graphs match the Cartesian graph and chart, with None, Width and Height
            // all allowed.
            AddSupportedModel<HtmlIntensityGraphModel>(
                e =>
                {
                    var viewModel = new HtmlIntensityGraphViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Width, ControlResizeMode.Height
                            }));
                    return viewModel;
                });
            AddSupportedModel<HtmlLabelModel>(e => new HtmlLabelViewModel(e));
            AddSupportedModel<HtmlLayoutPanelModel>(e => new HtmlLayoutPanelViewModel(e));
            // List boxes allow None and Width only, the same set as the data grid, string control
            // and tree control.
            AddSupportedModel<HtmlListBoxSelectorModel>(
                e =>
                {
                    var viewModel = new HtmlListBoxSelectorViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Width
                            }));
                    return viewModel;
                });
            AddSupportedModel<HtmlLVLinearProgressBarModel>(e => new HtmlLVLinearProgressBarViewModel(e));
            AddSupportedModel<HtmlLVRadialProgressBarModel>(e => new HtmlLVRadialProgressBarViewModel(e));
            AddSupportedModel<HtmlNumericTextBoxModel>(e => new HtmlNumericTextBoxViewModel(e));
            AddSupportedModel<HtmlOpaqueRefnumModel>(e => new HtmlOpaqueRefnumViewModel(e));
            AddSupportedModel<HtmlPathSelectorModel>(e => new HtmlPathSelectorViewModel(e));
            AddSupportedModel<HtmlPlotLegendModel>(e => new HtmlPlotLegendViewModel(e));
            AddSupportedModel<HtmlPlotRendererModel>(e => new HtmlPlotRendererViewModel(e));
            AddSupportedModel<HtmlRadioButtonGroupModel>(e => new HtmlRadioButtonGroupViewModel(e));
            AddSupportedModel<HtmlRangeLabeledDivisionsModel>(e => new HtmlRangeLabeledDivisionsViewModel(e));
            AddSupportedModel<HtmlGridLinesModel>(e => new HtmlGridLinesViewModel(e));
            AddSupportedModel<HtmlRingSelectorModel>(e => new HtmlRingSelectorViewModel(e));
            AddSupportedModel<HtmlScaleLegendModel>(e => new HtmlScaleLegendViewModel(e));
            AddSupportedModel<HtmlSliderModel>(e => new HtmlSliderViewModel(e));
            // String controls allow None and Width only, so Height is not an effective resize mode
            // for them.
            AddSupportedModel<HtmlStringControlModel>(
                e =>
                {
                    var viewModel = new HtmlStringControlViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Width
                            }));
                    return viewModel;
                });
            // The tab control is the only registration here that lists Proportional; neither Width
            // nor Height appears alongside it, so width and height cannot be changed independently
            // through these modes.
            AddSupportedModel<HtmlTabControlModel>(
                e =>
                {
                    var viewModel = new HtmlTabControlViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Proportional
                            }));
                    return viewModel;
                });
            AddSupportedModel<HtmlTabItemModel>(e => new HtmlTabItemViewModel(e));
            // Tanks allow None and Height, the same pair as the gauge.
            AddSupportedModel<HtmlTankModel>(
                e =>
                {
                    var viewModel = new HtmlTankViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Height
                            }));
                    return viewModel;
                });
            AddSupportedModel<HtmlTextModel>(e => new HtmlTextViewModel(e));
                // Unlike the other registrations, the model type here is TreeControlModel, taken
                // as it stands, while the view model built for it is HtmlTreeControlViewModel.
                AddSupportedModel<TreeControlModel>(
                e =>
                {
                    var viewModel = new HtmlTreeControlViewModel(e);
                    // Tree controls get None and Width, matching the list box and string control.
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Width
                            }));
                    return viewModel;
                });

            AddSupportedModel<HtmlTimeStampTextBoxModel>(e => new HtmlTimeStampTextBoxViewModel(e));
            // URL images allow None, Width and Height, the same full set as the graphs and chart.
            AddSupportedModel<HtmlUrlImageModel>(
                e =>
                {
                    var viewModel = new HtmlUrlImageViewModel(e);
                    viewModel.AttachService(
                        new HtmlControlResizeViewModel(
                            model: e,
                            container: viewModel,
                            effectiveResizeModes: new ControlResizeMode[]
                            {
                                ControlResizeMode.None, ControlResizeMode.Width, ControlResizeMode.Height
                            }));
                    return viewModel;
                });
        }

        /// <summary>
        /// Is called whenever a view model is created, so that additional services can be added.
        /// </summary>
        /// <param name="model"> The model for which the view model was created. </param>
        /// <param name="viewModel"> The view model which was created. </param>
        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
            // The base handling runs first and ahead of the type check below, so it still applies
            // to view models that return early because they are not UI view models.
            base.OnAnyViewModelCreated(model, viewModel);

            // The as-cast yields null for any view model that does not implement IUIViewModel;
            // such view models get no panel service.
            var uiViewModel = viewModel as IUIViewModel;
            if (uiViewModel == null)
            {
                return;
            }

            // The null-conditional makes the whole expression null when EditControl is null, and a
            // null value never passes an is-test, so no service is attached then. Example: a view
            // model shown in an editor whose info is DocumentEditControlInfo<HtmlVIPanelControl>
            // passes, while one shown in an editor for a different document type does not.
            if (viewModel.EditControl?.DocumentEditControlViewModel.Info is DocumentEditControlInfo<HtmlVIPanelControl>)
            {
                // The service gets both the model and the view model, the latter as the
                // IUIViewModel reference from the cast above.
                viewModel.AttachService(new HtmlPanelControlViewModel(model, uiViewModel));
            }
        }
    }
}
