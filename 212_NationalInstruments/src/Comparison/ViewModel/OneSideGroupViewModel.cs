using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary>
    /// <para>Manages the UI that displays one side of a group of compare results in the Difference List or Results List.  </para>
    /// </summary>
    public class OneSideGroupViewModel : OneSideViewModel, IAdornerElementViewModel
    {
        #region Public members exposed as properties and events
        /// <summary>
        /// Flag that specifies whether to use the rendering order for the full siblings can be changed 
        /// by manually moving objects in the current group of compare result view
        /// </summary>
        internal bool ReverseDisplayResults { get; set; }

        /// <summary>UI side-by-side group index string of the target/source docuemnt A* or source/target document B* </summary>
        public string GroupName
        {
            get
            {
                // The XOR keeps the labels tied to the display side: group 3 on the source side
                // gives "3-A" normally and "3-B" when reversed, and the target side gives the
                // opposite.
                return ((IsSource ^ ReverseDisplayResults) ? GroupedResultViewModel.GroupIndex + "-A" : GroupedResultViewModel.GroupIndex + "-B");
            }
        }

        /// <summary>Gets the group owner - either a VI or pane within a front panel or block diagram. </summary>
        public virtual Element GroupOwner
        {
            get
            {
                // The group owner on the source side is a source element. 
                // The group owner on the target side is a target element. 
                return IsSource ? GroupedResultViewModel.BelongingSourceComponent : GroupedResultViewModel.BelongingTargetComponent;
            }
        }

        /// <summary>Gets the absolute bounds on the screen. </summary>
        public SMRect AbsoluteBounds
        {
            get
            {
                // Computed lazily from the objects' bounds with followers; nothing shown here
                // resets the cache, so later object changes are not picked up.
                if (_absoluteBounds == SMRect.EmptySMRect)
                {
                    // With no object results the bounds stay empty and are computed again on the
                    // next read.
                    foreach (var objectViewModel in ObjectResults)
                    {
                        _absoluteBounds.Union(objectViewModel.AbsoluteBoundsWithFollowers);
                    }
                }

                return _absoluteBounds;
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
                // Only Width and Height depend on the zoom, so only they are announced.
                if (_zoomLevel != value)
                {
                    _zoomLevel = value;

                    NotifyPropertyChanged(nameof(Width));
                    NotifyPropertyChanged(nameof(Height));
                }
            }
        }

        /// <summary>Gets the grouped result view model. </summary>
        public GroupedResultViewModel GroupedResultViewModel { get; private set; }

        /// <summary>Gets the other side grouped result view model. </summary>
        public OneSideGroupViewModel OtherSideGroupViewModel
        {
            get
            {
                return OtherSideViewModel as OneSideGroupViewModel;
            }
        }

        /// <summary>Gets the object results.  </summary>
        public IList<OneSideObjectViewModel> ObjectResults
        {
            get
            {
                return _objectResults;
            }
        }

        /// <summary>Gets the representative content wrapper left. </summary>
        public ContentWrapper LeftRepresentativeContentWrapper
        {
            get
            {
                var contentWrappers = ObjectResults.Select(a => a.LeftElementWrapper as ContentWrapper).WhereNotNull();
                // Both sides use the same pick rule, so the left and right representatives are
                // chosen the same way.
                return GetLeftMostContentWrapper(contentWrappers);
            }
        }

        /// <summary>Gets the representative content wrapper right. </summary>
        public ContentWrapper RightRepresentativeContentWrapper
        {
            get
            {
                var contentWrappers = ObjectResults.Select(a => a.RightElementWrapper as ContentWrapper).WhereNotNull();
                return GetLeftMostContentWrapper(contentWrappers);
            }
        }

        /// <summary>Gets the width. </summary>
        public double Width
        {
            get
            {
                // Adds a fixed margin of 30 after scaling: a 200 wide group at zoom 1.5 gives 330.
                return ((AbsoluteBounds.Width * ZoomLevel) + 30);
            }
        }

        /// <summary>Gets the height. </summary>
        public double Height
        {
            get
            {
                // Same fixed margin of 30 as Width, also added after scaling.
                return ((AbsoluteBounds.Height * ZoomLevel) + 30);
            }
        }
        #endregion

        #region Constructor, Private or internal member variables

        private readonly CompareDocument _compareDocument;
        private IList<OneSideObjectViewModel> _objectResults = new List<OneSideObjectViewModel>();
        private SMRect _absoluteBounds = SMRect.EmptySMRect;
        private double _zoomLevel = 1.0;

        /// <summary>Initializes a new instance of the <see cref="OneSideGroupViewModel" /> class. </summary>
        /// <param name="groupedResultViewModel">The grouped result view model.</param>
        /// <param name="side"> The side category.  </param>
        /// <param name="setSelectedItemAction">The action to set the selected item in the UI code behind.  </param>
        /// <param name="reverseDisplayResults"> Determine whether to use the rendering order for the full siblings can be changed by manually moving objects in the current group of compare result view. </param>
        /// <param name="compareDocument"> Compare document used for compare engine. </param>
        public OneSideGroupViewModel(GroupedResultViewModel groupedResultViewModel, CompareSide side, bool reverseDisplayResults, Action<OneSideViewModel> setSelectedItemAction, CompareDocument compareDocument)
            : base(setSelectedItemAction)
        {
            GroupedResultViewModel = groupedResultViewModel;
            Side = side;
            ReverseDisplayResults = reverseDisplayResults;

            // Passed on to every object view model created for this group.
            _compareDocument = compareDocument;
        }

        /// <summary> Make connections between two one side group view models and create object models </summary>
        /// <param name="otherSideGroupViewModel">The one side group view model at the other side.  </param>
        /// <param name="host">The MEF composition host.  </param>
        /// <param name="setSelectedItemAction">The action to set the selected item in the UI code behind.  </param>
        public void CreateObjectViewModel(OneSideGroupViewModel otherSideGroupViewModel, ICompositionHost host, Action<OneSideViewModel> setSelectedItemAction)
        {
            // A null partner leaves both sides as they were.
            if (otherSideGroupViewModel != null)
            {
                // Both lists are cleared first, because each pass below adds one object to each
                // side and would otherwise duplicate entries.
                ObjectResults.Clear();
                otherSideGroupViewModel.ObjectResults.Clear();

                // Reconnecting is needed only for a new partner. The old partner's list is cleared
                // so it keeps no objects that pair with this group.
                if (otherSideGroupViewModel != OtherSideGroupViewModel)
                {
                    if (OtherSideGroupViewModel != null)
                    {
                        OtherSideGroupViewModel.ObjectResults.Clear();
                    }

                    SetupConnection(otherSideGroupViewModel);
                }

                // OtherSideGroupViewModel must already point at the new partner, since each pass
                // adds to its list.
                foreach (SingleObjectCompareResultViewModel singleCompareResult in GroupedResultViewModel.SingleCompareResults)
                {
                    // Both sides get one object view model per single result, in the same order,
                    // so index N on each side shows the same result.
                    OneSideObjectViewModel objectViewModel = new OneSideObjectViewModel(singleCompareResult, Side, ReverseDisplayResults, this, host, setSelectedItemAction, _compareDocument);
                    CompareSide otherSide = IsSource ? CompareSide.Target : CompareSide.Source;
                    OneSideObjectViewModel otherObjectViewModel = new OneSideObjectViewModel(singleCompareResult, otherSide, ReverseDisplayResults, OtherSideGroupViewModel, host, setSelectedItemAction, _compareDocument);
                    // Pairs the two objects and fills the property lists they share.
                    objectViewModel.CreatePropertyViewModel(otherObjectViewModel);

                    ObjectResults.Add(objectViewModel);
                    OtherSideGroupViewModel.ObjectResults.Add(otherObjectViewModel);
                }
            }
        }

        /// <summary> Finds the left-most content wrapper.  </summary>
        /// <param name="contentWrappers"> ContentWrappers  </param>
        /// <returns> Left-most ContentWrappers  </returns>
        private ContentWrapper GetLeftMostContentWrapper(IEnumerable<ContentWrapper> contentWrappers)
        {
            // Picks the smallest Left edge and breaks ties by the smaller Right edge. For
            // (L10,R50) then (L10,R30) the second wins. On a full tie the earlier one stays, and
            // an empty input gives null.
            ContentWrapper wrapper = null;

            foreach (ContentWrapper contentWrapper in contentWrappers)
            {
                if (wrapper != null)
                {
                    // if contentWrapper is not left of wrapper, 
                    // then either contentWrapper and wrapper's left edges are in different x, or they're in the same x but contentWrapper is right of wrapper. 
                    // in any one of these cases, we reject contentWrapper by using a `continue' to start the next loop iteration
                    if (!(contentWrapper.AbsoluteBounds.Left < wrapper.AbsoluteBounds.Left))
                    {
                        if (contentWrapper.AbsoluteBounds.Left != wrapper.AbsoluteBounds.Left)
                        {
                            continue;
                        }

                        if (!(contentWrapper.AbsoluteBounds.Right < wrapper.AbsoluteBounds.Right))
                        {
                            continue;
                        }
                    }
                }

                wrapper = contentWrapper;
            }

            return wrapper;
        }
        #endregion
    }
}
