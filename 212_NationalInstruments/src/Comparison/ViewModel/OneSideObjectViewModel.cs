using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>Manages the UI that displays a compare result (object) either in the difference list or results list. </summary>
    public class OneSideObjectViewModel : OneSideViewModel, IAdornerElementViewModel, IPropertyViewerViewModel
    {
        #region Public members exposed as properties and events

        private ICompareViewTemporaryConfiguration _configuration;
        private int _objectIndex;

        /// <summary>Gets or sets the index of this object within the results list or difference list. </summary>
        public int ObjectIndex
        {
            get
            {
                // Raises a change only when the index really changes.
                return _objectIndex;
            }

            set
            {
                if (_objectIndex != value)
                {
                    _objectIndex = value;

                    NotifyPropertyChanged(nameof(ObjectIndex));
                }
            }
        }

        /// <summary>
        /// Determine whether to use the rendering order for the full siblings can be changed by manually moving objects in the current group of compare result view.
        /// </summary>
        public bool ReverseDisplayResults { get; private set; }

        /// <summary>Gets the absolute bounds on the screen. </summary>
        public SMRect AbsoluteBounds
        {
            get
            {
                // Lazily cached. If the result is null or its model is not a CompareResult, the
                // bounds stay empty and are looked up again on every read.
                if (_bounds == SMRect.EmptySMRect)
                {
                    var compareResult = ObjectResult == null ? null : ObjectResult.Model as CompareResult;
                    if (compareResult != null)
                    {
                        // Takes the element from this view model's own side, not the displayed
                        // left or right side.
                        _bounds = IsSource ? CompareEngineUtilityFunctions.GetAbsoluteBounds(compareResult.Source) : CompareEngineUtilityFunctions.GetAbsoluteBounds(compareResult.Target);
                    }
                }

                return _bounds;
            }
        }

        /// <summary>Gets the compare document. </summary>
        public CompareDocument CompareDocument { get; private set; }

        /// <summary>Gets the bounds of the object and all that it connects to.  </summary>
        public SMRect AbsoluteBoundsWithFollowers
        {
            get
            {
                // Cached the same way as AbsoluteBounds; SetBounds and
                // SetBoundsAndBoundsWithComponents replace the cached value.
                if (_absoluteBoundsWithComponents == SMRect.EmptySMRect)
                {
                    var compareResult = ObjectResult == null ? null : ObjectResult.Model as CompareResult;
                    if (compareResult != null)
                    {
                        _absoluteBoundsWithComponents = IsSource ? CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(compareResult.Source)
                                                                 : CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(compareResult.Target);
                    }
                }

                return _absoluteBoundsWithComponents;
            }
        }

        /// <summary>Gets the type of the change. </summary>
        public CompareResultChangeType ChangeType
        {
            get
            {
                // change first
                if (ObjectResult is SingleObjectModifiedCompareResultViewModel)
                {
                    return CompareResultChangeType.Modified;
                }

                if (ObjectResult is SingleObjectAddedCompareResultViewModel)
                {
                    // With reversed display the roles swap, so an added result is shown as deleted
                    // and a deleted one as added.
                    return ReverseDisplayResults ? CompareResultChangeType.Deleted : CompareResultChangeType.Added;
                }

                return ReverseDisplayResults ? CompareResultChangeType.Added : CompareResultChangeType.Deleted;
            }
        }

        /// <summary>Gets the display name. </summary>
        public string DisplayName => DifferenceViewModelUtilities.BuildObjectDisplayName(Documentation);

        /// <summary>Gets the documentation. </summary>
        public IDocumentation Documentation
        {
            get
            {
                return IsSource ? ObjectResult.SourceDocumentation : ObjectResult.TargetDocumentation;
            }
        }

        /// <summary>Gets the overview text for the part of the UI that displays an overview as well as detailed information about this compare result (object).</summary>
        public string ChangeOverview
        {
            get
            {
                // Both names are built every time, because the modified case may show both.
                var sourceDocumentationDisplayName = DifferenceViewModelUtilities.BuildObjectDisplayName(ObjectResult.SourceDocumentation);
                var targetDocumentationDisplayName = DifferenceViewModelUtilities.BuildObjectDisplayName(ObjectResult.TargetDocumentation);
                string changeText;

                switch (ObjectResult.ChangeType)
                {
                    case CompareResultChangeType.Modified:
                        // A rename shows "old to new". Reversed display swaps the two names, and
                        // an unchanged name is shown once.
                        changeText = sourceDocumentationDisplayName != targetDocumentationDisplayName
                                   ? string.Format(CultureInfo.InvariantCulture, LocalizedStrings.Change_To, ReverseDisplayResults ? targetDocumentationDisplayName : sourceDocumentationDisplayName, ReverseDisplayResults ? sourceDocumentationDisplayName : targetDocumentationDisplayName)
                                   : sourceDocumentationDisplayName;
                        break;
                    case CompareResultChangeType.Added:
                        changeText = targetDocumentationDisplayName;
                        break;
                    case CompareResultChangeType.Deleted:
                        changeText = sourceDocumentationDisplayName;
                        break;
                    default:
                        // Unknown change types give empty text and no details.
                        return string.Empty;
                }

                // get the first detail
                var detail = ObjectResult.CompareResult.DifferenceDescriptions.Select(d => d.OverviewDetails).FirstOrDefault(s => !string.IsNullOrEmpty(s));

                if (string.IsNullOrEmpty(detail))
                {
                    return changeText;
                }

                // Example: with no details the text is just the name; with a detail the text comes
                // from OverviewText_NameWithDetails.
                return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.OverviewText_NameWithDetails, changeText, detail);
            }
        }

        /// <summary>Gets the element wrapper. </summary>
        public ElementWrapper ElementWrapper
        {
            get
            {
                // Uses this view model's own side and ignores ReverseDisplayResults, unlike
                // LeftElementWrapper and RightElementWrapper.
                return (IsSource ? ObjectResult.CompareResult.Source : ObjectResult.CompareResult.Target);
            }
        }

        /// <summary>Gets the content wrapper. </summary>
        public ContentWrapper ContentWrapper
        {
            get
            {
                // Null when the element on this side is not a content wrapper.
                return ElementWrapper as ContentWrapper;
            }
        }

        /// <summary>Gets or sets the zoom level. </summary>
        public double ZoomLevel
        {
            get
            {
                return _zoomLevel;
            }

            set
            {
                // As in the group view model, only the derived sizes are announced.
                if (_zoomLevel != value)
                {
                    _zoomLevel = value;

                    NotifyPropertyChanged(nameof(Width));
                    NotifyPropertyChanged(nameof(Height));
                }
            }
        }

        /// <summary>Gets a value indicating whether this object is a structure or wire. </summary>
        public bool IsStructureOrWire
        {
            get
            {
                switch (ObjectResult.ChangeType)
                {
                    // An added object exists only on the target side and a deleted one only on the
                    // source side, so the other side always gives false.
                    case CompareResultChangeType.Added:
                        return !IsSource && IsStructureOrWireWrapper(ObjectResult.CompareResult.Target);
                    case CompareResultChangeType.Deleted:
                        return IsSource && IsStructureOrWireWrapper(ObjectResult.CompareResult.Source);
                    case CompareResultChangeType.Modified:
                        return IsSource ? IsStructureOrWireWrapper(ObjectResult.CompareResult.Source) : IsStructureOrWireWrapper(ObjectResult.CompareResult.Target);
                    default:
                        return false;
                }
            }
        }

        /// <summary>Gets the element wrapper on the left. </summary>
        public ElementWrapper LeftElementWrapper
        {
            get
            {
                // XOR with the reverse flag: a source view model shows the source on the left
                // unless the display is reversed, and a target view model shows it the other way
                // around.
                return IsSource ^ ReverseDisplayResults ? ObjectResult.CompareResult.Source : ObjectResult.CompareResult.Target;
            }
        }

        /// <summary>Gets the element wrapper on the right. </summary>
        public ElementWrapper RightElementWrapper
        {
            get
            {
                // Always the opposite of LeftElementWrapper for the same view model.
                return IsSource ^ ReverseDisplayResults ? ObjectResult.CompareResult.Target : ObjectResult.CompareResult.Source;
            }
        }

        /// <summary>Gets the compare results. </summary>
        public SingleObjectCompareResultViewModel ObjectResult { get; private set; }

        /// <summary>Gets the oppsite compare results. </summary>
        public OneSideObjectViewModel OtherSideObjectViewModel
        {
            get
            {
                return OtherSideViewModel as OneSideObjectViewModel;
            }
        }

        /// <summary>Gets the group result. </summary>
        public OneSideGroupViewModel GroupViewModel { get; private set; }

        /// <summary>Gets a value indicating whether the object is modified.</summary>
        public bool IsModified => ObjectResult.CompareResult is CompareResultModified;

        /// <summary>Gets the view model for the object the compare result( eg vi or xvi) </summary>
        public IViewModel ObjectViewModel { get; set; }

        /// <summary>Gets or sets a value indicating whether the property can be highlighted. </summary>
        public bool CanPropertyBeHighlighted { get; set; }

        /// <summary>Gets the property results. </summary>
        public IList<OneSidePropertyViewModel> PropertyResults
        {
            get
            {
                return _propertyResults;
            }
        }

        /// <summary>Gets or sets a value indicating whether to show properties. </summary>
        public bool ShowProperties
        {
            get
            {
                // Reads and writes the configuration object from the host, so the value is not
                // stored in this instance.
                return _configuration.ShowPropertyChanges;
            }

            set
            {
                if (_configuration.ShowPropertyChanges != value)
                {
                    _configuration.ShowPropertyChanges = value;

                    NotifyPropertyChanged(nameof(ShowProperties));
                }
            }
        }

        /// <summary>Gets a value indicating whether we support switch property data viewer. </summary>
        public bool SupportSwitchPropertyDataViewer
        {
            get
            {
                if (PropertyResults != null)
                {
                    // This is not announced by itself; call
                    // NotifySupportSwitchPropertyDataViewerChanged after PropertyResults change.
                    return PropertyResults.Any(p => DifferenceViewModelUtilities.CanSwitchDataView(p));
                }

                return false;
            }
        }

        /// <summary>Gets the width. </summary>
        public double Width
        {
            get
            {
                // No margin here, unlike the group, so a group is 30 wider and taller than its
                // scaled contents.
                return ((AbsoluteBoundsWithFollowers.Width * ZoomLevel));
            }
        }

        /// <summary>Gets the height. </summary>
        public double Height
        {
            get
            {
                return ((AbsoluteBoundsWithFollowers.Height * ZoomLevel));
            }
        }

        /// <summary>Sets the bounds. </summary>
        /// <param name="bounds">The bounds.</param>
        public void SetBounds(SMRect bounds)
        {
            // Setting the cache directly keeps the AbsoluteBounds getter from looking the bounds
            // up again.
            _bounds = bounds;
            if (ContentWrapper != null)
            {
                // The wrapper is moved too, so the follower bounds computed below are based on the
                // new position.
                ContentWrapper.Bounds = bounds;
            }

            var compareResult = ObjectResult == null ? null : ObjectResult.Model as CompareResult;
            if (compareResult != null)
            {
                _absoluteBoundsWithComponents = IsSource ? CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(compareResult.Source)
                                                          : CompareEngineUtilityFunctions.GetAbsoluteBoundsWithFollowers(compareResult.Target);

                // Some objects don't account for their followers in their bounds (structures don't).
                // If the call above gave us back nothing then we should just use the base bounds, which guarantees
                // _absoluteBoundsWithComponents will always include _bounds.
                if (_absoluteBoundsWithComponents == SMRect.EmptySMRect)
                {
                    _absoluteBoundsWithComponents = bounds;
                }
            }
        }

        /// <summary>Sets the bounds of this object along with the bounds including this object and all of its followers.</summary>
        /// <param name="bounds">The bounds of only the object.</param>
        /// <param name="boundsWithComponents">The bounds of this object and all of its followers.</param>
        internal void SetBoundsAndBoundsWithComponents(SMRect bounds, SMRect boundsWithComponents)
        {
            // Both caches are taken as given: the wrapper is not moved and no fallback to the
            // plain bounds is applied.
            _bounds = bounds;
            _absoluteBoundsWithComponents = boundsWithComponents;
        }
        #endregion

        #region Constructor, Private or internal member variables

        private IList<OneSidePropertyViewModel> _propertyResults = new List<OneSidePropertyViewModel>();

        /// <summary>Backing variable for the ZoomLevel property.</summary>
        private double _zoomLevel = 1.0;

        /// <summary>Backing variable for the AbsoluteBounds property.</summary>
        private SMRect _bounds = SMRect.EmptySMRect;

        /// <summary>Backing variable for the AbsoluteBoundsWithFollowers property.</summary>
        private SMRect _absoluteBoundsWithComponents = SMRect.EmptySMRect;

        /// <summary> Initializes a new instance of the <see cref="OneSideObjectViewModel" /> class. </summary>
        /// <param name="objectResult">The object result.</param>
        /// <param name="side">The side category.</param>
        /// <param name="setSelectedItemAction">The action to set the selected item in the UI code behind.  </param>
        /// <param name="groupResult">The group result.</param>
        /// <param name="host">The MEF composition host.  </param>
        /// <param name="reverseDisplayResults"> Determine whether to use the rendering order for the full siblings can be changed by manually moving objects in the current group of compare result view. </param>
        /// <param name="compareDocument"> Compare document used for compare engine.  </param>
        public OneSideObjectViewModel(SingleObjectCompareResultViewModel objectResult, CompareSide side, bool reverseDisplayResults, OneSideGroupViewModel groupResult, ICompositionHost host, Action<OneSideViewModel> setSelectedItemAction, CompareDocument compareDocument) : base(setSelectedItemAction)
        {
            this.ObjectResult = objectResult;
            this.Side = side;
            this.GroupViewModel = groupResult;
            this.ReverseDisplayResults = reverseDisplayResults;

            // Without a host no configuration is loaded, and ShowProperties depends on it.
            if (host != null)
            {
                _configuration = host.GetSharedExportedValue<ICompareViewTemporaryConfiguration>();
            }

            this.CanPropertyBeHighlighted = true;
            this.CompareDocument = compareDocument;
        }

        /// <summary> Create the view models for the properties of the compare result objects  </summary>
        /// <param name="otherSideObjectResult"> The property results view model for the other side of the UI.  </param>
        public void CreatePropertyViewModel(OneSideObjectViewModel otherSideObjectResult)
        {
            // A null partner leaves both property lists unchanged.
            if (otherSideObjectResult != null)
            {
                // Cleared on both sides first, because the loop adds each property to both lists.
                PropertyResults.Clear();
                otherSideObjectResult.PropertyResults.Clear();
                // On a new partner the old partner's list is emptied so it keeps no properties
                // that belong to this object.
                if (otherSideObjectResult != OtherSideObjectViewModel)
                {
                    if (OtherSideObjectViewModel != null)
                    {
                        OtherSideObjectViewModel.PropertyResults.Clear();
                    }

                    SetupConnection(otherSideObjectResult);
                }

                foreach (SinglePropertyCompareResultViewModel propertyCompareResult in ObjectResult.PropertiesCompareResults)
                {
                    // One instance is shared by both sides, so a change to it, such as its data
                    // viewer, shows on both.
                    OneSidePropertyViewModel oneSidePropertyResult = new OneSidePropertyViewModel(propertyCompareResult, ReverseDisplayResults);
                    PropertyResults.Add(oneSidePropertyResult);
                    // Needs the connection made above; OtherSideObjectViewModel is the partner
                    // passed in.
                    OtherSideObjectViewModel.PropertyResults.Add(oneSidePropertyResult);
                }
            }
        }

        /// <summary> Notify the UI of the changes in property result container.  </summary>
        public void NotifySupportSwitchPropertyDataViewerChanged()
        {
            NotifyPropertyChanged(nameof(SupportSwitchPropertyDataViewer));
        }

        /// <summary>
        /// Gets the absolute bounds.
        /// </summary>
        /// <param name="elementWrapper">The element wrapper.</param>
        /// <returns>Absolute Bounds</returns>
        private static SMRect GetAbsoluteBounds(ElementWrapper elementWrapper)
        {
            var contentWrapper = elementWrapper as ContentWrapper;
            if (contentWrapper != null)
            {
                contentWrapper.ClearAbsoluteBounds();

                IViewElement iViewElement = contentWrapper.Content as IViewElement;
                if (iViewElement == null || iViewElement.Scale == 1.0f)
                {
                    return contentWrapper.ViewAbsoluteBounds;
                }
                else
                {
                    return new SMRect(contentWrapper.ViewAbsoluteBounds.X, contentWrapper.ViewAbsoluteBounds.Y, contentWrapper.ViewAbsoluteBounds.Width * iViewElement.Scale, contentWrapper.ViewAbsoluteBounds.Height * iViewElement.Scale);
                }
            }

            return SMRect.EmptySMRect;
        }

        /// <summary>Determines the node input terminal associated with the specified constantOutputTerminal. </summary>
        /// <param name="constantOutputTerminal">The constant output terminal.</param>
        /// <returns>A WireableTerminal.</returns>
        private static WireableTerminal GetNodeInputTerminal(Terminal constantOutputTerminal)
        {
            if (constantOutputTerminal == null || constantOutputTerminal.ConnectedTerminal == null || constantOutputTerminal.ConnectedTerminal.Connectable == null)
            {
                return null;
            }

            var wire = constantOutputTerminal.ConnectedTerminal.Connectable as Wire;

            if (wire != null)
            {
                var wireTerminal = wire.Terminals.OfType<WireTerminal>().FirstOrDefault(terminal => terminal.ConnectedTerminal != constantOutputTerminal);
                if (wireTerminal != null)
                {
                    return wireTerminal.ConnectedTerminal as WireableTerminal;
                }
            }

            return null;
        }

        /// <summary> Determines whether the elementWrapper is a structure or wire </summary>
        /// <param name="elementWrapper"> The element wrapper.</param>
        /// <returns> Whether the elementWrapper is a structure or wire </returns>
        private bool IsStructureOrWireWrapper(ElementWrapper elementWrapper)
        {
            return elementWrapper is StructureWrapper || elementWrapper is WireWrapper;
        }
        #endregion
    }
}
