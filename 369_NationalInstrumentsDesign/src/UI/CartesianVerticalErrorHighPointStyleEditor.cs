using System.Drawing;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a specialized point style editor for vertical error Y HighPointStyle.
    /// </summary>
    internal class CartesianVerticalErrorHighPointStyleEditor : PointStyleEditor
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="CartesianVerticalErrorHighPointStyleEditor"/> class.
		/// </summary>
		public CartesianVerticalErrorHighPointStyleEditor()
		{
		}

	    /// <summary>
	    /// Gets the error point color for the editing XYPlot's Y error.
	    /// </summary>
	    protected override Color PointColor 
	    { 
	        get 
	        { 
	            // Falls back to the default colour when the instance is not a cartesian plot or is
	            // another plot type.
	            Color editorPointColor = base.PointColor;
	            
	            CartesianPlot cartesianPlot = DesignUtility.GetInstanceOfType( Instance, typeof( CartesianPlot ) ) as CartesianPlot;
	            if ( cartesianPlot != null )
	            {
	                // XYPlot uses its Y error high colour and ComplexPlot its imaginary error high
	                // colour, so the preview matches the plot being edited.
	                if ( cartesianPlot is XYPlot )
	                {
	                    editorPointColor = ( (XYPlot) cartesianPlot ).YErrorHighPointColor;
	                }
	                else if ( cartesianPlot is ComplexPlot )
	                {
	                    editorPointColor = ( (ComplexPlot) cartesianPlot ).ImaginaryErrorHighPointColor;
	                }
	            }
	            return editorPointColor;
	        }
	    }
	    
        /// <summary>
        /// Draws the background of the point style editor using the plot background color for the
        /// XYPlot being editied.  Only the CartesianPlot.PlotAreaColor and CartesianPlot.Color and
        /// PlotGenerationAreaColor in the editing graph can affect this editor.  These are the same
        /// colors we use in a graph to draw the color of the plot point's corresponding marker in
        /// the PlotLegend.
        /// </summary>
        /// <param name="graphics">The <see cref="Graphics"/>.</param>
        /// <param name="bounds">The bounds of the drawing area.</param>
        protected override void DrawBackground( Graphics graphics, Rectangle bounds )
        {
            // Background uses the edited graph's plot area colour so the point preview contrasts
            // as it would on the graph.
            GraphicsUtility.DrawBackgroundUsingPlotAreaColor( graphics, bounds, 
                    GraphicsUtility.GetGraphPlotAreaColorFromSubObject( Instance ) );
        }
    }
}
