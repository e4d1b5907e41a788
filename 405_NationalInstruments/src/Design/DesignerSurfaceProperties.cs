using System.Windows;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Attached properties of a designer's surface that its tools read.
    /// </summary>
    public static class DesignerSurfaceProperties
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
    }
}
