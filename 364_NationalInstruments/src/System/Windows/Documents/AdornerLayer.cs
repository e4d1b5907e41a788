using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace System.Windows.Documents
{
    /// <summary> This panel contains a collection of adorners bound to specified UIElements within the owning AdornerDecorator </summary>
    public class AdornerLayer : Panel
    {
        /// <summary>
        /// Used as a set of adorners; key and value are always the same object.
        /// </summary>
        private Dictionary<Adorner,Adorner> _adorners;

        /// <summary> Gets the AdornerLayer which applies to a given UIElement from an AdornerDecorator </summary>
        public static AdornerLayer GetAdornerLayer(UIElement visual)
        {
            AdornerDecorator decorator = AdornerHelper.GetAdornerDecorator(visual);
            if (decorator != null)
            {
                return decorator.AdornerLayer;
            }
            return null;
        }

        /// <summary>The parent AdornerDecorator of the adornerLayer</summary>
        internal AdornerDecorator Decorator { get; set; }

        internal bool IsLoaded
        {
            // Throws if the layer was created without a decorator.
            get { return Decorator.IsLoaded; }
        }

        /// <summary> Constructs an AdornerLayer with the specified parent AdornerDecorator</summary>
        internal AdornerLayer(AdornerDecorator decorator)
        {
            Decorator = decorator;
            _adorners = new Dictionary<Adorner, Adorner>();
            Clip = null;
        }

        /// <summary>Add an adorner to the layer</summary>
        public void Add(Adorner adorner)
        {
            // Adding the same adorner twice does nothing.
            if (!_adorners.ContainsKey(adorner))
            {
                // Adorners do not make their null layout slot children instantly appear loaded like regular UIElements
                adorner.AddChildren();
                Children.Add(adorner);
                _adorners.Add(adorner, adorner);
                InvalidateArrange();
            }
        }

        /// <summary> Return all adorners which correspond to the specified generic Framework element </summary>
        public Adorner[] GetAdorners(UIElement test)
        {
            List<Adorner> adorners = new List<Adorner>();
            foreach (KeyValuePair<Adorner, Adorner> adorner in _adorners)
            {
                if (adorner.Key.AdornedElement == test)
                {
                    adorners.Add(adorner.Key);
                }
            }
            return adorners.ToArray();
        }

        /// <summary>Removes an adorner from the layer</summary>
        public void Remove(Adorner adorner)
        {
            if (_adorners.ContainsKey(adorner))
            {
                Children.Remove(adorner);
                _adorners.Remove(adorner);
                // Adorners do not make their null layout slot children instantly appear unloaded like regular UIElements
                adorner.Children.Clear();
            }
        }

        /// <summary>This method is called to measure layout requirements of the AdornerLayer elements.</summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (KeyValuePair<Adorner, Adorner> element in _adorners)
            {
                element.Value.Measure(availableSize);
            }
            // Reports zero desired size, so the layer never enlarges the decorator grid it shares
            // with the content.
            return new Size();
        }

        /// <summary>This method is called to arrange the AdornerLayer children.</summary>
        // UIElement parent is warned as unused, but we must keep it
        [SuppressMessage("Microsoft.Usage", "CA1804:RemoveUnusedLocals")]
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (KeyValuePair<Adorner, Adorner> element in _adorners)
            {
                UIElement parent = element.Value.AdornedElement;
                // Every adorner is arranged over the whole layer; placing content over its element
                // is left to the adorner itself.
                element.Value.Arrange(new Rect(new Point(0, 0), finalSize));
            }
            return finalSize;
        }

        /// <summary>Explicit invalidation for all Adorners bound to the target UIElement</summary>
        public void Update(UIElement element)
        {
            Adorner[] targetAdorners = GetAdorners(element);
            // GetAdorners never returns null; the length check skips elements that have no
            // adorners.
            if (targetAdorners != null && targetAdorners.Length > 0)
            {
                // Fire explicit updates
                foreach (Adorner adorner in targetAdorners)
                {
                    adorner.InvalidateArrange();
                }
            }
        }
    }
}
