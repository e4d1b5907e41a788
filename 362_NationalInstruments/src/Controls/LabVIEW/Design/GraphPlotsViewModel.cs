using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.LabVIEW.Design
{
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Nothing to dispose.")]
	public class GraphPlotsViewModel : CollectionPropertyViewModel, IWeakEventListener
	{
		private GraphModelElement _graphModel;
		private ListModelElement _plotsModel;
		private readonly CollectionViewSource _xAxesCvs = new CollectionViewSource();
		private readonly CollectionViewSource _yAxesCvs = new CollectionViewSource();
		private static readonly PropertyIdentifier _plotsPropertyIdentifier = new PropertyIdentifier("Plots");
		private static readonly PropertyIdentifier _rendererPropIdentifier = new PropertyIdentifier("Renderer");
		private static readonly PropertyIdentifier _plotRenderersPropIdentifier = new PropertyIdentifier("PlotRenderers");
		private static readonly PropertyIdentifier _strokePropIdentifier = new PropertyIdentifier("Stroke");
		private static readonly PropertyIdentifier _fillPropIdentifier = new PropertyIdentifier("Fill");
		private static readonly PropertyIdentifier _namePropIdentifier = new PropertyIdentifier("Label");
		private PlotViewModelCollection _plotsVM;
		private GraphAxesViewModel _axesVM;
		private readonly HashSet<string> _usedNamesHack = new HashSet<string>();
		private SimpleCommand _addPlotCommand;
		private SimpleCommand _deleteCommand;

		public GraphPlotsViewModel(GraphModelElement element, GraphAxesViewModel axesVM)
			: base(element, _plotsPropertyIdentifier)
		{
			_graphModel = element;
			_plotsModel = _graphModel.GetReferenceProperty(_plotsPropertyIdentifier, createIfNotSet: true) as ListModelElement;
			_axesVM = axesVM;
			_xAxesCvs.Source = _axesVM.Collection;
			_yAxesCvs.Source = _axesVM.Collection;
			// Filter the axes into a horizontal and a vertical view
			_xAxesCvs.Filter += new FilterEventHandler(AxesCVS_Filter);
			_yAxesCvs.Filter += new FilterEventHandler(AxesCVS_Filter);

			// Removing first keeps the listener from being registered twice for the same list.
			CollectionChangedEventManager.RemoveListener(_plotsModel, this);
			CollectionChangedEventManager.AddListener(_plotsModel, this);
			// The weak listener lets the graph model notify this view model without holding it
			// alive.
			PropertyChangedEventManager.AddListener(_graphModel, this, "SelectedPlot");
			InitializeUsedNames();
		}

		private void InitializeUsedNames()
		{
			foreach (XamlElement child in _plotsModel)
			{
				string name = child.GetValueProperty(_namePropIdentifier) as string;
				if (name != null)
				{
					// Seeds the used names from plots already on the graph so new names never
					// clash with them.
					_usedNamesHack.Add(name);
				}
			}
		}

		/// <summary>
		/// Returns an ICollectionView for data binding the horizontal control of the view.
		/// This collection will only return horizontal axes in it's collection
		/// </summary>
		public ICollectionView XAxes
		{
			get { return _xAxesCvs.View; }
		}

		/// <summary>
		/// Returns an ICollectionView for data binding the vertical control of the view.
		/// This collection will only return vertical axes in it's collection
		/// </summary>
		public ICollectionView YAxes
		{
			get { return _yAxesCvs.View; }
		}

		/// <summary>
		/// Property to access the underlying graph model
		/// </summary>
		public GraphModelElement GraphModel
		{
			get { return _graphModel; }
		}

		/// <summary>
		/// Command to interface the +/Add Plot button in the View
		/// </summary>
		public ICommand AddPlotCommand
		{
			get
			{
				if (_addPlotCommand == null)
				{
					// Adding is always allowed.
					_addPlotCommand = new SimpleCommand((c) => true,
						(s) => AddNewPlot());
				}

				return _addPlotCommand;
			}
		}

		public ICommand DeleteCommand
		{
			get
			{
				if (_deleteCommand == null)
				{
					_deleteCommand = new SimpleCommand(
						(c) => Collection.Count > 1, (s) => RemovePlot());
				}
				return _deleteCommand;
			}
		}

		/// <summary>
		/// This filter ensures that the Axes View models are correctly sorted when
		/// constructing the collection views
		/// </summary>
		private void AxesCVS_Filter(object sender, FilterEventArgs e)
		{
			// One handler serves both views; the sender tells which orientation to keep.
			Orientation orientation = object.ReferenceEquals(sender, _xAxesCvs)
				? Orientation.Horizontal
				: Orientation.Vertical;
			AxisViewModel value = e.Item as AxisViewModel;
			XamlElement model = value.Model;
			DoubleAxis axis = model.ProxiedObject as DoubleAxis;
			// Every axis item must be an AxisViewModel wrapping a DoubleAxis, otherwise this
			// throws.
			e.Accepted = axis.Orientation == orientation;
		}

		protected override XamlElementViewModelCollection CreateViewModelCollection(ListModelElement source)
		{
			// Kept in a field as well as returned, as the base class owns the returned collection.
			_plotsVM = new PlotViewModelCollection(this, source, _axesVM);
			return _plotsVM;
		}

		protected override void OnCollectionItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			base.OnCollectionItemsChanged(sender, e);
			// _deleteCommand is created lazily by DeleteCommand, so it may not exist yet.
			if (_deleteCommand != null) _deleteCommand.InvalidateCanExecute();
		}

		protected override XamlElementViewModel GetSelectedViewModel()
		{
			if (_graphModel.SelectedPlot == null)
			{
				return null;
			}
			else
			{
				// Matches by reference on the model element; returns null if the selected plot has
				// no view model.
				return Collection.FirstOrDefault(vm => object.ReferenceEquals(vm.Model, _graphModel.SelectedPlot));
			}
		}

		protected override void SetSelectedViewModel(XamlElementViewModel selectedItem)
		{
			if (selectedItem != null)
			{
				_graphModel.SelectedPlot = selectedItem.Model;
			}

		    // Selection changes can alter whether delete is allowed, so the command re-queries.
		    if (_deleteCommand != null) _deleteCommand.InvalidateCanExecute();
		}

		/// <summary>
		/// Weak event listener of the SelectedPlot property change
		/// </summary>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			bool handled = base.ReceiveWeakEvent(managerType, sender, e);

			if (managerType == typeof(PropertyChangedEventManager))
			{
				PropertyChangedEventArgs args = (PropertyChangedEventArgs)(object)e;
				if (args.PropertyName == "SelectedPlot")
				{
					OnSelectedItemChanged();
				}
				// Every property change from this manager counts as handled, though only
				// SelectedPlot triggers a selection update.
				handled = true;
			}
			else if (managerType == typeof(CollectionChangedEventManager))
			{
				NotifyCollectionChangedEventArgs args = (NotifyCollectionChangedEventArgs)(object)e;
				if (args.Action == NotifyCollectionChangedAction.Remove)
				{
					// After any removal the first remaining plot becomes selected, or none when
					// the list is empty.
					_graphModel.SelectedPlot = _plotsModel.Count > 0 ? _plotsModel[0] : null;
				}
				handled = true;
			}
			return handled;
		}

		protected override void SetSelectedIndex(int selectedIndex)
		{
			ListModelElement list = (ListModelElement)_graphModel.GetReferenceProperty(_plotsPropertyIdentifier, true);
			// Out-of-range indexes, including -1, leave the selection unchanged.
			if (selectedIndex >= 0 && selectedIndex < list.Count)
			{
				_graphModel.SelectedPlot = list[selectedIndex];
			}
		}

		/// <summary>
		/// Determines and assigns a unique name to the plot passed in
		/// </summary>
		/// <param name="plotModel">plot to give a unique name</param>
		public void AssignUniqueName(PlotViewModel plotModel)
		{
			// Plot name prefix
			string colorScaleName = "Plot";

			// Get a reference to the underlying Graph control
			Graph graph = _graphModel.ProxiedObject as Graph;
			Plot plot = plotModel.Model.ProxiedObject as Plot;
			// The plot being named is excluded from the label check, so its own current label does
			// not block a name.
			IEnumerable<Plot> ignore = plot.MakeEnumerable();

			// Tries Plot1, Plot2, ... and takes the first name not recorded in _usedNamesHack, not
			// found by graph.FindName and not the label of another plot; with Plot1 and Plot3
			// taken, the result is Plot2.
			plotModel.Model.SetValueProperty(_namePropIdentifier,
				Enumerable.Range(1, int.MaxValue)
					.Select(i => colorScaleName + i.ToString(CultureInfo.InvariantCulture))
					.Where(name => !_usedNamesHack.Contains(name) &&
						graph.FindName(name) == null &&
						!graph.Plots.Except(ignore).Any(a => name.Equals(a.Label)))
					.First());
			// The new name is recorded so later plots skip it even before the graph reflects the
			// change.
			_usedNamesHack.Add(plotModel.Label);
		}

		/// <summary>
		/// Creates a new plot, gives it a unique name, selects it and associates it
		/// with the first horizontal and first vertical axis.
		/// </summary>
		private void AddNewPlot()
		{
			Plot newPlot = InitializeNewPlot();

			// The outer transaction groups adding, naming and axis assignment into one user
			// action.
			using (IActiveTransaction tran = _graphModel.TransactionManager.BeginTransaction(
				"Begin transaction for associating scale with plot", TransactionPurpose.User))
			{
				using (IActiveTransaction innerTran = _graphModel.TransactionManager.BeginTransaction(
					"Changing color scale properties", TransactionPurpose.User))
				{
					Collection.Add(newPlot);
					innerTran.Commit();
				}

				// The new plot is taken to be the last item in Collection.
				int plotIndex = Collection.Count - 1;
				using (IActiveTransaction innerTran = _graphModel.TransactionManager.BeginTransaction(
					"Changing color scale properties", TransactionPurpose.User))
				{
					AssignUniqueName(Collection[plotIndex] as PlotViewModel);
					innerTran.Commit();
				}

				// Sets the new plot to be the currently selected item in the view
				_graphModel.SelectedPlot = _plotsModel[Collection.Count - 1];

				// Select first x and first y axis
				Graph graph = _graphModel.ProxiedObject as Graph;
				DoubleAxis horzAxis = graph.Axes.FirstOrDefault(p => p.Orientation == Orientation.Horizontal) as DoubleAxis;
				DoubleAxis vertAxis = graph.Axes.FirstOrDefault(p => p.Orientation == Orientation.Vertical) as DoubleAxis;
				XamlElement model = _graphModel.SelectedPlot;

				using (IActiveTransaction innerTran = _graphModel.TransactionManager.BeginTransaction(
					"Changing color scale properties", TransactionPurpose.User))
				{
					// Axes are bound through the resource key they are stored under, so the plot
					// references them as static resources; an axis with no matching resource key
					// is left unassigned.
					foreach (var key in graph.Resources.Keys)
					{
						if (object.ReferenceEquals(graph.Resources[key], horzAxis))
						{
							model.SetPropertyAsStaticResource(new PropertyIdentifier("HorizontalScale"), (string)key, true);
							break;
						}
					}
					foreach (var key in graph.Resources.Keys)
					{
						if (object.ReferenceEquals(graph.Resources[key], vertAxis))
						{
							model.SetPropertyAsStaticResource(new PropertyIdentifier("VerticalScale"), (string)key, true);
							break;
						}
					}
					innerTran.Commit();
				}
				tran.Commit();
			}
		}

		/// <summary>
		/// Removes the currently selected plot and selects the plot before it.
		/// </summary>
		private void RemovePlot()
		{
            // Use the current selected item to determine what we should do
            int currentSelectedIndex = SelectedIndex;

            // The model is captured before removal because removing changes SelectedItem.
            XamlElement selectedItem = SelectedItem.Model;
            Collection.Remove(SelectedItem);
            // This is so we can reselect the item at the earlier index, when we remove an index
            SelectedIndex = currentSelectedIndex - 1;
            Plot currentItem = selectedItem.ProxiedObject as Plot;
			// The removed plot's label is freed for reuse; it is read from the element kept before
			// removal, since SelectedItem now points elsewhere.
			_usedNamesHack.Remove(currentItem.Label as string);			
		}

		private Plot InitializeNewPlot()
		{
			Plot plot = new Plot();

			// First throws when no horizontal or vertical axis exists; the graph needs one of
			// each.
			DoubleAxis xAxis =
				_axesVM.Collection.First(vm => ((Axis<double>)vm.Model.ProxiedObject).Orientation == Orientation.Horizontal).Model
				.ProxiedObject as DoubleAxis;
			DoubleAxis yAxis =
				_axesVM.Collection.First(vm => ((Axis<double>)vm.Model.ProxiedObject).Orientation == Orientation.Vertical).Model
				.ProxiedObject as DoubleAxis;

			plot.HorizontalScale = xAxis;
			plot.VerticalScale = yAxis;

			// Renderers with a brush in the previous plot get a fresh red brush instead of the old
			// color; point and bar strokes are shared with the previous plot.
			Color colorToUse = Colors.Red;
			PlotRendererGroup p = new PlotRendererGroup();
			LinePlotRenderer lpRenderer = new LinePlotRenderer();
			PointPlotRenderer ppRenderer = new PointPlotRenderer();
			AreaPlotRenderer aRenderer = new AreaPlotRenderer();
			BarPlotRenderer bRenderer = new BarPlotRenderer();
			// Bar brushes start null so bars stay hidden unless the previous plot's bar renderer
			// had a fill or stroke.
			bRenderer.Stroke = null;
			bRenderer.Fill = null;

			// The copy source is always the last existing plot, so _plotsModel must hold at least
			// one plot; DeleteCommand keeps one by allowing delete only while Collection.Count >
			// 1.
			int index = _plotsModel.Count;
			PlotRendererGroup renderer = ((Plot)_plotsModel[index - 1].ProxiedObject).Renderer as PlotRendererGroup;
			LinePlotRenderer lprendererToCopy = renderer.PlotRenderers.OfType<LinePlotRenderer>().FirstOrDefault();
			PointPlotRenderer ppRendererTocopy = renderer.PlotRenderers.OfType<PointPlotRenderer>().FirstOrDefault();
			AreaPlotRenderer aRendererToCopy = renderer.PlotRenderers.OfType<AreaPlotRenderer>().FirstOrDefault();
			BarPlotRenderer bRendererToCopy = renderer.PlotRenderers.OfType<BarPlotRenderer>().FirstOrDefault();

			// this ensures a new plot calls into existing ones to ensure that meaningful display options get applied to the new plot renderers. 
			if (lprendererToCopy != null)
			{
				if (lprendererToCopy.Stroke != null)
				{
					lpRenderer.Stroke = new SolidColorBrush(colorToUse);
				}
				lpRenderer.StrokeDashArray = lprendererToCopy.StrokeDashArray;
			}

			if (ppRendererTocopy != null)
			{
				if (ppRendererTocopy.Fill != null)
				{
					ppRenderer.Fill = new SolidColorBrush(colorToUse);
				}
				if (ppRendererTocopy.Stroke != null)
				{
					ppRenderer.Stroke = ppRendererTocopy.Stroke;
				}
				ppRenderer.Size = ppRendererTocopy.Size;
				ppRenderer.Shape = ppRendererTocopy.Shape;
			}
			if (aRendererToCopy != null)
			{
				if (aRendererToCopy.Fill != null)
				{
					aRenderer.Fill = new SolidColorBrush(colorToUse);
				}
				aRenderer.FillBaseline = aRendererToCopy.FillBaseline;
			}
			if (bRendererToCopy != null)
			{
				if (bRendererToCopy.Fill != null)
				{
					bRenderer.Fill = new SolidColorBrush(colorToUse);
				}
				if (bRendererToCopy.Stroke != null)
				{
					bRenderer.Stroke = bRendererToCopy.Stroke;
				}
				bRenderer.BarWidth = bRendererToCopy.BarWidth;
				bRenderer.FillBaseline = bRendererToCopy.FillBaseline;
			}
			// All four renderer kinds are always added, even when the previous plot lacked one;
			// those keep their defaults.
			p.PlotRenderers.Add(aRenderer);
			p.PlotRenderers.Add(bRenderer);
			p.PlotRenderers.Add(lpRenderer);
			p.PlotRenderers.Add(ppRenderer);
			plot.Renderer = p;

			return plot;
		}
	}
}
