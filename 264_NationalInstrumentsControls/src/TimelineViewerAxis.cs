using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a timeline viewer axis.
    /// </summary>
    public class TimelineViewerAxis : RangeScale
    {    	
        /// <summary>
        /// Identifies the <see cref="Range"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register("Range",  typeof(Range<double>), typeof(TimelineViewerAxis),  new PropertyMetadata(Internal.Default<double>.Range, RangeChangedShim));

        /// <summary>
        /// Identifies the <see cref="IsInverted"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsInvertedProperty = DependencyProperty.Register("IsInverted", typeof(bool), typeof(TimelineViewerAxis),  new PropertyMetadata(false, IsInvertedChangedShim));
        
        /// <summary>
        /// Identifies the MajorGridLines dependency property.
        /// </summary>
        public static readonly DependencyProperty MajorGridLinesProperty = DependencyProperty.Register("MajorGridLines", typeof(GridLines), typeof(TimelineViewerAxis),  new PropertyMetadata(new GridLines().SafeFreeze(), MajorGridLinesChangedShim));
    		
        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InteractionModeProperty = DependencyProperty.Register("InteractionMode", typeof(ScaleInteractionMode), typeof(TimelineViewerAxis),  new PropertyMetadata(ScaleInteractionMode.Pan, InteractionModeChangedShim));

        private IDataMapperProxy<double> _privateBackingFieldForProperty_DataMapperProxy;
        bool _privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL;
        bool _privateBackingFieldForProperty_IsInverted_RevertingDependencyPropertyChange_SL;
        bool _privateBackingFieldForProperty_MajorGridLines_RevertingDependencyPropertyChange_SL;
        bool _privateBackingFieldForProperty_InteractionMode_RevertingDependencyPropertyChange_SL;
    
        ISupportChildren _parent;
        GridLinesRenderer<double> _gridLinesRenderer;
        Orientation _orientation = Orientation.Horizontal;
        RangeAdjuster _adjuster = RangeAdjuster.FitLoosely;

        /// <summary>
        /// Initializes a new instance of the TimelineViewerAxis class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static TimelineViewerAxis()
        {
        }
    	
        /// <summary>
        /// Initializes a new instance of the TimelineViewerAxis class.
        /// </summary>
        public TimelineViewerAxis()
        {
        }
		
        /// <summary>
        /// Initializes a new instance of the TimelineViewerAxis class.
        /// </summary>
        public TimelineViewerAxis(object label)
        {
            this.Label = label;
        }

        /// <summary>
        /// Gets or sets the range of the axis. - The range is the collection of values that the axis spans. By default, it is set to the range of all conceivable values.
        /// </summary>
        public Range<double> Range
        {
            get
            {
                return (Range<double>) GetValue(RangeProperty);
            }
            set
            {
                SetValue(RangeProperty, value);
            }
        }

        private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = (TimelineViewerAxis) d;
            // Re-entry guard: the SetValue that restores the old value below calls this callback
            // again, and this flag makes that nested call return before it can re-run the checks
            // or side effects.
            if (me._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL )
            {
                return;
            }
            // The platform has no built-in freezing of dependency objects, so a frozen axis puts
            // the old value back first and then fails the guard; the property is left unchanged
            // when the error is reported.
            if (me.IsFrozen)
            {
                me._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL = true;
                me.SetValue(RangeProperty,e.OldValue);
                me._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL = false;
                Guard<TimelineViewerAxis> g = me.GuardValue("this");
                g.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", me);
            }
            object newValue = e.NewValue;
            // An empty range is rejected the same way: the old value is restored before the guard
            // fails, so Range never holds an empty range.
            var typed = Internal.DependencyPropertyCallbacks.IsNotEmptyRange<double>(newValue);
            if (!typed)
            {
                me._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL = true;
                me.SetValue(RangeProperty, e.OldValue);
                me._privateBackingFieldForProperty_Range_RevertingDependencyPropertyChange_SL = false;
                Guard<object> g = ((object) newValue).GuardParam("value");
                g.Satisfies(false, "'{0}' is not a valid value for property 'Range'.", newValue);
            }
            // The mapper takes the new range before subproperty listeners are told, so anything
            // they read through GetDataMapper already matches Range.
            me.OnRangeChanged();    
            me.OnSubpropertyChanged();
        }    
        
        /// <summary>
        /// Gets or sets whether or not the axis is inverted. - By default, this property is set to false, which means that the axis mapping of <see cref="Range"/> uses the default mapping for the axis's type. For a <see cref="LinearScale"/> object, the default is low range to high range, left to right or bottom to top. For a <see cref="LogarithmicScale"/> object, <see cref="TimelineViewerAxis.Range"/> must have a positive <see cref="Range&lt;Double&gt;.Low"/>, and the default is the range low on the left or bottom to the higher values to the right or top.
        /// </summary>
        public bool IsInverted
        {
            get
            {
                return (bool) GetValue(IsInvertedProperty);
            }
            set
            {
                SetValue(IsInvertedProperty, value);
            }
        }
        
        private static void IsInvertedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = (TimelineViewerAxis) d;
            // Same re-entry guard as for Range, used while the frozen check restores the old
            // value.
            if (me._privateBackingFieldForProperty_IsInverted_RevertingDependencyPropertyChange_SL )
            {
                return;
            }
            if (me.IsFrozen)
            {
                me._privateBackingFieldForProperty_IsInverted_RevertingDependencyPropertyChange_SL = true;
                me.SetValue(IsInvertedProperty,e.OldValue);
                me._privateBackingFieldForProperty_IsInverted_RevertingDependencyPropertyChange_SL = false;
                Guard<TimelineViewerAxis> g = me.GuardValue("this");
                g.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", me);
            }
            // The mapper's inversion is updated before subproperty listeners run.
            me.OnIsInvertedChanged();    
            me.OnSubpropertyChanged();
        }    
        
        /// <summary>
        /// Gets or sets the grid lines that are displayed behind the plot area of the graph.
        /// </summary>
        public GridLines MajorGridLines
        {
            get
            {
                return (GridLines) GetValue(MajorGridLinesProperty);
            }
            set
            {
                SetValue(MajorGridLinesProperty, value);
            }
        }

        private static void MajorGridLinesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = (TimelineViewerAxis) d;
            // Same re-entry guard as for Range, used while the frozen check restores the old
            // value.
            if (me._privateBackingFieldForProperty_MajorGridLines_RevertingDependencyPropertyChange_SL )
            {
                return;
            }
            if (me.IsFrozen)
            {
                me._privateBackingFieldForProperty_MajorGridLines_RevertingDependencyPropertyChange_SL = true;
                me.SetValue(MajorGridLinesProperty,e.OldValue);
                me._privateBackingFieldForProperty_MajorGridLines_RevertingDependencyPropertyChange_SL = false;
                Guard<TimelineViewerAxis> g = me.GuardValue("this");
                g.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", me);
            }
            ((GridLines)e.OldValue).SafeSubpropertyChanged(me.MajorGridLinesSubpropertyChanged_SL, false);
            ((GridLines)e.NewValue).SafeSubpropertyChanged(me.MajorGridLinesSubpropertyChanged_SL, true);
            // The handler moves from the old GridLines to the new one first, so edits made inside
            // the new instance also rebuild the renderer and edits to the old one no longer do.
            me.OnMajorGridLinesChanged();    
            me.OnSubpropertyChanged();
        }    
        /// <summary>
        /// Raised when a property inside the current MajorGridLines changes; it causes the same
        /// rebuild as replacing the whole object.
        /// </summary>
        void MajorGridLinesSubpropertyChanged_SL(object sender, EventArgs e)
        {
            OnMajorGridLinesChanged();
            OnSubpropertyChanged();
        }
        
        /// <summary>
        /// Gets or sets how the axis handles mouse interactions. - When <see cref="InteractionMode"/> is <see cref="ScaleInteractionMode.Zoom"/>, you can use the mouse wheel to zoom in and out on the axis. When <see cref="InteractionMode"/> is <see cref="ScaleInteractionMode.Pan"/>, you can use the mouse to pan the axis between the minimum and maximum values.
        /// </summary>
        public ScaleInteractionMode InteractionMode
        {
            get
            {
                return (ScaleInteractionMode) GetValue(InteractionModeProperty);
            }
            set
            {
                SetValue(InteractionModeProperty, value);
            }
        }
        
        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = (TimelineViewerAxis) d;
            // Same re-entry guard as for Range, used while the frozen check restores the old
            // value.
            if (me._privateBackingFieldForProperty_InteractionMode_RevertingDependencyPropertyChange_SL )
            {
                return;
            }
            if (me.IsFrozen)
            {
                me._privateBackingFieldForProperty_InteractionMode_RevertingDependencyPropertyChange_SL = true;
                me.SetValue(InteractionModeProperty,e.OldValue);
                me._privateBackingFieldForProperty_InteractionMode_RevertingDependencyPropertyChange_SL = false;
                Guard<TimelineViewerAxis> g = me.GuardValue("this");
                g.Satisfies(false, "Cannot set a property on object '{0}' because it is in a read-only state.", me);
            }
            // Interaction mode does not touch the mapper; it only causes a redraw.
            me.OnInteractionModeChanged();    
            me.OnSubpropertyChanged();
        }    
        #region Initialization
        private IDataMapperProxy<double> DataMapperProxy
        {
            get
            {
                // The proxy is created lazily on first use, from the ScaleKind current at that
                // moment. Later ScaleKind changes swap the mapper inside the proxy and keep the
                // same proxy.
                if (ReferenceEquals(_privateBackingFieldForProperty_DataMapperProxy,null))
                {
                    DataMapperProxy = CreateDataMapperProxy();
                }
                return _privateBackingFieldForProperty_DataMapperProxy;
            }
            set
            {
                // The field is written only when the value differs, so setting the same proxy
                // again does nothing.
                if (!EqualityComparer<IDataMapperProxy<double>>.Default.Equals(_privateBackingFieldForProperty_DataMapperProxy, value))
                {
                    _privateBackingFieldForProperty_DataMapperProxy = value;
                }
            }
        }
        #endregion
        
        #region Freezable

        /// <summary>
        /// Freezes the current properties.
        /// </summary>
        protected override void FreezeProperties()
        {
            base.FreezeProperties();
            // The grid lines are a subproperty, so they are frozen together with the axis.
            // Otherwise they could still be edited through a frozen axis.
            MajorGridLines.SafeFreeze();
        }
        #endregion
        #region Mapping

        /// <summary>
        /// Gets an object that can convert double values from data space to coordinate space.
        /// </summary>
        /// <returns>A double value.</returns>
        public IDataMapper<double> GetDataMapper()
        {
            return DataMapperProxy;
        }

        /// <summary>
        /// Gets an object that can convert double values from data space to coordinate space.
        /// </summary>
        /// <param name="context">An IGraph object.</param>
        /// <returns>An IDataMapper object.</returns>
        public override IDataMapper GetDataMapper(object context)
        {
            // Context is only checked for null. Every context gets the same proxy.
            context.GuardParam("context").NotNull();
            return DataMapperProxy;
        }
        #endregion

        #region Present and Clean

        /// <summary>
        /// See <see cref="VisualPresenter.Present(ScalePresenter)"/>.
        /// </summary>
        /// <param name="presenter">The visual presenter.</param>
        protected override void Present(ScalePresenter presenter)
        {
            base.Present(presenter);
    	    
            // Subdivisions are passed on only when a renderer is attached, meaning a parent is
            // registered and MajorGridLines is not null, and the presenter produced some.
            NotifyingCollection<double> subdivision = Present(presenter, DataMapper, InteractionMode.HasFlag(ScaleInteractionMode.Pan));
            if (subdivision != null && _gridLinesRenderer != null)
            {
                _gridLinesRenderer.Subdivisions = subdivision;
            }

        }

        /// <summary>
        ///  See <see cref="VisualPresenter.Clean(VisualPresenter)"/>.
        /// </summary>
        /// <param name="presenter">The visual presenter.></param>
        protected override void Clean(ScalePresenter presenter)
        {
            base.Clean(presenter);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The format without a label skips argument {1}, so a null Label never shows up in the
            // text.
            var format = (Label == null) ?  "{0}: Range=[{2}]" : "{0}: Label={1}, Range=[{2}]";
            return format.FormatWithCurrentCulture(
                GetType().GetDisplayName(),
                Label,
                Range);
        }
        #endregion

        /// <summary>
        /// Registers a parent timeline viewer.
        /// </summary>
        /// <param name="parent">The parent of this object.</param>
        public void RegisterTimelineViewerParent(ISupportChildren parent)
        {
            // Only one parent may be registered at a time. The guard checks the current field, not
            // the argument.
            _parent.GuardValue("this").ParentNotRegistered();
            _parent = parent;
            // The renderer needs _parent, so it is attached only after the field is set.
            UpdateGridLinesRenderer(true);
        }

        /// <summary>
        /// Unregisters a parent timeline viewer.
        /// </summary>
        /// <param name="parent">The parent of this object.</param>
        public void UnregisterTimelineViewerParent(ISupportChildren parent)
        {
            parent.GuardParam("parent").NotNull();
            _parent.GuardValue("this").SameParentRegistered(parent);
            // The renderer is detached while _parent is still set, because UpdateGridLinesRenderer
            // removes it from _parent.
            UpdateGridLinesRenderer(false);
            _parent = null;
        }

        private IRangeDataMapper<double> DataMapper
        {
            get
            {
                // A typed view of whatever mapper the proxy holds now; the cast asserts that it is
                // a range mapper.
                return DataMapperProxy.DataMapper.AssertType<IRangeDataMapper<double>>();
            }
            set
            {
                // The axis settings are copied onto the incoming mapper before the proxy adopts
                // it, so the new mapper starts in step with IsInverted, the adjuster and Range.
                value.IsInverted = IsInverted;
                value.RangeAdjuster = _adjuster;
                value.Range = Range;

                DataMapperProxy.Update(value);
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "DataMapper is owned by axis.")]
        private IDataMapperProxy<double> CreateDataMapperProxy()
        {
            var mapper = ScaleKind.CreateDataMapper<double>();
            var proxy = Proxy.Create(mapper);
            // A strong subscription: the axis owns the proxy, so the handler does not outlive it.
            proxy.DataMapperChanged += OnDataMapperChanged;
            return proxy;
        }

        private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // Range changes that come from the mapper are written back to Range, so the property
            // keeps showing the range the mapper actually uses.
            Range = DataMapper.Range;
        }

        private bool CanAcceptRange(Range<double> range)
        {
            return DataMapper.CanAcceptRange(range);
        }

        /// <summary>
        /// Any existing renderer is always torn down first, so repeated calls never leave two
        /// renderers on the parent. Passing false only removes. While a renderer exists or is being
        /// added, _parent must be non-null.
        /// </summary>
        private void UpdateGridLinesRenderer(bool add)
        {
            if (_gridLinesRenderer != null)
            {
                // Subdivisions are cleared so the detached renderer no longer keeps the last
                // presented collection.
                _gridLinesRenderer.Subdivisions = null;
                _parent.RemoveDependentChild(_gridLinesRenderer);
                _gridLinesRenderer = null;
            }

            if (add && MajorGridLines != null)
            {
                // The renderer is built over the proxy rather than the current mapper, so it
                // follows mapper swaps without being rebuilt.
                _gridLinesRenderer = MajorGridLines.GetRenderer(DataMapperProxy, true, true);
                _gridLinesRenderer.AxisOrientation = _orientation;
                _parent.AddDependentChild(_gridLinesRenderer);
            }
        }

        private void InvalidateGridlines()
        {
            // With no parent there is nowhere to attach a renderer; only the redraw is requested.
            if (_parent != null)
            {
                UpdateGridLinesRenderer(true);
            }
            OnInvalidated(EventArgs.Empty);
        }

        //sometimes properties modify the ViewPresenter's elements, and sometimes full invalidation/redraw is necessary.
        //The subsequent virtual calls use these two cases as their bases. 
        //These are the appropriate actions to take when each of these properties changes:
        // MajorGridLines: remove and recreate axis GridLinesRenderer, invalidate
        // ShowEdgeGridlines: invalidate
        // InteractionMode: invalidate
        // IsInverted: invalidate (set DataMapper.IsInverted=IsInverted)
        // Range: invalidate (set DataMapper.Range=Range)
       
        void OnMajorGridLinesChanged()
        {
            // Grid line changes rebuild the whole renderer rather than patching it.
            InvalidateGridlines();
        }

        void OnShowEdgeGridlinesChanged()
        {
            InvalidateGridlines();
        }

        void OnInteractionModeChanged()
        {
            OnInvalidated(EventArgs.Empty);
        }

        void OnIsInvertedChanged()
        {
            DataMapper.IsInverted = IsInverted;
            OnInvalidated(EventArgs.Empty);
        }

        void OnRangeChanged()
        {
            DataMapper.Range = Range;
            OnInvalidated(EventArgs.Empty);
        }

        /// <summary> 
        /// Called when <see cref="RangeScale.ScaleKind"/> changes.
        /// Update all ties to the DataMapper and DataMapperProxy.
        /// </summary>
        /// <param name="oldValue">The old value of ScaleKind.</param>
        /// <param name="newValue">The new value of ScaleKind.</param>
        protected override void OnScaleKindChanged(RangeScaleKind oldValue, RangeScaleKind newValue)
        {
            base.OnScaleKindChanged(oldValue, newValue);

            // Swapping the mapper inside the existing proxy keeps the proxy references held by the
            // renderer and by GetDataMapper callers valid.
            DataMapper = ScaleKind.CreateDataMapper<double>().AssertType<IRangeDataMapper<double>>();
            OnInvalidated(EventArgs.Empty);
        }
    }
}
