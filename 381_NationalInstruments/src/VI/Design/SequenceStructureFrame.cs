using NationalInstruments.Core;
using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.PanelCommon;
using System.Linq;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Sequence structure frame.
    /// </summary>
    public sealed class SequenceStructureFrame : Grid, INestedDiagramFrame
    {
        /// <summary>
        /// Initializes a new instance of the SequenceStructureFrame class.
        /// </summary>
        public SequenceStructureFrame()
        {
            var diagram = new DiagramCanvas();

            // The background must be in the same layer as the frame (and
            // the frame must overlay the wires) because of field events which
            // are said to occur in the frame (e.g. InvalidationEvent).
            diagram.Background = StockDiagramUIResources.NestedDiagramBackgroundBrush;

            // The margin comes from the diagram view model, which insets the content area inside
            // the frame.
            diagram.SetBinding(
                FrameworkElement.MarginProperty,
                new Binding("Margin"));
            Children.Add(diagram);
        }

        /// <summary>
        /// Gets the ViewModel from our DataContext
        /// </summary>
        public SequenceStructureDiagramViewModel ViewModel
        {
            get
            {
                return DataContext as SequenceStructureDiagramViewModel;
            }
        }

        /// <summary>
        /// The diagram represented by this frame.
        /// </summary>
        public NestedDiagram Diagram
        {
            get
            {
                if (ViewModel != null)
                {
                    return ViewModel.Element as NestedDiagram;
                }
                return null;
            }
        }

        /// <summary>
        /// Calculates the new diagram and structure x/y/w/h values, and
        /// tells the structure and diagram to update them.
        /// </summary>
        /// <param name="r">the new rectangle in view coordinates</param>
        public void SetNewRect(Rect r)
        {
            // Diagram must be set, that is DataContext must be a diagram view model; otherwise
            // this throws. The structure is moved and resized by the same delta as the frame.
            // Example: diagram at 10 wide resized to 25 grows the structure by 15.
            var structure = Diagram.Structure;
            double deltaX = r.Left - Diagram.Left;
            double deltaY = r.Top - Diagram.Top;
            double deltaWidth = r.Width - Diagram.Width;
            double deltaHeight = r.Height - Diagram.Height;
            var structureBounds = new SMRect(
                structure.Left + deltaX,
                structure.Top + deltaY,
                structure.Width + deltaWidth,
                structure.Height + deltaHeight);
            // Only the diagram width is set directly. Its position and height follow from the new
            // structure bounds.
            Diagram.Width += (float)deltaWidth;
            structure.Bounds = structureBounds;
        }

        /// <summary>
        /// OnRender for node
        /// </summary>
        /// <param name="drawingContext">context with which to render the node</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (ViewModel != null)
            {
                var size = RenderSize;
                // Each data source target draws itself over the frame at the current render size.
                foreach (var target in ViewModel.DataSource)
                {
                    target.Render(this, drawingContext, size);
                }
            }
        }
    }
}
