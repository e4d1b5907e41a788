using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Class used to draw a cursor adorner.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    public class CustomCursorAdorner : Adorner
    {
        /// <summary>
        /// Creates a new instance of the <see cref="CustomCursorAdorner"/> class.
        /// </summary>
        public CustomCursorAdorner(FrameworkElement owner) : base(owner)
        {
            // The canvas is created here so the adorner always has the one visual child that
            // VisualChildrenCount reports.
            Canvas = new Canvas();
            // Neither the adorner nor its canvas takes hit tests, so the drawn cursor never
            // intercepts mouse input meant for the adorned element.
            IsHitTestVisible = false;
            Canvas.IsHitTestVisible = false;
        }

        /// <summary>
        /// Gets or sets the <see cref="Canvas"/> containing our custom cursor.
        /// </summary>
        public Canvas Canvas 
        {
            get; 
            set; 
        }
        
        /// <summary>
        /// Gets or sets the cursor offset in points.
        /// </summary>
        public Point CursorOffset
        {
            get; 
            set; 
        }

        /// <summary>
        /// Gets the visual child at a certain index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The visual child.</returns>
        protected override Visual GetVisualChild(int index)
        {
            // The index is ignored: the only child is whatever Canvas holds at the time of the
            // call.
            return Canvas;
        }

        /// <summary>
        /// Gets the number of visual children.
        /// </summary>
        /// <value>The number of visual children.</value>
        protected override int VisualChildrenCount
        {
            get
            {
                return 1;
            }
        }
    }
}
