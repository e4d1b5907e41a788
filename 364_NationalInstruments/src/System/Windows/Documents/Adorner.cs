using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core.Platform.Restricted;

namespace System.Windows.Documents
{
    /// <summary> This is an adorner that covers an element. It's implemented with a panel, and enables overriding whether or
    /// not a child control should be affected by the adorner. </summary>
    public class Adorner : Panel
    {
        /// <summary>
        /// Subscriptions to the adorned element exist only while this adorner is loaded, so an
        /// unloaded adorner holds no handlers on its target.
        /// </summary>
        private UIElement _adornedElement;
        private bool _didLoaded;
        private Rect _boundingRect;

        /// <summary>Construct an Adorner with no target object</summary>
        public Adorner() : this(null)
        { }

        /// <summary>Construct an Adorner with a target object</summary>
        public Adorner(UIElement element)
        {
            AdornedElement = element;
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;
        }

        /// <summary>The element that this control is adorning</summary>
        public UIElement AdornedElement
        {
            get { return _adornedElement; }
            private set
            {
                // Detach from the old element before replacing it, so a reassigned adorner never
                // keeps handlers on two elements at once.
                if (_didLoaded && _adornedElement != null)
                {
                    ((FrameworkElement)_adornedElement).LayoutUpdated -= HandleLayoutUpdated;
                    ((FrameworkElement)_adornedElement).Unloaded -= HandleAdornedElementUnloaded;
                }
                _adornedElement = value;
                // Once loaded, a null value would make these casts fail, and a
                // non-FrameworkElement value throws InvalidCastException.
                if (_didLoaded)
                {
                    ((FrameworkElement)_adornedElement).LayoutUpdated += HandleLayoutUpdated;
                    ((FrameworkElement)_adornedElement).Unloaded += HandleAdornedElementUnloaded;
                }
            }
        }

        /// <summary>Handle the element being loaded</summary>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can be raised more than once; the flag keeps handlers from being attached
            // twice.
            if (!_didLoaded)
            {
                _didLoaded = true;
                if (_adornedElement != null)
                {
                    ((FrameworkElement)_adornedElement).LayoutUpdated += HandleLayoutUpdated;
                    ((FrameworkElement)_adornedElement).Unloaded += HandleAdornedElementUnloaded;
                }
            }
        }

        /// <summary>Handle the element being unloaded</summary>
        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // Mirrors HandleLoaded so handlers are removed exactly once per load.
            if (_didLoaded)
            {
                _didLoaded = false;
                if (_adornedElement != null)
                {
                    ((FrameworkElement)_adornedElement).LayoutUpdated -= HandleLayoutUpdated;
                    ((FrameworkElement)_adornedElement).Unloaded -= HandleAdornedElementUnloaded;
                }
            }
        }

        /// <summary>Handle the parent element being unloaded</summary>
        private void HandleAdornedElementUnloaded(object sender, RoutedEventArgs e)
        {
            // When the adorned element leaves the tree, the adorner takes itself out of its layer,
            // but only if that layer's decorator is still loaded.
            var adornerLayer = AdornerLayer.GetAdornerLayer(this);
            if (adornerLayer != null && adornerLayer.IsLoaded)
            {
                adornerLayer.Remove(this);
            }
        }

        /// <summary>This method is called by the layout system when the size or position of the adornered element changes</summary>
        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            try
            {
                // Hidden adorners skip the bounds work; their cached rectangle may be stale until
                // they become visible again.
                if (Visibility == Visibility.Visible)
                {
                    var layer = AdornerLayer.GetAdornerLayer(this);
                    if (layer != null)
                    {
                        // Defensive: This can fail if something strange happens while performing the layout update
                        Rect rect = PlatformSupport.GetVisualBoundingRectUnsafe((FrameworkElement)TrackingObject, layer.Decorator);
                        // Measure and arrange are invalidated only when the tracked bounds
                        // actually change, which keeps LayoutUpdated from triggering endless
                        // relayout.
                        if (_boundingRect != rect)
                        {
                            _boundingRect = rect;
                            Invalidate();
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                // Sometimes an ArgumentException occurs indicating that you cannot use the root visual as the child of another visual
                HandleUnloaded(null, null);
            }
        }

        /// <summary> This object is the element that is being adorned. It is used to determine if the adorners
        /// position should be updated due to the size or position of the adorned element changing. It's virtual
        /// so that a inheriting adorner element can override the object that are being tracked, which will 
        /// result in the event queue that an assocated layout is needed. </summary>
        protected virtual UIElement TrackingObject
        {
            get { return _adornedElement; }
        }

        /// <summary>This method is called when our measure and arrange methods should be rerun</summary>
        protected virtual void Invalidate()
        {
            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>Measure and Arrange adorner children, if possible, trying to show all of them</summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Every child gets the full available size, so children may extend beyond the adorned
            // element.
            foreach (UIElement child in Children)
            {
                child.Measure(availableSize);
            }
            return base.MeasureOverride(availableSize);
        }
       
        /// <summary>Adds the visual children of the adorner to the panel. This is called when the adorner
        /// is added to an adorner layer.</summary>
        [ExcludeFromCodeCoverage]
        internal void AddChildren()
        {
            // Copies the children exposed through the overridable visual-child members into
            // Children; with the base members this adds nothing.
            int c = VisualChildrenCount;
            for (int i = 0; i < c; i++)
            {
                UIElement child = GetVisualChild(i);
                Children.Add(child);
            }
        }

        /// <summary>Gets a Transform that can be used to transform the Visual to be suitable for being the
        ///Adorner for the specified transform.</summary>
        public virtual GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // By default no offset is applied, whatever transform is passed in.
            return new TranslateTransform();
        }

        /// <summary>Gets the number of visual child elements within this element.</summary>
        // This is protected so it cannot be specified as an internal
        [ExcludeFromCodeCoverage]
        protected virtual int VisualChildrenCount
        {
            get { return 0; }
        }

        /// <summary> Returns the child at the specified index. </summary>
        // This is protected so it cannot be specified as an internal
        [ExcludeFromCodeCoverage]
        protected virtual UIElement GetVisualChild(int index)
        {
            return null;
        }
    }
}
