/*
 * Gives the base resize control a thumb factory and a list-view arrange/move strategy. For a given
 * direction, the factory builds an edge thumb for the four sides and a plain move thumb for any
 * other direction.
 */
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// A custom ListView Resize control used to resize unbundle/bundle/write data poser nodes.
	/// </summary>
	public class UnbundleBundleWritePoserListViewResizeControl : ResizeControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="options">The resize adorner options</param>
		public UnbundleBundleWritePoserListViewResizeControl(ResizeAdornerOptions options)
			: base(options, BuildListViewResizeThumb, new UnbundleBundleWritePoserListViewArrangeMoveThumbStrategy())
		{
		}
		
		private static MoveThumb BuildListViewResizeThumb(ResizeDirections thumbDirection, ResizeAdornerOptions options)
		{
			MoveThumb thumb;

			if (thumbDirection == ResizeDirections.Bottom 
				|| thumbDirection == ResizeDirections.Top
				|| thumbDirection == ResizeDirections.Left
				|| thumbDirection == ResizeDirections.Right)
			{
				thumb = new EdgeMoveThumb();
				if (thumbDirection == ResizeDirections.Top || thumbDirection == ResizeDirections.Bottom)
				{
					// Top and bottom edge thumbs are still created but made fully transparent, so
					// only the left and right edges show a visible edge thumb.
					thumb.Opacity = 0;
				}
			}
			else
			{
				thumb = new MoveThumb();
			}

			// Every thumb, edge or not, takes both brushes from the same adorner options.
			thumb.Fill = options.FillBrush;
			thumb.SoftFill = options.SoftFillBrush;
			return thumb;
		}
	}
}
