using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using System.ComponentModel;
using DataMapperChangedEventArgs = NationalInstruments.Controls.Data.DataMapperChangedEventArgs;
using Style = System.Windows.Style;
using System.Windows.Input;
using System.Windows;
using Visibility = System.Windows.Visibility;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The view model class for <see cref="TimeDomainGraph"/>.
    /// </summary>
    [StableApi]
    public class TimeDomainGraphViewModel : ViewModelBase
    {
        bool _ignoreRangeChange = false;
        readonly List<RangeAdjuster> _previousRangeAdjusters = new List<RangeAdjuster>();
        bool _autoScaleAxis = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeDomainGraphViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The owning view model.</param>
        public TimeDomainGraphViewModel(IGraphPanelViewModel parentViewModel)
        {
            OwningViewModel = parentViewModel;
            parentViewModel.PropertyChanged += ParentViewModelPropertyChanged;
        }

        private void ParentViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The parent raises LiveData under the same property name, so it is forwarded and the
            // cursors are updated to match the new mode.
            if (e.PropertyName == nameof(TimeDomainGraphViewModel.LiveData))
            {
                NotifyPropertyChanged(nameof(TimeDomainGraphViewModel.LiveData));
                UpdateCursorVisibility();
            }
        }

        /// <summary>
        /// Occurs when the View is bound to the ViewModel.
        /// </summary>
        /// <param name="view">The View being bound.</param>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            // Weak handlers keep the graph from holding this view model alive through its events.
            WeakEventManager<Graph, MouseWheelEventArgs>.AddHandler(TimeDomainGraphView.MainGraph, "MouseWheel", MainGraphMouseWheel);
            WeakEventManager<Graph, MouseButtonEventArgs>.AddHandler(TimeDomainGraphView.MainGraph, "PlotAreaMouseLeftButtonDown", MainGraphPlotAreaMouseLeftButtonDown);
            WeakEventManager<Graph, MouseButtonEventArgs>.AddHandler(TimeDomainGraphView.MainGraph, "PlotAreaMouseLeftButtonUp", MainGraphPlotAreaMouseLeftButtonUp);

            //Used to satisfy CR-389484
            foreach (var axis in FindAllVerticalAxis())
            {
                // Every vertical axis that already exists is watched for range changes, so a user
                // zoom turns off auto scaling.
                WeakEventManager<IDataMapper, DataMapperChangedEventArgs>.AddHandler(axis.GetDataMapper(), "DataMapperChanged", AxisRangeChanged);
            }
        }

        /// <summary>
        /// The mouse event left button down for plot area.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void MainGraphPlotAreaMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The stored adjusters are matched to the vertical axes by position, so the list is
            // rebuilt on every press and holds exactly one entry per vertical axis.
            _previousRangeAdjusters.Clear();
            //# CAR 487968: [TDGViewerDataImporter System Test] Graph Model - Manual Pan not possible if events are logged
            //# Save the current range adjuster and set it to none, to prevent automatically fit the range.
            //# Once the user release the click, the adjuster will be set back.
            foreach (var axis in TimeDomainGraphView.MainGraph.Axes.Where(a => a.Orientation == System.Windows.Controls.Orientation.Vertical))
            {
                _previousRangeAdjusters.Add(axis.Adjuster);
                // With no adjuster, the axis keeps whatever range the pan sets instead of
                // refitting to the data while the button is held.
                axis.Adjuster = RangeAdjuster.None;
            }
        }

        /// <summary>
        /// The mouse event left button up for plot area.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void MainGraphPlotAreaMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var axisList = TimeDomainGraphView.MainGraph.Axes.Where(a => a.Orientation == System.Windows.Controls.Orientation.Vertical);
            //To make sure the axis is the same as before the stored values.
            //Prevents any adjustments to the axis that occurs between the down and up actions from breaking the graph.
            if (axisList.Count() != _previousRangeAdjusters.Count)
            {
                return;
            }
            var index = 0;
            foreach (var axis in axisList)
            {
                axis.Adjuster = _previousRangeAdjusters[index];
                index++;
            }
        }

        /// <summary>
        /// The event to zoom in and out when use scroll the mouse wheel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void MainGraphMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (LiveData)
            {
                //# Mouse Wheel event should be disabled during Live data.
                return;
            }

            // Zoom in at a rate of 1/6 increments per mouse wheel "click",
            // zoom out at a rate of 1/6 decrements per mouse wheel "click",
            // Mouse delta (the amount the wheel has been rotated) is 120 per "click".
            double zoomFactor = e.Delta / 720.0;

            // Implement zoom about a point using a bit of algebra.
            // Start with two relationships that must be satisfied:
            // 1) The graph point associated with the location of the mouse pointer must
            //    remain in the same place -- to "fix" the display of the point of attention.
            // 2) (1 - ZoomFactor) is the ratio of the distances of the new and the old range
            //    minimum from the graph point of attention.
            // These relationships give rise to the following equations.
            // gp - newMin = (1 - ZoomFactor) * (gp - oldMin)
            // gp = (mpx/w) * (oldMax - oldMin) + oldMin
            // where the first equation reflects point 2) above.
            // mpx = Horizontal location of the mouse (UI points)
            // w = Width of main graph (UI points)
            // gp = Graph point of attention (x-location of point in graph's coordinate system)
            // ZoomFactor = Zoom in/out multiplier (see comment above)
            // oldMin = Previous minimum of current x-axis range
            // oldMax = Previous maximum of current x-axis range
            // newMin = New minimum of current x-axis range
            // newMax = New maximum of current x-axis range
            //
            // gp can be solved for from the second relationship, and the result back-substituted into the first.
            // This gives the results:
            // gp is as above. gp = (mpx/w) * (oldMax - oldMin) + oldMin
            // newMin = oldMin + ZoomFactor * (gp - oldMin)
            // newMax = oldMax - ZoomFactor * (oldMax - gp)

            Point mousePoint = e.GetPosition(TimeDomainGraphView.MainGraph);
            double oldMax = (double)OwningViewModel.ThumbnailRange.GetMaximum();
            double oldMin = (double)OwningViewModel.ThumbnailRange.GetMinimum();
            double oldRange = oldMax - oldMin;
            double w = TimeDomainGraphView.MainGraph.ActualWidth;
            // Worked example: with a range of 0 to 60, a width of 600 and the mouse at x = 300, gp
            // is 30. One wheel click forward (delta 120, factor 1/6) gives 5 to 55, and one click
            // back (factor -1/6) gives -5 to 65.
            double gp = mousePoint.X / w * oldRange + oldMin;
            double newMin = oldMin + zoomFactor * (gp - oldMin);
            double newMax = oldMax - zoomFactor * (oldMax - gp);
            double newRange = newMax - newMin;                        
            // Update the current x-axis range if the new range is between the bounds
            if (newMax > newMin 
                && (newRange > OwningViewModel.SampleInterval || newRange > oldRange) )
            {
                // Zooming out needs no point of attention clipping.
                OwningViewModel.ThumbnailRange = Range.Create(newMin, newMax);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether auto scale the graph or not.
        /// </summary>
        public bool AutoScaleAxis
        {
            get
            {
                return _autoScaleAxis;
            }

            set
            {
                if (value != _autoScaleAxis)
                {
                    _autoScaleAxis = value;
                    foreach (var axis in FindVisibleAxis())
                    {
                        if (value)
                        {
                            var axisInfoList = OwningViewModel.PlotAxisInformation.Where(c => c.IsPlotVisible);
                            // Axis labels are unit names, so the label selects which plots set
                            // this axis's range.
                            Range<double>? range = GetRangeForUnits(axisInfoList, (string)axis.Label);
                            if (range != null)
                            {
                                // Setting the range here raises DataMapperChanged. The flag makes
                                // AxisRangeChanged ignore it, so this change does not switch
                                // AutoScaleAxis back off while it is being turned on.
                                _ignoreRangeChange = true;
                                axis.Range = (Range<double>)range;
                                _ignoreRangeChange = false;
                            }
                            else
                            {
                                //set fit exactly
                                axis.Adjuster = RangeAdjuster.FitExactly;
                                TimeDomainGraphView.MainGraph.Refresh();
                            }
                        }
                        else
                        {
                            // Turning auto scaling off freezes each visible axis at its current
                            // range.
                            axis.Adjuster = RangeAdjuster.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the TDG view from the reference.
        /// </summary>
        public TimeDomainGraph TimeDomainGraphView => View.AsType<TimeDomainGraph>();

        private void AddAxisToGraph(AxisDouble axis)
        {
            TimeDomainGraphView.MainGraph.Axes.Add(axis);
        }

        /// <summary>
        /// Find the existing axis with the given label.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <returns></returns>
        private AxisDouble FindExistingAxisWithLabel(string label)
        {
            bool isEmptyLabel = string.IsNullOrWhiteSpace(label);
            // A blank or whitespace label matches any axis whose label is also blank, so unitless
            // plots share one axis.
            return (AxisDouble)TimeDomainGraphView.MainGraph.Axes.FirstOrDefault(axis =>
                       (isEmptyLabel && string.IsNullOrWhiteSpace((string)axis.Label) || object.Equals(axis.Label, label))
                       && axis.Orientation == System.Windows.Controls.Orientation.Vertical);
        }

        /// <summary>
        /// Get the list of vertical axis.
        /// </summary>
        private List<AxisDouble> FindVisibleAxis()
        {
            return TimeDomainGraphView.MainGraph.Axes.Where(a => a.Visibility == Visibility.Visible && a.Orientation == System.Windows.Controls.Orientation.Vertical)
                .Cast<AxisDouble>().ToList();
        }

        /// <summary>
        /// Get the list of vertical axis.
        /// </summary>
        private List<AxisDouble> FindAllVerticalAxis()
        {
            return TimeDomainGraphView.MainGraph.Axes.Where(a => a.Orientation == System.Windows.Controls.Orientation.Vertical)
                .Cast<AxisDouble>().ToList();
        }

        private void SetAllAxisCollapsed()
        {
            foreach (var axis in FindAllVerticalAxis())
            {
                axis.Visibility = Visibility.Collapsed;
                axis.Style = (Style)TimeDomainGraphView.Resources["GraphViewerInvisibleAxisStyle"];
            }
        }

        /// <summary>
        /// Update the axis on the time domain graph .
        /// </summary>
        /// <param name="currentSelection">The current selection.</param>
        public void UpdateAxis(IEnumerable<IPlotAxisInfo> currentSelection)
        {
            var allVisiblePlotAxisInfo = OwningViewModel.PlotAxisInformation.Where(c => c.IsPlotVisible).ToList();
            if (allVisiblePlotAxisInfo.Any())
            {
                TimeDomainGraphView.MainGraph_xAxis.Visibility = Visibility.Visible;
                // Cursors are shown only for recorded data. In live mode they are left as they
                // were here, and UpdateCursorVisibility hides them.
                if (!LiveData)
                {
                    TimeDomainGraphView.Cursor1.Visibility = Visibility.Visible;
                    TimeDomainGraphView.Cursor2.Visibility = Visibility.Visible;
                }
            }
            else
            {
                TimeDomainGraphView.MainGraph_xAxis.Visibility = Visibility.Collapsed;
                TimeDomainGraphView.Cursor1.Visibility = Visibility.Hidden;
                TimeDomainGraphView.Cursor2.Visibility = Visibility.Hidden;
            }

            var unitsList = GetUnitsList(allVisiblePlotAxisInfo);
            var count = unitsList.Count;
            // Every vertical axis is collapsed first. The calls below make at most two visible
            // again, one west and one east.
            SetAllAxisCollapsed();

            //# Only affect time domain graph viewer
            if (count <= 1)
            {
                if (count == 1)
                {
                    SetPlotsToAxis(unitsList[0], allVisiblePlotAxisInfo, RelativeLocation.Near, Visibility.Visible);
                }
            }
            else
            {
                //# Graph > 2 plots ordered by sheet index
                var selectionList = currentSelection.Where(c => c.IsPlotVisible);
                var selectedUnitsList = GetUnitsList(selectionList);
                var selectedCount = selectedUnitsList.Count;
                if (selectedCount == 0)
                {
                    // With nothing selected, the first two units in sheet order take the west and
                    // east axes.
                    SetPlotsToAxis(unitsList[0], allVisiblePlotAxisInfo, RelativeLocation.Near, Visibility.Visible);
                    SetPlotsToAxis(unitsList[1], allVisiblePlotAxisInfo, RelativeLocation.Far, Visibility.Visible);
                    SetPlotAxisInvisible(unitsList.Where(u => !u.Equals(unitsList[0]) && !u.Equals(unitsList[1])),
                        allVisiblePlotAxisInfo);
                }
                else if (selectedCount == 1)
                {
                    SetPlotsToAxis(selectedUnitsList[0], allVisiblePlotAxisInfo, RelativeLocation.Near, Visibility.Visible);
                    // The east axis takes the first unit in sheet order that differs from the
                    // selected one. At least two distinct units exist in this branch, so First
                    // always finds one.
                    var secondAxisLabel = unitsList.First(u => !u.Equals(selectedUnitsList[0]));
                    SetPlotsToAxis(secondAxisLabel, allVisiblePlotAxisInfo, RelativeLocation.Far, Visibility.Visible);
                    //# Set rest graphs invisible.
                    SetPlotAxisInvisible(unitsList.Where(u => !u.Equals(selectedUnitsList[0]) && !u.Equals(secondAxisLabel)),
                        allVisiblePlotAxisInfo);
                }
                else
                {
                    //# >= 2 Selected graph
                    SetPlotsToAxis(selectedUnitsList[0], allVisiblePlotAxisInfo, RelativeLocation.Near, Visibility.Visible);
                    SetPlotsToAxis(selectedUnitsList[1], allVisiblePlotAxisInfo, RelativeLocation.Far, Visibility.Visible);
                    //# Set rest graphs invisible.
                    SetPlotAxisInvisible(unitsList.Where(u => !u.Equals(selectedUnitsList[0]) && !u.Equals(selectedUnitsList[1])),
                        allVisiblePlotAxisInfo);
                }
            }
        }

        private void UpdateCursorVisibility()
        {
            //# Set Cursor visibilities
            var allVisiblePlotAxisInfo = OwningViewModel.PlotAxisInformation.Where(c => c.IsPlotVisible).ToList();
            // Cursors need both recorded data and at least one visible plot.
            var cursorVisible = !LiveData && allVisiblePlotAxisInfo.Any();
            TimeDomainGraphView.Cursor1.Visibility = cursorVisible ? Visibility.Visible : Visibility.Hidden;
            TimeDomainGraphView.Cursor2.Visibility = cursorVisible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Set plot axis invisible
        /// Set the plot associated with the given axis to invisible
        /// </summary>
        /// <param name="labels">The given the axis</param>
        /// <param name="allVisibleCards">All visible plot axis information.</param>
        private void SetPlotAxisInvisible(IEnumerable<string> labels, IEnumerable<IPlotAxisInfo> allVisibleCards)
        {
            foreach (var label in labels)
            {
                // A hidden unit still gets its plots bound to its own collapsed axis, so its
                // values are never drawn against another unit's scale.
                SetPlotsToAxis(label, allVisibleCards, RelativeLocation.Near, Visibility.Collapsed);
            }
        }

        /// <summary>
        /// Sets axis and plot style.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="allVisiblePlotAxisInfo">All visible plot axis information.</param>
        /// <param name="location">The axis location.</param>
        /// <param name="visibility">The axis visibility.</param>
        private void SetPlotsToAxis(string label, IEnumerable<IPlotAxisInfo> allVisiblePlotAxisInfo, RelativeLocation location,
            Visibility visibility)
        {
            // With no plots in the graph there is nothing to scale, and no axis is created.
            if (TimeDomainGraphView.MainGraph.Plots.Count > 0)
            {
                var plotAxisInfoList = OwningViewModel.PlotAxisInformation;
                var axis = new AxisDouble();

                // One axis exists per unit label and is reused, so repeated updates never add
                // duplicate axes.
                AxisDouble existingAxis = FindExistingAxisWithLabel(label);

                if (existingAxis != null)
                {
                    axis = existingAxis;
                }

                axis.Label = label;

                Range<double>? range = GetRangeForUnits(allVisiblePlotAxisInfo, label);
                RangeAdjuster newAdjuster;
                if (range != null)
                {
                    newAdjuster = RangeAdjuster.None;

                    if (AutoScaleAxis)
                    {
                        // The flag stops this code-driven range change from being taken as a user
                        // zoom, which would clear AutoScaleAxis.
                        _ignoreRangeChange = true;
                        axis.Range = (Range<double>)range;
                        _ignoreRangeChange = false;
                        if (!LiveData)
                        {
                            //adjuster only works in non-live data
                            newAdjuster = RangeAdjuster.GrowLoosely;
                        }
                    }
                }
                else if (AutoScaleAxis)
                {
                    // No plot data range is known for this unit, so the graph fits the axis to
                    // whatever the plots hold.
                    newAdjuster = RangeAdjuster.FitExactly;
                }
                else
                {
                    newAdjuster = RangeAdjuster.None;
                }

                // Adjusters are compared by name, and the adjuster is reassigned only when it
                // actually changes.
                if (!newAdjuster.Name.Equals(axis.Adjuster.Name))
                {
                    axis.Adjuster = newAdjuster;
                }

                axis.InteractionMode = ScaleInteractionModes.Zoom;
                axis.Visibility = visibility;
                axis.Location = location;

                // Only the visible west axis gets the visible style. The east axis is placed and
                // scaled but drawn with the invisible style.
                if (visibility == Visibility.Visible && axis.Location == RelativeLocation.Near)
                {
                    axis.Style = (Style)TimeDomainGraphView.Resources["GraphViewerAxisStyle"];
                }
                else
                {
                    axis.Style = (Style)TimeDomainGraphView.Resources["GraphViewerInvisibleAxisStyle"];
                }

                // A new axis gets its range handler only when it is created. Axes present when the
                // view was bound were hooked in BindToView.
                if (existingAxis == null)
                {
                    //Only add the axis if does not exist in the graph.
                    AddAxisToGraph(axis);
                    WeakEventManager<IDataMapper, DataMapperChangedEventArgs>.AddHandler(axis.GetDataMapper(), "DataMapperChanged", AxisRangeChanged);
                }

                var index = 0;
                // BeginInit and EndInit bracket the scale reassignments, so the view treats them
                // as one batch.
                TimeDomainGraphView.BeginInit();
                foreach (var plotAxisInfo in plotAxisInfoList)
                {
                    // Plots are matched to PlotAxisInformation by index. This assumes both lists
                    // are in the same order, and entries past the plot count are skipped. The axis
                    // is assigned only when it differs, which avoids needless scale changes.
                    if (plotAxisInfo.IsPlotVisible && plotAxisInfo.Units == label && index < TimeDomainGraphView.MainGraph.Plots.Count && !axis.Equals(TimeDomainGraphView.MainGraph.Plots[index].VerticalScale))
                    {
                        TimeDomainGraphView.MainGraph.Plots[index].VerticalScale = axis;
                    }

                    index++;
                }

                TimeDomainGraphView.EndInit();
            }
        }

        private void AxisRangeChanged(object sender, DataMapperChangedEventArgs e)
        {
            // Any range change made without the flag comes from the user zooming or panning, and
            // it turns off auto scaling for every visible axis.
            if (!_ignoreRangeChange && e.Source == "Range")
            {
                //set the autoscale axis to false when the range property changed caused by user zoom or scaling action
                AutoScaleAxis = false;
            }
        }
        /// <summary>
        /// Gets the range for the units.
        /// </summary>
        /// <param name="axisInfoList">The axis info list.</param>
        /// <param name="unit">The unit.</param>
        /// <returns>Return a range if contains visible plot for the axis. Otherwise return null.</returns>
        private Range<double>? GetRangeForUnits(IEnumerable<IPlotAxisInfo> axisInfoList, string unit)
        {
            // The bounds start at opposite infinities so that the first range found sets both of
            // them.
            var min = double.PositiveInfinity;
            var max = double.NegativeInfinity;

            foreach (var plotAxisInfo in axisInfoList)
            {
                if (plotAxisInfo.Units == unit)
                {
                    if (plotAxisInfo.PlotRange != null && plotAxisInfo.PlotRange.Value.Maximum > max)
                    {
                        max = plotAxisInfo.PlotRange.Value.Maximum;
                    }

                    if (plotAxisInfo.PlotRange != null && plotAxisInfo.PlotRange.Value.Minimum < min)
                    {
                        min = plotAxisInfo.PlotRange.Value.Minimum;
                    }
                }
            }

            // Null is returned when no plot of this unit has a range, or when every range
            // collapses to a single value (max equal to min).
            if (max > min)
            {
                return Range.Create(min, max);
            }

            return null;
        }

        private IList<string> GetUnitsList(IEnumerable<IPlotAxisInfo> axisInfoList)
        {
            var ret = new List<string>();
            foreach (var plotAxisInfo in axisInfoList)
            {
                // Units are kept once each, in first-seen order, and that order decides which
                // units get the west and east axes.
                if (!ret.Contains(plotAxisInfo.Units))
                {
                    ret.Add(plotAxisInfo.Units);
                }
            }

            return ret;
        }

        /// <summary>
        /// The owning view model.
        /// </summary>
        public IGraphPanelViewModel OwningViewModel { get; }
        /// <summary>
        /// Gets a value indicating the mode being used for displaying the graph data.
        /// </summary>
		public bool LiveData => OwningViewModel.LiveData;

    }
}
