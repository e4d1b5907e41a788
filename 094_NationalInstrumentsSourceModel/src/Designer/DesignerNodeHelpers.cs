using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Helper class for working with elements that represent model objects in the Designer.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "TODO")]
    public static class DesignerNodeHelpers
    {
        /// <summary>
        /// This attached property holds the fade-in storyboard currently running on an adorner, or
        /// null when none is running.
        /// </summary>
        internal static readonly DependencyProperty AdornerCreationStoryboard =
            DependencyProperty.RegisterAttached(
                "AdornerCreationStoryboard",
                typeof(Storyboard),
                typeof(DesignerNodeHelpers),
                null);

        /// <summary>
        /// Creates the normalized form of a rectangle defined by it's two opposing
        /// corners.
        /// </summary>
        /// <param name="a">The first corner.</param>
        /// <param name="b">The second corner.</param>
        /// <returns>The normalized rectangle.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "a",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b",
            Justification = "TODO")]
        public static Rect CreateNormalizedRect(Point a, Point b)
        {
            // The corners can be given in any order. For example, a=(10,40) and b=(4,5) give X=4,
            // Y=5, Width=6 and Height=35.
            return new Rect
            {
                X = Math.Min(a.X, b.X),
                Width = Math.Abs(b.X - a.X),
                Y = Math.Min(a.Y, b.Y),
                Height = Math.Abs(b.Y - a.Y)
            };
        }

        /// <summary>
        /// Returns the appropriate transform to translate a mouse coordinate over element to
        /// a mouse position over adornerChild.
        /// </summary>
        /// <param name="element">The model-based element to translate mouse position to and from.</param>
        /// <param name="adornerChild">The adorner child to translate mouse position to and from.</param>
        /// <returns>Transform to convert coordinates from element to adornerChild.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "Can't use the base type because Silverlight requires the child type")]
        public static GeneralTransform GetAdornerTransform(this UIElement adornerChild, UIElement element)
        {
            try
            {
                return element.TransformToVisual(adornerChild);
            }
            catch (InvalidOperationException)
            {
                // ignoring this exception because AdornerLayer and visual model aren't in sync
                // example: ComponentInformationAdorner mouse moved event on a new destination
                // but the model isn't closed
            }
            catch (ArgumentException)
            {
                // ignoring this exception because AdornerLayer and visual model aren't in sync
                // example: when opening a Diagram, no tab is shown
                // i.e. TransformToVisual failed because TabDiagramDataContext is not updated yet
            }

            // The default ScaleTransform is an identity transform, so when the trees are out of
            // sync, coordinates pass through unchanged instead of throwing.
            return new ScaleTransform();
        }

        /// <summary>
        /// Returns the appropriate transform to translate a mouse coordinate over element to
        /// a mouse position over adorner.
        /// </summary>
        /// <param name="adorner">The adorner to translate mouse position to and from.</param>
        /// <param name="element">The model-based element to translate mouse position to and from.</param>
        /// <returns>Transform to convert coordinates from element to adorner.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "Can't use the base type because Silverlight requires the child type")]
        public static GeneralTransform GetAdornerTransform(this Adorner adorner, UIElement element)
        {
            try
            {
                return GetAdornerTransformUnsafe(adorner, element);
            }
            catch (InvalidOperationException)
            {
                // ignoring this exception because AdornerLayer and visual model aren't in sync
                // example: ComponentInformationAdorner mouse moved event on a new destination
                // but the model isn't closed
            }
            catch (ArgumentException)
            {
                // ignoring this exception because AdornerLayer and visual model aren't in sync
                // example: when opening a Diagram, no tab is shown
                // i.e. TransformToVisual failed because TabDiagramDataContext is not updated yet
            }
            return new ScaleTransform();
        }

        /// <summary>
        /// Returns the appropriate transform to translate a mouse coordinate over element to
        /// a mouse position over adorner.
        /// </summary>
        /// <param name="adorner">The adorner to translate mouse position to and from.</param>
        /// <param name="element">The model-based element to translate mouse position to and from.</param>
        /// <returns>Transform to convert coordinates from element to adorner.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "Can't use the base type because Silverlight requires the child type")]
        public static GeneralTransform GetAdornerTransformUnsafe(Adorner adorner, UIElement element)
        {
            // Both layers are looked up first, because TransformToVisual is only attempted when
            // the element and the adorner share the same layer.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(adorner);
            AdornerLayer elementAdornerLayer = AdornerLayer.GetAdornerLayer(element);

            // If we're trying to convert the transform between two adorners that aren't in the 
            // same adorner layer, return a Transform we can use. This should fix the problem with
            // us trying to convert between an element and a property tool near a BlockExecutionIndicatorAdorner
            // (asserts are whack when we try that; at least this way we don't crash)
            if (elementAdornerLayer != adornerLayer)
            {
                // This identity transform leaves coordinates unchanged when the element and the
                // adorner sit in different layers.
                return new ScaleTransform();
            }

            Transform tansform = (Transform)element.TransformToVisual(adorner);
            Rect uiElementRect = GetUIElementRect(element, adorner);

            TranslateTransform translateTransformFromCenter = new TranslateTransform();
            translateTransformFromCenter.X = uiElementRect.Left;
            translateTransformFromCenter.Y = uiElementRect.Top;

            TransformGroup group = new TransformGroup() as TransformGroup;
            group.Children.Add(tansform);

            return group;
        }

        /// <summary>
        /// Gets the most specific IViewElement exposed by the given visual.
        /// </summary>
        /// <param name="visual">The object to test.</param>
        /// <returns>The IViewElement that best describes this object.</returns>
        public static IViewElement GetViewElement(this DependencyObject visual)
        {
            // The lookup goes to the nearest selectable ancestor first. If the walk finds none,
            // the result is null.
            visual = GetSelectableElement(visual);
            return GetNonInheritedInterface<IViewElement>(visual);
        }

        /// <summary>
        /// Gets the IViewElement implemented by the current DependencyObject, without
        /// searching through the visual tree.
        /// </summary>
        /// <param name="visual">The visual from which to extract the interface.</param>
        /// <returns>
        /// An object implementing the IViewElement interface, or null if the the object
        /// does not, itself, implement IViewElement.
        /// </returns>
        public static IViewElement GetNonInheritedViewElement(this DependencyObject visual)
        {
            return GetNonInheritedInterface<IViewElement>(visual);
        }

        /// <summary>
        /// Gets the the visual element that is at the root of the visual editor container.
        /// </summary>
        /// <param name="source">
        /// A visual that is contained within the visual editor container.
        /// </param>
        /// <returns>
        /// The visual element that is at the root of the visual editor container, or null if
        /// there is an exception.
        /// </returns>
        public static FrameworkElement GetRootElement(this DependencyObject source)
        {
            DesignerEditControl designer = DesignerEditControl.GetDesigner(source);
            if (designer != null)
            {
                // The model behind the edit panel is mapped back to its visual. That visual is the
                // editor's root, or null if no visual is found.
                Element model = DesignerNodeHelpers.GetModelForVisual(designer.EditPanel);
                if (model != null)
                {
                    return designer.TryGetVisualForModel(model);
                }
            }

            return null;
        }

        /// <summary>
        /// Determines whether we should, during hit testing, consider a child of the given 
        /// DependencyObject before considering the object itself.
        /// </summary>
        /// <param name="d">
        /// The DependencyObject that, perhaps, implements ISelectableItem.
        /// </param>
        /// <returns>
        /// True if we should search the current DependencyObject's children before considering it.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d",
            Justification = "TODO")]
        public static bool GetFavorChildSelection(DependencyObject d)
        {
            IViewElement viewElement = GetNonInheritedInterface<IViewElement>(d);
            if (viewElement != null)
            {
                return viewElement.FavorChildSelection;
            }

            // If an element doesn't have an IViewElement, but it's an IDesignerTool, favor children.
            // Blow through each SelectionRectangle rather than the first model we get.
            if (d is IDesignerTool)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests if an object can be selected.
        /// </summary>
        /// <param name="toTest">
        /// The DependencyObject to test to see if it can be selected.
        /// </param>
        /// <returns>
        /// A FrameworkElement that can be selected, or null.
        /// </returns>
        public static FrameworkElement GetSelectableElement(DependencyObject toTest)
        {
            // Walk from the source of the MouseDownEvent to the root of the
            // visual editor container:
            for (DependencyObject current = toTest;
                current != null;
                current = VisualTreeWalker.GetParent(current))
            {
                FrameworkElement currentAsFrameworkElement = current as FrameworkElement;
                if (currentAsFrameworkElement != null)
                {
                    // ISelectableItem is checked before IViewElement, so such an item is returned
                    // even when its view element reports that it is not selectable.
                    if (GetNonInheritedInterface<ISelectableItem>(currentAsFrameworkElement) != null)
                    {
                        return currentAsFrameworkElement;
                    }

                    IViewElement viewElement = GetNonInheritedViewElement(current);
                    if (viewElement != null)
                    {
                        if (viewElement.Selectable)
                        {
                            return currentAsFrameworkElement;
                        }
                        else if (viewElement.FavorChildSelection)
                        {
                            return null;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the instance of the given interface 
        /// implemented by the given DependencyObject, 
        /// without recursing the visual tree.
        /// </summary>
        /// <param name="visual">The DependencyObject to test.</param>
        /// <typeparam name="T">
        /// The type of interface to extract from the DependencyObject.
        /// </typeparam>
        /// <returns>
        /// The instance of the given interface implemented by the
        /// current DependencyObject, without necessarily recursing
        /// the visual tree; null if the object does not have an interface
        /// of the given type.
        /// </returns>
        public static T GetNonInheritedInterface<T>(this DependencyObject visual) where T : class
        {
            if (visual == null)
            {
                return null;
            }

            // The lookup order is: the object itself, then its view model, then its model. The
            // first one that implements T wins.
            T obj = visual as T;
            if (obj != null)
            {
                return obj;
            }

            obj = ElementViewModel.GetViewModel(visual) as T;
            if (obj != null)
            {
                return obj;
            }

            obj = GetNonInheritedModelForVisual(visual) as T;
            return obj;
        }

        /// <summary>
        /// Gets the ITextEditable that represents this element, without intersecting the Visual Tree.
        /// </summary>
        /// <param name="visual">Visual object </param>
        /// <returns>The ITextEditable that represents this object, or null if there isn't one.</returns>
        public static ITextEditable GetNonInheritedITextEditable(DependencyObject visual)
        {
            return GetNonInheritedInterface<ITextEditable>(visual);
        }

        /// <summary>
        /// Gets the ITextEditable that represents this element.
        /// </summary>
        /// <param name="visual">Visual object </param>
        /// <returns>The ITextEditable that represents this object, or null if there isn't one.</returns>
        public static ITextEditable GetITextEditable(DependencyObject visual)
        {
            DependencyObject parent = null;
            DependencyObject current = visual;
            ITextEditable textEditable = null;
            while (current != null)
            {
                parent = VisualTreeWalker.GetParent(current);
                textEditable = GetNonInheritedITextEditable(current);
                // The walk stops at the first element that favors child selection. It returns an
                // editor only if that same element is editable, because editability is checked
                // first in each step.
                if (textEditable != null || GetFavorChildSelection(current))
                {
                    break;
                }

                current = parent;
            }

            return textEditable;
        }

        /// <summary>
        /// Tests if an ITextEditable exists at toTest or in toTest's ancestors
        /// and returns the highest node in toTest's ancestors that is ITextEditable.
        /// </summary>
        /// <param name="toTest">
        /// The FrameworkElement to test to see if it or its parent are ITextEditable.
        /// </param>
        /// <returns>
        /// The FrameworkElement that is ITextEditable, or null if there isn't one.
        /// </returns>
        public static FrameworkElement GetEditableTextElement(FrameworkElement toTest)
        {
            FrameworkElement parent = null;
            FrameworkElement current = toTest;

            // Walk from the source of the MouseDownEvent to the root of the
            // visual editor container:
            while (current != null)
            {
                parent = VisualTreeWalker.GetParent(current).Visual as FrameworkElement;
                ITextEditable textEditable = GetNonInheritedITextEditable(current);
                IViewElement viewElement = GetNonInheritedInterface<IViewElement>(current);
                // Editability is checked before the favor-child boundary, so an editable element
                // that favors its children is still returned. The first match going upward wins.
                if (textEditable != null && textEditable.CanEditText(toTest))
                {
                    return current;
                }
                else if (viewElement != null && viewElement.FavorChildSelection)
                {
                    return null;
                }

                current = parent;
            }

            return null;
        }

        /// <summary>
        /// Returns the FrameworkElement that the user can resize.
        /// </summary>
        /// <param name="toTest">The element that was just selected.</param>
        /// <param name="selectedItem">The element that is currently selected.</param>
        /// <returns>The element that is resizable, or null if there isn't one.</returns>
        public static FrameworkElement GetResizableElement(this FrameworkElement toTest, FrameworkElement selectedItem)
        {
            return GetResizableElement(toTest, selectedItem, false);
        }

        /// <summary>
        /// Returns the FrameworkElement that the user can resize.
        /// </summary>
        /// <param name="toTest">The element that was just selected.</param>
        /// <param name="selectedItem">The element that is currently selected.</param>
        /// <param name="ignoreSelectable">
        /// Ignore selectable elements in finding resizable element. This flag should be set
        /// only while in RelativeMove where we are looking for innermost resizable element
        /// even if non-resizable selectable element exists above.
        /// </param>
        /// <returns>The element that is resizable, or null if there isn't one.</returns>
        public static FrameworkElement GetResizableElement(this FrameworkElement toTest, FrameworkElement selectedItem, bool ignoreSelectable)
        {
            // Walk from the source of the MouseDownEvent to the root of the
            // visual editor container:
            for (DependencyObject current = toTest; current != null; current = VisualTreeWalker.GetParent(current))
            {
                // If the current is resizable, then return it;
                IViewElement viewElement = GetNonInheritedViewElement(current);
                // Resizable is checked before selectable, so an element that is both is returned
                // rather than blocking the search.
                if (viewElement != null && viewElement.Resizable)
                {
                    return current as FrameworkElement;
                }

                if (!ignoreSelectable)
                {
                    // If the current is selectable, then return null because 
                    // this FrameworkElement doesn't have the Resizable property;
                    if (viewElement != null && viewElement.Selectable)
                    {
                        return null;
                    }

                    // If the current is selectedItem, return null because there
                    // are no resizable items between the one that was just selected
                    // and the item that is currently selected
                    if (current == selectedItem)
                    {
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the model associated with a certain visual.
        /// </summary>
        /// <param name="visualElement">Visual to check.</param>
        /// <returns>The associated model, may be null.</returns>
        public static Element GetModelForVisual(this DependencyObject visualElement)
        {
            if (visualElement == null)
            {
                return null;
            }

            for (DependencyObject current = visualElement;
                current != null;
                current = VisualTreeWalker.GetParent(current))
            {
                Element model = GetNonInheritedModelForVisual(current);
                if (model != null)
                {
                    return model;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the non-inherited model associated with the given visual.
        /// </summary>
        /// <param name="visualElement">Visual to check.</param>
        /// <returns>The associated model, or null if there isn't one.</returns>
        public static Element GetNonInheritedModelForVisual(DependencyObject visualElement)
        {
            if (visualElement == null)
            {
                return null;
            }

            // The local model element takes precedence over the model element when both are set.
            Element element = visualElement.GetValue(DesignerNodeProperties.LocalModelElementProperty) as Element;
            if (element != null)
            {
                return element;
            }

            element = visualElement.GetValue(DesignerNodeProperties.ModelElementProperty) as Element;
            if (element != null)
            {
                return element;
            }

            return null;
        }

        /// <summary>
        /// Gets the visual representation of a model element.
        /// </summary>
        /// <param name="visual">A framework element that serves as a reference point.</param>
        /// <returns>
        /// The visual representation of <paramref name="visual"/>'s model object (if it exists),
        /// otherwise <paramref name="visual"/> itself.
        /// </returns>
        public static FrameworkElement ModeledVisualFromElement(this FrameworkElement visual)
        {
            FrameworkElement returnValue = visual;
            XamlElement element = GetNonInheritedModelForVisual(visual) as XamlElement;
            if (element != null)
            {
                // The visual itself is returned when the model is not a XamlElement or has no
                // proxied FrameworkElement.
                returnValue = element.ProxiedObjectFromReference(visual) as FrameworkElement;
                if (returnValue != null)
                {
                    return returnValue;
                }
            }

            return visual;
        }

        /// <summary>
        /// Gets the visual that is actually being edited for a given visual.
        /// </summary>
        /// <param name="visual">A visual that serves as a reference point (or is directly the editor visual).</param>
        /// <returns>The visual that is actually being edited, or <paramref name="visual"/> itself.</returns>
        public static DependencyObject GetEditingElementForVisual(DependencyObject visual)
        {
            DependencyObject defaultValue = visual;
            XamlElement element = GetModelForVisual(visual) as XamlElement;
            if (element != null)
            {
                defaultValue = element.EditingElementFromReference(visual) as DependencyObject;
                if (defaultValue != null)
                {
                    return defaultValue;
                }
            }

            return visual;
        }

        /// <summary>
        /// Gets the visual representation of a group of model elements.
        /// </summary>
        /// <param name="visuals">
        /// A collection of visuals representing model elements.
        /// </param>
        /// <returns>
        /// An IEnumerable&lt;FrameworkElement&gt;, where a position in the collection
        /// maps to the visual representation of the Element at the corresonding
        /// position in the passed-in collection of visuals.
        /// </returns>
        public static IEnumerable<FrameworkElement> ModeledVisualsFromElements(
            IEnumerable<FrameworkElement> visuals)
        {
            // The result is lazy and keeps the input order, so each mapping runs only when the
            // sequence is enumerated.
            return visuals.Select(current => ModeledVisualFromElement(current));
        }

        /// <summary>
        /// Gets a collection of Element representations of a collection of visuals.
        /// </summary>
        /// <param name="visualElements">A collection of visuals to convert to Elements</param>
        /// <returns>
        /// An IEnumerable&lt;Element&gt;. If an element cannot be converted into an element, then it is skipped.
        /// </returns>
        public static IEnumerable<Element> GetModelsForVisuals(this IEnumerable<FrameworkElement> visualElements)
        {
            if (visualElements == null)
            {
                // A null input yields an empty list. Otherwise the sequence is lazy and skips
                // any visual whose model is not found.
                return new List<Element>();
            }

            return visualElements.Select(fe => GetModelForVisual(fe)).Where(model => model != null);
        }

        /// <summary>
        /// Gets a PresentationRect that represents the position and area occupied by the given element.
        /// </summary>
        /// <param name="element">The element whose size to check.</param>
        /// <returns>Rectangle filled by the given element.</returns>
        public static Rect GetElementRect(this UIElement element)
        {
            Rect returnValue = new Rect();
            Element model = GetModelForVisual(element);
            IViewElement connectable = model as IViewElement;

            // Try to get size/position from first-hand model
            if (connectable != null)
            {
                // The sources are tried in order: the model's own bounds, then a wire's bounds,
                // then the visual's rectangle.
                returnValue.X = connectable.Left;
                returnValue.Y = connectable.Top;
                returnValue.Width = connectable.Width;
                returnValue.Height = connectable.Height;
            }
            else
            {
                Wire w = model as Wire;
                if (w != null)
                {
                    returnValue = w.Bounds;
                }
                else
                {
                    // Get size/position from visual at last resort
                    returnValue = GetUIElementRect(element);

                    // Calculated x & y are with respect to outer-most node,
                    // we need to translate those position into Diagram/Schematic
                    // positions.
                    Point point = DesignerSurfaceProperties.TranslateToModelPosition(GetParentPanel(element), new Point(returnValue.Left, returnValue.Top));
                    // Only the position is converted to model coordinates. Width and height are
                    // taken from the visual as they are.
                    returnValue.X = point.X;
                    returnValue.Y = point.Y;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets a PresentationRect that represents the size filled by the given element.
        /// </summary>
        /// <param name="element">Element whose size is being calculated.</param>
        /// <returns>Rectangle containing position and size of a UI element.</returns>
        public static Rect GetUIElementRect(this UIElement element)
        {
            return GetUIElementRect(element, GetParentPanel(element));
        }

        /// <summary>
        /// Gets a Rect that represents the size and position of an element in relation
        /// to the given forWho parameter.
        /// </summary>
        /// <param name="element">Element whose relative position we are trying to calculate.</param>
        /// <param name="forWho">Panel whose coordinates we are trying to fit this element into.</param>
        /// <returns>Rectangle with relationa positioning of the UIElement</returns>
        public static Rect GetUIElementRect(this UIElement element, FrameworkElement forWho)
        {
            return PlatformSupport.GetVisualRect(element, forWho);
        }

        /// <summary>
        /// Gets the parent panel containing this virtual child, or returns
        /// null if there is no parent panel.
        /// </summary>
        /// <param name="child">Element to get the parent panel from.</param>
        /// <returns>Panel from <paramref name="child"/> or null.</returns>
        public static Panel GetParentPanel(this DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            // Get the immediate parent:
            while (true)
            {
                // The walk starts at the parent, so the child itself is never returned. Only
                // panels that favor child selection count, and null is returned when the root is
                // reached without finding one.
                FrameworkElement parent = VisualTreeWalker.GetParent(child).Visual as FrameworkElement;
                if (parent == null)
                {
                    break;
                }
                Panel parentPanel = parent as Panel;
                // Handle this case specially because Grids clip their rendering, our markers code relies on the delegation of edge markers to self
                if (parentPanel != null && GetFavorChildSelection(parentPanel))
                {
                    return parentPanel;
                }

                child = parent;
            }

            return null;
        }

        /// <summary>
        /// Hit test filter that is designed to make sure that only visible elements are hit by.
        /// </summary>
        /// <param name="target"> Target of the hit test </param>
        /// <returns>Whether we should root out this non visible element or not</returns>
        private static HitTestFilterBehavior IgnoreHitTestInvisibleFilter(DependencyObject target)
        {
            // ContinueSkipSelf drops only the invisible element itself; its children are still
            // hit-tested.
            if (target is UIElement && !((UIElement)target).IsHitTestVisible)
            {
                return HitTestFilterBehavior.ContinueSkipSelf;
            }

            return HitTestFilterBehavior.Continue;
        }

        /// <summary>
        /// Gets the first Diagram that contains the element at the given position.
        /// </summary>
        /// <param name="reference">The uielement that serves as the reference point.</param>
        /// <param name="position">The position in the diagram to check.</param>
        /// <returns>Panel of the position, or null.</returns>
        public static Panel DiagramPanelFromPosition(DependencyObject reference, UIPosition position)
        {
            Panel returnPanel = PanelFromPosition(reference, position, null);

            // Go up the tree until we hit the panel associated with this diagram.
            while (returnPanel != null && !(returnPanel.DataContext is Diagram))
            {
                returnPanel = DesignerNodeHelpers.GetParentPanel(returnPanel);
            }

            return returnPanel;
        }

        /// <summary>
        /// Gets the panel at the given point.
        /// An overloaded version of the function that takes UIPosition is also available.
        /// There are no wrapper functions for Framework Element at postion.
        /// These functions need to support non-modeled visuals in the tree as well
        /// (example: Code View in block diagram that needs to route mouse events from the main diagram node).
        /// </summary>
        /// <param name="reference">The uielement that serves as the reference point.</param>
        /// <param name="position">The position in the diagram to check.</param>
        /// <param name="filter">
        /// Filter to apply to every result to determine further hit test behavior
        /// with respect to the result shape. For example, caller can use this filter
        /// to ignore result on certain criteria like ignoring UIElements that are not
        /// visible.
        /// </param>
        /// <returns>Provides the result Panel.</returns>
        public static Panel PanelFromPosition(DependencyObject reference, Point position, HitTestFilterCallback filter)
        {
            PointHitTestParameters hitTestParams = new PointHitTestParameters(position);

            // Create a handler for the result callback
            HitTestHelper hitTestHelper = new HitTestHelper();

            // YJ33559: ISplitter should not show connector tool above it.
            // If filter is not null, use the filter for hit test
            HitTestFilterCallback defaultFilter = filter ?? new HitTestFilterCallback(IgnoreHitTestInvisibleFilter);

            // Do the hit test with the handler.
            DesignerUIHelpers.HitTest(
                reference,
                defaultFilter,
                hitTestHelper.PanelFromPositionCallback,
                hitTestParams);

            if (hitTestHelper.Result == null)
            {
                // When nothing is hit, the reference is returned if it is a panel and the point
                // lies inside its own bounds.
                Panel refAsPanel = reference as Panel;
                if (refAsPanel != null)
                {
                    if (PlatformSupport.GetVisualRect(refAsPanel, refAsPanel).Contains(position))
                    {
                        return refAsPanel;
                    }
                }

                return null;
            }

            Panel visualHitAsPanel = hitTestHelper.Result.VisualHit as Panel;
            // A hit panel that favors child selection is returned directly, because GetParentPanel
            // would skip the hit element and start at its parent.
            if (visualHitAsPanel != null && GetFavorChildSelection(visualHitAsPanel))
            {
                return visualHitAsPanel;
            }

            // Walk until we hit a panel.
            return GetParentPanel(hitTestHelper.Result.VisualHit as FrameworkElement);
        }

        /// <summary>
        /// An overloaded version of the function that takes Point instead of UIPosition.
        /// </summary>
        /// <param name="reference">The uielement that serves as the reference point.</param>
        /// <param name="position">The position in the diagram to check.</param>
        /// <param name="filter">
        /// Filter to apply to every result to determine further hit test behavior
        /// with respect to the result shape. For example, caller can use this filter
        /// to ignore result on certain criteria like ignoring UIElements that are not
        /// visible.
        /// </param>
        /// <returns>Provides the result Panel.</returns>
        public static Panel PanelFromPosition(DependencyObject reference, UIPosition position, HitTestFilterCallback filter = null)
        {
            return PanelFromPosition(reference, position.GetPosition((FrameworkElement)reference), filter);
        }

        /// <summary>
        /// Sets the position of the given element to the new given point.
        /// </summary>
        /// <param name="element">Element to move.</param>
        /// <param name="topLeft">Location to move to.</param>
        public static void SetElementPosition(this FrameworkElement element, Point topLeft)
        {
            // If we can't move it, don't.
            if (!DesignerNodeProperties.GetMoveable(element))
            {
                // Elements marked as not moveable are left untouched on every path below.
                return;
            }

            // First, try our canonical way of moving things:
            IViewElement viewElement = GetViewElement(element);
            if (viewElement != null)
            {
                viewElement.Left = topLeft.X;
                viewElement.Top = topLeft.Y;
            }
            else
            {
                // Get the panel:
                Panel parent = DesignerNodeHelpers.GetParentPanel(element);

                ISelectableSubItems selectableItem = element as ISelectableSubItems;
                if (selectableItem != null)
                {
                    // YJ34689: Selectable element is likely to be in WPF canvas and
                    // those elements can't move in the canvas, so simulate move
                    // by sending move delta to selectableItem.
                    Rect rect = GetElementRect(element);
                    selectableItem.MoveDelta(topLeft.X - rect.Left, topLeft.Y - rect.Top, false);
                }
                else if (parent is Canvas)
                {
                    // If the parent is a canvas, set the appropriate dependency properties:
                    Canvas.SetLeft(element, topLeft.X);
                    Canvas.SetTop(element, topLeft.Y);
                }
                else
                {
                    // Else, try to set Margin:
                    element.Margin = new Thickness(topLeft.X, topLeft.Y, 0, 0);
                }
            }
        }

        /// <summary>
        /// Sets size of a given framework element to the new specified size.
        /// </summary>
        /// <param name="element">Element which we want to resize.</param>
        /// <param name="newSize">The size we want to bring the element to.</param>
        public static void SetElementSize(this FrameworkElement element, Size newSize)
        {
            // First, try our canonical way of resizing the thing:
            IViewElement viewElement = element as IViewElement;

            // We should still try to find the ConnectableElement, even if the thing we're setting
            // the size on *is* a ConnectableElement itself, because the ConnectableElement may not be
            // directly databound to the element (like in the Smart Wire)
            if (viewElement == null)
            {
                viewElement = GetModelForVisual(element) as IViewElement;
            }

            // Don't allow resizing to an element smaller than the minumum width and height.
            newSize.Width = Math.Max(element.MinWidth, newSize.Width);
            newSize.Height = Math.Max(element.MinHeight, newSize.Height);

            if (viewElement != null)
            {
                viewElement.Width = newSize.Width;
                viewElement.Height = newSize.Height;
            }
            else
            {
                // Simply adjust width & height.
                element.Width = newSize.Width;
                element.Height = newSize.Height;
            }

            // Explicitly invlidate panel to force a re-measure/re-arrange,
            // The idea here is to minimize flicker as much as possible for when we resize via the
            // grip or property tool. (The flicker isn't as easy to see but it is there
            // since the element gets the wrong size/margin value after a layout pass.)
            // RIT-3260/RIT-3243 - Instead of checking for a Panel in general and forcing a possible double layout,
            // we skip the explicit invalidation for an OffsetCanvas.
            Panel parentPanel = GetParentPanel(element);
            // OffsetCanvas is skipped here, and the other parent panels are re-laid out right
            // away.
            if (parentPanel != null && !(parentPanel is OffsetCanvas))
            {
                parentPanel.InvalidateMeasure();
                parentPanel.InvalidateArrange();
            }
        }

        /// <summary>
        /// Sets the rectangle of the given element to the new value.
        /// </summary>
        /// <param name="element">The element to move/resize.</param>
        /// <param name="newRect">The new rectangle.</param>
        public static void SetElementRect(FrameworkElement element, Rect newRect)
        {
            IViewElement viewElement = element as IViewElement;

            // We should still try to find the ConnectableElement, even if the thing we're setting
            // the size on *is* a ConnectableElement itself, because the ConnectableElement may not be
            // directly databound to the element (like in the Smart Wire).
            if (viewElement == null)
            {
                viewElement = GetModelForVisual(element) as IViewElement;
            }

            // First, try our canonical way of resizing/moving the thing:
            if (viewElement != null)
            {
                // Setting Bounds moves and resizes in one step. The fallback below applies no
                // MinWidth/MinHeight clamp, and it changes the size even when SetElementPosition
                // declines to move the element.
                viewElement.Bounds = newRect;
            }
            else
            {
                SetElementPosition(element, new Point(newRect.Left, newRect.Top));
                element.Width = newRect.Width;
                element.Height = newRect.Height;
            }
        }

        /// <summary>
        /// Gets the FrameworkElement at the given position.
        /// </summary>
        /// <param name="reference">The UIElement that serves as the reference point.</param>
        /// <param name="uiPosition">The position to be checked.</param>
        /// <param name="filter">
        /// Callback that defines the filter behavior while hit testing.
        /// </param>
        /// <returns>
        /// Returns the DependencyObject at the uiPosition.
        /// </returns>
        private static DependencyObject GetDependencyObjectAtPosition(
            UIElement reference,
            UIPosition uiPosition,
            HitTestFilterCallback filter)
        {
            return GetDependencyObjectNearPosition(reference, uiPosition, filter, 0);
        }

        /// <summary>
        /// Gets the FrameworkElement near the given position.
        /// </summary>
        /// <param name="reference">The UIElement that serves as the reference point.</param>
        /// <param name="uiPosition">The position to be checked.</param>
        /// <param name="filter">
        /// Callback that defines the filter behavior while hit testing.
        /// </param>
        /// <param name="threshold">
        /// Amount of error allowed  in pixels.
        /// </param>
        /// <returns>
        /// Returns the DependencyObject at the uiPosition.
        /// </returns>
        private static DependencyObject GetDependencyObjectNearPosition(
            UIElement reference,
            UIPosition uiPosition,
            HitTestFilterCallback filter,
            double threshold)
        {
            // Create a handler for the result callback
            HitTestHelper hitTestHelper = new HitTestHelper();

            // If filter is not null, use the filter for hit test.
            HitTestFilterCallback defaultFilter = filter ??
                new HitTestFilterCallback(IgnoreHitTestInvisibleFilter);

            // Do the hit test with the handler.
            HitTestParameters hitTestParams =
                CreateHitTestParameters(reference, uiPosition, threshold);
            
            DesignerUIHelpers.HitTest(
                reference,
                defaultFilter,
                hitTestHelper.FrameworkElementFromPositionCallback,
                hitTestParams);

            if (hitTestHelper.Result == null)
            {
                return null;
            }

            return hitTestHelper.Result.VisualHit;
        }

        /// <summary>
        /// Creates the hit test parameters for the given position, using a point when the
        /// threshold is zero and an inflated rectangle otherwise.
        /// </summary>
        /// <param name="reference">Element with respect to which the position should be calculated.</param>
        /// <param name="uiPosition">The position in the window.</param>
        /// <param name="threshold">Allowable error threshold (in pixels).</param>
        /// <returns>The HitTestParameters to use in a hit test operation.</returns>
        private static HitTestParameters CreateHitTestParameters(UIElement reference, UIPosition uiPosition, double threshold)
        {
            HitTestParameters hitTestParams = null;
            // A zero threshold means an exact point test. Any other value tests a rectangle built
            // around the point.
            if (threshold == 0)
            {
                hitTestParams = new PointHitTestParameters(uiPosition.GetPosition(reference));
            }
            else
            {
                // The rectangle starts with zero size at the point and is grown by the threshold,
                // so elements near the point can be hit too.
                Rect rectToTest = new Rect(uiPosition.GetPosition(reference), new Size(0, 0));
                rectToTest =
                    UIElementHelpers.Inflated(rectToTest, threshold, threshold);
                hitTestParams = CreateHitTestParameters(rectToTest);
            }

            return hitTestParams;
        }

        /// <summary>
        /// A wrapper for to create rect hit test parameters
        /// </summary>
        /// <param name="hitTestRect">The rectangle to hit test.</param>
        /// <returns>The HitTestParameters to use in a hit test operation.</returns>
        private static HitTestParameters CreateHitTestParameters(Rect hitTestRect)
        {
            HitTestParameters hitTestParams = null;
            hitTestParams = new GeometryHitTestParameters(new RectangleGeometry(hitTestRect));

            return hitTestParams;
        }

        /// <summary>
        /// Checks if a visual rect shown entirely inside the rectangle
        /// represented by given topLeft and bottomRight points.
        /// </summary>
        /// <param name="visual">Visual to check.</param>
        /// <param name="topLeft">Top left position of rectangle.</param>
        /// <param name="bottomRight">Bottom right position of rectangle.</param>
        /// <param name="filter">
        /// Filter to apply to every result to determine further hit test behavior
        /// with respect to the result shape. For example, caller can use this filter
        /// to ignore result on certain criteria like ignoring UIElements that are not
        /// visible.
        /// </param>
        /// <returns>True if the entire visual is hit by the given region.</returns>
        public static bool HitTestVisual(
            this UIElement visual,
            UIPosition topLeft,
            UIPosition bottomRight,
            HitTestFilterCallback filter)
        {
            // Create a handler for the result callback
            HitTestHelper hitTestHelper = new HitTestHelper();

            // YJ33559: ISplitter should not show connector tool above it.
            // If filter is not null, use the filter for hit test
            HitTestFilterCallback defaultFilter = filter ?? new HitTestFilterCallback(IgnoreHitTestInvisibleFilter);

            Rect rectToTest =
                new Rect(
                    topLeft.GetPosition(visual),
                    bottomRight.GetPosition(visual));
            
            HitTestParameters hitTestParams = CreateHitTestParameters(rectToTest);

            // Do the hit test with the handler.
            DesignerUIHelpers.HitTest(
                visual,
                defaultFilter,
                hitTestHelper.FrameworkElementFromPositionCallback,
                hitTestParams);

            if (hitTestHelper.Result == null)
            {
                return false;
            }

            // Only the first element the rectangle hits is examined, because the callback always
            // stops the test. The visual counts as hit only if that first element is the visual
            // itself or one of its descendants.
            return (visual == hitTestHelper.Result.VisualHit) ||
                PlatformSupport.IsAncestorOf(visual, hitTestHelper.Result.VisualHit);
        }

        /// <summary>
        /// Gets the FrameworkElement at the given position.
        /// </summary>
        /// <param name="reference">The UIElement that serves as the reference point.</param>
        /// <param name="position">The position to be checked.</param>
        /// <param name="filter">
        /// Callback that defines the filter behavior while hit testing.
        /// </param>
        /// <returns>
        /// Returns the FrameworkElement at the uiPosition.
        /// </returns>
        public static FrameworkElement GetFrameworkElementAtPosition(this UIElement reference, UIPosition position, HitTestFilterCallback filter = null)
        {
            return GetFrameworkElementNearPosition(reference, position, filter, 0);
        }

        /// <summary>
        /// Gets the FrameworkElement at the given position.
        /// </summary>
        /// <param name="reference">The UIElement that serves as the reference point.</param>
        /// <param name="position">The position to be checked.</param>
        /// <param name="filter">
        /// Callback that defines the filter behavior while hit testing.
        /// </param>
        /// <returns>
        /// Returns the FrameworkElement at the uiPosition.
        /// </returns>
        public static FrameworkElement GetFrameworkElementAtPosition(this UIElement reference, Point position, HitTestFilterCallback filter = null)
        {
            return GetFrameworkElementAtPosition(reference, new UIPosition(reference, position), filter);
        }

        /// <summary>
        /// Gets the FrameworkElement near the given position.
        /// </summary>
        /// <param name="reference">The UIElement that serves as the reference point.</param>
        /// <param name="position">The position to be checked.</param>
        /// <param name="filter">
        /// Callback that defines the filter behavior while hit testing.
        /// </param>
        /// <param name="threshold">
        /// Amount of error allowed in pixels.
        /// </param>
        /// <returns>
        /// Returns the FrameworkElement at the uiPosition.
        /// </returns>
        public static FrameworkElement GetFrameworkElementNearPosition(
            UIElement reference,
            Point position,
            HitTestFilterCallback filter,
            double threshold)
        {
            return GetFrameworkElementNearPosition(reference, new UIPosition(reference, position), filter, threshold);
        }

        /// <summary>
        /// Gets the FrameworkElement near the given position.
        /// </summary>
        /// <param name="reference">The UIElement that serves as the reference point.</param>
        /// <param name="position">The position to be checked.</param>
        /// <param name="filter">
        /// Callback that defines the filter behavior while hit testing.
        /// </param>
        /// <param name="threshold">
        /// Amount of error allowed in pixels.
        /// </param>
        /// <returns>
        /// Returns the FrameworkElement at the uiPosition.
        /// </returns>
        public static FrameworkElement GetFrameworkElementNearPosition(
            UIElement reference,
            UIPosition position,
            HitTestFilterCallback filter,
            double threshold)
        {
            DependencyObject dependencyObject = GetDependencyObjectNearPosition(reference, position, filter, threshold);
            if (dependencyObject == null)
            {
                return null;
            }

            // The hit object is replaced by the visual that PlatformSupport.GetVisualAboveTarget
            // returns, before looking for a FrameworkElement.
            dependencyObject = PlatformSupport.GetVisualAboveTarget(dependencyObject);  
            FrameworkElement element = dependencyObject as FrameworkElement;
            
            // Walk until we hit a framework element (only framework elements are given selection
            // designers.) 
            while (element == null && dependencyObject != null)
            {
                dependencyObject = VisualTreeWalker.GetParent(dependencyObject);
                element = dependencyObject as FrameworkElement;
            }

            return element;
        }

        /// <summary>
        /// Check if the rectangle has infinite or NaN value.
        /// </summary>
        /// <param name="rect">The rectangle to be checked.</param>
        /// <returns>Returns true if the rectangle has infinite or NaN value.</returns>
        public static bool IsInvalidBoundingRect(this Rect rect)
        {
            // A NaN or infinite value in any of the four fields makes the rectangle invalid.
            if (rect.Top.IsNanOrInf() ||
                rect.Left.IsNanOrInf() ||
                rect.Width.IsNanOrInf() ||
                rect.Height.IsNanOrInf())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check if the double is a NaN or Infinity value.
        /// </summary>
        /// <param name="d">The double value to check</param>
        /// <returns>True if the double is a NaN or Infinity value</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d",
            Justification = "TODO")]
        public static bool IsNanOrInf(this double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the double animation to the element's given property.
        /// </summary>
        /// <param name="element">Element to attach animation on.</param>
        /// <param name="finalValue">Double value to animate to.</param>
        /// <param name="duration">Duration for the animation (in milliseconds).</param>
        /// <param name="property">Property to animate on.</param>
        /// <param name="propertyName">Name of the property to animate.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "propertyName",
            Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "DifferencesbetweenSL/WPF")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "property",
            Justification = "TODO")]
        public static void ApplyDoubleAnimation(UIElement element, double finalValue, int duration, DependencyProperty property, string propertyName)
        {
            DoubleAnimationUsingKeyFrames doubleAnimation = new DoubleAnimationUsingKeyFrames();

            // Function for our double animation keyframes.
            SplineDoubleKeyFrame functionKeyFrame = new SplineDoubleKeyFrame();
            functionKeyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            functionKeyFrame.Value = finalValue;
            functionKeyFrame.KeySpline = new KeySpline();
            // These control points, (0,0) and (1,0), give an ease-in curve: the value changes
            // slowly at first and fast near the end.
            functionKeyFrame.KeySpline.ControlPoint1 = new Point(0, 0);
            functionKeyFrame.KeySpline.ControlPoint2 = new Point(1, 0);
            doubleAnimation.KeyFrames.Add(functionKeyFrame);

            Storyboard creationStoryboard = new Storyboard();
            creationStoryboard.Children.Add(doubleAnimation);

            Storyboard.SetTarget(doubleAnimation, element);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(propertyName));

            // This storyboard is not stored anywhere, so CancelAdornerCreateAnimation cannot stop
            // it.
            creationStoryboard.Begin();
        }

        /// <summary>
        /// Gets the adorner creation animation associated with an element.
        /// </summary>
        /// <param name="d">
        /// The DependencyObject whose adorner creation storyboard you are getting.
        /// </param>
        /// <returns>
        /// If one has been set, the adorner creation animation for the passed in element.
        /// Otherwise, null.
        /// </returns>
        internal static Storyboard GetAdornerCreationStoryboard(DependencyObject d)
        {
            return d.GetValue(AdornerCreationStoryboard) as Storyboard;
        }

        /// <summary>
        /// Sets the adorner creation animation associated with an element.
        /// </summary>
        /// <param name="d">The element to set the animation for.</param>
        /// <param name="storyboard">The animation to set.</param>
        internal static void SetAdornerCreationStoryboard(DependencyObject d, Storyboard storyboard)
        {
            d.SetValue(AdornerCreationStoryboard, storyboard);
        }

        /// <summary>
        /// Applies an animation on adorner.
        /// </summary>
        /// <param name="adorner">The adorner to animate.</param>
        public static void ApplyAdornerCreateAnimation(UIElement adorner)
        {
            ApplyAdornerCreateAnimation(adorner, 300);
        }

        /// <summary>
        /// Applies an animation on adorner.
        /// </summary>
        /// <param name="adorner">The adorner to animate.</param>
        /// <param name="duration">The duration of the animation.</param>
        public static void ApplyAdornerCreateAnimation(UIElement adorner, double duration)
        {
            // Prepare for animation.
            adorner.Opacity = 0;

            DoubleAnimationUsingKeyFrames doubleAnimation = new DoubleAnimationUsingKeyFrames();

            // Function for our double animation keyframes.
            SplineDoubleKeyFrame functionKeyFrame = new SplineDoubleKeyFrame();
            functionKeyFrame.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            functionKeyFrame.Value = 1;
            functionKeyFrame.KeySpline = new KeySpline();
            functionKeyFrame.KeySpline.ControlPoint1 = new Point(0, 0);
            functionKeyFrame.KeySpline.ControlPoint2 = new Point(1, 0);
            doubleAnimation.KeyFrames.Add(functionKeyFrame);

            Storyboard creationStoryboard = new Storyboard();
            creationStoryboard.Children.Add(doubleAnimation);

            Storyboard.SetTarget(doubleAnimation, adorner);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("Opacity"));

            // The storyboard is stored on the adorner so that CancelAdornerCreateAnimation can
            // find and stop it later.
            SetAdornerCreationStoryboard(adorner, creationStoryboard);

            creationStoryboard.Begin();
        }

        /// <summary>
        /// Stops an animation on adorner.
        /// </summary>
        /// <param name="adorner">The adorner to stop the animation on.</param>
        public static void CancelAdornerCreateAnimation(UIElement adorner)
        {
            Storyboard animation = GetAdornerCreationStoryboard(adorner);
            if (animation != null)
            {
                // The stored storyboard is cleared before it is stopped, so it is stopped only
                // once even if cancel is called again.
                SetAdornerCreationStoryboard(adorner, null);
                animation.Stop();
            }
            // Opacity is forced to 1 even when no storyboard was stored, so a cancelled or
            // never-started fade always leaves the adorner fully visible.
            adorner.Opacity = 1;
        }

        /// <summary>
        /// Creates the storyboard timeline for a scale up and down flash animation.
        /// </summary>
        /// <param name="visualRect">The element's bounds.</param>
        /// <returns>The scale up and down storyboard timeline.</returns>
        private static Timeline CreateFlashElementTimeline(Rect visualRect)
        {
            // Each timeline makes two pulses in one second: it rises to the peak by 250 ms,
            // returns to 1 at 500 ms, peaks again at 750 ms and settles at 1 at 1000 ms.
            DoubleAnimationUsingKeyFrames animation =
                new DoubleAnimationUsingKeyFrames();

            SplineDoubleKeyFrame firstFrame =
                new SplineDoubleKeyFrame();
            firstFrame.KeyTime =
                KeyTime.FromTimeSpan(
                TimeSpan.FromMilliseconds(250));
            // Large elements pulse less. Both sides must exceed 100 to get 1.1, so a 150x80
            // element still scales to 1.3.
            if (visualRect.Width > 100 &&
                visualRect.Height > 100)
            {
                firstFrame.Value = 1.1;
            }
            else
            {
                firstFrame.Value = 1.3;
            }

            firstFrame.KeySpline = new KeySpline();
            firstFrame.KeySpline.ControlPoint1 = new Point(0, 0);
            firstFrame.KeySpline.ControlPoint2 = new Point(.875, 1);

            SplineDoubleKeyFrame secondFrame =
                new SplineDoubleKeyFrame();
            secondFrame.KeyTime =
                KeyTime.FromTimeSpan(
                TimeSpan.FromMilliseconds(500));
            secondFrame.Value = 1;
            secondFrame.KeySpline = new KeySpline();
            secondFrame.KeySpline.ControlPoint1 = new Point(.125, 0);
            secondFrame.KeySpline.ControlPoint2 = new Point(.875, 1);

            SplineDoubleKeyFrame thirdFrame =
                new SplineDoubleKeyFrame();
            thirdFrame.KeyTime =
                KeyTime.FromTimeSpan(
                TimeSpan.FromMilliseconds(750));
            if (visualRect.Width > 100 &&
                visualRect.Height > 100)
            {
                thirdFrame.Value = 1.1;
            }
            else
            {
                thirdFrame.Value = 1.3;
            }

            thirdFrame.KeySpline = new KeySpline();
            thirdFrame.KeySpline.ControlPoint1 = new Point(0, 0);
            thirdFrame.KeySpline.ControlPoint2 = new Point(.875, 1);

            SplineDoubleKeyFrame fourthFrame =
                new SplineDoubleKeyFrame();
            fourthFrame.KeyTime =
                KeyTime.FromTimeSpan(
                TimeSpan.FromMilliseconds(1000));
            fourthFrame.Value = 1;
            fourthFrame.KeySpline = new KeySpline();
            fourthFrame.KeySpline.ControlPoint1 = new Point(.125, 0);
            fourthFrame.KeySpline.ControlPoint2 = new Point(.875, 1);

            animation.KeyFrames.Add(firstFrame);
            animation.KeyFrames.Add(secondFrame);
            animation.KeyFrames.Add(thirdFrame);
            animation.KeyFrames.Add(fourthFrame);

            return animation;
        }

        /// <summary>
        /// Plays a scale animation on a SilverlightElement
        /// </summary>
        /// <param name="frameworkElement">The FrameworkElement being scaled.</param>
        /// <param name="flashComplete">The action to take when the flash is complete.</param>
        public static void FlashFrameworkElement(
            this FrameworkElement frameworkElement,
            Action flashComplete)
        {
            // Only animate elements whose render transform is a group, missing,
            // or an identity matrix.
            TransformGroup tg = frameworkElement.RenderTransform as TransformGroup;
            MatrixTransform mt = frameworkElement.RenderTransform as MatrixTransform;
            // The flash is played only when it can add or set a ScaleTransform without losing an
            // existing non-identity transform. Any other transform type makes the method return
            // without calling flashComplete.
            bool enableAnimation = tg != null;
            enableAnimation = enableAnimation || frameworkElement.RenderTransform == null;
            enableAnimation = enableAnimation || (mt != null && mt.Matrix.IsIdentity);

            if (!enableAnimation)
            {
                return;
            }

            // get the center of the visual bounding box for the framework element
            Rect visualRect = UIHelpers.GetVisualBoundingRect(frameworkElement, null);

            // create the storyboard
            Storyboard flashStoryboard = new Storyboard();

            // create the timelines
            Timeline xTimeline = CreateFlashElementTimeline(visualRect);
            // Two separate timelines are needed because each one can target only one property,
            // ScaleX or ScaleY. Both use the same rectangle, so the scaling stays uniform.
            Timeline yTimeline = CreateFlashElementTimeline(visualRect);

            flashStoryboard.Children.Add(xTimeline);
            flashStoryboard.Children.Add(yTimeline);

            // create the transform
            ScaleTransform scaleTransform = new ScaleTransform();
            // Scaling is centred on the middle of the element. For a 200x60 element the centre is
            // (100, 30).
            scaleTransform.CenterX = visualRect.Width / 2;
            scaleTransform.CenterY = visualRect.Height / 2;

            // set the storyboard targets
            Storyboard.SetTarget(xTimeline, frameworkElement);
            Storyboard.SetTarget(yTimeline, frameworkElement);

            // we have to handle transform groups differently
            if (tg != null)
            {
                tg.Children.Add(scaleTransform);

                // The index is read after the Add, so it is the scale transform's own slot at the
                // end of the group. For example, a group that held two transforms gives "[2]", and
                // the paths end in "[2].(ScaleTransform.ScaleX)" and
                // "[2].(ScaleTransform.ScaleY)".
                string path = "(UIElement.RenderTransform).(TransformGroup.Children)[";
                path += tg.Children.IndexOf(scaleTransform).ToString(CultureInfo.InvariantCulture);
                path += "].(ScaleTransform.Scale";

                Storyboard.SetTargetProperty(xTimeline, new PropertyPath(path + "X)"));
                Storyboard.SetTargetProperty(yTimeline, new PropertyPath(path + "Y)"));

                // The scale transform is taken back out of the group once the flash finishes, so
                // the element keeps only the transforms it had before.
                flashStoryboard.Completed += (sender, e) =>
                {
                    // stop the storyboard (just in case)
                    flashStoryboard.Stop();

                    // remove the scale transform from the transform group
                    tg.Children.Remove(scaleTransform);

                    // execute flash complete handler
                    if (flashComplete != null)
                    {
                        flashComplete();
                    }
                };
            }
            else
            {
                Storyboard.SetTargetProperty(xTimeline, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleX)"));
                Storyboard.SetTargetProperty(yTimeline, new PropertyPath("(UIElement.RenderTransform).(ScaleTransform.ScaleY)"));

                // set the scale transform on the framework element
                frameworkElement.RenderTransform = scaleTransform;

                flashStoryboard.Completed += (sender, e) =>
                {
                    // stop the storyboard (just in case)
                    flashStoryboard.Stop();

                    // remove the scale transform from the framework element
                    frameworkElement.RenderTransform = null;

                    // execute flash complete handler
                    if (flashComplete != null)
                    {
                        flashComplete();
                    }
                };
            }

            // start the storyboard
            flashStoryboard.Begin();
        }

        /// <summary>
        /// Gets the "most like" alignment based on the two given rectangles.
        /// </summary>
        /// <param name="first">The element being used as a reference point for an alignment calculation.</param>
        /// <param name="second">The element for which an alignment should be calculated.</param>
        /// <param name="distance">The "strict"ness of the alignment ranges from 0-360.  0 is the strictiest 
        /// and 360 is the most lax.</param>
        /// <returns>The Nearest Placement to the first element.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#",
            Justification = "Really not that big a deal.")]
        public static Placement GetBestPlacementAlignment(this Rect first, Rect second, out double distance)
        {
            // Right is the baseline. Because the comparison is strictly less-than, a tie keeps the
            // placement found earlier.
            Placement alignment = Placement.Right;

            // TopLeft is given as last parameter
            // because we pass in only the size of position being matched
            // (here we are comparing second's distance to first, relative
            // to first).
            Point origin = UIHelpers.GetPreferredRelativePosition(
                first,
                second.Size(),
                Placement.Right,
                new Point(),
                false);
            distance = DistanceBetweenPoints(origin, second.TopLeft());

            Placement[] placements =
                new Placement[] {
                    Placement.Bottom,
                    Placement.BelowRightAligned,
                    Placement.LeftBottomAligned,
                    Placement.LeftAligned,
                    Placement.BelowLeftAligned,
                    Placement.AboveLeftAligned,
                    Placement.LeftTopAligned,
                    Placement.TopAligned,
                    Placement.TopCenter,
                    Placement.AboveRightAligned,
                    Placement.RightTopAligned
            };

            double d;
            foreach (Placement position in placements)
            {
                origin = UIHelpers.GetPreferredRelativePosition(
                    first,
                    second.Size(),
                    position,
                    new Point(),
                    false);
                d = DesignerNodeHelpers.DistanceBetweenPoints(origin, second.TopLeft());
                if (d < distance)
                {
                    alignment = position;
                    distance = d;
                }
            }

            return alignment;
        }

        /// <summary>
        /// Returns the Simple Distance Formula between two given points.
        /// </summary>
        /// <param name="one">The first point.</param>
        /// <param name="two">The second point.</param>
        /// <returns>The Distance between the two points.</returns>
        public static double DistanceBetweenPoints(Point one, Point two)
        {
            // For example, (0,0) and (3,4) are 5 apart.
            return Math.Sqrt(Math.Pow(one.X - two.X, 2) + Math.Pow(one.Y - two.Y, 2));
        }

        /// <summary>
        /// Gets the IDesignerParent implemented by the current DependencyObject, without
        /// searching through the visual tree.
        /// </summary>
        /// <param name="visualElement"> The visual from which to extract the interface.</param>
        /// <returns>
        /// An IDesignerParent implemented by the current element, or null if the the
        /// object does not implement IDesignerParent.
        /// </returns>
        public static IDesignerParent GetNonInheritedDesignerParent(this DependencyObject visualElement)
        {
            return GetNonInheritedInterface<IDesignerParent>(visualElement);
        }

        /// <summary>
        /// Check whether this passed in parent is visible to the current interaction mode.
        /// </summary>
        /// <param name="parent"> The designer parent to be checked.</param>
        /// <param name="interactive">Whether or not in current interaction mode.</param>
        /// <returns>True if the designer parent is visible in the current interaction mode.</returns>
        public static bool IsVisibleDesignerParent(IDesignerParent parent, bool interactive)
        {
            if (parent != null)
            {
                ReparentingStyle style = parent.ReparentingStyle;
                // Outside interactive mode every designer parent qualifies. In interactive mode
                // only parents with the Interactive style qualify.
                if (!interactive || style == ReparentingStyle.Interactive)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get the designer parent containing the given UI position using hit test.
        /// </summary>
        /// <param name="position">The given UI position</param>
        /// <param name="reference">The FrameworkElement that serves as reference point.</param>
        /// <param name="interactive">
        /// Whether this is for an interactive purpose. 
        /// For example, this parameter can be used to control the behavior of the 
        /// result determined based on the current user mode.
        /// </param>
        /// <returns>The parent DesignerParentInfo, null if no parent.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "interactive",
            Justification = "TODO")]
        public static DesignerParentInfo GetDesignerParent(UIPosition position, FrameworkElement reference, bool interactive)
        {
            FrameworkElement result = GetFrameworkElementAtPosition(reference, position, null);
            if (result == null)
            {
                // When nothing is hit, the search starts from the reference element itself.
                result = reference;
            }

            return GetDesignerParent(result, true);
        }

        /// <summary>
        /// Gets the FrameworkElement that is a designer parent.
        /// </summary>
        /// <param name="toTest">
        /// The DependencyObject to test to see if it is a designer parent.
        /// </param>
        /// <param name="interactive">Whether or not in current interaction mode.</param>
        /// <returns>
        /// A FrameworkElement that is a designer parent, or null.
        /// </returns>
        public static DesignerParentInfo GetDesignerParent(FrameworkElement toTest, bool interactive)
        {
            IDesignerParent returnValue = null;

            // Walk from the source of the MouseDownEvent to the root of the
            // visual editor container:
            DependencyObject current = toTest;
            DesignerParentInfo returnValueInfo = null;
            while (current != null)
            {
                returnValue = GetNonInheritedDesignerParent(current);
                if (IsVisibleDesignerParent(returnValue, interactive))
                {
                    returnValueInfo = new DesignerParentInfo(current as FrameworkElement);
                    break;
                }

                current = VisualTreeWalker.GetParent(current);
            }

            return returnValueInfo;
        }

        /// <summary>
        /// Gets the current designer parent for the given element.
        /// </summary>
        /// <param name="editControl">The edit control associated with the model.</param>
        /// <param name="element">Model to find designer parent of.</param>
        /// <returns>The DesignerParentInfo for the given element.</returns>
        public static DesignerParentInfo GetCurrentDesignerParent(DesignerEditControl editControl, Element element)
        {
            Verifier.VerifyArgumentIsNotNull(editControl, "editControl");

            IDesignerParent returnValue = null;

            // The designer parent is looked for first on the visual of the model's parent, then on
            // the visual parent of the element's own visual, and then on the nearest model
            // ancestor that has a visual.
            FrameworkElement visual = editControl.TryGetVisualForModel(element.Parent);
            if (visual != null)
            {
                returnValue = GetNonInheritedDesignerParent(visual);
            }

            if (returnValue == null)
            {
                visual = editControl.TryGetVisualForModel(element);
                if (visual != null)
                {
                    visual = VisualTreeWalker.GetParent(visual).Visual as FrameworkElement;
                    returnValue = GetNonInheritedDesignerParent(visual);
                }
            }

            // Try inherited interfaces
            if (returnValue == null)
            {
                Element parent = element.Parent;
                // This loop runs only while no visual has been found yet. It climbs model
                // ancestors until one has a visual.
                while (parent != null && visual == null)
                {
                    visual = editControl.TryGetVisualForModel(parent);
                    parent = parent.Parent;
                }

                if (visual != null)
                {
                    returnValue = GetNonInheritedDesignerParent(visual);
                }
            }

            if (returnValue != null)
            {
                return new DesignerParentInfo(returnValue, editControl);
            }

            return null;
        }

        /// <summary>
        /// Checks if the element is allowed to be reparented.
        /// </summary>
        /// <param name="visual">Model element to check.</param>
        /// <returns>
        /// True if the element is reparentable, false otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId =
            "Reparentable",
            Justification = "TODO")]
        public static bool GetReparentable(DependencyObject visual)
        {
            ISelectableSubItems selectableItem = visual as ISelectableSubItems;
            if (selectableItem != null)
            {
                return selectableItem.Reparentable;
            }

            IViewElement viewElement = DesignerNodeHelpers.GetViewElement(visual);
            return (viewElement != null && viewElement.Reparentable);
        }

        /// <summary>
        /// Checks if the element can be deleted.
        /// </summary>
        /// <param name="visual">Model element to check.</param>
        /// <returns>
        /// True if the element can be deleted, false otherwise.
        /// </returns>
        public static bool GetCanDelete(DependencyObject visual)
        {
            IElementViewModel viewModel = DesignerNodeHelpers.GetNonInheritedInterface<IElementViewModel>(visual);

            // With no view model, or no element behind it, deletion is allowed.
            if (viewModel == null || (viewModel.Element == null || viewModel.Element.CanDelete))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the element can be copied.
        /// </summary>
        /// <param name="visual">Model element to check.</param>
        /// <returns>
        /// True if the element can be copied, false otherwise.
        /// </returns>
        public static bool GetCanCopy(DependencyObject visual)
        {
            IElementViewModel viewModel = DesignerNodeHelpers.GetNonInheritedInterface<IElementViewModel>(visual);

            // Copying is allowed unless a view model exists and forbids it.
            return viewModel == null || viewModel.CanCopy;
        }

        /// <summary>
        /// Gets whether the element is resizable. 
        /// This looks for the IViewElement which may *not* be a property of the DependencyObject.
        /// </summary>
        /// <param name="visual">The object to check.</param>
        /// <returns>True of the object is resizable.</returns>
        public static bool GetResizable(this DependencyObject visual)
        {
            IViewElement el = GetModelForVisual(visual) as IViewElement;
            return el == null ? false : el.Resizable;
        }

        /// <summary>
        /// A helper class to identify the FrameworkElement at a given point.
        /// </summary>
        private class HitTestHelper
        {
            /// <summary>
            /// The result of the hit test.
            /// </summary>
            private HitTestResult _result = null;

            /// <summary>
            /// Gets the result of the hit test.
            /// </summary>
            public HitTestResult Result
            {
                get
                {
                    return _result;
                }
            }

            /// <summary>
            /// Callback used by PanelFromPosition.
            /// </summary>
            /// <param name="result">Hit test result.</param>
            /// <returns> Happens to be always HitTestResultBehavior.Stop. </returns>
            public HitTestResultBehavior PanelFromPositionCallback(HitTestResult result)
            {
                // Stop keeps the first (topmost) hit as the result.
                _result = result;
                return HitTestResultBehavior.Stop;
            }

            /// <summary>
            /// Callback used by FrameworkElementFromPosition.
            /// </summary>
            /// <param name="result">Hit test result.</param>
            /// <returns>Happens to be always HitTestResultBehavior.Stop.</returns>
            public HitTestResultBehavior FrameworkElementFromPositionCallback(HitTestResult result)
            {
                _result = result;
                return HitTestResultBehavior.Stop;
            }
        }
    }
}
