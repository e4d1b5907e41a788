using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Attached properties of a designer's surface that its tools read.
    /// </summary>
    public static partial class DesignerSurfaceProperties
    {
        /// <summary>Whether the selection's outlines are frozen (moved as a cached picture) while the selection is
        /// dragged. Defaults to true and is inherited.</summary>
        public static readonly DependencyProperty FreezeDuringMovementProperty = DependencyProperty.RegisterAttached(
            "FreezeDuringMovement", typeof(bool), typeof(DesignerSurfaceProperties), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Gets whether the selection's outlines are frozen during a move, for an element of the surface.</summary>
        public static bool GetFreezeDuringMovement(DependencyObject source)
        {
            return (bool)source.GetValue(FreezeDuringMovementProperty);
        }

        /// <summary>Sets whether the selection's outlines are frozen during a move, for an element and those in it.</summary>
        public static void SetFreezeDuringMovement(DependencyObject source, bool freeze)
        {
            source.SetValue(FreezeDuringMovementProperty, freeze);
        }

        /// <summary>Whether elements moved or resized on the surface snap to its grid. Defaults to false and is
        /// inherited (written new: the visual definition edit control turns it on for its surface).</summary>
        public static readonly DependencyProperty SnapToGridProperty = DependencyProperty.RegisterAttached(
            "SnapToGrid", typeof(bool), typeof(DesignerSurfaceProperties), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Sets whether elements snap to the grid, for an element and those in it.</summary>
        public static void SetSnapToGrid(DependencyObject source, bool snap)
        {
            source.SetValue(SnapToGridProperty, snap);
        }

        /// <summary>Whether elements moved or resized on the surface snap to the other elements. Defaults to false and
        /// is inherited (written new, as <see cref="SnapToGridProperty"/>).</summary>
        public static readonly DependencyProperty SnapToObjectsProperty = DependencyProperty.RegisterAttached(
            "SnapToObjects", typeof(bool), typeof(DesignerSurfaceProperties), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Sets whether elements snap to the other elements, for an element and those in it.</summary>
        public static void SetSnapToObjects(DependencyObject source, bool snap)
        {
            source.SetValue(SnapToObjectsProperty, snap);
        }

        /// <summary>Gets a pointer position in the coordinates of the element that a visual shows (its view model's
        /// element, or the element itself when the visual's data is one).</summary>
        public static ModelPosition GetAsModelPosition(UIPosition position, PlatformVisual visual)
        {
            var data = visual.IsEmpty ? null : visual.DataContext;
            var viewElement = (data as IElementViewModel)?.Element as IViewElement ?? data as IViewElement;
            return new ModelPosition(viewElement, position.GetPosition(visual));
        }

        /// <summary>Gets a point of the root element's coordinates as a position on the designer's surface (the
        /// surface shows the root at its origin).</summary>
        public static UIPosition TranslateToUIPosition(PlatformVisual editPanel, SMPoint position)
        {
            return new UIPosition(editPanel, position);
        }

        /// <summary>Gets a point on a panel of the designer as a point of the coordinates of the element the panel shows
        /// (the inverse of <see cref="TranslateToUIPosition"/>: the surface shows the root at its origin, with no offset).</summary>
        /// <param name="panel">The panel the point is measured on.</param>
        /// <param name="position">The point on the panel.</param>
        /// <returns>The point in model coordinates.</returns>
        public static SMPoint TranslateToModelPosition(PlatformVisual panel, SMPoint position)
        {
            return position;
        }
    }
}
