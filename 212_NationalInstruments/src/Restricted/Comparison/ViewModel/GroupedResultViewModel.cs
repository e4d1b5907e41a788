using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// This is the view model of a grouped results
    /// </summary>
    public class GroupedResultViewModel : ViewModelBase
    {
        /// <summary>
        /// Filled only by the constructor, in the order of ResultGroup.Changes. Later caches built
        /// from it therefore never go stale.
        /// </summary>
        private readonly List<SingleObjectCompareResultViewModel> _singleCompareResults = new List<SingleObjectCompareResultViewModel>();

        /// <summary>
        /// Built lazily on first read and never rebuilt.
        /// </summary>
        private List<SingleCompareResultsOfSameElementTypeViewModel> _singleCompareResultsOfSameElementType;

        /// <summary>
        /// One command instance is shared by every group, and the group arrives as the command
        /// parameter. Collapsing sets the owner's SelectedObject to null even when a different
        /// group was selected.
        /// </summary>
        internal static RelayCommand ExpandOrCollapsed =
            new RelayCommand(
            x =>
            {
                var groupedResult = x as GroupedResultViewModel;
                if (groupedResult != null)
                {
                    groupedResult.IsExpanded = !groupedResult.IsExpanded;
                    if (!groupedResult.IsExpanded)
                    {
                        groupedResult.OverviewCompareResult.SelectedObject = null;
                    }
                    else
                    {
                        groupedResult.OverviewCompareResult.SelectedObject = groupedResult;
                    }
                }
            });

        private readonly NationalInstruments.Comparison.ResultGroup _resultGroup;

        private string _comments;
        private CodeReviewStatus _codeReviewStatus;
        private bool _isVisualGenerated;

        private bool _isExpanded;

        /// <summary>
        /// EmptySMRect marks "not yet computed" for the lazy bounds getters below.
        /// </summary>
        private SMRect _sourceAbsoluteBounds = SMRect.EmptySMRect;
        private SMRect _targetAbsoluteBounds = SMRect.EmptySMRect;

        private CompareDocument _compareDocument;

        /// <summary>
        /// Initializes a new instance of the GroupedResultViewModel class
        /// </summary>
        public GroupedResultViewModel(
            OverviewCompareResultViewModel overviewCompareResult,
            int groupIndex,
            ResultGroup groupedResult,
            Document document)
            : base(groupedResult)
        {
            ExpandOrCollapseCommand = ExpandOrCollapsed;
            SetCodeReviewStatusCommand = new RelayCommand(SetCodeReivewStatus);

            OverviewCompareResult = overviewCompareResult;

            // Null when the document is not a CompareDocument. In that case ChangeType always uses
            // the unreversed labels and no change notification is wired up.
            _compareDocument = document as CompareDocument;

            if (_compareDocument != null)
            {
                _compareDocument.PropertyChanged += OnOwnerDocumentProertyChanged;
            }

            GroupIndex = groupIndex;

            _resultGroup = groupedResult;

            // Classify the single compare results to 3 types: Added, Deleted and Modified
            foreach (var compareResult in groupedResult.Changes)
            {
                var added = compareResult as CompareResultAdded;
                if (added != null)
                {
                    _singleCompareResults.Add(new SingleObjectAddedCompareResultViewModel(added));
                }

                var deleted = compareResult as CompareResultDeleted;
                if (deleted != null)
                {
                    _singleCompareResults.Add(new SingleObjectDeletedCompareResultViewModel(deleted));
                }

                var modified = compareResult as CompareResultModified;
                if (modified != null)
                {
                    _singleCompareResults.Add(new SingleObjectModifiedCompareResultViewModel(modified));
                }
            }
        }

        /// <summary>
        /// Stops listening to the document, for a group view model that is replaced.
        /// </summary>
        internal void DetachFromDocument()
        {
            if (_compareDocument != null)
            {
                _compareDocument.PropertyChanged -= OnOwnerDocumentProertyChanged;
            }
        }

        private void OnOwnerDocumentProertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var document = sender as CompareDocument;

            // ChangeType swaps its Added and Deleted labels based on ReverseDisplayResults, so the
            // binding must be refreshed when that flag changes.
            if (document != null && e.PropertyName.Equals("ReverseDisplayResults"))
            {
                NotifyPropertyChanged("ChangeType");
            }
        }

        private void SetCodeReivewStatus(object status)
        {
            // The command parameter must be a boxed CodeReviewStatus. Any other type throws
            // InvalidCastException, and null throws NullReferenceException.
            CodeReviewStatus = (CodeReviewStatus)status;
        }

        /// <summary>
        /// Gets the command that expands or collapses the grouped result.
        /// </summary>
        public System.Windows.Input.ICommand ExpandOrCollapseCommand { get; private set; }

        /// <summary>
        /// Gets the Set Code Review status command
        /// </summary>
        public System.Windows.Input.ICommand SetCodeReviewStatusCommand { get; private set; }

        /// <summary>
        /// Gets the group of results corresponding to this view model.
        /// </summary>
        public NationalInstruments.Comparison.ResultGroup ResultGroup
        {
            get { return _resultGroup; }
        }

        /// <summary>
        /// Gets the OverviewCompareResultViewModel this grouped result belongs to
        /// </summary>
        public OverviewCompareResultViewModel OverviewCompareResult { get; private set; }

        /// <summary>
        /// Gets the source component
        /// </summary>
        public Content BelongingSourceComponent
        {
            get
            {
                return _resultGroup != null ? _resultGroup.GroupSourceOwner : null;
            }
        }

        /// <summary>
        /// Gets the target component
        /// </summary>
        public Content BelongingTargetComponent
        {
            get
            {
                return _resultGroup != null ? _resultGroup.GroupTargetOwner : null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the index of the grouped result within the overview result
        /// </summary>
        public int GroupIndex
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets a value indicating the summary of the grouped result like this "x Added, x Deleted, x Modified"
        /// </summary>
        public string ChangeType
        {
            get
            {
                // Example: 2 added, 0 deleted and 1 modified, not reversed, gives " 2 <Added>
                // <separator> 1 <Modified>". The text begins with a space, and it is empty when
                // there are no results.
                var result = new StringBuilder();

                int numberOfAddedIems = 0;
                int numberOfDeletedItems = 0;
                int numberOfModifiedItems = 0;
                foreach (var singleChange in this.SingleCompareResults)
                {
                    switch (singleChange.ChangeType)
                    {
                        case CompareResultChangeType.Added:
                            numberOfAddedIems++;
                            break;
                        case CompareResultChangeType.Deleted:
                            numberOfDeletedItems++;
                            break;
                        case CompareResultChangeType.Modified:
                            numberOfModifiedItems++;
                            break;
                    }
                }

                if (numberOfAddedIems > 0)
                {
                    result.Append(" ");
                    result.Append(numberOfAddedIems);
                    result.Append(" ");
                    // When reversed, only the label swaps. The count stays in the first segment,
                    // so the segment order never changes.
                    result.Append(_compareDocument != null && _compareDocument.ReverseDisplayResults
                        ? LocalizedStrings.ModifiedType_Deleted
                        : LocalizedStrings.ModifiedType_Added);
                }

                if (numberOfDeletedItems > 0)
                {
                    // A separator goes in only when an earlier segment has already been written.
                    if (result.Length > 0)
                    {
                        result.Append(" ");
                        result.Append(LocalizedStrings.ModifiedType_SeparatorCharactor);
                    }
                    result.Append(" ");
                    result.Append(numberOfDeletedItems);
                    result.Append(" ");
                    result.Append(_compareDocument != null && _compareDocument.ReverseDisplayResults
                        ? LocalizedStrings.ModifiedType_Added
                        : LocalizedStrings.ModifiedType_Deleted);
                }

                if (numberOfModifiedItems > 0)
                {
                    if (result.Length > 0)
                    {
                        result.Append(" ");
                        result.Append(LocalizedStrings.ModifiedType_SeparatorCharactor);
                    }
                    result.Append(" ");
                    result.Append(numberOfModifiedItems);
                    result.Append(" ");
                    result.Append(LocalizedStrings.ModifiedType_Modified);
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Gets a value indicating the number of different objects
        /// </summary>
        public int NumberOfObjects
        {
            get { return _singleCompareResults.Count; }
        }

        /// <summary>
        /// Gets or sets a value indicating the code review status of this grouped result
        /// </summary>
        public CodeReviewStatus CodeReviewStatus
        {
            get
            {
                return _codeReviewStatus;
            }
            set
            {
                if (_codeReviewStatus != value)
                {
                    _codeReviewStatus = value;

                    NotifyPropertyChanged("CodeReviewStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the comments associted with this grouped result
        /// </summary>
        public string Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                if (_comments != value)
                {
                    _comments = value;

                    NotifyPropertyChanged("Comments");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wheter the visuals in this grouped result view model have been generated or not
        /// </summary>
        public bool IsVisualGenerated
        {
            get
            {
                return _isVisualGenerated;
            }
            set
            {
                if (_isVisualGenerated != value)
                {
                    _isVisualGenerated = value;

                    NotifyPropertyChanged("IsVisualGenerated");
                }
            }
        }

        /// <summary>
        /// Gets the list of the single compare results the grouped result has
        /// </summary>
        public IList<SingleObjectCompareResultViewModel> SingleCompareResults
        {
            get
            {
                return _singleCompareResults;
            }
        }

        /// <summary>
        /// Gets the list of SingleCompareResultsOfSameElementType view models
        /// </summary>
        public IList<SingleCompareResultsOfSameElementTypeViewModel> SingleCompareResultsOfSameElementType
        {
            get
            {
                // Results are grouped by the wrapper type of their Source. A Source that is null
                // or of another wrapper type falls into one group whose ElementType is an empty
                // string. Groups appear in the order their first member appears.
                if (_singleCompareResultsOfSameElementType == null)
                {
                    _singleCompareResultsOfSameElementType = new List<SingleCompareResultsOfSameElementTypeViewModel>();
                    foreach (var result in _singleCompareResults)
                    {
                        SingleCompareResultsOfSameElementTypeViewModel resultOfSameType = null;
                        var typeofElement = string.Empty;

                        if (result.CompareResult.Source is StructureWrapper)
                        {
                            typeofElement = LocalizedStrings.ElementCategory_Structure;
                        }
                        else if (result.CompareResult.Source is NodeWrapper)
                        {
                            typeofElement = LocalizedStrings.ElementCategory_Node;
                        }
                        else if (result.CompareResult.Source is WireWrapper)
                        {
                            typeofElement = LocalizedStrings.ElementCategory_Wire;
                        }
                        else if (result.CompareResult.Source is CommentWrapper)
                        {
                            typeofElement = LocalizedStrings.ElementCategory_Comment;
                        }

                        // Ordinal comparison against the localized category names, so each
                        // category holds exactly one entry.
                        resultOfSameType = _singleCompareResultsOfSameElementType.FirstOrDefault(x => string.Equals(x.ElementType, typeofElement));

                        if (resultOfSameType != null)
                        {
                            resultOfSameType.SingleCompareResults.Add(result);
                        }
                        else
                        {
                            _singleCompareResultsOfSameElementType.Add(new SingleCompareResultsOfSameElementTypeViewModel(result, typeofElement));
                        }
                    }
                }
                return _singleCompareResultsOfSameElementType;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the grouped result item is expanded
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;

                    NotifyPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Generate the visual for each viewmodel element
        /// </summary>
        /// <remarks>
        /// since the process of spinning out visual for each element may be rather slow, the visuals are generated one after another
        /// through callbacks, and the given action is invoked once all of them have been set.
        /// </remarks>
        public void SetViewModelElementVisuals(Document document, Action afterSettingVisualAction)
        {
            // Once generated, later calls skip generation and invoke the callback at once. The
            // callback may be null.
            if (!IsVisualGenerated)
            {
                SetViewModelElementVisuals(document, 0, afterSettingVisualAction);
            }
            else
            {
                afterSettingVisualAction.InvokeIfNotNull();
            }
        }

        /// <summary>
        /// The index only advances inside completion callbacks, so results are processed one at a
        /// time, source before target. If a completion callback never fires, IsVisualGenerated
        /// stays false and the final action is never invoked.
        /// </summary>
        private void SetViewModelElementVisuals(Document document, int index, Action afterSettingVisualAction)
        {
            // if all visuals of different objects have been set
            if (index >= this.SingleCompareResults.Count)
            {
                IsVisualGenerated = true;
                afterSettingVisualAction.InvokeIfNotNull();
            }
            else
            {
                var singleObjectResult = this.SingleCompareResults[index];
                var sourceContentWrapper = singleObjectResult.CompareResult.Source as ContentWrapper;
                // if the source object can be visually displayed
                if (sourceContentWrapper != null && !(singleObjectResult.CompareResult.Source.HighlightElement is CanvasModel))
                {
                    DifferenceViewModelUtilities.GenerateAndSetVisual(sourceContentWrapper, document, platformVisual =>
                    {
                        // Stores the preview. Moving on happens only in the completion callback
                        // below, not here.
                        singleObjectResult.SourceVisual = platformVisual.AsFrameworkElement;
                    },
                    () =>
                    {
                        SetTargetVisualAndSetNextSingleObjectCompareResultVisual(document, index, afterSettingVisualAction);
                    });
                }
                else
                {
                    SetTargetVisualAndSetNextSingleObjectCompareResultVisual(document, index, afterSettingVisualAction);
                }
            }
        }

        /// <summary>
        /// Sets the target visual of the result at the given index and then goes on with the next result.
        /// </summary>
        private void SetTargetVisualAndSetNextSingleObjectCompareResultVisual(Document document, int index, Action afterSettingVisualAction)
        {
            var singleObjectResult = this.SingleCompareResults[index];
            var targetContentWrapper = singleObjectResult.CompareResult.Target as ContentWrapper;
            // if the target object can be visually displayed
            if (targetContentWrapper != null && !(singleObjectResult.CompareResult.Target.HighlightElement is CanvasModel))
            {
                DifferenceViewModelUtilities.GenerateAndSetVisual(targetContentWrapper, document, platformVisual =>
                {
                    singleObjectResult.TargetVisual = platformVisual.AsFrameworkElement;
                },
                () =>
                {
                    this.SetViewModelElementVisuals(document, index + 1, afterSettingVisualAction);
                });
            }
            else
            {
                SetViewModelElementVisuals(document, index + 1, afterSettingVisualAction);
            }
        }

        /// <summary>
        /// Gets the source absolute bounds of all the changes the grouped result has, this bounds should contain
        /// all the source bounds of changes in the group
        /// </summary>
        public SMRect SourceAbsoluteBounds
        {
            get
            {
                // Recomputed on each read while the field still equals EmptySMRect, which also
                // covers the case where no change has a Source.
                if (_sourceAbsoluteBounds == SMRect.EmptySMRect)
                {
                    // Reads ResultGroup.Changes directly, so changes of types not classified in
                    // the constructor still count toward the bounds.
                    foreach (CompareResult compareResult in this.ResultGroup.Changes)
                    {
                        if (compareResult.Source != null)
                        {
                            // Perf: It is expensive to compute since not only the result of the smallest rect but all rects are computed.
                            _sourceAbsoluteBounds.Union(CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(compareResult.Source));
                        }
                    }
                }
                return _sourceAbsoluteBounds;
            }
        }

        /// <summary>
        /// Gets the target absolute bounds of all the changes the grouped result has, this bounds should contain
        /// all the target bounds of changes in the group
        /// </summary>
        public SMRect TargetAbsoluteBounds
        {
            get
            {
                // Same lazy rule as SourceAbsoluteBounds, using each change's Target.
                if (_targetAbsoluteBounds == SMRect.EmptySMRect)
                {
                    foreach (CompareResult compareResult in this.ResultGroup.Changes)
                    {
                        if (compareResult.Target != null)
                        {
                            // Perf: It is expensive to compute since not only the result of the smallest rect but all rects are computed.
                            _targetAbsoluteBounds.Union(CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(compareResult.Target));
                        }
                    }
                }
                return _targetAbsoluteBounds;
            }
        }
    }
}
