using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.HierarchyViewer.Design
{
	/// <summary>Adorner used to display the left hand arrow symbol at the input of a hierarchy node.</summary>
	public class HiddenInputDependenciesAdorner : Adorner
	{
        private readonly SMPoint _hotSpot;
        private readonly RenderDataCollection _nideGridData;
 
        /// <summary>Constructor for the arrow symbol</summary>
        /// <param name="adornedElement">The <see cref="PlatformVisual"/> that this adorns.</param>
        /// <param name="hotSpot">The point at which the adorner is drawn.</param>
        /// <param name="nideGridData">The nine grid image containing the image for the Adorner. </param>
        public HiddenInputDependenciesAdorner(PlatformVisual adornedElement, SMPoint hotSpot, RenderDataCollection nideGridData) : base((FrameworkElement)adornedElement)
        {
            _hotSpot = hotSpot;
            _nideGridData = nideGridData;
        }
 
        /// <summary>Overridden OnRender method that draws the Adorner.</summary>
        /// <param name="drawingContext">The Adorner's drawing context.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // The 12 by 8 rectangle is centred horizontally on the hot spot and sits wholly above
            // it, so the arrow's bottom edge touches the point. For a hot spot at (100, 50) it
            // spans x 94 to 106 and y 42 to 50.
            var hotSpot = new Rect(_hotSpot.X - 6, _hotSpot.Y - 8, 12, 8);
            // The nine-grid image is rendered at its own desired size and then scaled into that
            // rectangle.
            drawingContext.DrawImage(RenderData.NineGridToImage(_nideGridData, _nideGridData.DesiredSize), hotSpot);
        }
	}
}
