/*
 * A view model over a graph's Plot source-model element that exposes its label, axes and renderer
 * appearance for editing. Reads come straight from the element's value and reference properties,
 * and writes happen inside model transactions. Renderer settings live on typed children of a
 * PlotRendererGroup; each lookup of a child also subscribes this object to that child's property
 * changes. ReceiveWeakEvent turns model property names back into view-model change notifications.
 * The style commands switch renderers on or off by nulling their brushes, remembering the last
 * brushes so that switching back restores the colors.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Verification;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Represents a VM for Graph's plot
    /// </summary>
    public class PlotViewModel : XamlElementViewModel, IWeakEventListener
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotViewModel"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="element">The element.</param>
        public PlotViewModel(PlotViewModelCollection owner, NationalInstruments.SourceModel.Modeling.Proxy.XamlElement element, GraphAxesViewModel axesVM)
            : base(element)
        {
            // _graphPlotsVM is the owner's owner cast to GraphPlotsViewModel, so it is null when
            // that owner is some other type.
            _owningCollection = owner;
            _graphPlotsVM = _owningCollection.Owner as GraphPlotsViewModel;
            _graphAxesVM = axesVM;

            // Elements whose reflected type is not exactly Plot are rejected, with "element" named
            // as the offending argument.
            Verifier.Verify(element, (element.ReflectedType == typeof(Plot)), ExceptionGenerator.Argument, "element");

            // Removing before adding leaves this listener registered once per scale property, the
            // same remove-then-add pattern GetPlotRendererModel uses.
            PropertyChangedEventManager.RemoveListener(element, this, "HorizontalScale");
            PropertyChangedEventManager.RemoveListener(element, this, "VerticalScale");

            // Register to grab the inline XScale and YScale properties for rendering
            PropertyChangedEventManager.AddListener(element, this, "HorizontalScale");
            // These two subscriptions are what make ReceiveWeakEvent raise XScale and YScale when
            // the plot's scale references change.
            PropertyChangedEventManager.AddListener(element, this, "VerticalScale");
        }

        #endregion

        #region ViewModelBase overrides

        /// <summary>
        /// Private accessor for the collection passed to the constructor.
        /// </summary>
        private PlotViewModelCollection OwningCollection
        {
            get
            {
                return _owningCollection;
            }
        }

        /// <summary>
        /// Identifiers for properties on the Plot element itself; the Label property backs the view
        /// model's Label.
        /// </summary>
        private static readonly PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        private static readonly PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
        private static readonly PropertyIdentifier _namePropIdentifier = new PropertyIdentifier("Label");
        private static readonly PropertyIdentifier _rendererPropIdentifier = new PropertyIdentifier("Renderer");
        /// <summary>
        /// PlotRenderers is the child list on a PlotRendererGroup that GetPlotRendererModel
        /// searches.
        /// </summary>
        private static readonly PropertyIdentifier _plotRenderersPropIdentifier = new PropertyIdentifier("PlotRenderers");

        /// <summary>
        /// Identifiers for properties on the individual renderer children; Fill is used on point,
        /// area and bar renderers, and Stroke on point, line and bar renderers.
        /// </summary>
        private static readonly PropertyIdentifier _fillPropIdentifier = new PropertyIdentifier("Fill");
        private static readonly PropertyIdentifier _strokePropIdentifier = new PropertyIdentifier("Stroke");
        private static readonly PropertyIdentifier _strokeThicknessIdentifier = new PropertyIdentifier("StrokeThickness");
        private static readonly PropertyIdentifier _sizeIdentifier = new PropertyIdentifier("Size");
        private static readonly PropertyIdentifier _geometryPropIdentifier = new PropertyIdentifier("Geometry");
        private static readonly PropertyIdentifier _strokeDashArrayPropIdentifier = new PropertyIdentifier("StrokeDashArray");
        private static readonly PropertyIdentifier _barWidthPropIdentifier = new PropertyIdentifier("BarWidth");
        private static readonly PropertyIdentifier _fillBaseLinePropIdentifier = new PropertyIdentifier("FillBaseline");

        /// <summary>
        /// Adds nothing beyond the base registration; the scale and renderer subscriptions are made
        /// elsewhere.
        /// </summary>
        protected override void RegisterForModelChanges()
        {
            base.RegisterForModelChanges();
        }

        #endregion

        /// <summary>
        /// Replaces the axes view model used by later XScale and YScale reads; no change
        /// notification is raised here.
        /// </summary>
        public void SetAxesViewModel(GraphAxesViewModel axesVM)
        {
            _graphAxesVM = axesVM;
        }

        #region Properties

        private PlotViewModelCollection _owningCollection;

        private GraphPlotsViewModel _graphPlotsVM;
        private GraphAxesViewModel _graphAxesVM;

        /// <summary>
        /// Brushes SetPlotStyle saves when a style switches a renderer off, so choosing that style
        /// again restores the color; each stays null until first recorded.
        /// </summary>
        private Brush _lastLineBrush;
        private Brush _lastPointBrush;
        private Brush _lastFillBrush;
        private Brush _lastBarFillBrush;
        /// <summary>
        /// Reads the Label value as a string, yielding null for a non-string value.
        /// </summary>
        public string Label
        {
            get
            {
                return Model.GetValueProperty(_namePropIdentifier) as string;
            }
            set
            {
                // The change is raised inside the transaction, before Commit runs.
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("editing plot name", TransactionPurpose.Model))
                {
                    Model.SetValueProperty(_namePropIdentifier, value);
                    RaisePropertyChanged("Label");
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the proxied renderer object, which for styled plots is the PlotRendererGroup
        /// that the per-renderer properties below look inside.
        /// </summary>
        public PlotRenderer Renderer
        {
            get { return Model.GetReferenceProperty(_rendererPropIdentifier).ProxiedObject as PlotRenderer; }
        }

        /// <summary>
        /// Yields null when the plot has no HorizontalScale reference; otherwise the axes view
        /// model maps the proxied axis to its AxisViewModel.
        /// </summary>
        public AxisViewModel XScale
        {
            get
            {
                NationalInstruments.SourceModel.Modeling.Proxy.XamlElement xModel = Model.GetReferenceProperty(_hScalePropIdentifier);
                if (xModel != null)
                {
                    ICartesianAxis xScale = xModel.ProxiedObject as ICartesianAxis;
                    return _graphAxesVM.GetAxisViewModel(xScale);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing plot horizontal axis", TransactionPurpose.Model))
                {
                    // The graph is two levels up the owning chain from the plot, and its resource
                    // dictionary holds the axes.
                    XamlElement plotPanelXamlElement = Model.OwningXamlElement.OwningXamlElement;
                    Graph graph = plotPanelXamlElement.ProxiedObject as Graph;
                    foreach (string key in graph.Resources.Keys)
                    {
                        // Identity comparison: only the resource entry that is the very object
                        // behind value's model matches, so value must not be null. If several keys
                        // refer to it, each is applied and the last one wins; if none match,
                        // nothing is set but the transaction still commits.
                        if (object.ReferenceEquals(graph.Resources[key], value.Model))
                        {
                            // The axis is stored as a StaticResource reference to the matching
                            // key, not as an inline object.
                            Model.SetPropertyAsStaticResource(_hScalePropIdentifier, key);
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Mirrors XScale for the VerticalScale reference.
        /// </summary>
        public AxisViewModel YScale
        {
            get
            {
                NationalInstruments.SourceModel.Modeling.Proxy.XamlElement yModel = Model.GetReferenceProperty(_vScalePropIdentifier);
                if (yModel != null)
                {
                    ICartesianAxis yScale = yModel.ProxiedObject as ICartesianAxis;
                    return _graphAxesVM.GetAxisViewModel(yScale);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Same key search as the XScale setter, applied to VerticalScale.
                using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing plot vertical axis", TransactionPurpose.Model))
                {
                    XamlElement plotPanelXamlElement = Model.OwningXamlElement.OwningXamlElement;
                    Graph graph = plotPanelXamlElement.ProxiedObject as Graph;
                    foreach (string key in graph.Resources.Keys)
                    {
                        if (object.ReferenceEquals(graph.Resources[key], value.Model))
                        {
                            Model.SetPropertyAsStaticResource(_vScalePropIdentifier, key);
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns null unless the Renderer reference is a PlotRendererGroup; otherwise it returns
        /// the first child whose reflected type is exactly TRenderer, so subclasses do not match.
        /// </summary>
        private XamlElement GetPlotRendererModel<TRenderer>()
        {
            XamlElement rendererModel = Model.GetReferenceProperty(_rendererPropIdentifier);

            if (rendererModel.ReflectedType != typeof(PlotRendererGroup))
            {
                return null;
            }

            ListModelElement renderers = rendererModel.GetReferenceProperty(_plotRenderersPropIdentifier) as ListModelElement;
            XamlElement plotRendererModel = renderers.FirstOrDefault(model => (model.ReflectedType == typeof(TRenderer)));

            if (plotRendererModel != null)
            {
                // The empty property name subscribes to every property change on the child.
                // Removing first keeps a single registration even though this runs on every
                // renderer get and set, and a child is only observed after its first lookup.
                PropertyChangedEventManager.RemoveListener(plotRendererModel, this, ""); // string.Empty
                PropertyChangedEventManager.AddListener(plotRendererModel, this, "");    // string.Empty
            }

            return plotRendererModel;
        }

        /// <summary>
        /// Returns null both when the matching renderer child is absent and when the property
        /// itself has no value.
        /// </summary>
        private object GetRendererPropertyValue<TRenderer>(PropertyIdentifier property)
        {
            XamlElement plotRendererModel = GetPlotRendererModel<TRenderer>();

            if (plotRendererModel == null)
            {
                return null;
            }

            return plotRendererModel.GetValueProperty(property);
        }

        /// <summary>
        /// Does nothing at all when the renderer child is absent. Each call is its own transaction,
        /// so SetPlotStyleBrushes produces five separate transactions.
        /// </summary>
        private void SetRendererPropertyValue<TRenderer>(PropertyIdentifier property, object value)
        {
            XamlElement plotRendererModel = GetPlotRendererModel<TRenderer>();

            if (plotRendererModel == null)
            {
                return;
            }

            using (IActiveTransaction transaction = Model.TransactionManager.BeginTransaction("Begin transaction for changing renderer property", TransactionPurpose.Model))
            {
                plotRendererModel.SetValueProperty(property, value);
                transaction.Commit();
            }

            // The compile counter is bumped only when a VirtualInstrument is among the element's
            // logical ancestors; plots outside an instrument skip this step.
            var instrument = Model.GetLogicalAncestors().OfType<VirtualInstrument>().FirstOrDefault();
            if (instrument != null)
            {
                IVICompilerService compilerService = (IVICompilerService)VICompilerServiceHelper.GetCompilerService(instrument.File);
                compilerService.IncrementCompileCounter();
            }
        }

        public Brush PointFill
        {
            get
            {
                return GetRendererPropertyValue<PointPlotRenderer>(_fillPropIdentifier) as Brush;
            }
            set
            {
                SetRendererPropertyValue<PointPlotRenderer>(_fillPropIdentifier, value);
            }
        }

        public Geometry PointGeometry
        {
            get
            {
                return GetRendererPropertyValue<PointPlotRenderer>(_geometryPropIdentifier) as Geometry;
            }
            set
            {
                SetRendererPropertyValue<PointPlotRenderer>(_geometryPropIdentifier, value);
            }
        }

        public Brush PointStroke
        {
            get
            {
                return GetRendererPropertyValue<PointPlotRenderer>(_strokePropIdentifier) as Brush;
            }
            set
            {
                SetRendererPropertyValue<PointPlotRenderer>(_strokePropIdentifier, value);
            }
        }

        /// <summary>
        /// Returns an empty Size when the value or the point renderer is absent; the default is not
        /// written back to the model.
        /// </summary>
        public Size PointSize
        {
            get
            {
                object size = GetRendererPropertyValue<PointPlotRenderer>(_sizeIdentifier);

                if (size != null)
                {
                    return (Size)size;
                }
                return new Size();
            }
            set
            {
                SetRendererPropertyValue<PointPlotRenderer>(_sizeIdentifier, value);
            }
        }

        public DoubleCollection LineStrokeDashArray
        {
            get
            {
                return GetRendererPropertyValue<LinePlotRenderer>(_strokeDashArrayPropIdentifier) as DoubleCollection;
            }
            set
            {
                SetRendererPropertyValue<LinePlotRenderer>(_strokeDashArrayPropIdentifier, value);
            }
        }

        public Brush LineStroke
        {
            get
            {
                return GetRendererPropertyValue<LinePlotRenderer>(_strokePropIdentifier) as Brush;
            }
            set
            {
                SetRendererPropertyValue<LinePlotRenderer>(_strokePropIdentifier, value);
            }
        }

        /// <summary>
        /// Falls back to a width of 1.0 when unset or when there is no line renderer.
        /// </summary>
        public double LineWidth
        {
            get
            {
                object lineWidth = GetRendererPropertyValue<LinePlotRenderer>(_strokeThicknessIdentifier);

                if (lineWidth != null)
                {
                    return (double)lineWidth;
                }
                return 1.0;
            }
            set
            {
                SetRendererPropertyValue<LinePlotRenderer>(_strokeThicknessIdentifier, value);
            }
        }

        public Brush AreaFill
        {
            get
            {
                return GetRendererPropertyValue<AreaPlotRenderer>(_fillPropIdentifier) as Brush;
            }
            set
            {
                SetRendererPropertyValue<AreaPlotRenderer>(_fillPropIdentifier, value);
            }
        }

        /// <summary>
        /// Falls back to 0 when unset or when there is no bar renderer.
        /// </summary>
        public double BarWidth
        {
            get
            {
                object barWidth = GetRendererPropertyValue<BarPlotRenderer>(_barWidthPropIdentifier);

                if (barWidth == null)
                {
                    return 0;
                }
                return (double)barWidth;
            }
            set
            {
                SetRendererPropertyValue<BarPlotRenderer>(_barWidthPropIdentifier, value);
            }
        }

        public Brush BarFill
        {
            get
            {
                return GetRendererPropertyValue<BarPlotRenderer>(_fillPropIdentifier) as Brush;
            }
            set
            {
                SetRendererPropertyValue<BarPlotRenderer>(_fillPropIdentifier, value);
            }
        }

        /// <summary>
        /// Maps the command parameter to a baseline, for example "FillToZero" gives Zero and
        /// "FillToInfinity" gives PositiveInfinity. Any other string, including null, gives
        /// NegativeInfinity.
        /// </summary>
        private void SetFillBaseLine(string baseline)
        {
            FillBaseline baseLine;
            switch (baseline)
            {
                case "FillToZero":
                    baseLine = FillBaseline.Zero;
                    break;
                case "FillToInfinity":
                    baseLine = FillBaseline.PositiveInfinity;
                    break;
                //"FillToNegativeInfinity" also default
                default:
                    baseLine = FillBaseline.NegativeInfinity;
                    break;
            }
            // Area and bar renderers get the same baseline so they stay in step; the checked
            // properties below read only the area renderer.
            SetRendererPropertyValue<AreaPlotRenderer>(_fillBaseLinePropIdentifier, baseLine);
            SetRendererPropertyValue<BarPlotRenderer>(_fillBaseLinePropIdentifier, baseLine);

            // All three flags are raised because choosing one baseline can flip each of the
            // others.
            RaisePropertyChanged("IsFillToZeroChecked");
            RaisePropertyChanged("IsFillToNegativeInfinityChecked");
            RaisePropertyChanged("IsFillToInfinityChecked");
        }

        private SimpleCommand _fillToBaselineCommand;

        public ICommand FillToBaselineCommand
        {
            get
            {
                if (_fillToBaselineCommand == null)
                {
                    // Created once on first read and always executable; the parameter is cast to
                    // string, so a non-string parameter throws InvalidCastException.
                    _fillToBaselineCommand = new SimpleCommand(
                        delegate { return true; },
                        delegate(object obj) { SetFillBaseLine((string)obj); });
                }
                return _fillToBaselineCommand;
            }
        }

        private SimpleCommand _plotStyleCommand;

        public ICommand PlotStyleCommand
        {
            get
            {
                if (_plotStyleCommand == null)
                {
                    // Same lazy, always-enabled pattern; the string parameter picks a case in
                    // SetPlotStyle.
                    _plotStyleCommand = new SimpleCommand(
                        delegate { return true; },
                        delegate(object obj) { SetPlotStyle((string)obj); });
                }
                return _plotStyleCommand;
            }
        }

        /// <summary>
        /// Each case first saves the current non-null brushes of the renderers it will switch off
        /// into the _last fields. It then gives the active renderer its remembered brush, or black
        /// when it has none, and finally SetPlotStyleBrushes writes the active brushes and nulls
        /// every other brush. For example, choosing LineStyle with a red point fill stores red in
        /// _lastPointBrush, and a later PointStyle restores red.
        /// </summary>
        private void SetPlotStyle(string style)
        {
            var areaRenderer = GetPlotRendererModel<AreaPlotRenderer>().ProxiedObject as AreaPlotRenderer;
            var pointRenderer = GetPlotRendererModel<PointPlotRenderer>().ProxiedObject as PointPlotRenderer;
            var lineRenderer = GetPlotRendererModel<LinePlotRenderer>().ProxiedObject as LinePlotRenderer;
            var barRenderer = GetPlotRendererModel<BarPlotRenderer>().ProxiedObject as BarPlotRenderer;

            // A style string matching no case changes nothing, apart from the listener
            // registrations made by the lookups above.
            switch (style)
            {
                case "LineStyle":
                    //Record last seen brushes
                    if (areaRenderer.Fill != null) _lastFillBrush = areaRenderer.Fill;
                    // LineStyle keeps only the line stroke, so the area, point and bar brushes are
                    // saved before being cleared.
                    if (pointRenderer.Fill != null) _lastPointBrush = pointRenderer.Fill;             
                    //if transitioning from point and line style
                        if (_lastLineBrush != null)
                        {
                            // A remembered line brush takes priority; without one, an existing
                            // stroke is kept, and a null stroke becomes black.
                            lineRenderer.Stroke = _lastLineBrush;
                        }
                        else if (lineRenderer.Stroke == null)
                        {
                            lineRenderer.Stroke = new SolidColorBrush(Colors.Black);
                        } //else keep as-is
                    if (barRenderer.Fill != null) _lastBarFillBrush = barRenderer.Fill;
                    // The stroke set directly on the proxied renderer is written again through the
                    // model here, alongside the nulled brushes.
                    SetPlotStyleBrushes(null, lineRenderer.Stroke, null, null);
                    break;
                case "PointStyle":
                    //Record last seen brushes
                    if (areaRenderer.Fill != null) _lastFillBrush = areaRenderer.Fill;
                    // The line stroke is saved because PointStyle turns it off.
                    if (lineRenderer.Stroke != null) _lastLineBrush = lineRenderer.Stroke;
                    if (barRenderer.Fill != null) _lastBarFillBrush = barRenderer.Fill;
                    if (_lastPointBrush != null)
                    {
                        pointRenderer.Fill = _lastPointBrush;
                    }
                    else if (pointRenderer.Fill == null)
                    {
                        pointRenderer.Fill = new SolidColorBrush(Colors.Black);
                    } //default to black
                    // Only the point fill survives; line, area and bar brushes are cleared.
                    SetPlotStyleBrushes(pointRenderer.Fill, null, null, null);
                    break;
                case "LineAndPointStyle":
                    //Record last seen brushes
                    if (areaRenderer.Fill != null) _lastFillBrush = areaRenderer.Fill;
                    // Both point and line stay on here, so neither is saved; only the area and bar
                    // brushes are recorded before being cleared.
                    if (_lastPointBrush != null)
                    {
                        pointRenderer.Fill = _lastPointBrush;
                    }
                    else if (pointRenderer.Fill == null)
                    {
                        pointRenderer.Fill = new SolidColorBrush(Colors.Black);
                    } //default to black
                    // The remembered line brush is restored when present; otherwise a null stroke
                    // defaults to black.
                    if (_lastLineBrush != null)
                    {
                        lineRenderer.Stroke = _lastLineBrush;
                    }
                    else if (lineRenderer.Stroke == null)
                    {
                        lineRenderer.Stroke = new SolidColorBrush(Colors.Black);
                    }
                    if (barRenderer.Fill != null) _lastBarFillBrush = barRenderer.Fill;
                    // Point fill and line stroke are both kept, while area and bar fills are
                    // cleared.
                    SetPlotStyleBrushes(pointRenderer.Fill, lineRenderer.Stroke, null, null);
                    break;
                case "FillStyle":
                    //Record last seen brushes
                    if (pointRenderer.Fill != null) _lastPointBrush = pointRenderer.Fill;
                    if (lineRenderer.Stroke != null) _lastLineBrush = lineRenderer.Stroke;  
                    if (barRenderer.Fill != null) _lastBarFillBrush = barRenderer.Fill;
                    // The area fill is restored or defaulted to black after the other three
                    // brushes have been saved.
                    if (_lastFillBrush != null)
                    {
                        areaRenderer.Fill = _lastFillBrush;
                    }
                    else if (areaRenderer.Fill == null)
                    {
                        areaRenderer.Fill = new SolidColorBrush(Colors.Black);
                    } //default to black
                    SetPlotStyleBrushes(null, null, areaRenderer.Fill, null);
                    break;
                case "CombStyle":
                    // Comb style is a bar plot with a narrow bar width of 0.1; the width is
                    // written before the brushes.
                    SetRendererPropertyValue<BarPlotRenderer>(_barWidthPropIdentifier, 0.1);
                    //Record last seen brushes
                    if (areaRenderer.Fill != null) _lastFillBrush = areaRenderer.Fill;
                    if (pointRenderer.Fill != null) _lastPointBrush = pointRenderer.Fill;
                    if (lineRenderer.Stroke != null) _lastLineBrush = lineRenderer.Stroke;
                    // Comb and bar styles share the bar renderer and its remembered fill, so
                    // switching between them keeps the same color.
                    if (_lastBarFillBrush != null)
                    {
                        barRenderer.Fill = _lastBarFillBrush;
                    }
                    else if (barRenderer.Fill == null)
                    {
                        barRenderer.Fill = new SolidColorBrush(Colors.Black);
                    } //default to black
                    SetPlotStyleBrushes(null, null, null, barRenderer.Fill);
                    break;
                case "BarStyle":
                    // Bar style differs from comb style only in its wider bar width of 0.75.
                    SetRendererPropertyValue<BarPlotRenderer>(_barWidthPropIdentifier, 0.75);
                    //Record last seen brushes
                    if (areaRenderer.Fill != null) _lastFillBrush = areaRenderer.Fill;
                    if (pointRenderer.Fill != null) _lastPointBrush = pointRenderer.Fill;
                    if (lineRenderer.Stroke != null) _lastLineBrush = lineRenderer.Stroke;
                    if (_lastBarFillBrush != null)
                    {
                        barRenderer.Fill = _lastBarFillBrush;
                    }
                    else if (barRenderer.Fill == null)
                    {
                        barRenderer.Fill = new SolidColorBrush(Colors.Black);
                    } //default to black
                    SetPlotStyleBrushes(null, null, null, barRenderer.Fill);
                    break;
            }
        }

        /// <summary>
        /// A null argument turns off the corresponding renderer; the bar stroke is always cleared
        /// because the bar color comes from its fill.
        /// </summary>
        private void SetPlotStyleBrushes(Brush pointFill, Brush lineStroke, Brush areaFill, Brush barFill)
        {
            SetRendererPropertyValue<AreaPlotRenderer>(_fillPropIdentifier, areaFill);
            SetRendererPropertyValue<PointPlotRenderer>(_fillPropIdentifier, pointFill);
            SetRendererPropertyValue<LinePlotRenderer>(_strokePropIdentifier, lineStroke);
            SetRendererPropertyValue<BarPlotRenderer>(_fillPropIdentifier, barFill);
            SetRendererPropertyValue<BarPlotRenderer>(_strokePropIdentifier, null); //Always keep bar stroke = null, we use fill to indicate color
        }

        /// <summary>
        /// Reads the area renderer's baseline and compares it with Zero; the value is cast directly
        /// to FillBaseline.
        /// </summary>
        public bool IsFillToZeroChecked
        {
            get
            {
                XamlElement areaPlotRendererModel = GetPlotRendererModel<AreaPlotRenderer>();
                return ((FillBaseline)areaPlotRendererModel.GetValueProperty(_fillBaseLinePropIdentifier) == FillBaseline.Zero);
            }
        }
        /// <summary>
        /// True when the area renderer's baseline is NegativeInfinity, which SetFillBaseLine also
        /// uses for unknown parameters.
        /// </summary>
        public bool IsFillToNegativeInfinityChecked
        {
            get
            {
                XamlElement areaPlotRendererModel = GetPlotRendererModel<AreaPlotRenderer>();
                return ((FillBaseline)areaPlotRendererModel.GetValueProperty(_fillBaseLinePropIdentifier) == FillBaseline.NegativeInfinity);
            }
        }
        /// <summary>
        /// True when the area renderer's baseline is PositiveInfinity, set by the "FillToInfinity"
        /// parameter.
        /// </summary>
        public bool IsFillToInfinityChecked
        {
            get
            {
                XamlElement areaPlotRendererModel = GetPlotRendererModel<AreaPlotRenderer>();
                return ((FillBaseline)areaPlotRendererModel.GetValueProperty(_fillBaseLinePropIdentifier) == FillBaseline.PositiveInfinity);
            }
        }

        #endregion


        #region IWeakEventListener Implementation

        /// <summary>
        /// Handles only PropertyChangedEventManager events, returning true for every one of them
        /// and false for any other manager.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool result = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var args = (PropertyChangedEventArgs)e;
                // The scale names are checked whatever the sender is, because the plot element is
                // subscribed for exactly these two names.
                if (args.PropertyName == "HorizontalScale")
                {
                    RaisePropertyChanged("XScale");
                }
                else if (args.PropertyName == "VerticalScale")
                {
                    RaisePropertyChanged("YScale");
                }

                // Renderer children are told apart by the sender's reflected type, and their model
                // property names are translated to view-model names. For example, StrokeThickness
                // on a LinePlotRenderer raises LineWidth, while names without a mapping raise
                // nothing.
                NationalInstruments.SourceModel.Modeling.Proxy.XamlElement xamlElement = sender as NationalInstruments.SourceModel.Modeling.Proxy.XamlElement;
                if (xamlElement != null && xamlElement.ReflectedType == typeof(PointPlotRenderer))
                {
                    if (args.PropertyName == "Stroke")
                    {
                        RaisePropertyChanged("PointStroke");
                    }
                    else if (args.PropertyName == "Fill")
                    {
                        RaisePropertyChanged("PointFill");
                    }
                    else if (args.PropertyName == "Size")
                    {
                        RaisePropertyChanged("PointSize");
                    }
                    else if (args.PropertyName == "Geometry")
                    {
                        RaisePropertyChanged("PointGeometry");
                    }
                }
                else if (xamlElement != null && xamlElement.ReflectedType == typeof(LinePlotRenderer))
                {
                    if (args.PropertyName == "Stroke")
                    {
                        RaisePropertyChanged("LineStroke");
                    }
                    else if (args.PropertyName == "StrokeThickness")
                    {
                        RaisePropertyChanged("LineWidth");
                    }
                    else if (args.PropertyName == "StrokeDashArray")
                    {
                        RaisePropertyChanged("LineStrokeDashArray");
                    }
                }
                else if (xamlElement != null && xamlElement.ReflectedType == typeof(AreaPlotRenderer))
                {
                    // Only Fill is forwarded for the area renderer; FillBaseline changes raise no
                    // notification from here.
                    if (args.PropertyName == "Fill")
                    {
                        RaisePropertyChanged("AreaFill");
                    }
                }
                else if (xamlElement != null && xamlElement.ReflectedType == typeof(BarPlotRenderer))
                {
                    // For the bar renderer only Fill and BarWidth are forwarded.
                    if (args.PropertyName == "Fill")
                    {
                        RaisePropertyChanged("BarFill");
                    }
                    else if (args.PropertyName == "BarWidth")
                    {
                        RaisePropertyChanged("BarWidth");
                    }
                }

                // The event counts as handled even when no property name matched.
                result = true;
            }

            return result;
        }

        #endregion
    }
}
