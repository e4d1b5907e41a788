using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
   /// <summary>
   /// Base class for the graph controls that display plot data.
   /// </summary>
   public abstract class BaseGraphControl : UserControl, IGraphControl
   {
      #region Private Instance Fields

      /// <summary>
      /// This caches a deferred OfType query, not a snapshot. Each enumeration rereads
      /// Graph.Children, so cursors added later are included.
      /// </summary>
      private IEnumerable<Cursor> _cursors;
      private IMultipleFormatPlotData _plotData;

      #endregion Private Instance Fields

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="BaseGraphControl"/> class.
      /// </summary>
      protected BaseGraphControl()
      {
         // Level 0 means range changes reported by the axes are treated as user edits.
         NonuserAxisRangeChangedEventLevel = 0;
      }

      #endregion Constructors

      #region Abstract Members

      /// <summary>
      /// Gets the X-Axis.
      /// </summary>
      public abstract RangeScale XAxis { get; }

      /// <summary>
      /// Gets the Y-Axis.
      /// </summary>
      public abstract RangeScale YAxis { get; }

      /// <summary>
      /// Resets the axes to their default ranges.
      /// </summary>
      public abstract void ResetAxes();

      /// <summary>
      /// Gets the minimum of the range of the specified axis.
      /// </summary>
      /// <param name="axis">The axis to query.</param>
      public abstract double GetAxisMinRange(RangeScale axis);

      /// <summary>
      /// Gets the maximum of the range of the specified axis.
      /// </summary>
      /// <param name="axis">The axis to query.</param>
      public abstract double GetAxisMaxRange(RangeScale axis);

      /// <summary>
      /// Applies a range to the specified axis.
      /// </summary>
      /// <param name="axis">The axis to update.</param>
      /// <param name="axisRange">The range to apply.</param>
      /// <param name="reset">Whether the axis is being reset.</param>
      public abstract void SetAxisRange(RangeScale axis, AxisRange axisRange, bool reset);

      /// <summary>
      /// Called when the range of an axis has changed.
      /// </summary>
      /// <param name="rangeName">The name of the range.</param>
      /// <param name="axis">The axis whose range changed.</param>
      /// <param name="scalingMode">The scaling mode of the axis.</param>
      public abstract void OnAxisRangeChanged(string rangeName, RangeScale axis, AxisScalingMode scalingMode);

      #endregion Abstract Members

      #region Public Members

      /// <summary>
      /// Gets or sets the default interaction of the graph.
      /// </summary>
      public virtual GraphInteraction InteractionTool
      {
         get { return InteractiveGraph.DefaultInteraction; }
         set { InteractiveGraph.DefaultInteraction = value; }
      }

      /// <summary>
      /// Gets the cursors of the graph.
      /// </summary>
      public virtual IEnumerable<Cursor> Cursors
      {
         // Graph must be non-null on first read, because Graph.Children is taken when the query is
         // built.
         get { return _cursors ?? (_cursors = Graph.Children.OfType<Cursor>()); }
      }

      /// <summary>
      /// Gets or sets the plot data to be displayed.
      /// </summary>
      public virtual IMultipleFormatPlotData PlotData
      {
         get
         {
            return _plotData;
         }
         set
         {
            if (_plotData != null)
               PropertyChangedEventManager.RemoveHandler((INotifyPropertyChanged)_plotData, new EventHandler<PropertyChangedEventArgs>(OnPlotDataChanged), string.Empty);
            _plotData = value;
            // This is a weak subscription, so the plot data does not keep this control alive. The
            // empty property name subscribes to every property. The value must implement
            // INotifyPropertyChanged, or the cast throws.
            PropertyChangedEventManager.AddHandler((INotifyPropertyChanged)_plotData, new EventHandler<PropertyChangedEventArgs>(OnPlotDataChanged), string.Empty);
         }
      }

      /// <summary>
      /// Gets or sets whether the cursors are visible.
      /// </summary>
      public virtual bool CursorVisible
      {
         get
         {
            // Reads the first cursor only and throws if the graph has no cursors.
            return GeneralUtilities.IsVisible(Cursors.First().Visibility);
         }
         set
         {
            Cursors.SafeForEach(cursor => cursor.Visibility = GeneralUtilities.ToVisibility(value));
         }
      }

      /// <summary>
      /// Gets whether there is plot data.
      /// </summary>
      public virtual bool HasPlotData
      {
         get { return PlotData.HasData; }
      }

      /// <summary>
      /// Gets the graph displayed by the control.
      /// </summary>
      public virtual LayeredGraph Graph
      {
         // The base has no graph; subclasses return theirs, and members that use Graph or
         // InteractiveGraph depend on it.
         get { return null; }
      }

      /// <summary>
      /// Gets the graph as an interactive graph.
      /// </summary>
      public virtual IInteractiveGraph InteractiveGraph
      {
         get { return Graph as IInteractiveGraph; }
      }

      /// <summary>
      /// Gets or sets the prefix used to name the axis ranges.
      /// </summary>
      public string Prefix { get; set; }

      /// <summary>
      /// Initializes the control with the specified plot data.
      /// </summary>
      /// <param name="plotData">The plot data to display.</param>
      public virtual void Initialize(IMultipleFormatPlotData plotData)
      {
         Initialize(plotData, null, null);
      }

      /// <summary>
      /// Initializes the control with the specified plot data, view model and axis ranges.
      /// </summary>
      /// <param name="plotData">The plot data to display.</param>
      /// <param name="viewModel">The view model notified of axis range changes.</param>
      /// <param name="axisRanges">The user defined axis ranges.</param>
      public virtual void Initialize(IMultipleFormatPlotData plotData, IGraphControlViewModel viewModel, AxisRanges axisRanges)
      {
         // PlotData is set first because subclass setters bind Graph.DataSource there, before
         // ranges are applied.
         PlotData = plotData;
         ViewModel = viewModel;
         // With no saved ranges the axes keep their current ranges.
         if (axisRanges != null)
         {
            ReflectUserDefinedAxisRange(axisRanges, XAxis, XRangeName);
            ReflectUserDefinedAxisRange(axisRanges, YAxis, YRangeName);
         }
      }

      /// <summary>
      /// Activates the control.
      /// </summary>
      public virtual void Activate()
      {
      }

      /// <summary>
      /// Deactivates the control and releases its data.
      /// </summary>
      public virtual void Deactivate()
      {
         ClearData();
         // Detaches the graph after clearing so it no longer shows or holds the data source.
         Graph.DataSource = null;
      }

      /// <summary>
      /// Clears the plot data.
      /// </summary>
      public virtual void ClearData()
      {
         PlotData.ClearData();
      }

      /// <summary>
      /// Switches the axes to automatic scaling and fits them to the data.
      /// </summary>
      public virtual void AutoScale()
      {
         // Both axes are first reported as Auto through OnAxisRangeChanged. Then the graph fits to
         // the data, or falls back to default ranges when there is none.
         SetScalingMode(AxisScalingMode.Auto);
         if (PlotData.HasData)
         {
            InteractiveGraph.ZoomToFit();
            return;
         }
         ResetAxes();
      }

      /// <summary>
      /// Toggles the visibility of each cursor.
      /// </summary>
      public virtual void ToggleCursorVisibility()
      {
         Cursors.SafeForEach(cursor => cursor.Visibility = GeneralUtilities.Toggle(cursor.Visibility));
      }

      /// <summary>
      /// Sets the range of the X-Axis.
      /// </summary>
      /// <param name="mode">The scaling mode.</param>
      /// <param name="minimum">The minimum of the range.</param>
      /// <param name="maximum">The maximum of the range.</param>
      public virtual void SetXAxisRange(AxisScalingMode mode, double minimum, double maximum)
      {
         var axisRange = new AxisRange(mode, minimum, maximum);
         SetAxisRange(XAxis, axisRange, false);
      }

      /// <summary>
      /// Sets the range of the Y-Axis.
      /// </summary>
      /// <param name="mode">The scaling mode.</param>
      /// <param name="minimum">The minimum of the range.</param>
      /// <param name="maximum">The maximum of the range.</param>
      public virtual void SetYAxisRange(AxisScalingMode mode, double minimum, double maximum)
      {
         var axisRange = new AxisRange(mode, minimum, maximum);
         SetAxisRange(YAxis, axisRange, false);
      }

      /// <summary>
      /// Gets the data mapper of the specified axis.
      /// </summary>
      /// <param name="axis">The axis to query.</param>
      public virtual IDataMapper GetAxisDataMapper(RangeScale axis)
      {
         return axis.GetDataMapper(this);
      }

      /// <summary>
      /// Updates the label of the X-Axis.
      /// </summary>
      /// <param name="label">The label; null hides it.</param>
      public void UpdateXAxisLabel(string label)
      {
         UpdateAxisLabel(XAxis, label);
      }

      /// <summary>
      /// Updates the label of the Y-Axis.
      /// </summary>
      /// <param name="label">The label; null hides it.</param>
      public void UpdateYAxisLabel(string label)
      {
         UpdateAxisLabel(YAxis, label);
      }

      #endregion Public Members

      #region Protected Members

      /// <summary>
      /// Gets or sets the nesting level of axis range changes that were not made by the user.
      /// </summary>
      protected int NonuserAxisRangeChangedEventLevel { get; set; }

      /// <summary>
      /// Called when a property of the plot data has changed.
      /// </summary>
      /// <param name="propertyName">The name of the property that has changed.</param>
      protected virtual void OnPlotDataChanged(string propertyName)
      {
      }

      /// <summary>
      /// Gets the format of the axis labels for the specified maximum value.
      /// </summary>
      /// <param name="maxValue">The maximum value shown on the axis.</param>
      protected virtual string GetAxisLabelFormat(double maxValue)
      {
         // Log10 needs a positive maxValue. Examples: 0.004 gives log -2.4 → 3 digits → "0.###".
         // 250 gives 2.4 → "0.0". 12345 gives 4.09 → 5 → "0.00E0". 1 gives 0 → "0.0".
         double magnitude = Math.Log10(maxValue);
         int digitCount = (int)Math.Ceiling(Math.Abs(magnitude));
         if (digitCount >= 5)
            return LocalizationHelpers.NotLocalized("0.00E0");
         return magnitude < 0 ? "0." + new string('#', digitCount) : "0.0";
      }

      /// <inheritdoc/>
      protected override void OnInitialized(EventArgs e)
      {
         base.OnInitialized(e);
         // Registered after base initialization so the XAML-defined axes exist; a null axis is
         // skipped.
         RegisterAxisRangeChangedEventHandler(XAxis, OnXAxisRangeChanged);
         RegisterAxisRangeChangedEventHandler(YAxis, OnYAxisRangeChanged);
      }

      /// <summary>
      /// Sets the number of major divisions of the specified axis.
      /// </summary>
      /// <param name="axis">The axis to update.</param>
      /// <param name="divisionCount">The number of divisions.</param>
      protected void SetAxisMajorDivisionCount(RangeScale axis, int divisionCount)
      {
         if (axis != null)
            axis.MajorDivisions.Mode = RangeDivisionsMode.CreateCountMode(divisionCount);
      }

      /// <summary>
      /// Gets the range adjuster for the specified scaling mode.
      /// </summary>
      /// <param name="scalingMode">The scaling mode.</param>
      protected static RangeAdjuster GetRangeAdjuster(AxisScalingMode scalingMode)
      {
         // Auto fits loosely to the data; any other mode leaves the range as set.
         return scalingMode == AxisScalingMode.Auto ? RangeAdjuster.FitLoosely : RangeAdjuster.None;
      }

      /// <summary>
      /// Notifies the view model that the range of an axis has changed.
      /// </summary>
      /// <param name="rangeName">The name of the range.</param>
      /// <param name="axis">The axis whose range changed.</param>
      /// <param name="scalingMode">The scaling mode of the axis.</param>
      protected void NotifyViewModelAxisRangeChanged(string rangeName, RangeScale axis, AxisScalingMode scalingMode)
      {
         if (ViewModel != null)
            ViewModel.OnAxisRangeChanged(rangeName, scalingMode, GetAxisMinRange(axis), GetAxisMaxRange(axis));
      }

      /// <summary>
      /// Applies the scaling mode to both axes.
      /// </summary>
      /// <param name="scalingMode">The scaling mode.</param>
      protected void SetScalingMode(AxisScalingMode scalingMode)
      {
         OnAxisRangeChanged(XRangeName, XAxis, scalingMode);
         OnAxisRangeChanged(YRangeName, YAxis, scalingMode);
      }

      #endregion Protected Members

      #region Private Members

      private IGraphControlViewModel ViewModel { get; set; }

      private string XRangeName
      {
         // With Prefix "Cartesian" this gives "Cartesian.X"; the same name keys saved AxisRanges
         // and view-model notifications.
         get { return Prefix + LocalizationHelpers.NotLocalized(".X"); }
      }

      private string YRangeName
      {
         get { return Prefix + LocalizationHelpers.NotLocalized(".Y"); }
      }

      private void RegisterAxisRangeChangedEventHandler(RangeScale axis, Action eventHandler)
      {
         if (axis == null)
            return;
         GetAxisDataMapper(axis).DataMapperChanged += (sender, args) =>
         {
            // Only changes whose source is "Range" count, and only while the level is 0. Raising
            // the level above zero stops programmatic changes being reported as Manual user edits.
            if (NonuserAxisRangeChangedEventLevel == 0 && args.Source == LocalizationHelpers.NotLocalized("Range"))
               eventHandler();
         };
      }

      private void OnXAxisRangeChanged()
      {
         OnAxisRangeChanged(XRangeName, XAxis, AxisScalingMode.Manual);
      }

      private void OnYAxisRangeChanged()
      {
         OnAxisRangeChanged(YRangeName, YAxis, AxisScalingMode.Manual);
      }

      private void ReflectUserDefinedAxisRange(AxisRanges axisRanges, RangeScale axis, string rangeName)
      {
         AxisRange axisRange = axisRanges.GetAxisRange(rangeName);
         // A range name missing from the saved ranges leaves the axis unchanged.
         if (axisRange != null)
            SetAxisRange(axis, axisRange, false);
      }

      private static void UpdateAxisLabel(RangeScale axis, string label)
      {
         if (axis == null)
            return;
         axis.Label = label;
         // A null label also hides the label.
         axis.LabelVisibility = GeneralUtilities.ToVisibility(label != null);
      }

      private void OnPlotDataChanged(object sender, PropertyChangedEventArgs e)
      {
         // A flush only detaches the graph and is not passed on. Every other property name goes to
         // the overridable handler.
         if (e.PropertyName == "PlotDataFlushed")
         {
            Graph.DataSource = null;
            return;
         }
         OnPlotDataChanged(e.PropertyName);
      }

      #endregion Private Members
   }
}
