/*
 * Lets a designer edit a Grid's row or column definitions through splitter thumbs drawn over the
 * grid, delegating every axis-specific detail to a column or row implementation chosen at
 * construction. Any change to the definition collection or to the splitter area's size schedules a
 * layout pass. After that pass, the spec list, extent cache and offset cache are rebuilt, and one
 * permanent thumb is created per boundary between definitions. Dragging a thumb shows a temporary
 * preview thumb and, on completion, resizes the two definitions beside it. Clicking the add area
 * splits the definition under the pointer in two. Both edits rewrite the model's definition
 * collection inside transactions.
 */
using System;
using System.
    Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.
    Diagnostics;
using System.Linq;
using System.
    Windows;
using System.Windows.
    Controls;
using System.Windows.
    Controls.
    Primitives;
using System.Windows.
    Data;
using System.Windows.Input;
using System.
    Windows.
    Markup;
using System.Windows.
    Threading;
using System.
    Xml.Serialization;
using NationalInstruments.Controls.LabVIEW.Design.
    Modeling;

using NationalInstruments.
    SourceModel;
using NationalInstruments.SourceModel.
    Designer;

using NationalInstruments.
    SourceModel.Modeling;

using NationalInstruments.SourceModel.Modeling.
    Proxy;
using NationalInstruments.Controls.LabVIEW.Design;

