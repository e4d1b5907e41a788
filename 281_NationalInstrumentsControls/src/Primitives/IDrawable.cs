using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents an element that can be arranged and rendered into a drawing context outside of the WPF layout pass.
    /// </summary>
    public interface IDrawable
    {
        /// <summary>Occurs when the rendering of the element is no longer valid.</summary>
        event EventHandler Invalidated;

        /// <summary>Arranges the element for rendering at the given size.</summary>
        void ArrangeForRender(Size finalSize);

        /// <summary>Renders the element into the drawing context.</summary>
        void Render(DrawingContext drawingContext);
    }
}
