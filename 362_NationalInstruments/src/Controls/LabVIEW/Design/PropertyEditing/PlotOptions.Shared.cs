/*
 * A user control that edits how one graph plot looks through its line, point, area and bar
 * renderers, and which axes the plot uses. SetPlot stores the plot proxy, walks up the owner chain
 * to the graph, picks one renderer proxy of each type out of the plot's renderer list and collects
 * the graph's horizontal and vertical axes. It then calls UpdateInterface to copy renderer values
 * into the controls. While SetPlot runs, _initializing is true so the change handlers do not write
 * back. User edits flow back to the model in one of two ways: handlers call SetValueProperty on a
 * renderer proxy directly, or they call the Interactor's SetProperty or ChangeAxis.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using NationalInstruments.Controls.Numerics;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Controls.Booleans;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Properties;
using NationalInstruments.Controls.Graphs;
using NationalInstruments.Controls.Graphs.Design;



namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
	/// Code behind for the various plot options.  This allows editing of plot renderers appearence.
    /// </summary>
	public partial class PlotOptions : UserControl
    {
		/// <summary>
		/// Keys used to read and write plot and renderer properties through the XamlElement
		/// proxies; each name must match the property name on the proxied object.
		/// </summary>
		private static readonly PropertyIdentifier _barWidthIdentifier = new PropertyIdentifier("BarWidth");
		private static readonly PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
		private static readonly PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
		private static readonly PropertyIdentifier _namePropIdentifier = new PropertyIdentifier("Name");
		private static readonly PropertyIdentifier _rendererPropIdentifier = new PropertyIdentifier("Renderer");
		private static readonly PropertyIdentifier _plotRenderersPropIdentifier = new PropertyIdentifier("PlotRenderers");
		private static readonly PropertyIdentifier _fillPropIdentifier = new PropertyIdentifier("Fill");
		private static readonly PropertyIdentifier _strokePropIdentifier = new PropertyIdentifier("Stroke");
		private static readonly PropertyIdentifier _strokeThicknessIdentifier = new PropertyIdentifier("StrokeThickness");
        private static readonly PropertyIdentifier _sizeIdentifier = new PropertyIdentifier("Size");
        private static readonly PropertyIdentifier _shapePropIdentifier = new PropertyIdentifier("Shape");
        private static readonly PropertyIdentifier _strokeDashArrayPropIdentifier = new PropertyIdentifier("StrokeDashArray");
        private static readonly PropertyIdentifier _fillBaseLinePropIdentifier = new PropertyIdentifier("FillBaseline");

		/// <summary>
		/// Computed once per type from the PointShape values and returned as-is by PointShapes.
		/// </summary>
		private static readonly PointShape[] _pointShapesField = EnumObject.GetValues(typeof (PointShape)).Cast<PointShape>().ToArray();

		/// <summary>
		/// Set by SetPlot; all of these stay null until SetPlot has run.
		/// </summary>
		private XamlElement _graphModel;
		private Plot _plot;
		private XamlElement _plotProxy;

		/// <summary>
		/// The renderer proxies are taken from the plot's renderer list, and the handlers below
		/// write renderer properties into them.
		/// </summary>
		private ListModelElement _rendererListProxy;
		private XamlElement _areaRendererProxy;
		private XamlElement _barRendererProxy;
		private XamlElement _lineRendererProxy;
		private XamlElement _pointRendererProxy;

		/// <summary>
		/// Replaced on every SetPlot. _xAxes holds only horizontal axes and _yAxes only vertical
		/// ones; each is the source of one axis selector.
		/// </summary>
		private AxisCollection _xAxes;
		private AxisCollection _yAxes;
		/// <summary>
		/// One container per brush editor. Each container is the expander's Content, Header and
		/// DataContext, and its BrushChanged event pushes the new brush into one renderer property.
		/// </summary>
		private BrushContainer _lineBrushContainer = new BrushContainer();
		private BrushContainer _pointStrokeContainer = new BrushContainer();
		private BrushContainer _pointFillContainer = new BrushContainer();
		private BrushContainer _fillContainer = new BrushContainer();
		private BrushContainer _barStrokeContainer = new BrushContainer();
		private BrushContainer _barFillContainer = new BrushContainer();

        /// <summary>
        /// True only for the span of SetPlot. Filling the controls from the model raises their
        /// change events, and this flag keeps those events from writing the same values back to the
        /// model.
        /// </summary>
        private bool _initializing ;
		
		/// <summary>
		/// Created by Initialize and used for axis changes and numeric property edits.
		/// </summary>
		internal PlotOptionsInteractor Interactor ;

        /// <summary>
		/// Initializes a new instance of the <see cref="PlotOptions"/> class.
        /// </summary>
		public PlotOptions()
        {
            // InitializeComponent must run first because it looks up the named controls, such as
            // _lineStroke, that the rest of the constructor uses.
            InitializeComponent();
            Initialize();

            //Line Tab
            _lineBrushContainer.BrushChanged += LineBrushContainer_BrushChanged;
            //The binding to Brush of the BrushContainer does not work in Silverlight, therefore we use the Content to bind things to. We use the Header property because for some reason the binding on the content did not work
            this._lineStroke.Content = _lineBrushContainer; //show the brush down the line
            this._lineStroke.Header = _lineBrushContainer;

            //Point Tab
            _pointStrokeContainer.BrushChanged += PointStrokeContainer_BrushChanged;
            _pointOutline.Content = _pointStrokeContainer; 
            _pointOutline.Header = _pointStrokeContainer; 
           
            _pointFillContainer.BrushChanged += PointFillContainer_BrushChanged;
            _pointFill.Content = _pointFillContainer;
            _pointFill.Header = _pointFillContainer; 

            //Area Tab
            _fillContainer.BrushChanged += FillContainer_BrushChanged;
            _areaFill.Content = _fillContainer; 
            _areaFill.Header = _fillContainer;
            
            //Bar Tab
            this._barStroke.Content = _barStrokeContainer; 
            this._barStroke.Header = _barStrokeContainer;
            _barStrokeContainer.BrushChanged += BarStrokeContainer_BrushChanged;
            
            this._barFill.Content = _barFillContainer; 
            this._barFill.Header = _barFillContainer;
            _barFillContainer.BrushChanged += BarFillContainer_BrushChanged; 
		}

		/// <summary>
		/// Copies the area brush to the area renderer's Fill. While SetPlot is loading the
		/// controls, the write is skipped.
		/// </summary>
		private void FillContainer_BrushChanged(object sender, EventArgs e)
		{
			if (!_initializing)
            {
			    _areaRendererProxy.SetValueProperty(new PropertyIdentifier("Fill"), _fillContainer.Brush);
            }
		}

        private void PointFillContainer_BrushChanged(object sender, EventArgs e)
        {
            if (!_initializing)
            {
                _pointRendererProxy.SetValueProperty(new PropertyIdentifier("Fill"), _pointFillContainer.Brush);
            }
        }

        private void PointStrokeContainer_BrushChanged(object sender, EventArgs e)
        {
			if(!_initializing)
            {
			    _pointRendererProxy.SetValueProperty(new PropertyIdentifier("Stroke"), _pointStrokeContainer.Brush);
            }
        }

        private void LineBrushContainer_BrushChanged(object sender, EventArgs e)
        {
			if(!_initializing)
            {
			    _lineRendererProxy.SetValueProperty(new PropertyIdentifier("Stroke"), _lineBrushContainer.Brush);
            }
        }

        /// <summary>
        /// The bar renderer is fed by two containers: this one writes Stroke and
        /// BarFillContainer_BrushChanged writes Fill.
        /// </summary>
        private void BarStrokeContainer_BrushChanged(object sender, EventArgs e)
        {
			if (!_initializing)
            {
			    _barRendererProxy.SetValueProperty(new PropertyIdentifier("Stroke"), _barStrokeContainer.Brush);
            }
        }

        private void BarFillContainer_BrushChanged(object sender, EventArgs e)
        {
			if (!_initializing)
            {
			    _barRendererProxy.SetValueProperty(new PropertyIdentifier("Fill"), _barFillContainer.Brush);
            }
        }
        
		/// <summary>
		/// Loads every control from the current renderer proxies. Setting the container brushes
		/// raises BrushChanged, which is harmless only because SetPlot has set _initializing first.
		/// </summary>
		private void UpdateInterface()
		{
			// These direct casts require StrokeThickness and BarWidth to hold a double and Size to
			// hold a Size. A null value or a value of another type throws instead of falling back
			// to a default.
			_LineWidth.Value = (double)_lineRendererProxy.GetValueProperty(_strokeThicknessIdentifier);
			_lineBrushContainer.Brush = _lineRendererProxy.GetValueProperty(_strokePropIdentifier) as Brush;
			_pointFillContainer.Brush = _pointRendererProxy.GetValueProperty(_fillPropIdentifier) as Brush;
			_pointStrokeContainer.Brush = _pointRendererProxy.GetValueProperty(_strokePropIdentifier) as Brush;
			_fillContainer.Brush = _areaRendererProxy.GetValueProperty(_fillPropIdentifier) as Brush;
			_barFillContainer.Brush = _barRendererProxy.GetValueProperty(_fillPropIdentifier) as Brush;
			_barStrokeContainer.Brush = _barRendererProxy.GetValueProperty(_strokePropIdentifier) as Brush;
			_PointSize.SizeValue = (Size)_pointRendererProxy.GetValueProperty(_sizeIdentifier);
			_BarStrokeWidth.Value = (double)_barRendererProxy.GetValueProperty(_strokeThicknessIdentifier);
			_BarWidth.Value = (double)_barRendererProxy.GetValueProperty(_barWidthIdentifier);

            // InitLineStyleSelector removes and re-adds its handler each time it runs, so only one
            // LineStyleSelector_SelectionChanged subscription exists.
            InitLineStyleSelector();
            InitPointShapeSelector();
		    SetLineBrushBinding();
            SetPointBrushBindings();
            SetAreaBrushBindings();
            SetBarBrushBindings();
		    
            SetAxesBindings();
			// A missing baseline, or a value that is not a FillBaseline, is treated as
			// NegativeInfinity, so the selector shows index 0.
			SetFillBaseLine(_areaRendererProxy.GetValueProperty(_fillBaseLinePropIdentifier) as FillBaseline ?? FillBaseline.NegativeInfinity, _AreaFillTypeSelector, _AreaPlotIndex);
			SetFillBaseLine(_barRendererProxy.GetValueProperty(_fillBaseLinePropIdentifier) as FillBaseline ?? FillBaseline.NegativeInfinity, _BarFillTypeSelector, _BarPlotIndex);
		}

        /// <summary>
        /// The DataContext is reassigned on every UpdateInterface call, even though the container
        /// instances never change after construction.
        /// </summary>
        private void SetLineBrushBinding()
        {
            _lineStroke.DataContext = _lineBrushContainer;
        }

        private void SetPointBrushBindings()
        {
            _pointFill.DataContext = _pointFillContainer;
            _pointOutline.DataContext = _pointStrokeContainer;
        }

        private void SetAreaBrushBindings()
        {
            _areaFill.DataContext = _fillContainer;
        }

        private void SetBarBrushBindings()
        {
            _barStroke.DataContext = _barStrokeContainer;
            _barFill.DataContext = _barFillContainer;
        }

		/// <summary>
		/// Gets the plot model.
		/// </summary>
		internal XamlElement PlotModel
		{
			get { return _plotProxy; }
		}
		
		/// <summary>
		/// Gets the graph model.
		/// </summary>
		internal XamlElement GraphModel
		{
			get { return _graphModel; }
		}

		/// <summary>
		/// Gets the proxy for the linerenderer which belongs to the current plot
		/// </summary>
		internal XamlElement LineRendererModel
		{
			get { return _lineRendererProxy; }
		}

		/// <summary>
		/// Gets the proxy for the pointrenderer which belongs to the current plot
		/// </summary>
		internal XamlElement PointRendererModel
		{
			get { return _pointRendererProxy; }
		}

		/// <summary>
		/// Gets the proxy for the barrenderer which belongs to the current plot
		/// </summary>
		internal XamlElement BarRendererModel
		{
			get { return _barRendererProxy; }
		}

		/// <summary>
		/// Gets the proxy for the arearenderer which belongs to the current plot
		/// </summary>
		internal XamlElement AreaRendererModel
		{
			get { return _areaRendererProxy; }
		}

		/// <summary>
		/// This Method Establishes the Interactor (backend object which handles all the dirty work)
		/// </summary>
        public void Initialize()
		{
			Interactor = new PlotOptionsInteractor(this);
		}

		/// <summary>
		/// Sets the plot model.
		/// </summary>
		/// <param name="plot">The plot proxy.</param>
		public void SetPlot(XamlElement plot)
		{
            // Set before any control is touched so that the handlers see it as true for the whole
            // load; it is cleared only after UpdateInterface finishes.
            _initializing = true;
			_plotProxy = plot;
			_graphModel = GetGraphProxy(_plotProxy);
			_plot = _plotProxy.ProxiedObject as Plot;

			XamlElement rendererHolderElement = _plotProxy.GetReferenceProperty(_rendererPropIdentifier, true);
			_rendererListProxy = rendererHolderElement.GetReferenceProperty(_plotRenderersPropIdentifier, true) as ListModelElement; //Collection of renderers owned by a plot

			// Each FindIndex returns the first renderer of that exact type. The list must contain
			// all four types, because the indexes below are used as-is.
			int lineRendererIndex = _rendererListProxy.FindIndex(xe => xe.ReflectedType == typeof (LinePlotRenderer));
			int pointRendererIndex = _rendererListProxy.FindIndex(xe => xe.ReflectedType == typeof(PointPlotRenderer));
			int areaRendererIndex = _rendererListProxy.FindIndex(xe => xe.ReflectedType == typeof(AreaPlotRenderer));
			int barRendererIndex = _rendererListProxy.FindIndex(xe => xe.ReflectedType == typeof(BarPlotRenderer));

			_lineRendererProxy = _rendererListProxy[lineRendererIndex];
			_pointRendererProxy = _rendererListProxy[pointRendererIndex];
			_areaRendererProxy = _rendererListProxy[areaRendererIndex];
			_barRendererProxy = _rendererListProxy[barRendererIndex];

			//Update event handlers
			_XAxisSelector.SelectionChanged -= _XAxisSelector_SelectionChanged;
			_XAxisSelector.SelectionChanged += _XAxisSelector_SelectionChanged;
			_YAxisSelector.SelectionChanged -= _YAxisSelector_SelectionChanged;
			_YAxisSelector.SelectionChanged += _YAxisSelector_SelectionChanged;
            _PointShapeSelector.SelectionChanged -= _PointShapeSelector_SelectionChanged;
            _PointShapeSelector.SelectionChanged += _PointShapeSelector_SelectionChanged;
			_LineWidth.ValueChanged -= _LineWidth_ValueChanged;
			_LineWidth.ValueChanged += _LineWidth_ValueChanged;
	        _PointSize.SizeChanged -= _PointSize_SizeChanged;
	        _PointSize.SizeChanged += _PointSize_SizeChanged;

            // New collections each time, so axes from a previously shown graph do not remain in
            // the selectors.
            _xAxes = new AxisCollection();
            _yAxes = new AxisCollection();

			FrameworkElementModel graphProxy = GetGraphProxy(_plotProxy);
			Graph graph = (graphProxy as XamlElement).ProxiedObject as Graph;
			// If the owner is not a Graph, both lists stay empty. SetAxesBindings then finds
			// nothing and sets both selectors to index -1, which means no selection.
			if (graph != null)
			{
				// Horizontal axes go to _xAxes and vertical ones to _yAxes; SetAxesBindings finds
				// the plot's HorizontalScale in _xAxes and its VerticalScale in _yAxes by
				// reference.
				_xAxes.AddRange(graph.Axes.Where(p => p.Orientation == Orientation.Horizontal));
				_yAxes.AddRange(graph.Axes.Where(p => p.Orientation == Orientation.Vertical));
			}

			// Must run after the renderer proxies and axis lists are assigned, because it reads
			// all of them.
			UpdateInterface();

            _initializing = false;
		}

		/// <summary>
		/// Adjusts the fill baseline options and samples to match the given <see cref="FillBaseline"/>.
		/// </summary>
		/// <param name="baseline">The <see cref="FillBaseline"/>.</param>
		/// <param name="selector">The <see cref="ComboBox"/> to adjust.</param>
		/// <param name="indexTextBox">The <see cref="Int32NumericTextBox"/> to adjust.</param>
		private void SetFillBaseLine(FillBaseline baseline, ComboBox selector, Int32NumericTextBox indexTextBox)
		{
			// Maps a baseline to a selector index: NegativeInfinity is 0, PositiveInfinity is 1
			// and Zero is 2. A baseline with a PlotIndex is 3, and only then is the index box
			// shown. For example, a baseline with PlotIndex 2 gives index 3 and the box shows 2. A
			// baseline matching none of these leaves the selection unchanged, with the box hidden.
			indexTextBox.Visibility = Visibility.Collapsed;
			if (FillBaseline.NegativeInfinity.Equals(baseline))
			{
				selector.SelectedIndex = 0;
			}
			else if (FillBaseline.PositiveInfinity.Equals(baseline))
			{
				selector.SelectedIndex = 1;
			}
			else if (FillBaseline.Zero.Equals(baseline))
			{
				selector.SelectedIndex = 2;
			}
			else if (baseline.PlotIndex != null)
			{
				selector.SelectedIndex = 3;
				indexTextBox.Visibility = Visibility.Visible;
				indexTextBox.Value = baseline.PlotIndex.Value;
			}
		}

		/// <summary>
		/// Starts from the owner, never the child itself, and recurses upward until an element
		/// proxies a Graph, so the child must sit somewhere beneath a Graph.
		/// </summary>
		private FrameworkElementModel GetGraphProxy(XamlElement childProxy) //get the owning graph by recursively getting the parents of this element.
		{
			XamlElement xe = childProxy.OwningXamlElement;
		    if (xe.ProxiedObject is Graph)
		    {
		        return xe as FrameworkElementModel;
		    }
		    return GetGraphProxy(xe);
		}

		/// <summary>
		/// Binds each selector to its axis list through a converter, then selects the entry that is
		/// the very object used as the plot's scale. If the scale is not in the list, FindIndex
		/// gives -1 and the selector shows no selection.
		/// </summary>
		private void SetAxesBindings()
		{
			var binding = new Binding();
			binding.Converter = new XAxisListConverter();
			binding.Source = _xAxes;
			this._XAxisSelector.SetBinding(ItemsControl.ItemsSourceProperty, binding);

			var binding2 = new Binding();
			binding2.Converter = new YAxisListConverter();
			binding2.Source = _yAxes;
			this._YAxisSelector.SetBinding(ItemsControl.ItemsSourceProperty, binding2);

			int index = _xAxes.FindIndex(axis => ReferenceEquals(axis, _plot.HorizontalScale));
			int index2 = _yAxes.FindIndex(axis => ReferenceEquals(axis, _plot.VerticalScale));
			// Set after ItemsSource is bound so the indexes refer to the converted lists. This
			// raises SelectionChanged, which returns early while _initializing is true.
			this._XAxisSelector.SelectedIndex = index;
			this._YAxisSelector.SelectedIndex = index2;
		}

        /// <summary>
        /// Ignores events that only deselect, events raised before any plot is set, and events
        /// raised during loading. ChangeAxis receives only the chosen axis, not which selector
        /// raised the event.
        /// </summary>
        private void _YAxisSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0 || _plotProxy == null || _initializing)
            {
                return;
            }
            
            Interactor.ChangeAxis(((AxisObject) e.AddedItems[0]).Axis);
		}

		private void _XAxisSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.AddedItems.Count == 0 || _plotProxy == null || _initializing)
			{
				return;
			}

            Interactor.ChangeAxis(((AxisObject)e.AddedItems[0]).Axis);
		}


		private void _PlotIndex_ValueChanged(object sender, ValueChangedEventArgs<int> e)
		{
		}

	    /// <summary>
	    /// Unlike the brush handlers, the numeric handlers do not return early. They pass
	    /// _initializing to the Interactor along with the renderer proxy, key and new value.
	    /// </summary>
	    private void _PointSize_SizeChanged(object sender, EventArgs e)
	    {
            Interactor.SetProperty(_pointRendererProxy, _sizeIdentifier, _PointSize.SizeValue, _initializing);
	    }

		private void _LineWidth_ValueChanged(object sender, ValueChangedEventArgs<double> e)
		{
            Interactor.SetProperty(_lineRendererProxy,_strokeThicknessIdentifier, e.NewValue, _initializing);
		}

		private void _BarWidth_ValueChanged(object sender, ValueChangedEventArgs<double> e)
		{
            Interactor.SetProperty( _barRendererProxy, _barWidthIdentifier,e.NewValue, _initializing);
		}

		private void _BarStrokeWidth_ValueChanged(object sender, ValueChangedEventArgs<double> e)
		{
            Interactor.SetProperty(_barRendererProxy,_strokeThicknessIdentifier, e.NewValue, _initializing);
		}

		/// <summary>
		/// Gets the point shapes.
		/// </summary>
		/// <value>The point shapes.</value>
        public static IEnumerable<PointShape> PointShapes 
        {
            get { return _pointShapesField; }
        }

        /// <summary>
        /// Writes the first newly selected item straight into the point renderer's Shape, without
        /// going through the Interactor.
        /// </summary>
        private void _PointShapeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_plotProxy == null || _initializing)
            {
               return; 
            }
            
            _pointRendererProxy.SetValueProperty(new PropertyIdentifier("Shape"), e.AddedItems[0]);
        }

		/// <summary>
		/// Shared by the area and bar fill-type selectors. The sender decides which renderer and
		/// which index box are used, and any other sender throws.
		/// </summary>
		private void FillBaseline_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_plotProxy == null || _initializing)
			{
				return;
			}

			XamlElement renderer;
			int index;
			Int32NumericTextBox indexTextBox;

			if (sender.Equals(_AreaFillTypeSelector))
			{
				renderer = _areaRendererProxy;
				index = _AreaFillTypeSelector.SelectedIndex;
				indexTextBox = _AreaPlotIndex;
			}
			else if (sender.Equals(_BarFillTypeSelector))
			{
				renderer = _barRendererProxy;
				index = _BarFillTypeSelector.SelectedIndex;
				indexTextBox = _BarPlotIndex;
			}
			else
			{
				throw new InvalidOperationException();
			}

			var fillBaseLineIdentifier = new PropertyIdentifier("FillBaseline");
			// Hidden first so that only choice 3 leaves the plot-index box visible.
			indexTextBox.Visibility = Visibility.Collapsed;
			// Choices 0 to 2 write the matching constant. Choice 3 only reveals the index box and
			// writes no baseline here. Any other index, such as -1 when the selection is cleared,
			// writes NegativeInfinity.
			switch (index)
			{
				case 0:
					renderer.SetValueProperty(fillBaseLineIdentifier, FillBaseline.NegativeInfinity);
					break;
				case 1:
					renderer.SetValueProperty(fillBaseLineIdentifier, FillBaseline.PositiveInfinity);
					break;
				case 2:
					renderer.SetValueProperty(fillBaseLineIdentifier, FillBaseline.Zero);
					break;
				case 3:
					indexTextBox.Visibility = Visibility.Visible; 
					break;
				default:
					renderer.SetValueProperty(fillBaseLineIdentifier, FillBaseline.NegativeInfinity);
					break;
			}
		}

        /// <summary>
        /// The selector items are sample Line shapes whose StrokeDashArray shows each style. A null
        /// or non-DoubleCollection renderer value selects the first line with no dashes or an empty
        /// dash list. Otherwise the first line whose dashes match element by element is selected;
        /// for example, renderer dashes {2,2} match {2,2} but not {2,2,0}. With no match, the
        /// previous selection stays.
        /// </summary>
        private void InitLineStyleSelector()
        {
            DoubleCollection rendererDashes = _lineRendererProxy.GetValueProperty(_strokeDashArrayPropIdentifier) as DoubleCollection;
            if (ReferenceEquals(rendererDashes, null))
            {
                _LineStyleSelector.SelectedItem = _LineStyleSelector.Items.Cast<Line>().FirstOrDefault(l => ReferenceEquals(l.StrokeDashArray, null) || l.StrokeDashArray.Count == 0);
            }
            else
            {
                IEnumerable<Line> enumerable = _LineStyleSelector.Items.Cast<Line>().Where(l => !ReferenceEquals(l.StrokeDashArray, null));
	            Line result;

                result = enumerable.FirstOrDefault(l => l.StrokeDashArray.SequenceEqual(rendererDashes));
                if (!ReferenceEquals(result, null))
                {
                    _LineStyleSelector.SelectedItem = result;
                }
            }

            _LineStyleSelector.SelectionChanged -= LineStyleSelector_SelectionChanged;
            _LineStyleSelector.SelectionChanged += LineStyleSelector_SelectionChanged;
        }

        /// <summary>
        /// Copies the sample line's dashes into a new collection, so the renderer never holds the
        /// collection owned by the Line item. A line with no dash array writes null.
        /// </summary>
        private void LineStyleSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_initializing) { return; }

            Line line = e.AddedItems[0] as Line;
            DoubleCollection strokeDashArray = line.StrokeDashArray;
            DoubleCollection clonedArray = null;
            if (!ReferenceEquals(strokeDashArray, null))
            {
                clonedArray = new DoubleCollection();
                clonedArray.AddRange(strokeDashArray);
            }
            _lineRendererProxy.SetValueProperty(new PropertyIdentifier("StrokeDashArray"), clonedArray);
        }

        /// <summary>
        /// If the renderer's Shape is not a PointShape, the cast yields null and the selector is
        /// cleared.
        /// </summary>
        private void InitPointShapeSelector()
        {
            PointShape shape = _pointRendererProxy.GetValueProperty(_shapePropIdentifier) as PointShape;
            _PointShapeSelector.SelectedItem = shape;
        }
    }
}
