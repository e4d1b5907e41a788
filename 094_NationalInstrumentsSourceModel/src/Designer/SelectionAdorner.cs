using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// The adorner that shows selections.
    /// </summary>
    public class SelectionAdorner : Adorner, ISoftSelectionAdorder, IShowsSelectionAdorner, IWeakEventListener
    {
        /// <summary>
        /// Selection margin attached property.
        /// </summary>
        public static readonly DependencyProperty SelectionMargin = DependencyProperty.RegisterAttached(
            "SelectionMargin",
            typeof(Thickness),
            typeof(SelectionAdorner),
            new FrameworkPropertyMetadata(new Thickness(2, 2, 2, 2), FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Padding margin attached property.
        /// </summary>
        public static readonly DependencyProperty SelectionPaddingMargin = DependencyProperty.RegisterAttached(
            "SelectionPaddingMargin",
            typeof(Thickness),
            typeof(SelectionAdorner),
            new FrameworkPropertyMetadata(new Thickness(5, 5, 5, 5), FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Padding thickness attached property.
        /// </summary>
        public static readonly DependencyProperty SelectionPaddingThickness = DependencyProperty.RegisterAttached(
            "SelectionPaddingThickness",
            typeof(double),
            typeof(SelectionAdorner),
            new FrameworkPropertyMetadata(5.0, FrameworkPropertyMetadataOptions.None));

        private static readonly Brush _softSelectionMouseEnteredBrush = new SolidColorBrush(Color.FromArgb(0xff, 0xb7, 0xb7, 0xb7));
        private static readonly Brush _softSelectionBrush = new SolidColorBrush(Color.FromArgb(0xff, 0xe0, 0xe0, 0xe0));
        
        // These brushes are Expression Blend's selection colors.
        private static readonly Brush _selectionMouseEnteredBrush = new SolidColorBrush(Color.FromArgb(0xff, 0x4d, 0x73, 0x99));
        private static readonly Brush _selectionBrush = new SolidColorBrush(Color.FromArgb(0xff, 0x4d, 0x73, 0x99));

        VisualCollection _visualChildren;
        Dictionary<FrameworkElement, SelectionInfo> _selectedItems;
        SelectionTool _owningTool;
        FrameworkElement _elementForSelectedTransform;
        TranslateTransform _renderTransform;
        SelectionInfo _mouseOverInfo;     // Element the mouse is currently over.
        FrameworkElement _hasCapture;

        // Track the transaction manager so we know when actions have completed so we can figure out layout.
        ITransactionManager _watchedTransactionManager;

        // Maintain freeze position to be able to figure out delta.
        Point _startFreezePosition;

        bool _leftMouseDown;

        /// <summary>
        /// Gets the selection margin.
        /// </summary>
        /// <param name="element">Element with the attached property.</param>
        /// <returns>Margin size.</returns>
        public static Thickness GetSelectionMargin(DependencyObject element)
        {
            return (Thickness)element.GetValue(SelectionMargin);
        }

        /// <summary>
        /// Sets the selection margin.
        /// </summary>
        /// <param name="element">Element with the attached property.</param>
        /// <param name="value">Margin size.</param>
        public static void SetSelectionMargin(DependencyObject element, Thickness value)
        {
            element.SetValue(SelectionMargin, value);
        }

        /// <summary>
        /// Gets the padding margin.
        /// </summary>
        /// <param name="element">Element with the attached property.</param>
        /// <returns>Padding size.</returns>
        public static Thickness GetSelectionPaddingMargin(DependencyObject element)
        {
            return (Thickness)element.GetValue(SelectionPaddingMargin);
        }

        /// <summary>
        /// Sets the padding margin.
        /// </summary>
        /// <param name="element">Element with the attached property.</param>
        /// <param name="value">Padding size.</param>
        public static void SetSelectionPaddingMargin(DependencyObject element, Thickness value)
        {
            element.SetValue(SelectionPaddingMargin, value);
        }

        /// <summary>
        /// Gets the padding thickness.
        /// </summary>
        /// <param name="element">Element with the attached property.</param>
        /// <returns>Thickness.</returns>
        public static double GetSelectionPaddingThickness(DependencyObject element)
        {
            return (double)element.GetValue(SelectionPaddingThickness);
        }

        /// <summary>
        /// Sets the padding thickness,
        /// </summary>
        /// <param name="element">Element with the attached property.</param>
        /// <param name="value">Padding thickness.</param>
        public static void SetSelectionPaddingThickness(DependencyObject element, double value)
        {
            element.SetValue(SelectionPaddingThickness, value);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SelectionAdorner"/> class
        /// using the selectionTool as visual owner.
        /// </summary>
        /// <remarks>
        /// The selection tool is the UIElement over which to select things.
        /// It also owns the selection behavior.
        /// </remarks>
        /// <param name="tool">Selection tool.</param>
        public SelectionAdorner(SelectionTool tool)
            : base(tool)
        {
            _owningTool = tool;
            _visualChildren = new VisualCollection(this);
            _selectedItems = new Dictionary<FrameworkElement, SelectionInfo>();
            _renderTransform = new TranslateTransform();
            RenderTransform = _renderTransform;

            // When mouse is over the adorner but not implicitly over a child
            // just clear the mouse over states. 
            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
            
            // Start a drag if the mouse moves while the left button is down.
            MouseLeftButtonDown += OnMouseLeftButtonDown;
            MouseLeftButtonUp += OnMouseLeftButtonUp;
            MouseMove += OnMouseMove;
            
            LayoutUpdated += OnLayoutUpdated;
        }

        /// <summary>
        /// Gets the owning <see cref="Tool"></see>
        /// </summary>
        public SelectionTool Tool
        {
            get { return _owningTool; }
        }

        /// <summary>
        /// Gets the element for transform. In designer, this is EditPanel.
        /// </summary>
        public FrameworkElement ElementForSelectedTransform
        {
            get
            {
                if (_elementForSelectedTransform == null)
                {
                    _elementForSelectedTransform = AdornerHelper.GetDecorator(this);
                }

                return _elementForSelectedTransform;
            }
        }

        /// <summary>
        /// Add an element to the current selection.
        /// </summary>
        /// <param name="selectedElement">UIElement.</param>
        /// <param name="soft">If true mostly transparent selection rectangle.</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Windows.Shapes.Rectangle", Justification = "TODO")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Disposeobjectsbeforelosingscope", Justification = "I'mputtinginmemberanddisposelater.")]
        public void AddToSelection(FrameworkElement selectedElement, bool soft)
        {
            SelectionInfo info = null;
            // An element already selected gets no new visuals; only its soft/hard state is
            // updated, so adding the same element twice is a restyle, not a duplicate.
            _selectedItems.TryGetValue(selectedElement, out info);
            if (info != null)
            {
                info.SoftSelection = soft;
                return;
            }

            Rectangle selection = new Rectangle();
            
            // To determine the size of the adorner, start with the model half of the designer.
            // Get the size of the visual.  Ask the owning panel.
            Rect visualRect = PlatformSupport.GetVisualRect(selectedElement, DesignerNodeHelpers.GetParentPanel(selectedElement));

            // If the size of something is infinity don't create an adorner. 
            // Doing this in a grid that isn't sized will cause infinity.
            if (Double.IsInfinity(visualRect.Width) || Double.IsInfinity(visualRect.Height))
            {
                return;
            }

            // The listener follows the source file's current transaction manager, so outlines keep
            // refreshing after the manager changes.
            RegisterAtomicActionComplete();

            SelectionInfo newInfo = null;
            ISelectableItem selectable = DesignerNodeHelpers.GetNonInheritedInterface<ISelectableItem>(selectedElement);
            // Items that opt out of the standard outline supply their own visual, which may be
            // null; a null visual yields an info with no visuals but it is still tracked as
            // selected.
            if (selectable != null && !selectable.ShowStandardSelectionAdorner)
            {
                FrameworkElement element = selectable.GetSelectionVisual();
                newInfo = new CustomSelectionInfo(selectedElement, this) { Visual = element };
            }
            else
            {
                newInfo = new StandardSelectionInfo(selectedElement, this);
            }

            if (newInfo != null)
            {
                // The info must be stored before SoftSelection is set, and the default is soft, so
                // setting soft to true raises no change while setting false restyles immediately.
                _selectedItems.Add(selectedElement, newInfo);
                newInfo.SoftSelection = soft;
                foreach(FrameworkElement element in newInfo.Visuals)
                {
                    // The Tag links each visual back to its info so that hit-testing on a visual
                    // can find the selected element through GetInfoFromSource.
                    element.Tag = newInfo;
                    _visualChildren.Add(element);
                }
                InvalidateMeasure();
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Listening moves to the source file's current transaction manager whenever it differs
        /// from the one being watched.
        /// </summary>
        void RegisterAtomicActionComplete()
        {
            if (Tool.Designer != null && Tool.Designer.SourceFile.TransactionManager != null && Tool.Designer.SourceFile.TransactionManager != _watchedTransactionManager)
            {
                if (_watchedTransactionManager != null)
                {
                    AtomicActionCompleteEventManager.RemoveListener(_watchedTransactionManager, this);
                }
                _watchedTransactionManager = Tool.Designer.SourceFile.TransactionManager;
                AtomicActionCompleteEventManager.AddListener(_watchedTransactionManager, this);
            }
        }

        /// <summary>
        /// Remove an element from the current selection.
        /// </summary>
        /// <param name="selectedElement">Element to remove from the selection.</param>
        public void RemoveFromSelection(FrameworkElement selectedElement)
        {
            SelectionInfo info = null;
            _selectedItems.TryGetValue(selectedElement, out info);
            if (info != null)
            {
                // Visuals are removed from both collections before Dispose so the info's Loaded
                // and Unloaded handlers are detached only after it is out of the tree.
                foreach (FrameworkElement element in info.Visuals)
                {
                    _visualChildren.Remove(element);
                }
                info.Dispose();
                _selectedItems.Remove(selectedElement);

                // Remove mouse over information if necessary.
                if (_mouseOverInfo != null && _mouseOverInfo.Element == selectedElement)
                {
                    _mouseOverInfo.MouseOver = false;
                    _mouseOverInfo = null;
                }
            }
        }

        /// <summary>
        /// Clears the entire selection.
        /// </summary>
        public void ClearSelection()
        {
            // Clear the selected items.  Can't remove while iterating.
            List<FrameworkElement> removeElements = new List<FrameworkElement>(_selectedItems.Keys);
            foreach (FrameworkElement element in removeElements)
            {
                RemoveFromSelection(element);
            }
        }

        /// <summary>
        /// Check to see if element is selected.
        /// </summary>
        /// <param name="element">Element to check to see if it is selected.</param>
        /// <returns>True if the element is selected, false otherwise.</returns>
        public bool ElementIsSelected(FrameworkElement element)
        {
            return _selectedItems.ContainsKey(element);
        }

        /// <summary>
        /// Freeze adorner in place.  Freezing occurs only there is a setting to allow for such.
        /// </summary>
        /// <param name="startPosition">Position to hold the selection in place.</param>
        internal void Freeze(UIPosition startPosition)
        {
            // Freezing depends on a setting of the edit panel; when it is off the adorner keeps
            // following layout and FreezeDelta does nothing, since Frozen stays false.
            if (DesignerSurfaceProperties.GetFreezeDuringMovement(_owningTool.Designer.EditPanel))
            {
                // The start point is stored in parent coordinates so later mouse positions in the
                // same space give the drag delta.
                _startFreezePosition = startPosition.GetPosition(this.Parent as UIElement);
                Frozen = true;
                // A bitmap cache lets the frozen outlines move as a single image while only the
                // translate transform changes.
                CacheMode = new BitmapCache();
            }
        }

        /// <summary>
        /// Unfreeze the adorner too its original position.  No-op if it wasn't frozen.
        /// </summary>
        internal void Unfreeze()
        {
            if (DesignerSurfaceProperties.GetFreezeDuringMovement(_owningTool.Designer.EditPanel))
            {
                Frozen = false;
                // Resetting the translation before invalidating puts outlines back to where layout
                // places them, dropping the drag offset.
                _renderTransform.X = 0;
                _renderTransform.Y = 0;
                CacheMode = null;

                // Invalidate to get it to re-arrange.
                Invalidate();
            }
        }

        /// <summary>
        /// Update the delta position for where the mouse is currently.
        /// </summary>
        /// <param name="newPosition">Position to update to.</param>
        internal void FreezeDelta(UIPosition newPosition)
        {
            if (Frozen)
            {
                Point currPosition = newPosition.GetPosition(this.Parent as UIElement);
                // The offset is the distance moved since Freeze, e.g. start (100, 50) and current
                // (130, 45) give a translation of (30, -5).
                _renderTransform.X = currPosition.X - _startFreezePosition.X;
                _renderTransform.Y = currPosition.Y - _startFreezePosition.Y;
            }
        }

        /// <summary>
        /// Indicates if the adorner has been frozen.
        /// </summary>
        internal bool Frozen { get; private set; }

        /// <summary>
        /// Time to invalidate stuff.
        /// </summary>
        protected virtual void Invalidate()
        {
            // Each info invalidates first so custom visuals re-arrange, then the adorner
            // re-arranges all outlines.
            foreach (SelectionInfo info in _selectedItems.Values)
            {
                info.Invalidate();
            }

            InvalidateArrange();
        }

        /// <summary>
        /// Gets the desired transform.
        /// </summary>
        /// <param name="transform">Transform of our selected element.</param>
        /// <returns>Transform RenderTransform.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // The adorner's own transform is returned regardless of the selected element's
            // transform, so only the freeze translation is applied.
            return _renderTransform;
        }

        /// <summary>
        /// Called to Arrange and size the content of an Adorner object.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // While frozen no arrange is done, so outlines keep their last positions and only the
            // render transform moves them.
            if (Frozen == false)
            {
                // Arrange each adorner the order they were added (the dictionary maintains that
                // order).
                foreach(KeyValuePair<FrameworkElement, SelectionInfo> info in _selectedItems)
                {
                    // The platform does not promise dictionary order, so arrange order is only
                    // what the enumeration yields.
                    info.Value.Arrange(finalSize);
                }
            }

            return finalSize;
        }

        // Constrains a rect to a reasonable size for display.
        private static Rect ConstrainToReasonableRect(Rect boundingRect)
        {
            // Width and height are capped at 32000 so a huge element does not produce an oversized
            // outline; e.g. a 50000-wide bounds becomes 32000 wide, keeping its left edge.
            boundingRect.Width = Math.Min(boundingRect.Width, 32000);
            boundingRect.Height = Math.Min(boundingRect.Height, 32000);
            return boundingRect;
        }

        #region Overrides

        #region Visual Parent

        /// <summary>
        /// Returns the child at the specified index.
        /// </summary>
        /// <param name="index">Index for the adorner.</param>
        /// <returns>Requested child.</returns>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary>
        /// Gets the visual children count.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        #endregion

        #endregion

        public void UpdateToHardSelection()
        {
            // Only soft entries change, so each hardened item restyles once and already hard items
            // raise no change.
            foreach(var selectionInfo in _selectedItems)
            {
                if (selectionInfo.Value.SoftSelection)
                {
                    selectionInfo.Value.SoftSelection = false;
                }
            }
        }

        /// <summary>
        /// Receive an event from the event manager.
        /// </summary>
        /// <param name="managerType">Type of the event manager sending the event.</param>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">EventArgs.</param>
        /// <returns>True if the event was handled.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(AtomicActionCompleteEventManager))
            {
                AtomicActionCompleteEventArgs args = e as AtomicActionCompleteEventArgs;
                if (args != null)
                {
                    // If we didn't have something to work with the first pass we need to do another pass set flag accordingly.
                    if (args.Pass < 1)
                    {
                        args.NeedsAnotherPass = true;
                    }
                    else if (args.Pass == 1 && Visibility == Visibility.Visible)
                    {
                        // There is a case that if an action contains a call to ApplyTemplate() then a few dependency properties can be set in the control template, resulting in a change
                        // in layout on second pass. This precipitated a need for an additional pass.  However, no actual undoable action is present so that the
                        // recorded action needed to complete a "transaction" is not present.  So instead of attempting to record actions and prod the system
                        // to take its time till it is idle, We just invalidate arrange only. We don't want to attempt to work madly to keep up with adjusting selection
                        // if it's not visible..
                        InvalidateArrange();
                    }
                }
                // Any event from this manager is reported as handled, even when the args are of
                // another type.
                return true;
            }
            return false;
        }

        private void CheckForAnyLayoutChanged()
        {
            // The loop stops at the first changed item because one InvalidateArrange re-arranges
            // every selection.
            foreach (SelectionInfo selectedInfo in _selectedItems.Values)
            {
                if (selectedInfo.CheckForLayoutChanged())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Get the selection info from the source element.
        /// </summary>
        /// <param name="source">Source Element.</param>
        /// <returns>SelectionInfo.</returns>
        private SelectionInfo GetInfoFromSource(FrameworkElement source)
        {
            // The walk stops at the adorner itself so no Tag above it is ever matched; null is
            // returned when the source is not inside a selection visual.
            for (FrameworkElement element = source; element != null && element != this; element = VisualTreeWalker.GetParent(element).Visual as FrameworkElement)
            {
                if (element.Tag is SelectionInfo)
                {
                    return element.Tag as SelectionInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Process the Mouse Leave event.
        /// </summary>
        /// <remarks>This is necessitated by the fact that the system mouse leave event is not reliably generated.</remarks>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);

            // The info is kept after leaving so a later removal can still clear it; only its hover
            // flag is reset here.
            if (_mouseOverInfo != null)
            {
                _mouseOverInfo.MouseOver = false;
            }
        }

        /// <summary>
        /// Process the Mouse Enter event.
        /// </summary>
        /// <remarks>This is necessitated by the fact that the system mouse enter event is not reliably generated.</remarks>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
            ProcessMouseEnter(new UIPosition(this, e));
        }

        internal void ProcessMouseEnter(UIPosition position)
        {
            FrameworkElement element = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, position, null);
            SelectionInfo info = GetInfoFromSource(element);
            if (info != null)
            {
                // Hover is set on the newly found info without clearing a previous one; the old
                // hover is cleared only by mouse leave or removal.
                info.MouseOver = true;
                _mouseOverInfo = info;
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
            ProcessMouseLeftButtonDown(new UIPosition(this, e), DesignerUIHelpers.GetOriginalSource(e) as FrameworkElement);
        }

        internal void ProcessMouseLeftButtonDown(UIPosition position, FrameworkElement captureElement)
        {
            // The flag is set even when the click misses every selection, so a drag can still
            // start from the adorner.
            _leftMouseDown = true;

            FrameworkElement element = DesignerNodeHelpers.GetFrameworkElementAtPosition(this, position, null);
            SelectionInfo info = GetInfoFromSource(element);
            if (info != null)
            {
                // A plain click on a soft selection replaces the selection; with the extend or
                // shift key held it is kept as an addition.
                bool softReplace = info.SoftSelection &&
                                    !KeyboardHelpers.IsJustExtendKeyDown() &&
                                    !KeyboardHelpers.IsJustShiftKeyDown();
                _owningTool.SetClickPosition(position);
                _owningTool.SelectItem(info.Element, softReplace);
                // The capture element comes from the event's original source; when that is no
                // FrameworkElement, the adorner itself takes the mouse.
                _hasCapture = captureElement ?? this;
                _hasCapture.CaptureMouse();
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The tool handles the release first, then local drag state and capture are cleared.
            _owningTool.ProcessMouseLeftButtonUp(e);
            ProcessMouseLeftButtonUp();
        }

        internal void ProcessMouseLeftButtonUp()
        {
            _leftMouseDown = false;
            ReleaseCapture();
        }

        private void ReleaseCapture()
        {
            if (_hasCapture != null)
            {
                _hasCapture.ReleaseMouseCapture();
                _hasCapture = null;
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            ProcessMouseMove(new UIPosition(this, e));
        }

        internal bool LeftMouseDown
        {
            get { return _leftMouseDown; }
        }

        internal void ProcessMouseMove(UIPosition position)
        {
            // A drag starts only once the platform's drag threshold is passed while the left
            // button is still down; capture is released first so the tool can take the mouse.
            if (PlatformMouse.UserStartedDrag(position) && _leftMouseDown)
            {
                ReleaseCapture();
                _owningTool.InitiateDrag();
            }
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            // There appears to be a case where this gets called before we are added
            // to the visual tree when we are created for the design surface.
            if (Visibility == Visibility.Collapsed)
            {
                return;
            }

            CheckForAnyLayoutChanged();
        }

        /// <summary>
        /// Contains information about the selected items.
        /// </summary>
        private abstract class SelectionInfo : IDisposable
        {
            // Bounds the last time arrange was run.
            private Rect _lastArrangeRect;
            private bool _mouseOver;
            /// <summary>
            /// Loaded state starts true because the element is assumed to be in the tree when
            /// selected.
            /// </summary>
            private bool _elementLoaded;

            /// <summary>
            /// Must return all visuals used by the adorner.
            /// </summary>
            public abstract IEnumerable<FrameworkElement> Visuals { get; }

            public SelectionInfo(FrameworkElement element, SelectionAdorner owner)
            {
                Owner = owner;
                Element = element;
                Element.Loaded += OnElementLoaded;
                Element.Unloaded += OnElementUnloaded;
                _elementLoaded = true;
            }

            public Rect LastArrangeRect
            {
                get { return _lastArrangeRect; }
                set { _lastArrangeRect = value; }
            }

            public bool SoftSelection
            {
                get
                {
                    return _softSelected;
                }
                set
                {
                    if (_softSelected != value)
                    {
                        _softSelected = value;
                        OnSoftSelectedChanged();
                    }
                }
            }

            public bool MouseOver
            {
                get
                {
                    return _mouseOver;
                }
                set
                {
                    if (_mouseOver != value)
                    {
                        _mouseOver = value;
                        OnMouseOverChanged();
                    }
                }
            }

            public FrameworkElement Element { get; set; }
            protected SelectionAdorner Owner { get; private set; }

            /// <summary>
            /// New infos start soft, so the first SoftSelection = false is what applies hard
            /// styling.
            /// </summary>
            private bool _softSelected = true;

            public virtual void Arrange(Size finalSize)
            {
                // Determine the size of the element in terms of the rendering to render the rectangle.
                // For instance, if the render is 4x its actual size in, say, a scroll viewer, we need to
                // be 4x bigger.
                Rect bounds = this.Element.GetVisualBoundingRect(Owner.ElementForSelectedTransform);

                // The bounds are stored so CheckForLayoutChanged can compare against the last
                // arrange.
                this.LastArrangeRect = bounds;
            }

            public virtual void Invalidate()
            {
            }

            protected virtual void OnMouseOverChanged()
            {
            }

            protected virtual void OnSoftSelectedChanged()
            {
            }

            // Check to see if the bounds of the element receiving adorner selection has changed.
            internal bool CheckForLayoutChanged()
            {
                DesignerEditControl editControl = this.Owner.Tool.Designer;
                // No check is made while unloaded, frozen, or when the designer is missing or
                // inactive.
                if (_elementLoaded && !this.Owner.Frozen && editControl != null && editControl.IsActivated)
                {
                    try
                    {
                        Rect rect = Element.GetVisualBoundingRectUnsafe(Owner.ElementForSelectedTransform);
                        if (rect != LastArrangeRect)
                        {
                            // An empty rect is ignored, as the element may be momentarily
                            // detached; no arrange is triggered for it.
                            if (rect != default(Rect))
                            {
                                // Bounding rect changed while it was loaded.  SelectionInfo should be handling the invalidation.
                                Owner.InvalidateArrange();
                                return true;
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                        // Failing to compute bounds is treated as the element having left the
                        // tree, which stops further checks until it loads again.
                        OnElementUnloaded(null, null);
                    }
                    catch (InvalidOperationException)
                    {
                        OnElementUnloaded(null, null);
                    }
                }

                return false;
            }

            private void OnElementLoaded(object sender, RoutedEventArgs e)
            {
                if (!_elementLoaded)
                {
                    _elementLoaded = true;
                }
            }

            private void OnElementUnloaded(object sender, RoutedEventArgs e)
            {
                if (_elementLoaded)
                {
                    _elementLoaded = false;
                }
            }

            #region IDisposable Members

            public void Dispose()
            {
                // Handlers are detached so the selected element no longer holds a reference to
                // this info.
                Element.Loaded -= OnElementLoaded;
                Element.Unloaded -= OnElementUnloaded;
                GC.SuppressFinalize(this);
            }

            #endregion
        }

        /// <summary>
        /// Selection info for an element that uses the StandardSelectionInfo selection style.
        /// </summary>
        private class StandardSelectionInfo : SelectionInfo
        {
            /// <summary>
            /// Constructs a selection info.
            /// </summary>
            /// <param name="element">Element to be wrapped by the selection info.</param>
            /// <param name="owner">Owning SelectionAdorner.</param>
            public StandardSelectionInfo(FrameworkElement element, SelectionAdorner owner) : base(element, owner)
            {
                SelectionRect = new Rectangle();
                SelectionRect.Fill = null;
                SelectionRect.IsHitTestVisible = true;

                PaddingRect = new Rectangle();
                PaddingRect.IsHitTestVisible = true;
                PaddingRect.Fill = null;
                // A transparent stroke keeps the padding ring hit-testable without being seen,
                // widening the area that grabs the mouse.
                PaddingRect.Stroke = Brushes.Transparent;
                SetStrokeStyle();
            }
            
            /// <summary>
            /// Gets the selection rectangle.
            /// </summary>
            public Rectangle SelectionRect { get; set; }

            /// <summary>
            /// Gets the padding rectangle.
            /// </summary>
            public Rectangle PaddingRect { get; set; }

            public override IEnumerable<FrameworkElement> Visuals
            {
                get
                {
                    // Padding goes first so the selection outline is added after it and draws on
                    // top.
                    return new List<FrameworkElement>(new FrameworkElement[] { PaddingRect, SelectionRect });
                }
            }

            protected override void OnMouseOverChanged()
            {
                base.OnMouseOverChanged();

                SetStrokeStyle();
            }

            protected override void OnSoftSelectedChanged()
            {
                base.OnSoftSelectedChanged();

                SetStrokeStyle();
            }

            /// <summary>
            /// Arrange the rectangle.
            /// </summary>
            /// <param name="finalSize">Final Size.</param>
            public override void Arrange(Size finalSize)
            {
                base.Arrange(finalSize);
                Rect boundingRect = LastArrangeRect;
                // Invalid bounds leave both rectangles where they were last arranged.
                if (!DesignerNodeHelpers.IsInvalidBoundingRect(boundingRect))
                {
                    boundingRect = ConstrainToReasonableRect(boundingRect);
                    PaddingRect.StrokeThickness = GetSelectionPaddingThickness(Element);
                    Thickness margin = GetSelectionMargin(Element);
                    Thickness paddingMargin = GetSelectionPaddingMargin(Element);

                    // Sizes grow by the margins on both sides, e.g. width 100 with default padding
                    // 5 and margin 2 gives a 110-wide padding ring and 104-wide outline, each
                    // shifted left by its margin.
                    PaddingRect.Width = boundingRect.Width + paddingMargin.Left + paddingMargin.Right;
                    PaddingRect.Height = boundingRect.Height + paddingMargin.Top + paddingMargin.Bottom;
                    SelectionRect.Width = boundingRect.Width + margin.Left + margin.Right;
                    SelectionRect.Height = boundingRect.Height + margin.Top + margin.Bottom;
                    PaddingRect.Arrange(new Rect(
                        boundingRect.Left - paddingMargin.Left,
                        boundingRect.Top - paddingMargin.Top,
                        PaddingRect.Width,
                        PaddingRect.Height));
                    SelectionRect.Arrange(new Rect(
                        boundingRect.Left - margin.Left,
                        boundingRect.Top - margin.Top,
                        SelectionRect.Width,
                        SelectionRect.Height));
                }
            }

            private void SetStrokeStyle()
            {
                // Soft and hard styles differ only in brush; hover always means a 2.0 stroke with
                // a short dash, otherwise 1.0 with a longer dash.
                if (SoftSelection)
                {
                    if (MouseOver)
                    {
                        SelectionRect.Stroke = _softSelectionMouseEnteredBrush;
                        SelectionRect.StrokeThickness = 2.0;
                        SelectionRect.StrokeDashArray = new DoubleCollection() { 2.5, 1.0 };
                    }
                    else
                    {
                        SelectionRect.Stroke = _softSelectionBrush;
                        SelectionRect.StrokeThickness = 1.0;
                        SelectionRect.StrokeDashArray = new DoubleCollection() { 5.0, 2.0 };
                    }
                }
                else
                {
                    if (MouseOver)
                    {
                        SelectionRect.Stroke = _selectionMouseEnteredBrush;
                        SelectionRect.StrokeThickness = 2.0;
                        SelectionRect.StrokeDashArray = new DoubleCollection() { 2.5, 1.0 };
                    }
                    else
                    {
                        SelectionRect.Stroke = _selectionBrush;
                        SelectionRect.StrokeThickness = 1.0;
                        SelectionRect.StrokeDashArray = new DoubleCollection() { 5.0, 2.0 };
                    }
                }
            }
        }

        /// <summary>
        /// Selection info for an element that uses the CustomCallbackSelection selection style.
        /// </summary>
        private class CustomSelectionInfo : SelectionInfo
        {
            FrameworkElement _visual;

            public CustomSelectionInfo(FrameworkElement element, SelectionAdorner owner)
                : base(element, owner)
            {
            }

            public FrameworkElement Visual
            {
                get
                {
                    return _visual;
                }
                set
                {
                    // Setting the visual only stores it; the adorner adds visuals to its children
                    // only when the info is first added.
                    if (!Object.ReferenceEquals(_visual, value))
                    {
                        _visual = value;
                    }
                }
            }

            public override IEnumerable<FrameworkElement> Visuals
            {
                get
                {
                    List<FrameworkElement> visuals = new List<FrameworkElement>();
                    if (Visual != null)
                    {
                        visuals.Add(Visual);
                    }
                    return visuals;
                }
            }

            public override void Invalidate()
            {
                base.Invalidate();
                // Just rearrange the selection visual on invalidate.  Size may have changed.
                if (Visual != null)
                {
                    Visual.InvalidateArrange();
                }
            }

            protected override void OnSoftSelectedChanged()
            {
                base.OnSoftSelectedChanged();
                // Only the change to hard is passed on, and only to a visual that implements the
                // soft-selection interface.
                if (!SoftSelection)
                {
                    ISoftSelectionAdorder visual = Visual as ISoftSelectionAdorder;
                    if (visual != null)
                    {
                        visual.UpdateToHardSelection();
                    }
                }
            }

            public override void Arrange(Size finalSize)
            {
                // The old bounds are read before base.Arrange overwrites them, so a change in the
                // element's bounds can be detected.
                Rect oldArrangeRect = LastArrangeRect;
                base.Arrange(finalSize);

                if (Visual != null)
                {
                    if(oldArrangeRect != LastArrangeRect)
                    {
                        Visual.InvalidateArrange();
                    }
                    // Let the custom visual decide how to arrange itself.
                    Visual.Arrange(new Rect(new Point(), finalSize));
                }
            }
        }
    }

    /// <summary>
    /// Contains information about a particular transaction.
    /// </summary>
    public class TransactionSelectionInfo
    {
        /// <summary>
        /// New instance of the TransactionSelectionInfo class.
        /// </summary>
        public TransactionSelectionInfo()
        {
            SelectedModelElements = new List<Element>();
        }
        
        /// <summary>
        /// Gets the selected model elements.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Element> SelectedModelElements { get; private set; }

        /// <summary>
        /// Gets or sets the model selection.
        /// </summary>
        public ElementSelection ElementSelection { get; set; }
    }
}
