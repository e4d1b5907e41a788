/*
 * Backs an overview pane that lists compare differences and keeps group-level and object-level
 * selections in step with the highlighted document. Raw result groups, taken from the compare
 * result or from the current filter, become numbered GroupedResultViewModel items. Refresh turns
 * these into paired source/target side view models and then, per root component, into a sorted,
 * cached list whose object results are flattened and numbered. Selecting a group or object maps it
 * onto the displayed side, picks left and right views by ReverseDisplayResults, highlights it in
 * the CompareDocument and then opens details through a callback. The last selected object is
 * remembered per root component type and restored on Refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// View Model of the overview control for <see cref="NationalInstruments.Restricted.Comparison.CompareEngine.Design.CompareDocument"/> .
    /// </summary>
    public class OverviewCompareResultViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// View over _groupedResults, grouped by BelongingComponentName; a new view is built on
        /// every reinitialization.
        /// </summary>
        private ListCollectionView _groupedResultsListCollectionView;
        /// <summary>
        /// Own copy of the last non-null result groups passed to InitializeWithCompareResult; null
        /// before that.
        /// </summary>
        private IEnumerable<ResultGroup> _rawCompareResult;
        private GroupedResultViewModel _selectedObject;
        private ICompareResultDocumentFilterViewModel _filterViewModel;
        private DocumentCompareResultFilter _filter;
        /// <summary>
        /// Cleared and refilled rather than replaced, so GroupedResultViewModels always returns the
        /// same list instance.
        /// </summary>
        private readonly List<GroupedResultViewModel> _groupedResults = new List<GroupedResultViewModel>();
        /// <summary>
        /// One source-side view model per grouped result; set back to null by
        /// InitializeWithCompareResult so the next CreateSideViewModel rebuilds them.
        /// </summary>
        private IList<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel> _sourceSideGroupViewModels;
        /// <summary>
        /// Sorted groups of the root component currently shown; while null, the property getter
        /// substitutes an empty array.
        /// </summary>
        private IList<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel> _displayComponentGroupedResults;
        private NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel _selectedGroupResult;
        private NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel _selectedObjectResult;
        private IList<NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel> _displayComponentObjectCompareResults = new List<NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel>();
        private readonly CompareDocument _document;
        /// <summary>
        /// Last selected object per root component type, so returning to a component of that type
        /// restores its selection; a null entry records an explicit deselection.
        /// </summary>
        private readonly IDictionary<Type, NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel> _selectedObjectCache = new Dictionary<Type, NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel>();
        /// <summary>
        /// Match result for the displayed root component's type, set in Refresh and passed to
        /// sorting and to object highlighting.
        /// </summary>
        private IMatchResultSet _matchResult;
        /// <summary>
        /// Key into _selectedObjectCache; null until the first Refresh with a non-null component.
        /// </summary>
        private Type _currentDisplayRootComponentType;

        #endregion

        #region Commands

        /// <summary>
        /// Command to navigate to next difference.
        /// </summary>
        public ICommand NavigateToNextDifferenceCommand { get; private set; }

        /// <summary>
        /// Command to navigate to previous difference.
        /// </summary>
        public ICommand NavigateToPreviousDifferenceCommand { get; private set; }

        /// <summary>
        /// Navigates to next difference within the current component
        /// </summary>
        public ICommand NavigateToNextDifferenceWithinComponentCommand { get; private set; }

        /// <summary>
        /// Navigates to previous difference within the current component
        /// </summary>
        public ICommand NavigateToPreviousDifferenceWithinComponentCommand { get; private set; }

        /// <summary>
        /// Navigates to next difference within the current component in Object level
        /// </summary>
        public ICommand NavigateToNextDifferenceObjectLevelWithinComponentCommand { get; private set; }

        /// <summary>
        /// Navigates to previous difference within the current component in Object level
        /// </summary>
        public ICommand NavigateToPreviousDifferenceObjectLevelWithinComponentCommand { get; private set; }

        /// <summary>
        /// Return to overview level - aka unzoom.
        /// </summary>
        public ICommand ReturnToOverviewCommand { get; private set; }

        /// <summary>
        /// Gets a value indicating whether show Overview button in dropdown list.
        /// </summary>
        public bool ShowOverviewButtonInDropDown { get { return LeftAndRightFileSupportZoomToFit(_document); } }

        #endregion

        #region Properties

        /// <summary>
        /// Raw compare result of the <see cref="DefinitionCompareResult"/> with the filter applied.
        /// </summary>
        internal IEnumerable<ResultGroup> RawCompareResult
        {
            // Returns the copy taken in InitializeWithCompareResult, so later changes to the
            // caller's enumerable do not show here.
            get { return _rawCompareResult; }
        }

        /// <summary>
        /// The selected result element.
        /// </summary>
        public GroupedResultViewModel SelectedObject
        {
            get { return _selectedObject; }
            set
            {
                // Reference comparison, so assigning an equal but distinct instance still raises
                // the notification.
                if (!ReferenceEquals(_selectedObject, value))
                {
                    _selectedObject = value;
                    this.NotifyPropertyChanged("SelectedObject");
                }
            }
        }

        /// <summary>
        /// List of all child <see cref="GroupedResultViewModel"/>.
        /// </summary>
        public IList<GroupedResultViewModel> GroupedResultViewModels
        {
            get { return _groupedResults; }
        }

        /// <summary>
        /// Grouped compare result. Which are grouped by belonging component.
        /// Only used by UI.
        /// </summary>
        public ListCollectionView GroupedResults
        {
            get { return _groupedResultsListCollectionView; }
            private set
            {
                if (_groupedResultsListCollectionView != value)
                {
                    _groupedResultsListCollectionView = value;
                    this.NotifyPropertyChanged("GroupedResults");
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether there is difference within component.
        /// </summary>
        public bool HasDifferenceWithinComponent
        {
            get
            {
                // Reads the field rather than the getter, so no empty placeholder is allocated;
                // false before any display list is assigned.
                return null != _displayComponentGroupedResults && _displayComponentGroupedResults.Count > 0;
            }
        }

        /// <summary>
        /// Gets or sets the grouped comparison results of the current displayed element.
        /// </summary>
        public IList<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel> DisplayComponentGroupedResults
        {
            get
            {
                // Lazily substitutes an empty array so callers such as Contains and the setter's
                // loop never see null.
                return _displayComponentGroupedResults ??
                       (_displayComponentGroupedResults = new NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel[] { });
            }
            private set
            {
                // Only a new list instance triggers the rebuild; changing the current list in
                // place does not renumber its objects.
                if (!ReferenceEquals(_displayComponentGroupedResults, value))
                {
                    _displayComponentGroupedResults = value;

                    NotifyPropertyChanged("DisplayComponentGroupedResults");
                    NotifyPropertyChanged("HasDifferenceWithinComponent");
                    //update Object Level CompareResult
                    var displayObjectResults = new List<NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel>();
                    // Goes through the getter, so assigning null yields an empty object list
                    // instead of failing.
                    foreach (var group in DisplayComponentGroupedResults)
                    {
                        foreach (var objectViewModel in group.ObjectResults)
                        {
                            displayObjectResults.Add(objectViewModel);
                        }
                    }
                    // Numbering is 1-based and runs across all groups in display order: groups
                    // holding 2 and 3 objects give indices 1 and 2, then 3 to 5.
                    for (var i = 0; i < displayObjectResults.Count; i++)
                    {
                        displayObjectResults[i].ObjectIndex = i + 1;
                    }
                    // Assigned through the property so DisplayComponentObjectResults raises its
                    // own change notification.
                    DisplayComponentObjectResults = displayObjectResults;
                }
            }
        }

        /// <summary>
        /// Gets the object level comparison results of the current displayed element.
        /// </summary>
        public IList<NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel> DisplayComponentObjectResults
        {
            get
            {
                return _displayComponentObjectCompareResults ??
                       (_displayComponentObjectCompareResults = new NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel[] { });
            }
            private set
            {
                if (!ReferenceEquals(_displayComponentObjectCompareResults, value))
                {
                    _displayComponentObjectCompareResults = value;

                    NotifyPropertyChanged("DisplayComponentObjectResults");
                }
            }
        }

        /// <summary>
        /// Gets the hierarchical result view model used by result list box
        /// </summary>
        public IList<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel> SourceSideGroupViewModels
        {
            get
            {
                return _sourceSideGroupViewModels;
            }
        }

        /// <summary>
        /// Sorted display lists keyed by root component instance; filled by
        /// SortResultsAndRefreshViewModel, read by Refresh and dropped as a whole by
        /// ClearSortedResultsCache.
        /// </summary>
        private Dictionary<Element, IList<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel>> SortedSourceSideGroupViewModels
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selected <see cref="NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel"/>.
        /// </summary>
        public NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel SelectedGroupResult
        {
            get { return _selectedGroupResult; }
            // The public setter always highlights and shows details; internal callers pass false
            // to update the selection without that.
            set { SetSelectedGroupResult(value, true); }
        }

        /// <summary>
        /// Gets or sets the selected <see cref="NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel"/>.
        /// </summary>
        public NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel SelectedObjectResult
        {
            get { return _selectedObjectResult; }
            // Same as for groups: binding or callbacks select with highlighting, internal calls
            // pass false.
            set { SetSelectedObjectResult(value, true); }
        }

        /// <summary>
        /// Raised when underlining definition compare result changed.
        /// </summary>
        public event EventHandler ModelChanged;

        /// <summary>
        /// Gets the compare result filter.
        /// </summary>
        public DocumentCompareResultFilter Filter
        {
            get { return _filter; }

            private set
            {
                // The first filter is always accepted; later ones only when IsTheSame reports a
                // difference, so repeating an equal filter does not rebuild the lists.
                if (_filter == null || !_filter.IsTheSame(value))
                {
                    _filter = value;
                    //Update the model because the filter is changed.
                    InitializeWithCompareResult(DefinitionCompareResult.GetFilteredResultGroups(_filter));
                    // The notification comes after reinitialization, so Filter listeners already
                    // see the rebuilt GroupedResults.
                    this.NotifyPropertyChanged("Filter");
                }
            }
        }
        /// <summary>
        /// Gets or sets filter view model.
        /// </summary>
        public ICompareResultDocumentFilterViewModel FilterViewModel
        {
            get { return _filterViewModel; }
            private set
            {
                if (_filterViewModel != value)
                {
                    // If the previous FilterViewModel is non-null, unregister its FilterChanged event
                    if (_filterViewModel != null)
                    {
                        _filterViewModel.FilterChanged -= OnFilterChanged;
                    }

                    _filterViewModel = value;

                    // Regsiter the FilterChanged event on the new FilterViewModel and initialize it
                    if (_filterViewModel != null)
                    {
                        _filterViewModel.FilterChanged += OnFilterChanged;
                        // Called only after subscribing, so any FilterChanged it raises already
                        // reaches OnFilterChanged.
                        _filterViewModel.GenerateNewFilterModel();
                    }
                }
            }
        }

        /// <summary>
        /// Gets definition compare result.
        /// </summary>
        public IDefinitionCompareResult DefinitionCompareResult
        {
            // Model is the compare result handed to the base constructor; the cast relies on it
            // implementing IDefinitionCompareResult.
            get { return (IDefinitionCompareResult)Model; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OverviewCompareResultViewModel"/> class.
        /// </summary>
        /// <param name="compareResult">The compare result.</param>
        /// <param name="documentFilterViewModel">The document filter view model</param>
        /// <param name="host">The composition host of this document.</param>
        /// <param name="compareDocument">The compare document</param>
        public OverviewCompareResultViewModel(IDefinitionCompareResult compareResult, ICompareResultDocumentFilterViewModel documentFilterViewModel, ICompositionHost host, CompareDocument compareDocument)
            : base(compareResult)
        {
            // Stored before FilterViewModel is assigned, because filter-driven initialization
            // builds GroupedResultViewModel items that take _document.
            _document = compareDocument;

            // Commands are taken from OverviewCompareResultViewModelCommands instead of being
            // constructed here; this view model only exposes them for binding.
            NavigateToNextDifferenceCommand = OverviewCompareResultViewModelCommands.NavigateToNextDifference;
            NavigateToPreviousDifferenceCommand = OverviewCompareResultViewModelCommands.NavigateToPreviousDifference;
            NavigateToNextDifferenceWithinComponentCommand = OverviewCompareResultViewModelCommands.NavigateToNextDifferenceWithinComponent;
            NavigateToPreviousDifferenceWithinComponentCommand = OverviewCompareResultViewModelCommands.NavigateToPreviousDifferenceWithinComponent;
            NavigateToPreviousDifferenceObjectLevelWithinComponentCommand = OverviewCompareResultViewModelCommands.NavigateToPreviousDifferenceObjectLevelWithinComponent;
            NavigateToNextDifferenceObjectLevelWithinComponentCommand = OverviewCompareResultViewModelCommands.NavigateToNextDifferenceObjectLevelWithinComponent;
            ReturnToOverviewCommand = OverviewCompareResultViewModelCommands.ReturnToOverview;

            // Assigning through the property subscribes to FilterChanged and asks for a new filter
            // model; if that sets Filter, the groups are already built from the filtered result.
            FilterViewModel = documentFilterViewModel;

            // If the document filter view model was not initialized with a filter and no filter has been
            // set yet, initialize this view model using the compare result
            if (Filter == null)
            {
                // Filter stays null here, so the first filter that arrives later is always
                // applied.
                InitializeWithCompareResult(compareResult.ResultGroups);
            }
        }

        #endregion

        /// <summary>
        /// Refreshes the view using the specified root component.
        /// </summary>
        /// <param name="rootComponent">The root component.</param>
        public void Refresh(Element rootComponent)
        {
            // A null component leaves every list and selection as it was.
            if (rootComponent != null)
            {
                var compareDocument = _document;

                // Side view models are built lazily here rather than at initialization, and
                // rebuilt only when missing or when ReverseDisplayResults has changed.
                CreateSideViewModel(compareDocument);

                // Match results are looked up by component type, so all roots of one type share a
                // match set.
                _matchResult = DefinitionCompareResult.GetMatchResultSet(rootComponent.GetType());
                _currentDisplayRootComponentType = rootComponent.GetType();
                IList<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel> sortedOneSideGroupViewModels = null;
                // The sorted cache is null until the first sort and after ClearSortedResultsCache.
                if (SortedSourceSideGroupViewModels != null)
                {
                    SortedSourceSideGroupViewModels.TryGetValue(rootComponent, out sortedOneSideGroupViewModels);
                }

                if (sortedOneSideGroupViewModels != null)
                {
                    // Cache hit: reuses the stored list instance, so if it is already displayed
                    // the setter's reference check skips renumbering.
                    DisplayComponentGroupedResults = sortedOneSideGroupViewModels;
                }
                else
                {
                    // Cache miss: sorts, caches and re-enters Refresh, where the lookup now
                    // succeeds, so the nesting goes one level deep.
                    SortResultsAndRefreshViewModel(rootComponent);
                }

                // Runs after the display lists are in place, because restoring a selection checks
                // it against DisplayComponentObjectResults.
                RestoreSelectionFromCache(compareDocument);

                if (FilterViewModel != null)
                {
                    // The filter view is refreshed for the component type, matching how match
                    // results and cached selections are keyed.
                    FilterViewModel.RefreshView(rootComponent.GetType());
                }
            }
        }

        /// <summary>
        /// Drops every sorted list so the next Refresh of each root sorts again;
        /// InitializeWithCompareResult leaves this cache as it is.
        /// </summary>
        internal void ClearSortedResultsCache()
        {
            SortedSourceSideGroupViewModels = null;
        }
        internal void SortResultsAndRefreshViewModel(Element rootComponent)
        {
            // A null root is ignored, matching Refresh.
            if (rootComponent == null) { return; }
            // Keeps source-side groups whose owner is linked to this root and leaves out
            // definition-property results.
            List<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel> groupedResultViewModels = SourceSideGroupViewModels.Where(
                groupedResult =>
                    DifferenceViewModelUtilities.IsGroupRootElementLinkedWithRootElementOfEditInfo(groupedResult.GroupOwner, rootComponent) &&
                    !groupedResult.GroupedResultViewModel.ResultGroup.IsDefinitionPropertyResult).ToList();
            // Sorting takes the document and the current match result, so Refresh must set
            // _matchResult before this runs.
            var sortedOneSideGroups = DifferenceViewModelUtilities.SortResults(_document, groupedResultViewModels, _matchResult, rootComponent);
            if (SortedSourceSideGroupViewModels == null) {
                SortedSourceSideGroupViewModels =
                    new Dictionary<Element, IList<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel>>();
            }
            // Keyed by Element instance, so another root of the same type gets its own sorted
            // list.
            SortedSourceSideGroupViewModels[rootComponent] = sortedOneSideGroups;

            // Assigning a new list makes the setter flatten and renumber the object results.
            DisplayComponentGroupedResults = sortedOneSideGroups;
            // Renumbers the displayed GroupedResultViewModel items 1-based in sorted order,
            // replacing the indices given in InitializeWithCompareResult.
            for (int groupIndex = 0; groupIndex < DisplayComponentGroupedResults.Count; groupIndex++)
            {
                DisplayComponentGroupedResults[groupIndex].GroupedResultViewModel.GroupIndex = groupIndex + 1;
            }
            // The nested Refresh finds the list just cached, then restores the selection and
            // refreshes the filter view.
            Refresh(rootComponent);
        }
        private void CreateSideViewModel(CompareDocument compareDocument)
        {
            // With no document, results are not reversed and no host is passed to the object view
            // models.
            var reverseDisplayResults = false;
            ICompositionHost host = null;
            if (compareDocument != null)
            {
                reverseDisplayResults = compareDocument.ReverseDisplayResults;
                host = compareDocument.Host;
            }
            // Rebuilds when none exist yet or when the first item's orientation differs from the
            // document; an empty list is kept, as it has nothing to reorient.
            if (_sourceSideGroupViewModels == null || (_sourceSideGroupViewModels.Any() && _sourceSideGroupViewModels[0].ReverseDisplayResults != reverseDisplayResults))
            {
                var sourceResults = new List<NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel>();
                foreach (var editInfoViewModel in GroupedResultViewModels)
                {
                    // Each grouped result gets a source-side and a target-side view model, both
                    // wired to the group selection callback.
                    var sourceSideViewModel = new NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel(editInfoViewModel, CompareSide.Source, reverseDisplayResults, SetSelectedGroupAction, _document);
                    var targetSideViewModel = new NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel(editInfoViewModel, CompareSide.Target, reverseDisplayResults, SetSelectedGroupAction, _document);
                    // Only the source side is kept in the list; the target side is passed to
                    // CreateObjectViewModel together with the host and the object selection
                    // callback.
                    sourceSideViewModel.CreateObjectViewModel(targetSideViewModel, host, SetSelectedObjectAction);
                    sourceResults.Add(sourceSideViewModel);
                }
                _sourceSideGroupViewModels = sourceResults;
            }
        }
        /// <summary>
        /// Routes a click in the list through SelectedGroupResult, so it selects with highlighting;
        /// the cast expects a group view model.
        /// </summary>
        private void SetSelectedGroupAction(NationalInstruments.Comparison.ViewModel.OneSideViewModel viewModel)
        {
            SelectedGroupResult = (NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel)viewModel;
        }
        /// <summary>
        /// Same routing for object view models, through SelectedObjectResult.
        /// </summary>
        private void SetSelectedObjectAction(NationalInstruments.Comparison.ViewModel.OneSideViewModel viewModel)
        {
            SelectedObjectResult = (NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel)viewModel;
        }

        private void InitializeWithCompareResult(IEnumerable<ResultGroup> rawCompareResult)
        {
            // Null input is ignored and leaves the current lists, caches and selection intact.
            if (rawCompareResult != null)
            {
                // The copy is taken first because the argument may be a lazy query that would
                // otherwise be evaluated again on each pass.
                _rawCompareResult = new List<ResultGroup>(rawCompareResult);
                // Old items are detached from the document before they are discarded.
                _groupedResults.ForEach(groupedResult => groupedResult.DetachFromDocument());
                _groupedResults.Clear();
                // Indices are 1-based and consecutive across splits: group A, a connector pane
                // group split into two, then group B, get 1, 2, 3 and 4.
                int groupIndex = 1;
                foreach (var resultGroup in _rawCompareResult)
                {
                    // Only groups whose owners on both sides are connector panes are split; a
                    // group with just one connector-pane side stays whole.
                    if (resultGroup.GroupSourceOwner.GetType() == ConnectorPaneWrapper.ConnectorPaneType
                        && resultGroup.GroupTargetOwner.GetType() == ConnectorPaneWrapper.ConnectorPaneType)
                    {
                        foreach (var splittedResult in ConnectorPaneGroupedResultViewModelUtilities.SplitResult(resultGroup))
                        {
                            _groupedResults.Add(new GroupedResultViewModel(this, groupIndex++, splittedResult, _document));
                        }
                    }
                    else
                    {
                        _groupedResults.Add(new GroupedResultViewModel(this, groupIndex++, resultGroup, _document));
                    }
                }

                // The view is assigned through the property, so a GroupedResults change
                // notification is raised here.
                var groupedResultsView = new ListCollectionView(_groupedResults);
                // Grouping by BelongingComponentName makes the UI list show the items under their
                // component.
                groupedResultsView.GroupDescriptions.Add(new PropertyGroupDescription("BelongingComponentName"));
                GroupedResults = groupedResultsView;

                // Nulling the side view models makes the next Refresh rebuild them from the new
                // items; clearing the cache drops selections that point at old view models.
                _sourceSideGroupViewModels = null;
                _selectedObjectCache.Clear();

                // Raised last, after the lists and caches have been reset.
                if (ModelChanged != null)
                {
                    ModelChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Called when the compare results filter changed.
        /// </summary>
        /// <param name="sender">FilterViewModel.</param>
        /// <param name="args">The event parameter.</param>
        private void OnFilterChanged(object sender, FilterChangedEventArgs args)
        {
            // Routes through the Filter setter, which ignores a filter equal to the current one.
            Filter = args.Filter;
        }


        private void SetSelectedGroupResult(NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel newSelectionResult, bool showDetailsAndHighlight)
        {
            // The display list holds source-side groups, so a selection coming from the other side
            // is swapped for its counterpart.
            if (newSelectionResult != null && !DisplayComponentGroupedResults.Contains(newSelectionResult))
            {
                newSelectionResult = newSelectionResult.OtherSideGroupViewModel;
            }


            Action<IList<Tuple<IViewModel,CompareSide>>> showDetailsAction = null;
            NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel rightGroupResult = null;
            NationalInstruments.Comparison.ViewModel.OneSideGroupViewModel leftGroupResult = null;
            if (newSelectionResult != null)
            {
                // With ReverseDisplayResults the selected view model is the right-hand one;
                // otherwise its counterpart is.
                rightGroupResult = newSelectionResult.ReverseDisplayResults
                                       ? newSelectionResult
                                       : newSelectionResult.OtherSideGroupViewModel;
                leftGroupResult = newSelectionResult.ReverseDisplayResults
                                       ? newSelectionResult.OtherSideGroupViewModel : newSelectionResult;


                // ShowDetailsAfterHighlight is a one-shot request: it is cleared here and turned
                // into an action that opens detail changes on that side; the right side wins when
                // both are set.
                if (rightGroupResult.ShowDetailsAfterHighlight)
                {
                    rightGroupResult.ShowDetailsAfterHighlight = false;
                    showDetailsAction = (x) => {
                        rightGroupResult.ShowDetailChanges = true;
                    };
                }
                else if (leftGroupResult.ShowDetailsAfterHighlight)
                {
                    leftGroupResult.ShowDetailsAfterHighlight = false;
                    showDetailsAction = (x) => {
                        leftGroupResult.ShowDetailChanges = true;
                    };
                }
            }

            // The block below is skipped when the same group is selected again, but the
            // notification and highlight still happen.
            if (!ReferenceEquals(_selectedGroupResult, newSelectionResult))
            {
                if (_selectedGroupResult != null)
                {
                    _selectedGroupResult.IsSelected = false;
                }
                // The field is set before SetSelectedObjectResult runs, so any call back into this
                // method with the same group sees an equal reference and stops.
                _selectedGroupResult = newSelectionResult;
                if (_selectedGroupResult != null)
                {
                    if (showDetailsAndHighlight)
                    {
                        // Selects the right-hand group's first object without highlighting; this
                        // assumes the group has at least one object result, since First throws on
                        // an empty sequence.
                        SetSelectedObjectResult(rightGroupResult.ObjectResults.First(), false);
                        if (showDetailsAction == null)
                        {
                            // Without a pending request, details open on the right side when any
                            // of its objects has an element wrapper, otherwise on the left.
                            if (rightGroupResult.ObjectResults.Any(a => a.ElementWrapper != null))
                            {
                                showDetailsAction = (x) =>
                                {
                                    rightGroupResult.ShowDetailChanges = true;
                                };
                            }
                            else
                            {
                                showDetailsAction = (x) =>
                                {
                                    leftGroupResult.ShowDetailChanges = true;
                                };
                            }
                        }
                    }
                    // The IsSelected flag is set on the right-hand view model.
                    rightGroupResult.IsSelected = true;
                }
                else
                {
                    // Clearing the group also clears the object selection.
                    SetSelectedObjectResult(null, false);
                }
            }
            // Raised on every call, even when the selection did not change.
            NotifyPropertyChanged("SelectedGroupResult");

            // Highlighting needs a selection, a document and a request; the details action is then
            // passed as the highlight callback instead of being run here.
            if (_selectedGroupResult != null && _document != null && showDetailsAndHighlight)
            {
                if (TestUsedHighlightNotifier == null)
                {
                    DifferenceViewModelUtilities.HighlightResult(_selectedGroupResult, _document, showDetailsAction);
                }
                else
                {
                    // When TestUsedHighlightNotifier is set, it runs after the details action
                    // inside the same callback.
                    DifferenceViewModelUtilities.HighlightResult(_selectedGroupResult, _document,
                        (x) => { showDetailsAction.InvokeIfNotNull(x);TestUsedHighlightNotifier.InvokeIfNotNull();});
                }
            }
            else
            {
                // Without highlighting, any pending details action runs at once with no view model
                // tuples.
                showDetailsAction.InvokeIfNotNull(null);
            }
        }

        private void SetSelectedObjectResult(NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel newSelectedResult, bool showDetailsAndHighlight)
        {
            // Tries the selection and then its counterpart; if neither is displayed, the selection
            // becomes null and is cleared.
            if (newSelectedResult != null && !DisplayComponentObjectResults.Contains(newSelectedResult))
            {
                newSelectedResult = newSelectedResult.OtherSideObjectViewModel;
                if (!DisplayComponentObjectResults.Contains(newSelectedResult))
                {
                    newSelectedResult = null;
                }
            }

            Action<IList<Tuple<IViewModel, CompareSide>>> showDetailsAction = null;
            NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel rightObjectResult = null;
            NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel leftObjectResult = null;
            if (newSelectedResult != null)
            {
                rightObjectResult = newSelectedResult.ReverseDisplayResults
                    ? newSelectedResult
                    : newSelectedResult.OtherSideObjectViewModel;
                leftObjectResult = newSelectedResult.ReverseDisplayResults
                    ? newSelectedResult.OtherSideObjectViewModel : newSelectedResult;
                // As for groups, the right side's one-shot ShowDetailsAfterHighlight flag wins
                // over the left side's.
                if (rightObjectResult.ShowDetailsAfterHighlight)
                {
                    rightObjectResult.ShowDetailsAfterHighlight = false;
                    // The callback receives view models paired with compare sides; each side takes
                    // the first view model tagged with its own Side, then details open on the
                    // right.
                    showDetailsAction = (x) =>
                    {
                        if (x != null)
                        {
                            if (leftObjectResult != null)
                            {
                                var itemViewModelTupple =
                                    x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(leftObjectResult.Side); });
                                if (itemViewModelTupple != null)
                                {
                                    leftObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                }
                            }
                            if (rightObjectResult != null)
                            {
                                var itemViewModelTupple =
                                    x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(rightObjectResult.Side); });
                                if (itemViewModelTupple != null)
                                {
                                    rightObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                }
                            }
                        }
                        rightObjectResult.ShowDetailChanges = true;
                    };
                }
                else if (leftObjectResult.ShowDetailsAfterHighlight)
                {
                    leftObjectResult.ShowDetailsAfterHighlight = false;
                    // Same as the right-side action, but details open on the left.
                    showDetailsAction = (x) =>
                    {
                        if (x != null)
                        {
                            if (leftObjectResult != null)
                            {
                                var itemViewModelTupple =
                                    x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(leftObjectResult.Side); });
                                if (itemViewModelTupple != null)
                                {
                                    leftObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                }
                            }
                            if (rightObjectResult != null)
                            {
                                var itemViewModelTupple =
                                    x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(rightObjectResult.Side); });
                                if (itemViewModelTupple != null)
                                {
                                    rightObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                }
                            }
                        }
                        leftObjectResult.ShowDetailChanges = true;
                    };
                }
            }

            if (!ReferenceEquals(_selectedObjectResult, newSelectedResult))
            {
                if (_selectedObjectResult != null)
                {
                    _selectedObjectResult.IsSelected = false;
                }
                _selectedObjectResult = newSelectedResult;
                // Every change, including a change to null, is recorded under the current root
                // type so RestoreSelectionFromCache can replay it.
                _selectedObjectCache[_currentDisplayRootComponentType] = _selectedObjectResult;
                if (_selectedObjectResult != null)
                {
                    if (showDetailsAndHighlight)
                    {
                        if (showDetailsAction == null)
                        {
                            // Details open on the right only if its wrapper has a highlight
                            // element; otherwise the left side is used.
                            if (rightObjectResult.ElementWrapper != null &&
                                rightObjectResult.ElementWrapper.HighlightElement != null)
                            {
                                showDetailsAction = (x) =>
                                {
                                    if (x != null)
                                    {
                                        if (leftObjectResult != null)
                                        {
                                            var itemViewModelTupple =
                                                x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(leftObjectResult.Side); });
                                            if (itemViewModelTupple != null)
                                            {
                                                leftObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                            }
                                        }
                                        if (rightObjectResult != null)
                                        {
                                            var itemViewModelTupple =
                                                x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(rightObjectResult.Side); });
                                            if (itemViewModelTupple != null)
                                            {
                                                rightObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                            }
                                        }
                                    }
                                    rightObjectResult.ShowDetailChanges = true;
                                };
                            }
                            else
                            {
                                showDetailsAction = (x) =>
                                {
                                    if (x != null)
                                    {
                                        if (leftObjectResult != null)
                                        {
                                            var itemViewModelTupple =
                                                x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(leftObjectResult.Side); });
                                            if (itemViewModelTupple != null)
                                            {
                                                leftObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                            }
                                        }
                                        if (rightObjectResult != null)
                                        {
                                            var itemViewModelTupple =
                                                x.FirstOrDefault((Tuple<IViewModel, CompareSide> item) => { return item.Item2.Equals(rightObjectResult.Side); });
                                            if (itemViewModelTupple != null)
                                            {
                                                rightObjectResult.ObjectViewModel = itemViewModelTupple.Item1;
                                            }
                                        }
                                    }
                                    leftObjectResult.ShowDetailChanges = true;
                                };
                            }
                        }
                        // Keeps the group selection in step with the object's group without a
                        // second highlight; SetSelectedGroupResult maps the group onto the
                        // displayed side.
                        SetSelectedGroupResult(leftObjectResult.GroupViewModel, false);
                    }
                    // As with groups, the IsSelected flag goes on the right-hand view model.
                    rightObjectResult.IsSelected = true;
                }
                else
                {
                    // Clearing the object also clears the group; the nested object call then finds
                    // the object already null and stops.
                    SetSelectedGroupResult(null, false);
                }
            }
            NotifyPropertyChanged("SelectedObjectResult");

            if (_selectedObjectResult != null && _document != null && showDetailsAndHighlight)
            {
                if (TestUsedHighlightNotifier == null)
                {
                    // Object highlighting also takes the current match result, which the group
                    // highlight does not.
                    DifferenceViewModelUtilities.HighlightResult(_selectedObjectResult.ObjectResult, _document,
                        _matchResult, showDetailsAction);
                }
                else
                {
                    DifferenceViewModelUtilities.HighlightResult(_selectedObjectResult.ObjectResult, _document,  _matchResult,
                        (x) => { showDetailsAction.InvokeIfNotNull(x); TestUsedHighlightNotifier.InvokeIfNotNull(); });
                }
            }
            else
            {
                // Without highlighting, any pending details action runs at once with a null
                // argument.
                showDetailsAction.InvokeIfNotNull(null);
            }
        }

        private void RestoreSelectionFromCache(CompareDocument compareDocument)
        {
            NationalInstruments.Comparison.ViewModel.OneSideObjectViewModel selectedObjectViewModel;

            // A cached entry is replayed even when it is null; it is highlighted unless
            // decorations are turned off.
            if (_selectedObjectCache.TryGetValue(_currentDisplayRootComponentType, out selectedObjectViewModel))
            {
                bool showDetailsAndHighlight = true;
                // With no document or no decoration options, highlighting defaults to on.
                if (compareDocument?.DecorationOptionsViewModel != null)
                {
                    showDetailsAndHighlight = compareDocument.DecorationOptionsViewModel.DecorationOption !=
                                              DecorationOption.NoDecoration;
                }
                SetSelectedObjectResult(
                    selectedObjectViewModel,
                    showDetailsAndHighlight);
            }
            else if (!LeftAndRightFileSupportZoomToFit(compareDocument) && (
                (compareDocument?.LeftFile != null && compareDocument.RightFile != null)))
            {
                // When zoom-to-fit is not supported on both sides but both files are loaded, the
                // first group and object are preselected through the fields, so no notification,
                // highlight or IsSelected change happens.
                _selectedGroupResult = DisplayComponentGroupedResults.FirstOrDefault();
                _selectedObjectResult = DisplayComponentObjectResults.FirstOrDefault();
            }
            else
            {
                // Otherwise both selections are cleared through the setters, which raise
                // notifications and update IsSelected.
                SelectedGroupResult = null;
                SelectedObjectResult = null;
            }
        }

        /// <summary>
        /// True only when both files exist and each supports zoom-to-fit; a null document or null
        /// file gives false.
        /// </summary>
        private static bool LeftAndRightFileSupportZoomToFit(CompareDocument compareDocument)
        {
            return compareDocument?.LeftFile?.SupportsZoomToFit == true && (compareDocument.RightFile?.SupportsZoomToFit ?? false);
        }

        /// <summary>
        /// When set, it is invoked inside each highlight callback, after the details action.
        /// </summary>
        internal Action TestUsedHighlightNotifier { get; set; }
    }
}
