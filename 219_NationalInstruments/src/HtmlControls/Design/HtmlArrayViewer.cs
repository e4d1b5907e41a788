using NationalInstruments.Controls;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Represents an array viewer that is converted to HTML.
    /// </summary>	
    public class HtmlArrayViewer : ArrayViewer
    {
    	/// <summary>
        /// Initializes a new instance of HtmlArrayViewer class.
        /// </summary>
        public HtmlArrayViewer()
        {
            // Looks up the style keyed to this type, so the base ArrayViewer style is not applied.
            DefaultStyleKey = typeof(HtmlArrayViewer);
        }
    }
}
