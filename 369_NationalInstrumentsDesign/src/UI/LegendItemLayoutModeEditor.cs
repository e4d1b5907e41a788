using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Provides a drop-down editor for the 
	/// <see cref="NationalInstruments.UI.LegendItemLayoutMode" /> type.
	/// </summary>
	internal class LegendItemLayoutModeEditor : PreviewDropDownEditor
	{
        /// <summary>
        /// Gets the type converter for the <see cref="LegendItemLayoutMode"/> type.
        /// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter( typeof( LegendItemLayoutMode ) ); }
		}

        /// <summary>
        /// Gets the height of items in the editor.
        /// </summary>
        protected override int ItemHeight
        {
            get{ return ItemHeightDefault; }
        }
        
        /// <summary>
        /// Gets the width of the preview area in the editor.
        /// </summary>
        protected override int PreviewWidth
        {
            get{ return PreviewWidthDefault; }
        }
        
        /// <summary>
        /// Gets the width of the editor.
        /// </summary>
        protected override int EditorWidth
        {
            get{ return EditorWidthDefault; }
        }

        /// <summary>
        /// Uses the ItemLayoutMode to draw a sample legend.
        /// </summary>
        /// 
        /// <param name="g">
        /// The graphics object that on which the sample sits.
        /// </param>
        /// 
        /// <param name="bounds">
        /// The bounds within which to draw the legend.
        /// </param>
        /// 
        /// <param name="layoutMode">
        /// The layout mode with which to draw the legend.
        /// </param>
        private static void DrawSampleLegend( Graphics g, Rectangle bounds, LegendItemLayoutMode layoutMode )
        {
            // A throw-away plot and legend are built and disposed per draw only to render a sample
            // of the layout.
            using ( ComplexPlot complexPlot = new ComplexPlot() )
            using ( Legend previewLegend = new Legend() )
            {
                previewLegend.ItemLayoutMode = layoutMode;
                // Scrolling is off so the sample draws without scroll bars.
                previewLegend.HorizontalScrollMode = ScrollMode.Hidden;
                previewLegend.VerticalScrollMode = ScrollMode.Hidden;

                // Ten items fill the sample so the layout's wrapping is visible; the arrow
                // placement below assumes this count.
                const int LegendItemCount = 10;
                LegendItem[] items = new LegendItem[LegendItemCount];
                for ( int i=0; i < items.Length; i++ )
                {
                    items[i] = new LegendItem( complexPlot, i.ToString() );
                }
                previewLegend.Items.AddRange( items );                

                previewLegend.Draw( new ComponentDrawArgs( g, bounds ) );
            
            }
        }


        /// <summary>
		/// Draws the item in the drop down using the given 
		/// <see cref="System.Drawing.Graphics"/> within the given
		/// <see cref="System.Drawing.Rectangle"/>.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/>.</param>
		/// <param name="bounds">The bounds of the drawing area.</param>
		/// <param name="item">The item to draw.</param>
		protected override void Draw( Graphics g, Rectangle bounds, object item )
		{
		    if ( item is LegendItemLayoutMode )
		    {
		        LegendItemLayoutMode layoutMode = (LegendItemLayoutMode) item;

                DrawSampleLegend( g, bounds, layoutMode );

                // Drawn after the legend so the arrow shows over it; an unknown mode leaves the
                // tail at the origin and an empty line.
                PointF arrowTail = new PointF();
                Rectangle arrowLineRect = Rectangle.Empty;
                
                // In Horizontal Layout..
                // ... the x part of the arrow tail point is found by dividing the 
                // width of the preview area by 8, because number of legend items we 
                // will be drawing is 10, and we want the arrow tail to be two bars to 
                // the right of the list, or 8 divisions into the bounds of the preview area
                // ... the y part of the tail point is found by dividing the height of the 
                // preview area v 13 divisions, because the height of each LegendItem is 20, 
                // and I want an item row half way below the legend separation line, 
                // or halfway into the second item row
                int hDiv = 0;
                int vDiv = 0;
                
                // In Vertical Layout..
                // ... the x part of the arrow tail point is found by dividing the 
                // width of the preview area by 8, and we want the arrow tail to be directly 
                // above the second item
                // ... the y part of the tail point is below directly below the binding row
                int or = 0;
                float angle = 0f;
                
                switch ( layoutMode )
                {
                    case LegendItemLayoutMode.Horizontal :
                        hDiv = bounds.Width / 8;
                        // Height split into 13 rows, e.g. a 100-high item gives rows of 7 pixels.
                        vDiv = bounds.Height / VerticalDivisions;
                        arrowTail = new PointF( bounds.Right - hDiv, bounds.Y + vDiv );
                        // The line runs six of eight width divisions from the first division, e.g.
                        // width 175 gives 21-pixel divisions and a 126-pixel line.
                        arrowLineRect = new Rectangle( new Point( bounds.X + hDiv, bounds.Y + vDiv), new Size( hDiv * 6, 2 ) );
                        break;
                        
                    case LegendItemLayoutMode.Vertical :
                        // Vertical mode divides height into 5 rows; the line spans the middle
                        // three, e.g. height 100 gives 20-pixel rows and a 60-pixel line.
                        or = 5;
                        hDiv = bounds.Width / 8;
                        vDiv = bounds.Height / or;
                        arrowTail = new PointF( bounds.X + hDiv, bounds.Bottom - vDiv );
                        arrowLineRect = new Rectangle( new Point( bounds.X + hDiv, bounds.Y + vDiv ), new Size( 2, vDiv * ( or - 2) ) );
                        // 270 turns the arrow head to point along the vertical line.
                        angle = 270;
                        break;
                }
                
                ArrowStyleDrawArgs arrowDrawArgs = new ArrowStyleDrawArgs( g, ArrowColor, ArrowSize, arrowTail, ArrowHeadLineWidth );
                ArrowStyle.Draw( this, arrowDrawArgs, angle );
                
                using ( SolidBrush arrowTailBrush = new SolidBrush( ArrowColor ) )
                {
                    g.FillRectangle( arrowTailBrush, arrowLineRect );
                }
            }
		}
		
		
		/// <summary>
		/// Draws the preview using the given 
		/// <see cref="System.Drawing.Graphics"/> within the given
		/// <see cref="System.Drawing.Rectangle"/>.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/>.</param>
		/// <param name="bounds">The bounds of the drawing area.</param>
		/// <param name="item">The item to draw.</param>
		protected override void DrawPreview( Graphics g, Rectangle bounds, object item )
		{
		    if ( item is LegendItemLayoutMode )
		    {
		        LegendItemLayoutMode layoutMode = (LegendItemLayoutMode) item;
		        
                PointF arrowTail = new PointF();
                Rectangle arrowLineRect = Rectangle.Empty;
                
                // In Horizontal Layout..
                // ... the x part of the arrow tail point is found by dividing the 
                // width of the preview area by 6, because number of legend items we 
                // will be drawing is 4, and we want the arrow tail to be one bar to 
                // the right of the list, or 5.5 divisions into the bounds of the preview area
                // ... the y part of the tail point is found by dividing the height of the 
                // preview area v 2 divisions, because the height of each LegendItem is 16, 
                // and I want an item row half way below the legend separation line, 
                // or halfway into the second item row
                int hDiv = 0;
                int vDiv = 0;
                
                // In Vertical Layout..
                // ... the x part of the arrow tail point is found by dividing the 
                // width of the preview area by 2 because we want the arrow to point 
                // somewhat to the right of center
                // ... the y part of the tail point is below directly below the binding row
                float angle = 0f;
                
                switch ( layoutMode )
                {
                    case LegendItemLayoutMode.Horizontal :
                        // The small preview uses sixths and halves and a 1-pixel line so the arrow
                        // fits the narrow preview area.
                        hDiv = bounds.Width / 6;
                        vDiv = bounds.Height / 2;
                        arrowTail = new PointF( bounds.Right - hDiv, bounds.Y + vDiv );
                        arrowLineRect = new Rectangle( new Point( bounds.X + hDiv, bounds.Y + vDiv), new Size( hDiv * 4, 1 ) );
                        break;
                        
                    case LegendItemLayoutMode.Vertical :
                        // Vertical line covers four of six height divisions, from the first
                        // division down.
                        hDiv = bounds.Width / 2;
                        vDiv = bounds.Height / 6;
                        arrowTail = new PointF( bounds.X + hDiv, bounds.Bottom - vDiv );
                        arrowLineRect = new Rectangle( new Point( bounds.X + hDiv, bounds.Y + vDiv ), new Size( 1, vDiv * 4 ) );
                        angle = 270;
                        break;
                }
                
                ArrowStyleDrawArgs arrowDrawArgs = new ArrowStyleDrawArgs( g, ArrowColor, PreviewArrowSize, arrowTail, PreviewArrowHeadLineWidth );
                ArrowStyle.Draw( this, arrowDrawArgs, angle );
                
                using ( SolidBrush arrowTailBrush = new SolidBrush( ArrowColor ) )
                {
                    g.FillRectangle( arrowTailBrush, arrowLineRect );
                }
            }
		}
		    
        private const float ArrowHeadLineWidth = 5f;
        private const int ArrowLineWidth = 2;
        private const int HorizontalDivisions = 8;
        private const int VerticalDivisions = 13;
        
        private static readonly ArrowStyle ArrowStyle = ArrowStyle.SolidTriangle;
        private static readonly Color ArrowColor = Color.Tomato;
        private static readonly Size ArrowSize = new Size( 11, 11 );
        
        private const float PreviewArrowHeadLineWidth = 1f;
        private const int PreviewArrowLineWidth = 1;
        private const int PreviewHorizontalDivisions = 6;
        private const int PreviewVerticalDivisions = 2;
        private static readonly Size PreviewArrowSize = new Size( 5, 5 );
 
		private const int ItemHeightDefault = 100;
		private const int PreviewWidthDefault = 175;
		private const int EditorWidthDefault = 285;
     }
}
