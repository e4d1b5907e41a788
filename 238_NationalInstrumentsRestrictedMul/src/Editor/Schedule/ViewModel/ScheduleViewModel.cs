using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using ViewModelBase = NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel.ViewModelBase;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.VirtualCanvas;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using ActorViewModel = NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel.ActorViewModel;
using ColumnViewModel = NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel.ColumnViewModel;
using EventViewModel = NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel.EventViewModel;
using RowViewModel = NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel.RowViewModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Schedule.ViewModel
{
    /// <summary>
    /// View model class for the schedule control.
    /// </summary>
    public class ScheduleViewModel : ViewModelBase
    {
        #region Member fields

        /// <summary>
        /// While set, OnScheduleUpdated only records a pending update in _scheduleUpdatePending;
        /// SuspendScheduleUpdate replays it when cleared.
        /// </summary>
        private bool _suspendScheduleUpdate;
        private bool _scheduleUpdatePending;
        private int _totalRows;

        private double _widthPerColumn; // in pixels
        private double _heightPerRow; // in pixels
        private double _columnHeight; // in pixels
        private double _scheduleTotalWidth; // in pixels
        private double _scheduleTotalHeight; // in pixels

        private double _currentZoomLevel;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="editSite"><see cref="DocumentEditSite"/> used to attach to document sited events.</param>
        /// <param name="scheduleViewPaneWidth">Width of the current schedule view pane.</param>
        /// <param name="scheduleViewPaneHeight">Height of the current schedule view pane.</param>
        public ScheduleViewModel(DocumentEditSite editSite, double scheduleViewPaneWidth, double scheduleViewPaneHeight)
            : this(editSite, scheduleViewPaneWidth, scheduleViewPaneHeight, false)
        {
        }
        /// <summary>
        /// Cleared after the first rebuild that has actors, so the fitted zoom level is chosen only
        /// once per instance; later models keep the current zoom.
        /// </summary>
        private bool _firstTime = true;


        /// <summary>
        /// Another constructor.
        /// </summary>
        /// <param name="editSite"><see cref="DocumentEditSite"/> used to attach to document sited events.</param>
        /// <param name="scheduleViewPaneWidth">Width of the current schedule view pane.</param>
        /// <param name="scheduleViewPaneHeight">Height of the current schedule view pane.</param>
        /// <param name="startSuspended">Whether to start off with suspending automatic updates to the schedule.</param>
        public ScheduleViewModel(DocumentEditSite editSite, double scheduleViewPaneWidth, double scheduleViewPaneHeight, bool startSuspended)
        {
            _suspendScheduleUpdate = startSuspended;

            ViewportWidth = scheduleViewPaneWidth;
            ViewportHeight = scheduleViewPaneHeight;
            if (editSite != null)
            {
                // Weak subscription so the edit site does not keep this view model alive.
                WeakEventManager<DocumentEditSite, ActiveDocumentChangedEventArgs>.AddHandler(editSite, "ActiveDocumentChanged", OnActiveDocumentChanged);
            }
        }

        /// <summary>
        /// Observable collection of <see cref="ActorViewModel"/> objects.
        /// </summary>
        public ObservableCollection<ActorViewModel> ActorViewModels { get; } = new ObservableCollection<ActorViewModel>();

        /// <summary>
        /// Observable collection of <see cref="ColumnViewModel"/> objects.
        /// </summary>
        public ObservableCollection<ColumnViewModel> ColumnViewModels { get; private set; } = new ObservableCollection<ColumnViewModel>();

        /// <summary>
        /// Observable collection of <see cref="EventViewModel"/> objects.
        /// </summary>
        public ObservableCollection<EventViewModel> EventViewModels { get; } = new ObservableCollection<EventViewModel>();

        /// <summary>
        /// Observable collection of <see cref="RowViewModel"/> objects.
        /// </summary>
        public ObservableCollection<RowViewModel> RowViewModels { get; } = new ObservableCollection<RowViewModel>();

        public ObservableCollection<RowViewModel> ActorRowViewModels { get; } = new ObservableCollection<RowViewModel>();

        /// <summary>
        /// Observable collection of <see cref="TickViewModel"/> objects.
        /// </summary>
        public ObservableCollection<TickViewModel> TickViewModels { get; } = new ObservableCollection<TickViewModel>();
        /// <summary>
        /// Ticks per column, indexed by CurrentZoomLevel. Index 0 is the coarsest view, and higher
        /// indices zoom in down to one tick per column. The entries must stay in descending order
        /// for GetZoomLevelIndexForGreatestColumnTimeLessThanOrEqualTo.
        /// </summary>
        private readonly double[] _ticksPerColumnPerZoomLevel = { 10000, 5000, 2000, 1500, 1000, 750, 500, 250, 100, 50, 25, 10, 5, 2, 1 };

        #endregion

        #region Public functions


        /// <summary>
        /// Binds the <see cref="ScheduleViewModel"/> to a <see cref="DspDiagramModel"/>.
        /// </summary>
        /// <param name="model">The <see cref="DspDiagramModel"/> to bind to.</param>
        public void BindToModel(IDspDiagramModel model)
        {
            UpdateModel(model);
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// <see cref="IDspDiagramModel"/> for the active design.
        /// </summary>
        internal IDspDiagramModel DspDiagramModel { get; private set; }

        #endregion

        #region Protected properties and implementation
        
        /// <summary>
        /// Indicates whether the schedule view is considered active.
        /// </summary>
        protected bool ScheduleViewActive => DspDiagramModel != null && ScheduleResults != null && RepetitionsVector != null;

        #endregion

        #region Public properties

        /// <summary>
        /// Indicates whether zoom buttons should be enabled.
        /// </summary>
        public bool ZoomButtonsEnabled => ScheduleViewActive;

        /// <summary>
        /// Collection of all the actors in the model.
        /// </summary>
        public IEnumerable<Node> ActorCollection
        {
            get
            {
                // Empty while there are no results, which makes ConstructScheduleView clear the
                // view.
                if (ScheduleResults == null)
                {
                    return Enumerable.Empty<Node>();
                }

                // We want to re-order actors by their first start time, so they are sorted according to the order in which they
                // happen in the program run.
                List<Node> actors = ScheduleResults.ActorStartTimes.Keys.ToList();
                // An actor with no start times compares as time 0 and sorts first. List.Sort is
                // not stable, so actors with equal first start times have no fixed order.
                actors.Sort((a, b) => ScheduleResults.ActorStartTimes[a].FirstOrDefault().CompareTo(ScheduleResults.ActorStartTimes[b].FirstOrDefault()));
                return actors;
            }
        }

        /// <summary>
        /// Height of the column.
        /// </summary>
        public double ColumnHeight
        {
            get { return _columnHeight; }
            set
            {
                _columnHeight = value;
                OnPropertyChanged("ColumnHeight");
            }
        }

        /// <summary>
        /// Current zoom level.
        /// </summary>
        public double CurrentZoomLevel
        {
            get { return _currentZoomLevel; }
            set
            {
                // Accepts only 0 through Length - 1 and ignores an unchanged value. A fractional
                // value inside the range is kept as is; readers round it with Convert.ToInt32, to
                // even on ties, so 2.5 selects index 2.
                if (value >= 0 && value < _ticksPerColumnPerZoomLevel.Length && !_currentZoomLevel.Equals(value))
                {
                    _currentZoomLevel = value;
                    // Rebuilds because both coalescing and the column layout depend on the ticks
                    // per column.
                    InvalidateScheduleView();
                    OnPropertyChanged(CurrentZoomLevelPropertyName);
                }
            }
        }

        /// <summary>
        /// Height per row.
        /// </summary>
        public double HeightPerRow
        {
            get { return _heightPerRow; }
            private set
            {
                _heightPerRow = value;
                OnPropertyChanged("HeightPerRow");
            }
        }

        /// <summary>
        /// Vector of repetitions.
        /// </summary>
        public IDictionary<Node, int> RepetitionsVector { get; private set; }

        /// <summary>
        /// Width of entire schedule.
        /// </summary>
        public double ScheduleWidth
        {
            get { return _scheduleTotalWidth; }
            set
            {
                _scheduleTotalWidth = value;
                OnPropertyChanged("ScheduleWidth");
            }
        }

        /// <summary>
        /// Height of entire schedule.
        /// </summary>
        public double ScheduleHeight
        {
            get { return _scheduleTotalHeight; }
            set
            {
                _scheduleTotalHeight = value;
                OnPropertyChanged("ScheduleHeight");
            }
        }

        /// <summary>
        /// <see cref="IScheduleResult"/> for the active design.
        /// </summary>
        public IScheduleResult<Node> ScheduleResults { get; private set; }

        /// <summary>
        /// Visibility of the <see cref="ScheduleControl"/> window.
        /// </summary>
        public virtual Visibility ScheduleResultsVisible => Visibility.Visible;

        /// <summary>
        /// Total number of rows in the schedule window.
        /// </summary>
        public int TotalRows
        {
            get { return _totalRows; }
            private set
            {
                _totalRows = value;
                OnPropertyChanged("TotalRows");
            }
        }

        /// <summary>
        /// Gets or sets the width of the viewport.
        /// </summary>
        public double ViewportWidth { get; set; }

        /// <summary>
        /// Gets or sets the height of the viewport.
        /// </summary>
        public double ViewportHeight { get; set; }

        /// <summary>
        /// Width per column.
        /// </summary>
        public double WidthPerColumn
        {
            get { return _widthPerColumn; }
            private set
            {
                _widthPerColumn = value;
                OnPropertyChanged("WidthPerColumn");
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Rebuilds the schedule view in sync with the model updates.
        /// </summary>
        public void OnScheduleUpdated()
        {
            // If we're suspending schedule updates, we don't do anything here. Just set the flag
            // so that we can handle the update after updates are resumed.
            if (_suspendScheduleUpdate)
            {
                _scheduleUpdatePending = true;
                return;
            }

            // Without both results the existing view models stay as they are, but the
            // notifications below still go out.
            if (ScheduleResults != null && RepetitionsVector != null)
            {
                ConstructScheduleView(DefaultHeightPerRow, DefaultWidthPerColumn);
            }

            _scheduleUpdatePending = false;

            // These will drive commands, need to update them
            OnPropertyChanged(ZoomButtonsEnabledPropertyName);

            // These will drive values displayed in the properties view
            OnPropertyChanged(SharedPropertyNames.ScheduleResultsPropertyName);
            OnPropertyChanged(SharedPropertyNames.DiagramExecutionTimePropertyName);
            OnPropertyChanged(SharedPropertyNames.DiagramInitiationIntervalPropertyName);
        }
        /// <summary>
        /// Coalesces many future actor firings into one column if they are too close together.
        /// </summary>
        /// <param name="didCoalescenceOccur">False if no actor firings have been combined.</param>
        /// <param name="actorExecutionTime">Execution time of single actor.</param>
        /// <param name="executionTimePerColumn">Execution time per column.</param>
        /// <param name="originalFirings"><see cref="EventViewModel"/> collection of all firings for an actor.</param>
        /// <returns><see cref="EventViewModel"/> collection, possibly coalesced, of all firings for an actor.</returns>
        private static IEnumerable<EventViewModel> CoalesceActorFirings(out bool didCoalescenceOccur, int actorExecutionTime, int executionTimePerColumn, ObservableCollection<EventViewModel> originalFirings)
        {
            didCoalescenceOccur = false;
            // Coalescing is considered only when one firing is shorter than half a column, using
            // integer division. With 100 ticks per column, an execution time below 50 qualifies.
            // Otherwise the input collection itself is returned.
            if ((actorExecutionTime < (executionTimePerColumn / 2)) && (originalFirings.Count > 0))
            {
                // Time to determine if any events need to be combined.
                ObservableCollection<EventViewModel> coalescedFirings = new ObservableCollection<EventViewModel>();
                EventViewModel actorFiring = originalFirings[0];
                // Works on copies so that merging durations never alters the generated firings.
                EventViewModel firingToEvaluate = CopyEventViewModel(actorFiring);
                bool evaluationComplete = false;
                int outerLoopIndex = 1;
                while (evaluationComplete == false)
                {
                    bool innerLoopHasCombined = false;
                    EventViewModel nextActorFiring = (outerLoopIndex < originalFirings.Count) ? originalFirings[outerLoopIndex] : null;
                    if ((nextActorFiring != null) && (firingToEvaluate != null))
                    {
                        // There was an event for another actor to evaluate for possible combination.
                        int timeStepDistance = nextActorFiring.StartTime - (firingToEvaluate.StartTime + firingToEvaluate.Duration);
                        bool firingsBelongToSameIteration = nextActorFiring.Iteration == firingToEvaluate.Iteration;                        
                        // The gap runs from the end of the current merged span to the next start,
                        // so overlapping firings have a negative gap and always qualify. Example:
                        // with 100 ticks per column, a span 0..10 and a next firing at 40 lasting
                        // 10 give a gap of 30, which is below 50. The span becomes 0..50 with
                        // FiringCount 2.
                        bool eventDistanceLessThanHalfTimeStepBetweenColumns = (timeStepDistance) < (executionTimePerColumn / 2);
                        // Firings of different iterations are never merged, so each merged block
                        // keeps a single iteration colour.
                        if (firingsBelongToSameIteration && eventDistanceLessThanHalfTimeStepBetweenColumns)
                        {
                            // Combine the events
                            firingToEvaluate.Duration = (nextActorFiring.StartTime + nextActorFiring.Duration) - firingToEvaluate.StartTime;
                            firingToEvaluate.FiringCount++;
                            innerLoopHasCombined = true;
                            didCoalescenceOccur = true;
                        }
                    }

                    if (!innerLoopHasCombined)
                    {
                        // We're done combining event i with event j, array will be incremented and we 
                        // will combine event i+1 with event i+2.
                        coalescedFirings.Add(firingToEvaluate);

                        // The next item becomes the first one to evaluate for combination.
                        firingToEvaluate = (nextActorFiring != null) ? CopyEventViewModel(nextActorFiring) : null;
                        // Ends once the last firing has been flushed, and each firing lands in
                        // exactly one output entry. When coalescing is considered, the result is a
                        // new collection even if nothing was merged.
                        if (outerLoopIndex >= originalFirings.Count)
                        {
                            evaluationComplete = true;
                        }
                    }
                    ++outerLoopIndex;
                }
                return coalescedFirings;
            }
            return originalFirings;
        }

        #endregion

        #region Private functions
        
        private void ConstructScheduleView(double desiredHeightPerRow, double desiredWidthPerColumn)
        {
            // The wait cursor lasts for the whole rebuild; disposing the returned object ends it.
            using (PlatformMouse.SetMouseCursor(Cursors.Wait))
            {
                if (ActorCollection.Any())
                {
                    RowViewModels.Clear();
                    ActorRowViewModels.Clear();
                    HeightPerRow = desiredHeightPerRow;

                    WidthPerColumn = desiredWidthPerColumn;

                    // Must run before TotalRows is set, since TotalRows counts the actors this
                    // produces. It must also run before scaling, which positions the events it
                    // produces.
                    GenerateActorAndEventViewModels();

                    // Row is zero index while rows are 1 index.
                    TotalRows = ActorViewModels.Count;

                    // At least the viewport height so the column area fills the pane. Example: 10
                    // rows at 18 pixels give 198.
                    ColumnHeight = Math.Max(this.ViewportHeight, (TotalRows + 1) * HeightPerRow);

                    // Total height of schedule view. The controls Bottom Left portion takes up 2 rows, 
                    // and 1 extra row for whitespace at the top, even though the schedule requires a minimum TotalRows.
                    ScheduleHeight = (TotalRows + 1 + 1) * HeightPerRow;

                    // Sets the field rather than CurrentZoomLevel because the setter would start
                    // another rebuild from inside this one. Example: a last end time of 6000 in a
                    // 600-pixel viewport at 50 pixels per column gives 12 columns. That needs 500
                    // ticks per column, which is index 6.
                    if (_firstTime)
                    {
                        double timeStepNeeded = this.FindLastEndTimeInSchedule();
                        double numberOfColumns = this.ViewportWidth / this.WidthPerColumn;
                        double columnTimeNeeded = timeStepNeeded / numberOfColumns;
                        int zoomLevel = this.GetZoomLevelIndexForGreatestColumnTimeLessThanOrEqualTo(columnTimeNeeded);
                        _currentZoomLevel = zoomLevel;
                        _firstTime = false;
                    }
                    // Sets ScheduleWidth, which the rows below use, and needs TotalRows to be set
                    // first.
                    ScaleScheduleViewByZoomLevel();

                    // Create Rows
                    for (int i = 1; i < TotalRows; i += 2)
                    {
                        // Rows exist only for odd indices 1, 3, 5 and so on, so every second actor
                        // row gets a row spanning the full schedule width.
                        RowViewModel row = new RowViewModel(i, ScheduleWidth, HeightPerRow, -1);
                        this.RowViewModels.Add(row);

                        RowViewModel actorRow = new RowViewModel(i, ScheduleWidth, HeightPerRow, -1);
                        this.ActorRowViewModels.Add(actorRow);
                    }
                }
                else
                {
                    // With no actors to show, everything is cleared, including the columns that
                    // the branch above rebuilds through scaling.
                    RowViewModels.Clear();
                    ActorRowViewModels.Clear();
                    ColumnViewModels.Clear();
                    ActorViewModels.Clear();
                    EventViewModels.Clear();
                }
            }
        }

        private static EventViewModel CopyEventViewModel(EventViewModel originalEventViewModel)
        {
            return new EventViewModel(originalEventViewModel.StartTime,
                originalEventViewModel.Duration, 
                originalEventViewModel.ActorName, 
                originalEventViewModel.Description, 
                originalEventViewModel.Iteration, 
                originalEventViewModel.EventColor,
                originalEventViewModel.EventBorderColor,
                originalEventViewModel.EventHeight,
                originalEventViewModel.FiringCount,
                originalEventViewModel.SingleFiringExecutionTime)
            {
                EventYPosition = originalEventViewModel.EventYPosition
            };
        }

        private int DetermineEventIteration(Node node, int eventIndex)
        {
            // A node missing from RepetitionsVector counts as 1, which makes each firing its own
            // iteration. Example: 3 repetitions map firings 0, 1, 2 to iteration 0 and firings 3,
            // 4, 5 to iteration 1.
            int numberOfTimesForActorToExecuteInOneIteration = RepetitionsVector.ContainsKey(node) ? RepetitionsVector[node] : 1;
            return eventIndex / numberOfTimesForActorToExecuteInOneIteration;
        }
        
        private int FindLastEndTimeInSchedule()
        {
            int lastTimeStepInSchedule = 0;

            // Includes nodes hidden from the view, so the timeline can extend past the last
            // visible firing. Returns 0 when there are no actors.
            foreach (var node in this.ActorCollection)
            {
                IList<int> u = this.ScheduleResults.ActorStartTimes[node];
                int executionTime = this.DspDiagramModel.GetNodeExecutionTime(node);
                foreach (var t in u)
                {
                    int endTime = t + executionTime;
                    if (endTime > lastTimeStepInSchedule)
                    {
                        lastTimeStepInSchedule = endTime;
                    }
                }
            }

            return lastTimeStepInSchedule;
        }

        /// <summary>
        /// DataProbes, ports and nodes compiled as constants are left out as well, yet they still
        /// count toward the last end time.
        /// </summary>
        private static bool ShowActorInScheduleView(Node node)
        {
            // We purposely don't show literal nodes because they are treated like default values for merges in the current compile strategy since they
            // can be merged by any actor that can merge on their input port. This is not particularly useful for determining the scheduling of the
            // diagram so we don't show them in the schedule view.
            return !(node is Literal) && !ModelHelpers.IsCompiledAsConstant(node) && !(node is DataProbe) && !(node is PortBase);
        }

        private ObservableCollection<EventViewModel> GenerateEventViewModels(Node node, int executionTime, string actorName)
        {
            var eventViewModels = new ObservableCollection<EventViewModel>();
            var times = this.ScheduleResults.ActorStartTimes[node];
            // If the number of events is abnormally large, let's stop building new ones upon seeing the same iteration number again. This
            // will cause the diagram to show all first occurrence of an event per iteration, though the information will be missing in 
            // between iterations.
            bool numberOfEventsIsAbnormallyLarge = times.Count > 100_000;
            // Keyed by iteration and used only above 100,000 start times. A later firing of an
            // iteration already present stretches that event instead of adding a new one.
            Dictionary<int, EventViewModel> iterationsOfGeneratedWithEventViewModel = new Dictionary<int, EventViewModel>();
            for (int i = 0; i < times.Count; i++)
            {
                int startTime = times[i];
                int iteration = this.DetermineEventIteration(node, i);

                if (numberOfEventsIsAbnormallyLarge)
                {
                    if (!iterationsOfGeneratedWithEventViewModel.ContainsKey(iteration))
                    {
                        EventViewModel actorEventVM = new EventViewModel( startTime, executionTime, actorName, actorName, iteration, IterationColor.GetColor(iteration), IterationColor.GetBorderColor(iteration), this.HeightPerRow, 1, executionTime);
                        iterationsOfGeneratedWithEventViewModel[iteration] = actorEventVM;

                        eventViewModels.Add(actorEventVM);
                    }
                    else
                    {
                        EventViewModel actorEventVM = iterationsOfGeneratedWithEventViewModel[iteration];
                        // The duration runs from the iteration's first start to this firing's end.
                        // Example: a first start of 100 and this start of 400 with execution time
                        // 20 give a duration of 320.
                        actorEventVM.Duration = startTime + executionTime - actorEventVM.StartTime;
                        actorEventVM.FiringCount = actorEventVM.FiringCount + 1;
                    }
                }
                else
                {
                    EventViewModel actorEventVM = new EventViewModel(startTime, executionTime, actorName, actorName, iteration, IterationColor.GetColor(iteration), IterationColor.GetBorderColor(iteration), this.HeightPerRow, 1, executionTime); 
                    eventViewModels.Add(actorEventVM);
                }
            }
            return eventViewModels;
        }

        private void GenerateActorAndEventViewModels()
        {
            ActorViewModels.Clear();
            EventViewModels.Clear();

            // Counts only shown actors, so the visible rows have no gaps.
            int baseRow = 0;
            foreach (var node in this.ActorCollection)
            {
                if (ShowActorInScheduleView(node))
                {
                    var executionTime = this.DspDiagramModel.GetNodeExecutionTime(node);
                    var initiationInterval = this.DspDiagramModel.GetNodeInitiationInterval(node);
                    var actorName = node.Documentation.InstanceName;

                    // Some of the DataProbes might not have a repetions value since the DataProbes aren't actors.
                    var t = this.RepetitionsVector.ContainsKey(node) ? this.RepetitionsVector[node] : 1;

                    //  Although a 'child actor' row is always a single row, we want to treat them like regular actors for these purposes.
                    var generatedActorEventViewModels = this.GenerateEventViewModels(node, executionTime, actorName);

                    bool didCoalescenceOccur;
                    // Coalescing uses the zoom level in force when the view models are generated.
                    int ticksPerColumnForZoomLevel = Convert.ToInt32(this._ticksPerColumnPerZoomLevel[Convert.ToInt32(this.CurrentZoomLevel)]);
                    var actorEventViewModels = CoalesceActorFirings(out didCoalescenceOccur, executionTime, ticksPerColumnForZoomLevel, generatedActorEventViewModels);

                    var actorViewModel = new ActorViewModel(node, actorName, actorName, executionTime, initiationInterval, t);
                    actorViewModel.ActorPositionY = (HeightPerRow * baseRow);
                    actorViewModel.IsChildRow = false;
                    actorViewModel.DidCoalescenceOccur = didCoalescenceOccur;

                    foreach (var actorFiring in actorEventViewModels)
                    {
                        // All firings of an actor sit on that actor's row.
                        actorFiring.EventYPosition = (HeightPerRow * baseRow) + 0;
                        this.EventViewModels.Add(actorFiring);
                    }

                    this.ActorViewModels.Add(actorViewModel);
                    baseRow++;
                }
            }
        }

        private void InvalidateScheduleView()
        {
            ConstructScheduleView(DefaultHeightPerRow, DefaultWidthPerColumn);
        }

        private void ScaleScheduleViewByZoomLevel()
        {
            double ticksPerColumn = this._ticksPerColumnPerZoomLevel[Convert.ToInt32(this.CurrentZoomLevel)];
            this.CalculateScheduleDimensions(false, 0, ticksPerColumn);    
        }

        private int GetZoomLevelIndexForGreatestColumnTimeLessThanOrEqualTo(double columnTime)
        {
            // Falls back to the finest level when no entry fits, which happens for a columnTime
            // below 1 or for NaN. Otherwise returns the first entry not above columnTime, which is
            // the largest such entry; 1200 gives index 4 (1000).
            int result = _ticksPerColumnPerZoomLevel.Length - 1;
            for (int i = 0; i < this._ticksPerColumnPerZoomLevel.Length; i++)
            {
                if (this._ticksPerColumnPerZoomLevel[i] <= columnTime)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        #endregion

        #region Calculation routines

        private void CalculateColumnsNeeded(double timeStepsPerColumn, int lastTimeStepInSchedule)
        {
            this.ColumnViewModels.Clear();
            this.TickViewModels.Clear();

            double numTimeSteps = lastTimeStepInSchedule;
            double executionTimePerColumn = timeStepsPerColumn;

            // Example: a last end of 1234 at 500 ticks per column gives 2.468, plus one below
            // makes 3.468. The loop runs while i is below that, producing 4 columns labelled 0,
            // 500, 1000 and 1500.
            double numberOfColumns = numTimeSteps / executionTimePerColumn;

            // If that value is a NAN or infinity, then something is wrong with numbers above
            if (double.IsInfinity(numberOfColumns) || double.IsNaN(numberOfColumns))
            {
                // Zero ticks per column gives infinity or NaN here; one column is still made.
                numberOfColumns = 0;
            }

            numberOfColumns += 1; // add one to make sure the last time step is added
            // Tick labels step by this rounded value. Table entries are whole numbers, so only a
            // percentage-based value can round.
            var intTimeStepsPerColumn = System.Convert.ToInt32(executionTimePerColumn);

            ObservableCollection<ColumnViewModel> columnViewModels = new ObservableCollection<ColumnViewModel>();
            var xPosn = 0.0;

            var tick = 0;
            for (var i = 0; i < numberOfColumns; i++)
            {
                for (var j = 0; j < this.TotalRows; j++)
                {
                    // One cell per row per column. The y position uses the default row height, not
                    // HeightPerRow, and the cell height is fixed at 14 pixels to match the tick
                    // line.
                    var parameters = new ColumnViewModel(
                        tick,
                        xPosn,
                        2 + j * DefaultHeightPerRow,
                        this.WidthPerColumn,
                        // hard coded for now if Ranks become enabled again,
                        // this will need to be changed to this.HeightPerRow.
                        14 );

                    columnViewModels.Add(parameters);
                }

                var tickViewModel = new TickViewModel(tick, xPosn, 0.0, this.WidthPerColumn, this.HeightPerRow);
                this.TickViewModels.Add(tickViewModel);

                xPosn += this.WidthPerColumn;
                tick += intTimeStepsPerColumn;
            }
            // Cells are built in a separate collection and swapped in once at the end.
            ColumnViewModels = columnViewModels;
            OnPropertyChanged("ColumnViewModels");
        }

        private void CalculateEventPositions(int totalScheduleTimeSteps)
        {
            // Pixels per tick. Example: 4 columns of 50 pixels over 2000 ticks give 0.1, so a
            // firing at 700 lasting 30 starts at x 71 and is 3 pixels long. The added 1 lines it
            // up with the 1-pixel left margin of each tick line.
            double timeStepWidth = ScheduleWidth / totalScheduleTimeSteps;
            foreach (EventViewModel evt in EventViewModels)
            {
                evt.EventXPosition = (evt.StartTime * timeStepWidth) + 1;
                evt.EventLength = evt.Duration * timeStepWidth;
            }
        }

        private void CalculateScheduleDimensions(bool percentage, int zoomPercentage, double timeStepsPerColumn)
        {
            // Finds how long it takes to schedule the model the last time
            int lastTimeStepInSchedule = this.FindLastEndTimeInSchedule();

            // Only the percentage path replaces timeStepsPerColumn, and the caller in this class
            // always passes false.
            if (percentage)
            {
                timeStepsPerColumn = CalculateTimeStepsPerColumn(zoomPercentage, lastTimeStepInSchedule);
            }

            // must calculate columns needed first, because it will calculate
            // the time lines as it goes, so we can obtain the time as a string,
            // then measure it for length...
            CalculateColumnsNeeded(timeStepsPerColumn, lastTimeStepInSchedule);

            ScheduleWidth = TickViewModels.Count * WidthPerColumn;
            // Spans whole columns, so it covers at least the last end time and the events stay
            // inside ScheduleWidth.
            var totalScheduleTimeSteps = System.Convert.ToInt32(TickViewModels.Count * timeStepsPerColumn);

            CalculateEventPositions(totalScheduleTimeSteps);
        }

        /// <summary>
        /// Calculates how many schedule time steps should be represented in the schedule view per column.
        /// </summary>
        /// <param name="zoomPercentage">Zoom percentage that time steps need to be represented by columns</param>
        /// <param name="lastTimeStepInSchedule">Last time step that there are firings in the schedule.</param>
        /// <returns>Time steps per column</returns>
        private static double CalculateTimeStepsPerColumn(int zoomPercentage, int lastTimeStepInSchedule)
        {
            double numTimeStepsNeededToSchedule = lastTimeStepInSchedule;

            // Example: 50 percent of a 10000-tick schedule gives 50 ticks per column, so 100
            // percent spreads the schedule across 100 columns.
            return Convert.ToDouble(zoomPercentage) / 100.0 * numTimeStepsNeededToSchedule / 100.0;
        }

        #endregion

        #region Event handler

        private void OnActiveDocumentChanged(object sender, ActiveDocumentChangedEventArgs args)
        {
            // Any other document, or none, clears the results and the view; the notifications
            // follow in both cases.
            var activeDspDiagramDocument = args.ActiveDocument as DspDiagramDocument;
            if (activeDspDiagramDocument != null)
            {
                UpdateModel(activeDspDiagramDocument.DspDiagramModel);
            }
            else
            {
                ResetScheduleResults();
                InvalidateScheduleView();
            }
            OnScheduleUpdated();
        }

        private void UpdateModel(IDspDiagramModel model)
        {
            // Reset schedule results (if any) until we get data updated for this model.  If we never
            // resetted, the old schedule results could lead us to display schedule info based on
            // old data.
            ResetScheduleResults();

            // After the reset, the previous model's handler is gone, so only the new model drives
            // updates. A null model leaves no results but does not rebuild the view.
            if (model != null)
            {
                DspDiagramModel = model;
                PropertyChangedEventManager.AddHandler(model, OnModelUpdate, string.Empty);
                RepetitionsVector = model.RecentFiringCounts;
                ScheduleResults = model.DisplayScheduleResult;
                OnScheduleUpdated();
            }
        }

        private void ResetScheduleResults()
        {
            // Get rid of previous model; if we get a "clear" event afterwards, it still needs to know
            // what model we were attached to so it can reset our results.
            RepetitionsVector = null;
            ScheduleResults = null;
            if (DspDiagramModel != null)
            {
                PropertyChangedEventManager.RemoveHandler(DspDiagramModel, OnModelUpdate, string.Empty);
                DspDiagramModel = null;
            }
        }

        private void OnModelUpdate(object sender, PropertyChangedEventArgs e)
        {
            // Ignores events arriving after ResetScheduleResults.
            if(DspDiagramModel == null)
            {
                return;
            }

            string propertyName = e.PropertyName;

            if (propertyName.Equals(SharedPropertyNames.CompileResultsClearedPropertyName))
            {
                RepetitionsVector = null;
                ScheduleResults = null;
                OnScheduleUpdated();
            }
            else if (propertyName.Equals(SharedPropertyNames.ScheduleResultsPropertyName))
            {
                ScheduleResults = DspDiagramModel.DisplayScheduleResult;
                OnScheduleUpdated();
            }
            else if (propertyName.Equals(SharedPropertyNames.FiringCountPropertyName))
            {
                // New repetition counts take effect at the next rebuild; this does not rebuild on
                // its own.
                RepetitionsVector = DspDiagramModel.RecentFiringCounts;
            }
        }

        #endregion

        public static readonly string ZoomButtonsEnabledPropertyName = LocalizationHelpers.NotLocalized(nameof(ZoomButtonsEnabled));
        public static readonly string CurrentZoomLevelPropertyName = LocalizationHelpers.NotLocalized(nameof(CurrentZoomLevel));

        /// <summary>
        /// Reads the model directly, so it shows the latest results even while updates are
        /// suspended. The invariant culture keeps the number format fixed.
        /// </summary>
        public string DiagramExecutionTime => DspDiagramModel?.DisplayScheduleResult?.ScheduleLatency.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? SharedConstants.UnknownValue;

        public string DiagramInitiationInterval => DspDiagramModel?.DisplayScheduleResult?.InitiationInterval.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? SharedConstants.UnknownValue;

        private const double DefaultHeightBeforeFirstRow = (double)0; // in pixels
        private const double DefaultWidthPerColumn = (double)50; // in pixels
        private const double DefaultHeightPerRow = (double)18; // in pixels
        private const int ExtraRowsOfHeight = 1; // making this bigger increases time displayed in the big picture from the default
        public bool SuspendScheduleUpdate
        {
            get { return _suspendScheduleUpdate; }
            set
            {
                _suspendScheduleUpdate = value;
                // If we were updated while suspended, then we allow the update to proceed when we're turned on again.
                if (!value && _scheduleUpdatePending)
                {
                    // Any number of updates received while suspended replay as one rebuild.
                    // Setting the property to true again keeps the pending flag.
                    OnScheduleUpdated();
                }
            }
        }

    }

    /// <summary>
    /// Represents a tick view. 
    /// </summary>
    public class TickViewModel : ViewModelBase, IVirtualChild
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TickViewModel(int tick, double xPosition, double yPosition, double columnWidth, double rowHeight)
        {
            // Bounds are fixed here; nothing in this class changes them after construction.
            this.Bounds = new Rect(xPosition, yPosition, columnWidth, rowHeight);
            this._tick = tick;
        }

        private int _tick;
        public int Tick
        {
            get { return this._tick; }
            set
            {
                if (this._tick != value)
                {
                    this._tick = value;
                    this.OnPropertyChanged("Tick");
                }
            }
        }

        public Rect Bounds { get; private set; }

        public event EventHandler BoundsChanged;

        private FrameworkElement _view;
        public UIElement Visual { get { return _view; } }

        /// <summary>
        /// Builds the visual once and reuses it until DisposeVisual. Tick is read only at that
        /// point, so a later Tick change shows only after the visual is recreated.
        /// </summary>
        public UIElement CreateVisual(NationalInstruments.Design.VirtualCanvas parent)
        {
            if (this._view == null)
            {
                var grid = new System.Windows.Controls.Grid
                {
                    Width = this.Bounds.Width
                };

                var tLine = new System.Windows.Shapes.Rectangle
                {
                    Margin = new Thickness(1.0, 2.0, 0.0, 0.0),
                    Width = 1,
                    Height = 14, // Hardcoded for now. Needs to change if Ranks are reenabled.
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Stroke = PlatformBrushes.NIGrayBrush,
                    Fill = PlatformBrushes.NIGrayBrush
                };

                var textBlock = new System.Windows.Controls.TextBlock
                {
                    Text = this.Tick.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    FontFamily = new System.Windows.Media.FontFamily(SMFont.WpfDefaultFontFamily),
                    FontSize = 11,
                    Background = PlatformBrushes.Transparent,
                    Foreground = PlatformBrushes.NIBlackBrush,
                    Margin = new Thickness(10.0, 2.0, 2.0, 0.0)
                };

                grid.Children.Add(tLine);
                grid.Children.Add(textBlock);
                
                this._view = grid;
            }
            return this._view;
        }

        public void DisposeVisual()
        {
            this._view = null;
        }

        protected virtual void OnBoundsChanged()
        {
            // The copy guards against the last handler unsubscribing between the null check and
            // the call.
            var copy = this.BoundsChanged;
            if (copy != null)
            {
                copy(this, EventArgs.Empty);
            }
        }
    }
}
