using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  /// <summary>
  /// A visual view model for ScaleLegends.
  /// </summary>
  public class ScaleLegendViewModel : GraphLegendViewModel
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ScaleLegendViewModel"/> class.
    /// </summary>
    /// <param name="model">The Model. If the state of this model does not match what
    /// is visible in the view, the view will be synchronized to the model.</param>
    public ScaleLegendViewModel(Element model)
      : base(model)
    {
    }

    private ScaleLegendModel LegendModel => (ScaleLegendModel)Model;

    /// <summary>
    /// This view model doesn't support snapping.
    /// </summary>
    public override bool SnapTo => false;

    /// <summary>
    /// Sets up the view
    /// </summary>
    /// <param name="legend">The scale legend</param>
    private void InitializeView(ScaleLegend legend)
    {
      legend.MouseMove += LegendOnMouseMove;
      if (GraphModel != null)
      {
        var graph = (LayeredGraph)GraphModel.ProxiedElement;
        legend.AxesSource = graph.AllScales;
        legend.Graph = graph;
        // Mouse moves over the graph pass through GetScaleFromHost. That is where digital axes are
        // filtered out.
        GraphModel.HookUpGraphMouseMoveForScaleDetection(ScaleDetectorForMouseMoveOnGraph);
      }
      legend.IsLabelHitTestVisible = true;
      HookUpScaleLegendToGraphContextMenu(legend);
      ScaleLegendCommandHost.SetAttachContextMenu(legend, true);
      ScaleLegendCommandHost.SetCanShowContextMenu(legend, () => PanelContextMenuHelper.CanShowContextMenu(this));
      // Only a cartesian graph gets handlers for changing axes, deleting axes and moving axis
      // locations. It resolves the graph's view model, creating it if needed.
      if (LegendModel.Graph is CartesianGraphModel)
      {
        var cartesianGraphViewModel = (CartesianGraphViewModel)EditControl.FindOrCreateViewModelForModel(ParentViewModel as ViewElementParentViewModel, LegendModel.Graph);
        ScaleLegendCommandHost.SetChangeCartesianAxesHandler(legend, cartesianGraphViewModel.HandleChangeAxesFromView);
        ScaleLegendCommandHost.SetCanDeleteCartesianAxesHandler(legend, cartesianGraphViewModel.CanDeleteAxis);
        ScaleLegendCommandHost.SetCanChangeCartesianAxesLocations(legend, true);
      }
    }

    private ScaleLegend ScaleLegendElement => (ScaleLegend)ProxiedElement;

    /// <inheritdoc />
    protected override IEnumerable<UIComponentViewModel> LegendItems => ((IGraphViewModelWithAxes)GraphModel).Axes;

    /// <inheritdoc />
    protected override ResourceUri ForegroundUri => new ResourceUri(typeof(ScaleLegendViewModel), "Resources/FrontPanel/NeutralScaleLegend");

    /// <summary>
    ///  A callback for setting a a property on this view model's ProxiedElement.
    /// </summary>
    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      var property = identifier.Name;
      if (property == "Graph")
      {
        // Actually create the graph view if it wasn't created yet. The graph view
        // model must be created so that the scale legend can hook up to axis changed
        // events. If we try to delay creation, the model will have scale legends
        // without an associated graph view model when the model is being loaded from
        // a VI.
        if (value != null)
        {
          // The graph view has to exist before its AllScales and ProxiedElement are read on the
          // following lines.
          GraphModel.EnsureViewCreated();
          HookUpScaleLegendToGraphContextMenu(ProxiedElement as ScaleLegend);
          ScaleLegendElement.AxesSource = ((LayeredGraph)GraphModel.ProxiedElement).AllScales;
          ScaleLegendElement.Graph = GraphModel.ProxiedElement as IQueryableGraph;
          var cartesianGraphViewModel = GraphModel as CartesianGraphViewModel;
          if (cartesianGraphViewModel != null)
          {
            // Any earlier subscription is removed first, so repeated Graph assignments keep only
            // one handler.
            cartesianGraphViewModel.GraphElement.Axes.CollectionChanging -= AxesOnCollectionChanging;
            cartesianGraphViewModel.GraphElement.Axes.CollectionChanging += AxesOnCollectionChanging;
          }
        }
      }
      else
      {
        base.SetProperty(identifier, value);
      }
    }

    /// <inheritdoc />
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      using (context.AddConfigurationPaneContent())
      {
        // Size is driven by the graph and the axis count, so the generic size editor is removed
        // from the configuration pane.
        SizeEditorHelpers.RemoveSizeEditor(context);
      }
    }

    /// <inheritdoc />
    public override bool IsSelectable(PlatformVisual source)
    {
      var view = (FrameworkElement)ScaleLegendElement;
      // A legend that is hidden or collapsed cannot be selected.
      return view != null && view.Visibility == Visibility.Visible;
    }

    /// <inheritdoc />
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      var model = (ScaleLegendModel)Model;
      if (propertyName == "Font")
      {
        // The legend height is recalculated from the current axis count, because a font change
        // alters the row height.
        CalculateAndSetLegendHeightFromFontChange(model.AxisCount);
      }
    }

    /// <inheritdoc />
    protected override object CreateLegendView() => new ScaleLegend();

    private void HookUpScaleLegendToGraphContextMenu(ScaleLegend legend)
    {
      // ROBUSTNESS: This is meant to keep the designer safe in weird instances
      // of transient states, like threaded model repository validation.
      if (GraphModel != null && legend != null)
      {
        GraphModel.HookUpScaleLegendToContextMenu(legend);
      }
    }

    private static Scale GetScaleFromHost(ScaleHost host)
    {
      var scale = (Scale)host?.Scale;
      // Hit testing should not register digital axes, since they are not valid scales for the 
      // scale legend to connect to.
      if (scale is DigitalAxis)
      {
        return null;
      }
      return scale;
    }

    private void ScaleDetectorForMouseMoveOnGraph(object sender, MouseEventArgs e)
    {
      TryHookUpItemViewModelToViewOnMouseMove<ScaleBaseViewModel, Scale, ScaleHost>(e, (Control)sender, GetScaleFromHost);
    }

    private void LegendOnMouseMove(object sender, MouseEventArgs e)
    {
      // No control or host resolver is supplied, because items are located through ListBoxItem
      // inside the legend itself.
      TryHookUpItemViewModelToViewOnMouseMove<ScaleBaseViewModel, Scale, ListBoxItem>(e, null, null);
    }

    /// <inheritdoc />
    public override ResizeDirections ResizeDirections
    {
      get
      {
        // Once the legend holds no more axes than the graph's minimum, resizing is turned off.
        // With more axes, it resizes only vertically, because the width follows the view through
        // OnSizeChanged.
        if (((ScaleLegendModel)Model).AxisCount <= GraphModel.GraphBaseModel.MinimumNumberOfScales)
        {
          return ResizeDirections.None;
        }
        return ResizeDirections.Top | ResizeDirections.Bottom;
      }
    }

    /// <inheritdoc />
    protected override void OnBoundViewChanged(PlatformVisual oldView)
    {
      base.OnBoundViewChanged(oldView);
      // The old view's size and mouse handlers are unhooked before the new ones are attached.
      // Otherwise each view change would stack another handler on the same event.
      if (oldView != null)
      {
        oldView.AsFrameworkElement.SizeChanged -= OnSizeChanged;
        var element = oldView.Children.OfType<ScaleLegend>().FirstOrDefault();
        if (element != null)
        {
          element.MouseMove -= LegendOnMouseMove;
        }
      }

      if (View != null)
      {
        View.AsFrameworkElement.SizeChanged += OnSizeChanged;
        // ROBUSTNESS: This is meant to keep the designer safe in weird instances
        // of transient states, like threaded model repository validation.
        if (ScaleLegendElement != null)
        {
          InitializeView(ScaleLegendElement);
        }
      }
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Update the model so that the size is preserved when saving and loading.
      // Be sure to use transactions... required for Releasable models
      TransactionManager.TransactTopLevel(
        "Update scale legend model size",
        TransactionPurpose.User,
        delegate
        {
          // Only the width is written back here. The height is kept in the model by
          // AxesOnCollectionChanging and by the font-change handler.
          Model.Width = (float)e.NewSize.Width;
        });
    }

    /// <summary>
    /// When axes are hidden, sometimes a transient state with hidden axes will be created.
    /// One such event is when you show all plots and hide a plot on a specified axis.
    /// CheckboxMenuItemViewModel.UpdateAxisVisibility calls Axes.Remove, all plots are in transient state
    /// because one has been deleted and the rest are about to be deleted as part of that transaction.
    /// The scale legend will adapt to this state, setting its height to be too small.
    /// When new plots are added to the graph all plots are restored by
    /// AbstractMapListModelVisualsToViewVisualsConverter.CleanPlotReferences.
    /// In this case the scale legend doesn't know whether all plots are hidden or not because
    /// the set of hidden plots is not common to plots or graph models.
    /// This event hook makes the scale legend better come back in a more reasonable size.
    /// </summary>
    private void AxesOnCollectionChanging(object sender, NotifyCollectionChangingEventArgs notifyCollectionChangingEventArgs)
    {
      double rowHeight = LegendModel.ItemHeight;
      // A zero or negative row height would produce a zero or negative legend height. Without a
      // transaction manager there is no way to record the change, so the handler does nothing.
      if (rowHeight <= 0 || LegendModel.TransactionManager == null)
      {
        return;
      }
      // This is positive when axes are added and negative when they are removed. It reads NewItems
      // and OldItems together, so both must be non-null.
      var axisCountDelta = notifyCollectionChangingEventArgs.NewItems.Count - notifyCollectionChangingEventArgs.OldItems.Count;
      // Update the model so that the size is preserved when saving and loading.
      // Be sure to use transactions... required for Releasable models.
      var graph = (Graph)GraphModel.ProxiedElement;
      var currentAxisCount = graph.Axes.Count;
      // Shrink only when axes are being removed and the stored height is taller than the remaining
      // rows need. For example, with rowHeight 20, 3 axes, a delta of -1 and a minimum of 1, the
      // limit is 2*20 - 20 = 20, so any height above 20 is cut to 40.
      if (axisCountDelta < 0 && LegendModel.Height > (currentAxisCount + axisCountDelta) * rowHeight - rowHeight / GraphModel.GraphBaseModel.MinimumNumberOfScales)
      {
        LegendModel.TransactionManager.TransactTopLevel(
          "changing height of scale legend in response to a side effect",
          TransactionPurpose.User,
          delegate
          {
            // The height is set to exactly one row per remaining axis, so 2 axes at a row height
            // of 20 gives 40.
            LegendModel.Height = (float)rowHeight * (currentAxisCount + axisCountDelta);
          });
      }
    }
  }
}
