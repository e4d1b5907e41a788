using System.ComponentModel;
using System.Drawing;

using NationalInstruments.Restricted;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

// The copy 369 holds under NationalInstruments.Design.UI, in the namespace 125's callers name.
namespace NationalInstruments.UI.Internal.Design
{
	internal class PointStyleEditor : PreviewDropDownEditor
	{
	    #region Public Properties, Events

        /// <summary>
		/// Gets the height of items in the editor.
		/// </summary>
		protected override int ItemHeight
		{
            get{ return DefaultItemHeight; }
		}
		
		/// <summary>
		/// Gets the width of the editor.
		/// </summary>
		protected override int EditorWidth
		{
		    get{ return DefaultEditorWidth; }
		}
		
        /// <summary>
        /// Gets the type converter for the <see cref="NationalInstruments.UI.PointStyle"/> type.
        /// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
		    get { return TypeDescriptor.GetConverter( typeof( PointStyle ) ); }
		}
		
	    #endregion Public Properties, Events
		
	    #region Protected Methods

		/// <summary>
		/// Draws the item in the drop down using the given 
		/// <see cref="System.Drawing.Graphics"/> within the given
		/// <see cref="System.Drawing.Rectangle"/>.
		/// </summary>
		/// <param name="graphics">The <see cref="Graphics"/>.</param>
		/// <param name="bounds">The bounds of the drawing area.</param>
		/// <param name="item">The item to draw.</param>
		protected override void Draw( Graphics graphics, Rectangle bounds, object item )
		{
		    // Colour and size come from overridable properties so derived editors can match the
		    // edited plot.
		    Color color = PointColor;
		    Size size = PointSize;
		    
            PointStyle pointStyle = item as PointStyle;
		    if ( pointStyle != null )
		    {
		        // The point is drawn into its own bitmap of the point size and then centred in the
		        // item bounds, e.g. 7 pixels in a 24-high item sit 8 pixels down.
		        using( Image pointImage = GraphicsInternal.CreateBitmap( size.Width, size.Height ) )
	            {
	                using( Graphics pointGraphics = Graphics.FromImage( pointImage ) )
	                {
                        pointStyle.Draw( Instance, new PointStyleDrawArgs( pointGraphics, color, size ) );
                        GraphicsInternal.DrawImage( graphics, pointImage, bounds.X + ( ( bounds.Width - size.Width ) / 2 ),
                            bounds.Y + ( ( bounds.Height - size.Height ) / 2 ) );
	                }
	            }
		    }
		}
		 
        
		/// <summary>
		/// Gets the point color for editing.
		/// </summary>
		protected virtual Color PointColor
		{
		    get { return DefaultPointColor; }
		}
		
		/// <summary>
		/// Gets the point size for editing.
		/// </summary>
		protected virtual Size PointSize
		{
		    get { return DefaultPointSize; }
		}
	
	    #endregion Protected Methods
        
		#region Private Constants

        /// <summary>
        /// Defaults used when no derived editor supplies a colour or size.
        /// </summary>
        private static readonly Color DefaultPointColor = Color.Yellow;
        private static readonly Size DefaultPointSize = new Size( 7, 7 );
        
        private const int DefaultItemHeight = 24;
		
        private const int DefaultEditorWidth = 130;

				
		#endregion Private Constants
	}
}
