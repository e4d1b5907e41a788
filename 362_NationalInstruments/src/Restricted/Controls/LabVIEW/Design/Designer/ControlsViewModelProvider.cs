/*
 * Maps each supported control and shape model type to a factory that builds its design-time view
 * model, and adds a ControlViewModel service to UI view models after they are created. The
 * constructor fills the registration table through AddSupportedModel, one entry per model type, so
 * the inherited ViewModelProvider has a factory for each listed element type.
 * OnAnyViewModelCreated first lets the base class handle the new view model. It then attaches the
 * extra service only when the view model implements IUIViewModel. The export attribute ties this
 * provider to DocumentEditControl.
 */
using System.ComponentModel;

using System.Windows;
using System.Windows.Markup;

using NationalInstruments.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Controls.Design;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Provides a basic ViewModelProvider that provides shapes.
    /// </summary>
    [ExportProvideViewModels(typeof(NationalInstruments.Shell.DocumentEditControl))]
    public class ControlsViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ControlsViewModelProvider()
        {
            // Each entry is keyed by the generic model type and receives the model element as e,
            // which it passes straight to the view model constructor. A model type left out of
            // this list gets no factory from this provider, so a new control needs its own line
            // here. The old and current attitude models are separate types, and each keeps its own
            // view model.
            AddSupportedModel<AttitudeModelOld>(e => new AttitudeViewModelOld(e));
            AddSupportedModel<AttitudeModel>(e => new AttitudeViewModel(e));
            AddSupportedModel<BooleanButtonModel>(e => new BooleanButtonViewModel(e));
            // Graph parts such as axes, plots, renderers, cursors and legends are registered one
            // by one, not just the graph itself, so each child element of a graph can get its own
            // view model.
            AddSupportedModel<CartesianAxisModel>(e => new CartesianAxisViewModel(e));
            AddSupportedModel<CartesianGraphModel>(e => new CartesianGraphViewModel(e));
            AddSupportedModel<CartesianPlotModel>(e => new CartesianPlotViewModel(e));
            AddSupportedModel<PlotRendererModel>(e => new PlotRendererViewModel(e));
            AddSupportedModel<ChartModel>(e => new ChartViewModel(e));
            AddSupportedModel<CompassModel>(e => new CompassViewModel(e));
            AddSupportedModel<CursorLegendModel>(e => new CursorLegendViewModel(e));
            AddSupportedModel<CursorModel>(e => new CursorViewModel(e));
            AddSupportedModel<EllipseModel>(e => new EllipseViewModel(e));
            AddSupportedModel<FuelGaugeModel>(e => new FuelGaugeViewModel(e));
            AddSupportedModel<GaugeModel>(e => new GaugeViewModel(e));
            AddSupportedModel<GraphToolsModel>(e => new GraphToolsViewModel(e));
            AddSupportedModel<HyperlinkControlModel>(e => new HyperlinkControlViewModel(e));
            AddSupportedModel<IntensityGraphModel>(e => new IntensityGraphViewModel(e));
            AddSupportedModel<KnobModel>(e => new KnobViewModel(e));
            AddSupportedModel<BooleanLEDModel>(e => new BooleanLEDViewModel(e));
            AddSupportedModel<LVCheckBoxModel>(e => new LVCheckBoxViewModel(e));
            AddSupportedModel<LVColorBoxModel>(e => new LVColorBoxViewModel(e));
            AddSupportedModel<LVLinearProgressBarModel>(e => new LVLinearProgressBarViewModel(e));
            AddSupportedModel<LVRadialProgressBarModel>(e => new LVRadialProgressBarViewModel(e));
            AddSupportedModel<LVRadioButtonModel>(e => new LVRadioButtonViewModel(e));
            AddSupportedModel<LVTabControlModel>(e => new LVTabControlViewModel(e));
            AddSupportedModel<LVTabItemModel>(e => new LVTabItemViewModel(e));
            AddSupportedModel<MeterModel>(e => new MeterViewModel(e));
            // Model and view model names need not match exactly: NumericTextBoxModel is paired
            // with NumericTextViewModel. When editing this list, go by the type arguments rather
            // than by a naming pattern.
            AddSupportedModel<NumericTextBoxModel>(e => new NumericTextViewModel(e));
            AddSupportedModel<OdometerModel>(e => new OdometerViewModel(e));
            AddSupportedModel<MaskedInputControlModel>(e => new MaskedInputControlViewModel(e));
            AddSupportedModel<PathModel>(e => new PathViewModel(e));
            AddSupportedModel<LineModel>(e => new LineViewModel(e));
            AddSupportedModel<PlotLegendModel>(e => new PlotLegendViewModel(e));
            AddSupportedModel<ScaleLegendModel>(e => new ScaleLegendViewModel(e));
            AddSupportedModel<PolarGraphModel>(e => new PolarGraphViewModel(e));
            AddSupportedModel<RangeLabeledDivisionsModel>(e => new RangeLabeledDivisionsViewModel(e));
            AddSupportedModel<RangeLimitModel>(e => new RangeLimitViewModel(e));
            AddSupportedModel<GridLinesModel>(e => new GridLinesViewModel(e));
            AddSupportedModel<RoundedRectModel>(e => new RoundedRectViewModel(e));
            AddSupportedModel<SliderModel>(e => new SliderViewModel(e));
            AddSupportedModel<SpeedometerModel>(e => new SpeedometerViewModel(e));
            AddSupportedModel<StringControlModel>(e => new StringControlViewModel(e));
            AddSupportedModel<VariantControlModel>(e => new VariantControlViewModel(e));
            AddSupportedModel<BooleanSwitchModel>(e => new BooleanSwitchViewModel(e));
            AddSupportedModel<TachometerModel>(e => new TachometerViewModel(e));
            AddSupportedModel<TankModel>(e => new TankViewModel(e));
            AddSupportedModel<TextModel>(e => new TextViewModel(e));
            AddSupportedModel<ImageModel>(e => new ImageViewModel(e));
            AddSupportedModel<PictureControlModel>(e => new PictureControlViewModel(e));
            AddSupportedModel<ColorScaleModel>(e => new ColorScaleViewModel(e));
            AddSupportedModel<LVArcModel>(e => new LVArcViewModel(e));
            AddSupportedModel<TimeStampTextBoxModel>(e => new TimeStampTextBoxViewModel(e));
            AddSupportedModel<ComboBoxSelectorModel>(e => new ComboBoxSelectorViewModel(e));
            // Selector models and their Info models are distinct types, and each is registered
            // with its own view model, so both kinds of element get one.
            AddSupportedModel<ComboBoxSelectorInfoModel>(e => new ComboBoxSelectorInfoViewModel(e));
            AddSupportedModel<EnumSelectorModel>(e => new EnumSelectorViewModel(e));
            AddSupportedModel<EnumSelectorInfoModel>(e => new EnumSelectorInfoViewModel(e));
            AddSupportedModel<NIListBoxModel>(e => new NIListBoxViewModel(e));
            AddSupportedModel<ListBoxSelectorInfoModel>(e => new ListBoxSelectorInfoViewModel(e));
            AddSupportedModel<RadioButtonGroupModel>(e => new RadioButtonGroupViewModel(e));
            AddSupportedModel<RadioButtonGroupInfoModel>(e => new RadioButtonGroupInfoViewModel(e));
            AddSupportedModel<RingSelectorModel>(e => new RingSelectorViewModel(e));
            AddSupportedModel<RingSelectorInfoModel>(e => new RingSelectorInfoViewModel(e));
            AddSupportedModel<IONameControlModel>(e => new IONameControlViewModel(e));
            AddSupportedModel<WaveformViewerModel>(e => new WaveformViewerViewModel(e));
            AddSupportedModel<DigitalTableModel>(e => new DigitalTableViewModel(e));
            AddSupportedModel<DigitalWaveformViewerModel>(e => new DigitalWaveformViewerViewModel(e));
            AddSupportedModel<PathSelectorModel>(e => new PathSelectorViewModel(e));
            AddSupportedModel<PolarAngularAxisModel>(e => new PolarAngularAxisViewModel(e));
            AddSupportedModel<PolarRadiusAxisModel>(e => new PolarRadiusAxisViewModel(e));
            AddSupportedModel<PolarPlotModel>(e => new PolarPlotViewModel(e));
            // The digital graph family repeats the graph pattern with its own graph, axis, plot,
            // signal plot and renderer types. These stay separate from the Cartesian and polar
            // entries, so each family's parts map to their own view models.
            AddSupportedModel<DigitalGraphModel>(e => new DigitalGraphViewModel(e));
            AddSupportedModel<DigitalAxisModel>(e => new DigitalAxisViewModel(e));
            AddSupportedModel<DigitalPlotModel>(e => new DigitalPlotViewModel(e));
            AddSupportedModel<DigitalSignalPlotModel>(e => new DigitalSignalPlotViewModel(e));
            AddSupportedModel<DigitalPlotRendererModel>(e => new DigitalPlotRendererViewModel(e));
            AddSupportedModel<OpaqueRefnumModel>(e => new OpaqueRefnumViewModel(e));
            AddSupportedModel<LVDataGridModel>(e => new LVDataGridViewModel(e));
            AddSupportedModel<MultiColumnListBoxModel>(e => new MultiColumnListBoxViewModel(e));
            AddSupportedModel<TableModel>(e => new TableViewModel(e));
            AddSupportedModel<LVDataGridColumnModel>(e => new LVDataGridColumnViewModel(e));
            AddSupportedModel<CustomDivisionModel>(e => new CustomDivisionViewModel(e));
            AddSupportedModel<ByteViewerModel>(e => new ByteViewerViewModel(e));
            AddSupportedModel<TwoStateImageButtonModel>(e => new TwoStateImageButtonViewModel(e));
            AddSupportedModel<CanvasModel>(e => new CanvasViewModel(e));
            AddSupportedModel<ValueClassModel>(e => new ValueClassViewModel(e));
        }

        /// <summary>
        /// Attaches a ControlViewModel for secondary view models.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="viewModel"></param>
        public override void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
            // The base handling runs first, so the ControlViewModel below is attached only after
            // the inherited provider has done its work for the created view model.
            base.OnAnyViewModelCreated(model, viewModel);
            // The pattern match both tests and casts. Only view models implementing IUIViewModel
            // get a ControlViewModel, which is built around that same object, while a null or
            // non-UI view model is left without one. Each call that passes the test attaches a new
            // ControlViewModel to the view model it was given.
            if (viewModel is IUIViewModel uiViewModel)
                viewModel.AttachService(new ControlViewModel(uiViewModel));
        }
    }
}
