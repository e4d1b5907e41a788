using System.Windows.Media;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// DrawingContext-mediated drawing contract for objects.
    /// </summary>
    /// <remarks> <see cref="DrawingVisual"/> is not directly supported in the controls.</remarks>
    public interface IRender
    {
        /// <summary>
        /// Renders the result of drawing the contents through the provided DrawingContext.
        /// </summary>
        /// <param name="drawingContext">The drawing context with which to render the object.</param>
        void Render(DrawingContext drawingContext);
    }
}
