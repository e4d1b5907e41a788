using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The adorners of a designer: they lie in the adorner layer above the designer's surface, ordered by weight
    /// (a heavier adorner is drawn above a lighter one).
    /// </summary>
    public class AdornerManager
    {
        // The adorner layer orders its adorners by an internal z-order; it has no public setter.
        private static readonly MethodInfo SetZOrderMethod = typeof(AdornerLayer).GetMethod("SetAdornerZOrder", BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly Dictionary<Adorner, double> _weights = new Dictionary<Adorner, double>();

        private readonly Dictionary<Adorner, List<Adorner>> _hiddenWhileActive = new Dictionary<Adorner, List<Adorner>>();

        /// <summary>Initializes a new instance of the <see cref="AdornerManager"/> class.</summary>
        /// <param name="adornerLayer">The adorner layer above the designer's surface.</param>
        public AdornerManager(AdornerLayer adornerLayer)
        {
            AdornerLayer = adornerLayer;
        }

        /// <summary>Gets the adorner layer above the designer's surface.</summary>
        public AdornerLayer AdornerLayer { get; }

        /// <summary>Orders an adorner among the others by its weight.</summary>
        public void SetAdornerZOrder(Adorner adorner, double weight)
        {
            _weights[adorner] = weight;
            var ordered = _weights.OrderBy(pair => pair.Value).Select(pair => pair.Key).ToList();
            if (SetZOrderMethod != null && AdornerLayer != null)
            {
                for (int i = 0; i < ordered.Count; ++i)
                {
                    SetZOrderMethod.Invoke(AdornerLayer, new object[] { ordered[i], i });
                }
            }
        }

        /// <summary>Gets the adorners placed in order for a selection tool (<see cref="SetAdornerZOrder"/>) on its
        /// visual, such as its movement adorner.</summary>
        public IEnumerable<Adorner> GetAdorners(SelectionToolViewModel tool)
        {
            var toolElement = tool?.View.AsUIElement;
            return _weights.Keys.Where(adorner => toolElement != null && adorner.AdornedElement == toolElement).ToList();
        }

        /// <summary>Adds an adorner on an element as the active one: the other adorners of the element to hide are
        /// hidden until <see cref="RemoveAdorner"/> takes it off again.</summary>
        /// <param name="hiddenElement">The element whose other adorners are hidden.</param>
        /// <param name="adornedElement">The element the adorner adorns.</param>
        /// <param name="adorner">The adorner.</param>
        public void AddActiveAdornerWhileHiding(UIElement hiddenElement, UIElement adornedElement, Adorner adorner)
        {
            var layer = AdornerLayer ?? AdornerLayer.GetAdornerLayer(adornedElement);
            if (layer == null)
            {
                return;
            }
            var hidden = GetAdorners(hiddenElement).Where(other => other != adorner && other.Visibility == Visibility.Visible).ToList();
            foreach (var other in hidden)
            {
                other.Visibility = Visibility.Hidden;
            }
            _hiddenWhileActive[adorner] = hidden;
            layer.Add(adorner);
        }

        /// <summary>Takes an adorner off an element, and shows again the adorners it hid.</summary>
        /// <param name="adornedElement">The element the adorner adorns.</param>
        /// <param name="adorner">The adorner.</param>
        public void RemoveAdorner(UIElement adornedElement, Adorner adorner)
        {
            (AdornerLayer ?? AdornerLayer.GetAdornerLayer(adornedElement))?.Remove(adorner);
            _weights.Remove(adorner);
            List<Adorner> hidden;
            if (_hiddenWhileActive.TryGetValue(adorner, out hidden))
            {
                _hiddenWhileActive.Remove(adorner);
                foreach (var other in hidden)
                {
                    other.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>Adds an adorner a tool shows (309's debugging tool: probes, breakpoints, execution highlights) to the
        /// designer's adorner layer (that of the element it adorns when the designer has none); the tool removes it again
        /// (<see cref="RemoveAdorner(DesignerToolViewModel, Adorner)"/>).</summary>
        /// <param name="tool">The tool.</param>
        /// <param name="adorner">The adorner.</param>
        public void AddActiveAdorner(DesignerToolViewModel tool, Adorner adorner)
        {
            var layer = AdornerLayer ?? (adorner.AdornedElement == null ? null : AdornerLayer.GetAdornerLayer(adorner.AdornedElement));
            if (layer != null && !(layer.GetAdorners(adorner.AdornedElement)?.Contains(adorner) ?? false))
            {
                layer.Add(adorner);
            }
        }

        /// <summary>Removes an adorner a tool added (<see cref="AddActiveAdorner"/>).</summary>
        /// <param name="tool">The tool.</param>
        /// <param name="adorner">The adorner.</param>
        public void RemoveAdorner(DesignerToolViewModel tool, Adorner adorner)
        {
            RemoveAdorner(adorner.AdornedElement, adorner);
        }

        /// <summary>Gets the adorners that adorn an element.</summary>
        public IEnumerable<Adorner> GetAdorners(UIElement adornedElement)
        {
            return AdornerLayer?.GetAdorners(adornedElement) ?? Enumerable.Empty<Adorner>();
        }
    }
}
