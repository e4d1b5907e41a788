using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 341's system diagram canvas sets them on its surface and its
    // view models read the grid size): the settings of a designer surface's grid, snap lines and dragging, inherited by
    // what the surface holds, and the panel placement of moved elements.
    public static partial class DesignerSurfaceProperties
    {
        /// <summary>Whether the surface may show its gridlines (the user's choice then shows or hides them).</summary>
        public static readonly DependencyProperty CanShowGridlinesProperty = RegisterSurfaceProperty("CanShowGridlines", false);

        /// <summary>Whether the surface shows its gridlines.</summary>
        public static readonly DependencyProperty ShowGridlinesProperty = RegisterSurfaceProperty("ShowGridlines", false);

        /// <summary>Whether elements on the surface may snap to its grid.</summary>
        public static readonly DependencyProperty CanSnapToGridProperty = RegisterSurfaceProperty("CanSnapToGrid", false);

        /// <summary>Whether elements on the surface may snap to the other elements.</summary>
        public static readonly DependencyProperty CanSnapToObjectsProperty = RegisterSurfaceProperty("CanSnapToObjects", false);

        /// <summary>The spacing of the surface's gridlines.</summary>
        public static readonly DependencyProperty GridlineSpacingProperty = RegisterSurfaceProperty("GridlineSpacing", new Size(10, 10));

        /// <summary>The spacing of the grid that elements snap to.</summary>
        public static readonly DependencyProperty SnapToGridSizeProperty = RegisterSurfaceProperty("SnapToGridSize", new Size(5, 5));

        /// <summary>Whether the surface shows the lines an arrangement lines elements up along.</summary>
        public static readonly DependencyProperty ShowArrangementLinesProperty = RegisterSurfaceProperty("ShowArrangementLines", false);

        /// <summary>Whether the surface shows snap lines at elements' left edges.</summary>
        public static readonly DependencyProperty ShowLeftSnaplinesProperty = RegisterSurfaceProperty("ShowLeftSnaplines", false);

        /// <summary>Whether the surface shows snap lines at elements' right edges.</summary>
        public static readonly DependencyProperty ShowRightSnaplinesProperty = RegisterSurfaceProperty("ShowRightSnaplines", false);

        /// <summary>Whether the surface shows snap lines at elements' top edges.</summary>
        public static readonly DependencyProperty ShowTopSnaplinesProperty = RegisterSurfaceProperty("ShowTopSnaplines", false);

        /// <summary>Whether the surface shows snap lines at elements' bottom edges.</summary>
        public static readonly DependencyProperty ShowBottomSnaplinesProperty = RegisterSurfaceProperty("ShowBottomSnaplines", false);

        /// <summary>Whether the surface shows snap lines at elements' horizontal centres.</summary>
        public static readonly DependencyProperty ShowHorizontalCenterSnaplinesProperty = RegisterSurfaceProperty("ShowHorizontalCenterSnaplines", false);

        /// <summary>Whether the surface shows snap lines at elements' vertical centres.</summary>
        public static readonly DependencyProperty ShowVerticalCenterSnaplinesProperty = RegisterSurfaceProperty("ShowVerticalCenterSnaplines", false);

        /// <summary>Whether elements on the surface may be dragged.</summary>
        public static readonly DependencyProperty AllowDragProperty = RegisterSurfaceProperty("AllowDrag", true);

        /// <summary>Whether a drag on the surface may push other elements aside to make space.</summary>
        public static readonly DependencyProperty AllowMakeSpaceProperty = RegisterSurfaceProperty("AllowMakeSpace", true);

        /// <summary>Whether the designer may highlight the element as the parent that a dragged element drops into (219's
        /// flexible layout containers turn it off on their own views).</summary>
        public static readonly DependencyProperty HighlightDesignerParentsProperty = DependencyProperty.RegisterAttached(
            "HighlightDesignerParents", typeof(bool), typeof(DesignerSurfaceProperties), new PropertyMetadata(true));

        /// <summary>Sets whether the designer may highlight the element as a drop parent.</summary>
        public static void SetHighlightDesignerParents(DependencyObject source, bool value) => source.SetValue(HighlightDesignerParentsProperty, value);

        /// <summary>Sets whether the surface may show its gridlines.</summary>
        public static void SetCanShowGridlines(DependencyObject source, bool value) => source.SetValue(CanShowGridlinesProperty, value);

        /// <summary>Gets whether the surface shows its gridlines.</summary>
        public static bool GetShowGridlines(DependencyObject source) => (bool)source.GetValue(ShowGridlinesProperty);

        /// <summary>Sets whether the surface shows its gridlines, and tells the element's handlers (a
        /// <see cref="DesignerSurfacePropertiesChangedEventArgs"/> raised on a framework element).</summary>
        public static void SetShowGridlines(DependencyObject source, bool value)
        {
            source.SetValue(ShowGridlinesProperty, value);
            (source as FrameworkElement)?.RaiseEvent(new DesignerSurfacePropertiesChangedEventArgs(ShowGridlinesProperty.Name, source));
        }

        /// <summary>Raised (bubbling) on an element when one of its surface properties is set (351's panel canvas shows
        /// or hides its grid dots with it).</summary>
        public static readonly RoutedEvent DesignerSurfacePropertyChangedEvent = EventManager.RegisterRoutedEvent(
            "DesignerSurfacePropertyChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerSurfaceProperties));

        /// <summary>Adds a handler of <see cref="DesignerSurfacePropertyChangedEvent"/> to an element (none to an object
        /// that is no element).</summary>
        public static void AddDesignerSurfacePropertyChangedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            (target as UIElement)?.AddHandler(DesignerSurfacePropertyChangedEvent, handler);
        }

        /// <summary>Sets whether elements may snap to the grid.</summary>
        public static void SetCanSnapToGrid(DependencyObject source, bool value) => source.SetValue(CanSnapToGridProperty, value);

        /// <summary>Sets whether elements may snap to the other elements.</summary>
        public static void SetCanSnapToObjects(DependencyObject source, bool value) => source.SetValue(CanSnapToObjectsProperty, value);

        /// <summary>Sets the spacing of the gridlines.</summary>
        public static void SetGridlineSpacing(DependencyObject source, Size value) => source.SetValue(GridlineSpacingProperty, value);

        /// <summary>Gets the spacing of the grid that elements snap to.</summary>
        public static Size GetSnapToGridSize(DependencyObject source) => (Size)source.GetValue(SnapToGridSizeProperty);

        /// <summary>Gets the spacing of the grid that elements snap to on a visual (the default spacing for a visual that is none).</summary>
        public static Size GetSnapToGridSize(this NationalInstruments.Core.PlatformVisual visual)
        {
            var source = visual.AsType<DependencyObject>();
            return source != null ? GetSnapToGridSize(source) : (Size)SnapToGridSizeProperty.DefaultMetadata.DefaultValue;
        }

        /// <summary>Sets the spacing of the grid that elements snap to.</summary>
        public static void SetSnapToGridSize(DependencyObject source, Size value) => source.SetValue(SnapToGridSizeProperty, value);

        /// <summary>Sets whether the surface shows arrangement lines.</summary>
        public static void SetShowArrangementLines(DependencyObject source, bool value) => source.SetValue(ShowArrangementLinesProperty, value);

        /// <summary>Sets whether the surface shows left snap lines.</summary>
        public static void SetShowLeftSnaplines(DependencyObject source, bool value) => source.SetValue(ShowLeftSnaplinesProperty, value);

        /// <summary>Sets whether the surface shows right snap lines.</summary>
        public static void SetShowRightSnaplines(DependencyObject source, bool value) => source.SetValue(ShowRightSnaplinesProperty, value);

        /// <summary>Sets whether the surface shows top snap lines.</summary>
        public static void SetShowTopSnaplines(DependencyObject source, bool value) => source.SetValue(ShowTopSnaplinesProperty, value);

        /// <summary>Sets whether the surface shows bottom snap lines.</summary>
        public static void SetShowBottomSnaplines(DependencyObject source, bool value) => source.SetValue(ShowBottomSnaplinesProperty, value);

        /// <summary>Sets whether the surface shows horizontal centre snap lines.</summary>
        public static void SetShowHorizontalCenterSnaplines(DependencyObject source, bool value) => source.SetValue(ShowHorizontalCenterSnaplinesProperty, value);

        /// <summary>Sets whether the surface shows vertical centre snap lines.</summary>
        public static void SetShowVerticalCenterSnaplines(DependencyObject source, bool value) => source.SetValue(ShowVerticalCenterSnaplinesProperty, value);

        /// <summary>Sets whether elements may be dragged.</summary>
        public static void SetAllowDrag(DependencyObject source, bool value) => source.SetValue(AllowDragProperty, value);

        /// <summary>Sets whether a drag may make space.</summary>
        public static void SetAllowMakeSpace(DependencyObject source, bool value) => source.SetValue(AllowMakeSpaceProperty, value);

        /// <summary>Places moved elements on a free panel (a designer parent's UpdatePositions): each keeps its offset from
        /// the pointer, as its movement (<see cref="ReparentingInformation.MovementContext"/>) took it; elements moved by no
        /// movement stay.</summary>
        /// <param name="infos">The moved elements.</param>
        public static void MoveElementsOnPanel(IEnumerable<ReparentingInformation> infos)
        {
            foreach (var info in infos)
            {
                var movement = info.MovementContext;
                if (movement != null)
                {
                    movement.PlaceAtPointerOffset(info, info.NewPoint.GetPosition(movement.EditControl.EditPanel));
                }
            }
        }

        /// <summary>Makes moved elements children of a panel element (309's cluster constant takes elements dropped into it),
        /// each kept where it was shown: its place in the panel is its old place seen from the panel.</summary>
        /// <param name="infos">The moved elements.</param>
        /// <param name="panel">The panel element.</param>
        public static void ParentInfosToElement(IEnumerable<ReparentingInformation> infos, Element panel)
        {
            var viewPanel = panel as IViewElement;
            foreach (var info in infos)
            {
                var viewElement = info.Element as IViewElement;
                if (viewElement == null)
                {
                    continue;
                }
                // Taken before the element moves: after it, its place is already the panel's.
                var place = viewPanel == null ? new SMPoint(viewElement.Left, viewElement.Top) : viewElement.TransformPoint(new SMPoint(), viewPanel);
                if (panel is Diagram diagram)
                {
                    if (!diagram.Children.Contains((Element)viewElement))
                    {
                        diagram.AddChild(viewElement);
                    }
                }
                else if (panel is IViewElementParent parent && !parent.Children.Contains(viewElement))
                {
                    parent.InsertChild(parent.Children.Count(), viewElement);
                }
                viewElement.Left = place.X;
                viewElement.Top = place.Y;
            }
        }

        private static DependencyProperty RegisterSurfaceProperty(string name, object defaultValue)
        {
            return DependencyProperty.RegisterAttached(name, defaultValue.GetType(), typeof(DesignerSurfaceProperties),
                new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.Inherits));
        }
    }
}
