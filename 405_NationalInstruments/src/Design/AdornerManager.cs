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

        // The manager of visuals outside any designer: it keeps no record of their adorners.
        private static readonly AdornerManager _emptyManager = new AdornerManager(null);

        // The adorners added for an owner (a tool, a view model) on each element, in the order they were added.
        private readonly Dictionary<DependencyObject, List<KeyValuePair<object, Adorner>>> _elementAdorners =
            new Dictionary<DependencyObject, List<KeyValuePair<object, Adorner>>>();

        /// <summary>Initializes a new instance of the <see cref="AdornerManager"/> class.</summary>
        /// <param name="adornerLayer">The adorner layer above the designer's surface.</param>
        public AdornerManager(AdornerLayer adornerLayer)
        {
            AdornerLayer = adornerLayer;
        }

        /// <summary>Gets the adorner layer above the designer's surface.</summary>
        public AdornerLayer AdornerLayer { get; }

        /// <summary>Gets the adorner manager of the designer a visual is in (made on first use, over the adorner layer
        /// of the designer's surface); a visual outside any designer gets a manager that records no adorners.</summary>
        /// <param name="source">The visual.</param>
        /// <returns>The manager; never null.</returns>
        public static AdornerManager GetAdornerManager(DependencyObject source)
        {
            var designer = DesignerEditControl.GetDesigner(source);
            if (designer == null)
            {
                return _emptyManager;
            }
            if (designer.AdornerManager == null)
            {
                var surface = designer.EditPanel.AsUIElement;
                designer.AdornerManager = new AdornerManager(surface == null ? null : AdornerLayer.GetAdornerLayer(surface));
            }
            return designer.AdornerManager;
        }

        /// <summary>Gets the adorner of a type that an owner (a tool, a view model) shows on an element
        /// (<see cref="AddActiveAdorner(object, Adorner)"/>), the first one added; null when it shows none.</summary>
        /// <typeparam name="T">The adorner's type.</typeparam>
        /// <param name="owner">The owner that added the adorner.</param>
        /// <param name="adornedElement">The element the adorner adorns.</param>
        /// <returns>The adorner, or null.</returns>
        public T GetElementAdorner<T>(object owner, DependencyObject adornedElement) where T : class
        {
            List<KeyValuePair<object, Adorner>> added;
            if (adornedElement == null || !_elementAdorners.TryGetValue(adornedElement, out added))
            {
                return null;
            }
            return added.Where(pair => pair.Key == owner).Select(pair => pair.Value).OfType<T>().FirstOrDefault();
        }

        /// <summary>Gets an adorner of a type that an owner (a tool) added (<see cref="AddActiveAdorner"/>), on any element, or null.</summary>
        public T GetAdorner<T>(object owner) where T : class
        {
            return _elementAdorners.Values.SelectMany(added => added).Where(pair => pair.Key == owner).Select(pair => pair.Value).OfType<T>().FirstOrDefault();
        }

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
            List<KeyValuePair<object, Adorner>> added;
            if (adornedElement != null && _elementAdorners.TryGetValue(adornedElement, out added))
            {
                added.RemoveAll(pair => pair.Value == adorner);
                if (added.Count == 0)
                {
                    _elementAdorners.Remove(adornedElement);
                }
            }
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

        /// <summary>Adds an adorner a tool or a view model shows (309's debugging tool: probes, breakpoints, execution
        /// highlights; 300's hierarchy nodes: their hidden-callers glyph) to the designer's adorner layer (that of the
        /// element it adorns when the designer has none); the owner removes it again
        /// (<see cref="RemoveAdorner(object, Adorner)"/>).</summary>
        /// <param name="tool">The tool or view model that shows it.</param>
        /// <param name="adorner">The adorner.</param>
        public void AddActiveAdorner(object tool, Adorner adorner)
        {
            var layer = AdornerLayer ?? (adorner.AdornedElement == null ? null : AdornerLayer.GetAdornerLayer(adorner.AdornedElement));
            if (layer != null && !(layer.GetAdorners(adorner.AdornedElement)?.Contains(adorner) ?? false))
            {
                layer.Add(adorner);
            }
            if (this != _emptyManager && adorner.AdornedElement != null)
            {
                List<KeyValuePair<object, Adorner>> added;
                if (!_elementAdorners.TryGetValue(adorner.AdornedElement, out added))
                {
                    _elementAdorners[adorner.AdornedElement] = added = new List<KeyValuePair<object, Adorner>>();
                }
                if (!added.Any(pair => pair.Key == tool && pair.Value == adorner))
                {
                    added.Add(new KeyValuePair<object, Adorner>(tool, adorner));
                }
            }
        }

        /// <summary>Removes an adorner a tool or view model added (<see cref="AddActiveAdorner"/>).</summary>
        /// <param name="tool">The tool or view model.</param>
        /// <param name="adorner">The adorner.</param>
        public void RemoveAdorner(object tool, Adorner adorner)
        {
            RemoveAdorner(adorner.AdornedElement, adorner);
        }

        /// <summary>Takes every adorner off an element's view (341's arrows drop the standard selection adorner).</summary>
        /// <param name="view">The element's view.</param>
        public void RemoveItemAdorners(NationalInstruments.Core.PlatformVisual view)
        {
            var element = view.AsUIElement;
            if (element == null)
            {
                return;
            }
            foreach (var adorner in (AdornerLayer ?? AdornerLayer.GetAdornerLayer(element))?.GetAdorners(element)?.ToList() ?? new List<Adorner>())
            {
                RemoveAdorner(element, adorner);
            }
        }

        /// <summary>Takes an adorner an owner added off an element (<see cref="RemoveAdorner(UIElement, Adorner)"/>; 341's
        /// anchoring drops its reparent preview so).</summary>
        /// <param name="owner">The owner that added it.</param>
        /// <param name="adornedElement">The element it adorns.</param>
        /// <param name="adorner">The adorner.</param>
        public void RemoveAdorner(object owner, NationalInstruments.Core.PlatformVisual adornedElement, Adorner adorner)
        {
            RemoveAdorner(adornedElement.AsUIElement ?? adorner.AdornedElement, adorner);
        }

        /// <summary>Gets the adorners that adorn an element.</summary>
        public IEnumerable<Adorner> GetAdorners(UIElement adornedElement)
        {
            return AdornerLayer?.GetAdorners(adornedElement) ?? Enumerable.Empty<Adorner>();
        }

        /// <summary>Hides every adorner now shown on a designer's visuals except those of a type (an editor shown only for
        /// reading keeps its own marks: 212's compare of icons).</summary>
        /// <param name="designer">The designer.</param>
        /// <param name="keptType">The type of the adorners that stay shown.</param>
        public void HideAllAdornersExceptType(DesignerEditControlViewModel designer, System.Type keptType)
        {
            var pending = new Stack<DependencyObject>();
            var panel = designer?.EditPanel.AsUIElement;
            if (panel != null)
            {
                pending.Push(panel);
            }
            while (pending.Count > 0)
            {
                var visual = pending.Pop();
                if (visual is UIElement element)
                {
                    foreach (var adorner in GetAdorners(element).Where(adorner => !keptType.IsInstanceOfType(adorner)))
                    {
                        adorner.Visibility = Visibility.Collapsed;
                    }
                }
                for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(visual); ++i)
                {
                    pending.Push(System.Windows.Media.VisualTreeHelper.GetChild(visual, i));
                }
            }
        }

        /// <summary>Hides the shown adorners that owners added through this manager, except those of a type, until the
        /// returned object is disposed (235's container resize thumb keeps only the panel layout adorners during a drag).</summary>
        /// <param name="requestor">The one that hides them.</param>
        /// <param name="keptType">The type of the adorners that stay shown.</param>
        /// <returns>The object whose disposal shows the hidden adorners again.</returns>
        public System.IDisposable HideAllAdornersExceptType(object requestor, System.Type keptType)
        {
            var hidden = _elementAdorners.Values.SelectMany(added => added).Select(pair => pair.Value)
                .Where(adorner => !keptType.IsInstanceOfType(adorner) && adorner.Visibility == Visibility.Visible).Distinct().ToList();
            hidden.ForEach(adorner => adorner.Visibility = Visibility.Collapsed);
            return new NationalInstruments.Core.DisposeAction(() => hidden.ForEach(adorner => adorner.Visibility = Visibility.Visible));
        }
    }
}