namespace NationalInstruments.Controls.
    LabVIEW.Design.
    Adorners
{
    /// <summary>
    /// Defines the GridDefinitionCollectionEditor class which contains actual code for interacting with grid definitons from adorner.
    /// </summary>
    public partial class GridDefinitionCollectionEditor : UserControl, IWeakEventListener
    {
        /// <summary>
        /// Measured extent of each definition along the edited axis, filled by the implementation
        /// after layout; empty when the grid has no definitions.
        /// </summary>
        readonly List< double > _definitionExtentCache = new List< double >();
        /// <summary>
        /// Start offset of each definition in grid coordinates, indexed like the extent cache; an
        /// empty cache makes the lookups below treat the grid as one definition.
        /// </summary>
        readonly List< double > _definitionOffsetCache = new List< double >();
        /// <summary>
        /// Unit and extent of each definition, edited in place by moves and splits and then written
        /// back to the model by UpdateSourceFromSpecs.
        /// </summary>
        readonly List< DefinitionSpec > _specs = new List< DefinitionSpec >();
        private readonly IGridDefinitionEditorImpl _impl;
        /// <summary>
        /// Preview thumb in the temporary area, shown while hovering the add area or while
        /// dragging; null when no preview is shown.
        /// </summary>
        private UIElement _tempSplitter;

        readonly Grid _adornedGrid;
        private readonly GridModelElement _gridModelElement;
        readonly ListModelElement _definitionCollectionProxy;
        /// <summary>
        /// Drag start position of the grabbed thumb, in splitter-area coordinates.
        /// </summary>
        double _startOffset;
        /// <summary>
        /// Sum of raw drag deltas, kept unpinned so that dragging past a limit and back does not
        /// shift the preview away from the pointer.
        /// </summary>
        double _unrestrictedOffset;
        double _minDragOffset;
        double _maxDragOffset;
        /// <summary>
        /// Index of the dragged thumb, which is also the index of the definition to its left
        /// because thumbs are added in definition order.
        /// </summary>
        int _thumbIndex;
        /// <summary>
        /// True between scheduling a layout refresh and handling it, so that repeated triggers
        /// attach the LayoutUpdated handler only once.
        /// </summary>
        bool _pendingChange;
        private readonly PropertyIdentifier _extentIdentifier;
        private readonly PropertyIdentifier _maxExtentIdentifier;
        private readonly PropertyIdentifier _minExtentIdentifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridDefinitionCollectionEditor"/> class.
        /// </summary>
        public GridDefinitionCollectionEditor( Grid adornedGrid, DefinitionType definitionType )
        {
            InitializeComponent();
            _adornedGrid = adornedGrid;
            _gridModelElement = (GridModelElement)_adornedGrid.GetModelForVisual();

            // Any value other than ColumnDefinitions gets the row implementation.
            if(definitionType == DefinitionType.ColumnDefinitions)
            {
                _impl = new ColumnDefinitionEditorImpl(this);
            }
            else
            {
                _impl = new RowDefinitionEditorImpl(this);
            }
            _extentIdentifier = _impl.GetExtentIdentifier();
            _maxExtentIdentifier = _impl.GetMaxExtentIdentifier();
            _minExtentIdentifier = _impl.GetMinExtentIdentifier();
            
            // The model-side definition collection, read and rewritten by UpdateSourceFromSpecs
            // and observed for changes.
            _definitionCollectionProxy = (ListModelElement)_gridModelElement.GetReferenceProperty( _impl.GetDefinitionIdentifier() );

            RegisterForChangeEvents();

            _permanentSplitterArea.SizeChanged += OnSplitterAreaSizeChanged;

            // Builds the thumbs for the definitions already present.
            InitOffsets();
        }

        private void OnSplitterAreaSizeChanged(object sender, SizeChangedEventArgs e)
        {
            InitOffsets();
        }

        private void OnDefinitionsChanged( object sender, NotifyCollectionChangedEventArgs e )
        {
            InitOffsets();
        }

        private void InitOffsets()
        {
            // Layout is invalidated and the LayoutUpdated handler is attached, then UpdateLayout
            // is posted to the dispatcher so a layout pass runs and the handler fires even if
            // nothing else triggers one.
            if (!_pendingChange)
            {
                _pendingChange = true;
                _adornedGrid.InvalidateMeasure();
                _adornedGrid.InvalidateArrange();
                _adornedGrid.LayoutUpdated += OnGridLayoutUpdated;
                _adornedGrid.Dispatcher.BeginInvoke(() => ForceLayoutUpdate());
            }
        }

        private void ForceLayoutUpdate()
        {
            _adornedGrid.UpdateLayout();
        }

        private void OnGridLayoutUpdated( object sender, EventArgs e )
        {
            // Specs and both caches must be refreshed before the thumbs are rebuilt, because
            // GetSplitterOffsets reads the extent cache.
            InitSpecsFromSource();
            InitExtentCache();
            InitOffsetCache();
            // Old thumbs are unhooked before the area is cleared so their drag and key handlers
            // are detached.
            foreach (Thumb thumb in _permanentSplitterArea.Children)
            {
                UnregisterForPermanentSplitterEvents( thumb );
            }
            _permanentSplitterArea.Children.Clear();

            var splitterOffsets = GetSplitterOffsets();
            // Z-index counts down from the number of splitters, so earlier thumbs sit above later
            // ones where they overlap.
            var y = splitterOffsets.Count();
            foreach (var offset in splitterOffsets)
            {
                var thumb = CreatePermenentSplitter();
                var mappedOffset = MapGridOffsetToTempAreaOffset( offset );
                SetSplitterPosition( thumb, mappedOffset );
                _permanentSplitterArea.Children.Add( thumb );
                Canvas.SetZIndex( thumb, y );
                y--;
            }

            // Detaching here makes the rebuild run once per scheduled refresh; clearing the flag
            // lets the next change schedule another.
            _adornedGrid.LayoutUpdated -= OnGridLayoutUpdated;
            _pendingChange = false;
        }

        #region Event Handlers

        private void OnAddSplitterMouseEnter( object sender, MouseEventArgs e )
        {
            // Clears any leftover preview so at most one exists.
            RemoveTempSplitter();

            var pt = e.GetPosition( _tempSplitterArea );
            _tempSplitter = CreateTempSplitter();
            UpdateSplitterPositionFromPoint( _tempSplitter, pt );
            _tempSplitterArea.Children.Add( _tempSplitter );
        }

        private void OnAddSplitterMouseMove( object sender, MouseEventArgs e )
        {
            if (_tempSplitter != null)
            {
                var pt = e.GetPosition( _tempSplitterArea );
                UpdateSplitterPositionFromPoint( _tempSplitter, pt );
            }
        }

        private void OnAddSplitterMouseLeave( object sender, MouseEventArgs e )
        {
            RemoveTempSplitter();
        }

        private void RemoveTempSplitter()
        {
            _tempSplitterArea.Children.Remove( _tempSplitter );
            _tempSplitter = null;
        }

        private void OnAddSplitterMouseDown( object sender, MouseButtonEventArgs e )
        {
            // The preview is removed before splitting; the split changes the collection, which
            // schedules a rebuild of the permanent thumbs.
            RemoveTempSplitter();
            var pt = e.GetPosition( _addSplitterArea );
            // The pointer is mapped from add-area to grid coordinates because the definition
            // caches are in grid coordinates.
            var pointAsOffset = MapAddSplitterAreaPointToGridOffset( pt );
            SplitDefinition( pointAsOffset );
        }

        private Style GetThumbStyle()
        {
            return _impl.GetThumbStyle();
        }

        private Style GetTempThumbStyle()
        {
            return _impl.GetTempThumbStyle();
        }

        private void UnregisterForPermanentSplitterEvents( Thumb t )
        {
            t.DragStarted -= HandleThumbDragStarted;
            t.DragDelta -= HandleThumbDragDelta;
            t.DragCompleted -= HandleThumbDragCompleted;
            t.KeyDown -= OnThumbKeyDown;
        }

        private void RegisterForPermanentSplitterEvents( Thumb t )
        {
            t.DragStarted += HandleThumbDragStarted;
            t.DragDelta += HandleThumbDragDelta;
            t.DragCompleted += HandleThumbDragCompleted;
            t.KeyDown += OnThumbKeyDown;
        }

        #endregion

        private Thumb CreatePermenentSplitter()
        {
            var thumb = new Thumb();
            thumb.Style = GetThumbStyle();
            RegisterForPermanentSplitterEvents( thumb );
            return thumb;
        }

        private UIElement CreateTempSplitter()
        {
            // Preview thumbs get no drag handlers; they only show a position.
            var tempThumb = new Thumb() { Style = GetTempThumbStyle() };
            return tempThumb;
        }
       
        #region Change Event Handling

        void RegisterForChangeEvents()
        {
            // Listens for changes to the model's definition collection; notifications arrive
            // through ReceiveWeakEvent.
            CollectionChangedEventManager.AddListener( _definitionCollectionProxy, this );
        }

        #endregion

        private void MoveSplitter( int index, DragCompletedEventArgs e )
        {
            // The whole resize is one transaction wrapping the per-definition update transactions
            // opened by UpdateSourceFromSpecs.
            using (var txn = _gridModelElement.TransactionManager.BeginTransaction( "moving splitter" ))
            {
                var delta = _impl.GetDragCompletedOffset( e );
                
                MoveSplitterCore( index, delta );
                txn.Commit();
            }
        }

        private void SplitDefinition( double desiredOffset )
        {
            // Child bounds are captured before the split so that each child can be put back where
            // it was after the rows or columns change beneath it.
            var childBounds = _gridModelElement.Children.Select( child =>
                                                                 {
                                                                     var uiModel = child as UIElementModel;
                                                                     return uiModel.Bounds;
                                                                 } ).
                ToArray();
            using (var txn = _gridModelElement.TransactionManager.BeginTransaction( "splitting definition" ))
            {
                using (var innerTxn = _gridModelElement.TransactionManager.BeginTransaction( "splitting definition inner" ))
                {
                    SplitDefinitionCore( desiredOffset );
                    innerTxn.Commit();
                }
                // The proxied grid is laid out between the two inner transactions so the new
                // definitions take effect before the saved bounds are reapplied.
                var g = (Grid)_gridModelElement.ProxiedObject;
                g.UpdateLayout();
                using (var innerTxn = _gridModelElement.TransactionManager.BeginTransaction( "child bounds update" ))
                {
                    // Children are matched to the saved bounds by position, which relies on the
                    // child list keeping its order across the split.
                    for (int index = 0;
                         index < _gridModelElement.Children.Count;
                         index++)
                    {
                        var child = (UIElementModel)_gridModelElement.Children[ index ];
                        child.Bounds = childBounds[ index ];
                    }
                    innerTxn.Commit();
                }
                txn.Commit();
            }
        }

        void HandleThumbDragStarted( object sender, DragStartedEventArgs e )
        {
            var thumb = sender as Thumb;
            thumb.IsTabStop = true;
            thumb.Focus();
            // Finds the splitter index from the thumb's position in the permanent area.
            _thumbIndex = _permanentSplitterArea.Children.IndexOf( thumb );
            _unrestrictedOffset = _startOffset = GetSplitterPosition( thumb );
            // A thumb may move only between its neighbours, or the area's ends for the first and
            // last thumbs.
            _minDragOffset = ComputeMinDragPosition( _thumbIndex );
            _maxDragOffset = ComputeMaxDragPosition( _thumbIndex );
            
            // When both limits coincide there is no room to move, so the drag is cancelled and no
            // preview is created.
            if (_minDragOffset == _maxDragOffset)
            {
                thumb.CancelDrag();
                return;
            }

            _tempSplitter = CreateTempSplitter();
            // Only the preview follows the drag; the permanent thumb stays put until the change is
            // committed and the thumbs are rebuilt.
            SetSplitterPosition( _tempSplitter, _unrestrictedOffset );
            _tempSplitterArea.Children.Add( _tempSplitter );
        }

        private void OnThumbKeyDown( object sender, KeyEventArgs e )
        {
            var thumb = sender as Thumb;
            switch (e.Key)
            {
                // Escape cancels the drag, so the completed handler gets a cancelled result and
                // makes no change.
                case Key.Escape:
                    thumb.CancelDrag();
                    break;
            }
            // Every key is marked handled, not only Escape.
            e.Handled = true;
        }

        void HandleThumbDragDelta( object sender, DragDeltaEventArgs e )
        {
            // The preview position is the accumulated delta pinned to the limits saved at drag
            // start.
            _unrestrictedOffset += _impl.GetDragDeltaOffset(e);
            var thumbOffset = MathUtilities.Pin( _unrestrictedOffset, _minDragOffset, _maxDragOffset );
            SetSplitterPosition( _tempSplitter, thumbOffset );
        }

        void HandleThumbDragCompleted( object sender, DragCompletedEventArgs e )
        {
            var thumb = sender as Thumb;
            thumb.IsTabStop = false;
            if (!e.Canceled)
            {
                MoveSplitter( _thumbIndex, e );
            }
            // The preview is removed whether or not the drag was cancelled.
            _tempSplitterArea.Children.Remove( _tempSplitter );
            _tempSplitter = null;
        }

        /// <summary>
        /// Yields the running total of all extents but the last, so n definitions give n-1 splitter
        /// offsets; extents 100, 200, 50 give 100 and 300.
        /// </summary>
        IEnumerable< double > GetSplitterOffsets()
        {
            double currentOffset = 0;
            for (int i = 0;
                 i < _definitionExtentCache.Count - 1;
                 i++)
            {
                currentOffset += _definitionExtentCache[ i ];
                yield return currentOffset;
            }
        }

        /// <summary>
        /// Scales a grid offset by the ratio of the splitter area's extent to the grid's extent;
        /// with an area of 150 and a grid of 300, offset 100 maps to 50.
        /// </summary>
        double MapGridOffsetToTempAreaOffset( double offset )
        {
            var splitterAreaLength = _impl.GetUIElementExtent(_tempSplitterArea);
            var gridLength = _impl.GetUIElementExtent(_adornedGrid);
            return (offset * splitterAreaLength) / gridLength;
        }

        void SetSplitterPosition( UIElement splitter, double position )
        {
            _impl.SetSplitterPosition(splitter, position);
        }
        
        double GetSplitterPosition( UIElement splitter )
        {
            return _impl.GetSplitterPosition(splitter);
        }

        void UpdateSplitterPositionFromPoint( UIElement splitter, Point pt )
        {
            var pos = _impl.PointToOffset(pt);
            SetSplitterPosition( splitter, pos );
        }

        double MapAddSplitterAreaPointToGridOffset( Point pt )
        {
            var pos = _impl.PointToOffset(pt);
            var result = MapSplitterOffsetToGridOffset( pos );
            return result;
        }

        /// <summary>
        /// Inverse of MapGridOffsetToTempAreaOffset: with an area of 150 and a grid of 300, offset
        /// 50 maps back to 100.
        /// </summary>
        double MapSplitterOffsetToGridOffset( double offset )
        {
            var tempSplitterLength = _impl.GetUIElementExtent(_tempSplitterArea);
            var gridLength = _impl.GetUIElementExtent(_adornedGrid);
            var result = (offset * gridLength) / tempSplitterLength;
            return result;
        }

        private void MoveSplitterCore( int index, double delta )
        {
            // A zero delta leaves the definitions unchanged and writes nothing to the model.
            if (delta == 0)
            {
                return;
            }
            // The new position is pinned again with the limits saved at drag start, so the
            // committed result matches the pinned preview.
            var newOffset = _startOffset + delta;
            newOffset = MathUtilities.Pin( newOffset, _minDragOffset, _maxDragOffset );
            
            var desiredWidth = MapSplitterOffsetToGridOffset( newOffset );

            var definitionOffset = GetDefinitionOffset( index );
            // The left definition's new extent is the new position in grid coordinates minus that
            // definition's start.
            var newWidth = desiredWidth - definitionOffset;
            
            var splitterExtent = GetSplitterExtent( index );

            // The right definition takes the rest of the pair's combined extent, so the pair keeps
            // its total. With a 1:1 mapping and definitions of 100 and 200 starting at 0, dragging
            // by +50 gives 150 and 150.
            var newWidthNext = splitterExtent - newWidth;

            var definitionSpec = new DefinitionSpec( _specs[ index ].Unit, newWidth );
            var nextDefinitionsSpec = new DefinitionSpec( _specs[ index + 1 ].Unit, newWidthNext );
            // An Auto definition keeps its Auto unit, so the new size is kept as a minimum or
            // maximum extent instead.
            if (_specs[ index ].Unit == GridUnitType.Auto)
            {
                AdaptAutoSpec( definitionSpec, _specs[index].Extent );
            }

            if (_specs[ index + 1 ].Unit == GridUnitType.Auto)
            {
                AdaptAutoSpec( nextDefinitionsSpec, _specs[index + 1].Extent );
            }
            _specs[ index ] = definitionSpec;
            _specs[ index + 1 ] = nextDefinitionsSpec;
            UpdateSourceFromSpecs();
        }

        /// <summary>
        /// A grown Auto definition gets the new size as its minimum and a shrunk one gets it as its
        /// maximum; an unchanged size sets neither.
        /// </summary>
        void AdaptAutoSpec( DefinitionSpec spec, double origExtent )
        {
            if (origExtent < spec.Extent)
            {
                spec.MinExtent = spec.Extent;
                return;
            }

            if (origExtent > spec.Extent)
            {
                spec.MaxExtent = spec.Extent;
            }
        }

        /// <summary>
        /// Returns the grid extent left after all non-Star specs, floored at zero; a grid of 300
        /// with one 100 pixel spec leaves 200.
        /// </summary>
        private double ComputeExtentForStars()
        {
            var starExtent =
                _specs.Where( spec => spec.Unit != GridUnitType.Star ).
                    Select( spec => spec.Extent ).Sum();
            return Math.Max(0, _impl.GetUIElementExtent(AdornedGrid) - starExtent);
        }

        /// <summary>
        /// Every spec becomes a freshly created definition proxy, replacing the existing entry at
        /// its index or being appended past the end.
        /// </summary>
        private void UpdateSourceFromSpecs()
        {
            var starExtent = ComputeExtentForStars();
            for (var i = 0;
             i < _specs.Count;
             i++)
            {
                var spec = _specs[ i ];
                var definition = CreateNewDefinitionProxy();
                double extent = spec.Extent;
                // Star extents are turned into weights by dividing by the space left for Star
                // definitions, rounded to two decimals; with 200 left, stars of 120 and 80 become
                // 0.6 and 0.4.
                if (spec.Unit == GridUnitType.Star)
                {
                    if (starExtent == 0)
                    {
                        extent = 0;
                    }
                    else
                    {
                        extent = Math.Round( spec.Extent / starExtent, 2 );
                    }
                }
                else if (spec.Unit == GridUnitType.Auto)
                {
                    // Auto definitions are written with value 1, since the sizing is carried by
                    // the min and max extents set by AdaptAutoSpec.
                    extent = 1;
                }
                var extentValue = new GridLength( extent, spec.Unit );
                
                definition.SetValueProperty(_extentIdentifier, extentValue);
                definition.SetValueProperty( _minExtentIdentifier, spec.MinExtent );
                definition.SetValueProperty( _maxExtentIdentifier, spec.MaxExtent );
                
                using (var trans = _gridModelElement.TransactionManager.BeginTransaction( "update" ))
                {
                    if (i < _definitionCollectionProxy.Count)
                    {
                        _definitionCollectionProxy[ i ] = definition;
                    }
                    else
                    {
                        _definitionCollectionProxy.Add( definition );
                    }
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Combined extent of the two definitions beside the splitter at this index.
        /// </summary>
        double GetSplitterExtent( int splitterIndex )
        {
            return GetLogicalDefinitionExtent( splitterIndex ) + GetLogicalDefinitionExtent( splitterIndex + 1 );
        }

        private void SplitDefinitionCore( double desiredOffset )
        {
            // The definition under the offset is cut there: the left part runs from its start to
            // the offset and the right part gets the remainder. Splitting a 300 extent starting at
            // 100 at offset 250 gives 150 and 150.
            var definitionIndex = GetDefinitionFromOffset( desiredOffset );
            var definitionOffset = GetDefinitionOffset( definitionIndex );
            var newWidth = desiredOffset - definitionOffset;
            var definitionExtent = GetLogicalDefinitionExtent( definitionIndex );
            var newSize = definitionExtent - newWidth;

            var unit = GetDefinitionUnit( definitionIndex );
            if (unit == GridUnitType.Auto)
            {
                unit = GridUnitType.Pixel; // prevent two auto
            }
            var leftSpec = new DefinitionSpec( unit, newWidth );
            var rightSpec = new DefinitionSpec( unit, newSize );
            // With no specs, as for a grid without definitions, nothing is removed and the two new
            // specs become the only ones.
            if (_specs.Count != 0)
            {
                _specs.RemoveAt( definitionIndex );
            }
            _specs.Insert( definitionIndex, leftSpec );
            _specs.Insert( definitionIndex + 1, rightSpec );
            UpdateSourceFromSpecs();
        }

        private double ComputeMinDragPosition( int thumbIndex )
        {
            // The first thumb may be dragged to the start of the area.
            if (thumbIndex == 0)
            {
                return 0;
            }
            return GetSplitterPosition( _permanentSplitterArea.Children[ thumbIndex - 1 ] );
        }

        private double ComputeMaxDragPosition( int thumbIndex )
        {
            // The last thumb may be dragged to the end of the splitter area.
            if( thumbIndex >= _permanentSplitterArea.Children.Count - 1)
            {
                return _impl.GetUIElementExtent(_tempSplitterArea);
            }
            return GetSplitterPosition( _permanentSplitterArea.Children[ thumbIndex + 1 ] );
        }

        public double GetDefinitionOffset( int definitionIndex )
        {
            // With no definitions the only definition starts at 0.
            if (_definitionOffsetCache.Count == 0)
            {
                return 0;
            }
            return _definitionOffsetCache[ definitionIndex ];
        }

        double GetLogicalDefinitionExtent( int definitionIndex )
        {
            if (_definitionExtentCache.Count == 0)
            {
                // Used only when no definitions exist, where the whole grid is one definition;
                // the grid's extent along the edited axis is returned.
                return _impl.GetUIElementExtent(_adornedGrid);
            }
            return _definitionExtentCache[ definitionIndex ];
        }

        GridUnitType GetDefinitionUnit( int definitionIndex )
        {
            // A grid without definitions behaves as one Star definition, so splitting it gives two
            // Star specs.
            if (_definitionOffsetCache.Count == 0)
            {
                return GridUnitType.Star;
            }
            return _specs[ definitionIndex ].Unit;
        }

        public int GetDefinitionFromOffset( double desiredOffset )
        {
            if (_definitionOffsetCache.Count == 0)
            {
                return 0;
            }
            // Takes the entry before the first offset greater than the target; offsets 0, 100, 250
            // and target 120 give index 1. A target past every offset gives -1 from FindIndex, and
            // a match at position 0 also gives a negative result, so both cases map to the last
            // definition.
            var index = _definitionOffsetCache.FindIndex( offset => desiredOffset < offset ) - 1;
            if (index < 0)
            {
                return _definitionOffsetCache.Count - 1;
            }
            return index;
        }

        private void InitSpecsFromSource()
        {
            _specs.Clear();
            _impl.InitSpecsFromSource(_specs);
        }

        private void InitExtentCache()
        {
            _definitionExtentCache.Clear();
            _impl.InitExtentCache( _definitionExtentCache );
        }

        private void InitOffsetCache()
        {
            _definitionOffsetCache.Clear();
            _impl.InitOffsetCache( _definitionOffsetCache );
        }

        internal Grid AdornedGrid
        {
            get { return _adornedGrid; }
        }

        /// <summary>
        /// The definition element is built by a XamlElementFactory taken from the host's
        /// composition container, using the type supplied by the implementation.
        /// </summary>
        private XamlElement CreateNewDefinitionProxy()
        {
            var xefac = _gridModelElement.Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            return xefac.FromType(_impl.GetDefinitionType());
        }

        #region IWeakEventListener Members

        public bool ReceiveWeakEvent( Type managerType, object sender, EventArgs e )
        {
            // Only collection-change notifications are handled and reported as received; anything
            // else returns false.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                OnDefinitionsChanged( sender, (NotifyCollectionChangedEventArgs)e );
                return true;
            }
            return false;
        }

        #endregion
    }
}
