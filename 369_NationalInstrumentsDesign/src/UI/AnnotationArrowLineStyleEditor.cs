using System.Drawing;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a specialized general basic plot peripheral interface for the 
    /// <see cref="Annotation.ArrowLineStyle"/> property.
    /// </summary>
    internal class AnnotationArrowLineStyleEditor : LineStyleEditor
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="AnnotationArrowLineStyleEditor"/> class.
		/// </summary>
		public AnnotationArrowLineStyleEditor()
		{
		}

	    /// <summary>
	    /// Gets the line color of the editor preview.
	    /// </summary>
	    protected override Color LineColor 
	    { 
	        // The preview line uses the edited annotation's arrow colour when one is found,
	        // otherwise the base colour.
	        get 
	        { 
	            Color lineColor = base.LineColor;
	            
	            Annotation annotation = DesignUtility.GetInstanceOfType( Instance, typeof( Annotation ) ) as Annotation;
	            if ( annotation != null )
	            {
	                lineColor = annotation.ArrowColor;
	            }
	            
	            return lineColor;
	        }
	    }
    }
}
