using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Defines basic interactive graph capabilities.
	/// </summary>
	public interface IInteractiveGraph : IQueryableGraph
	{
        /// <summary>
        /// Collection representing the various interactions supported by the graph.
        /// </summary>
		GraphInteractionCollection Interactions { get; }

		/// <summary>
		/// Gets or sets the default interaction applied to the graph.
		/// </summary>
		GraphInteraction DefaultInteraction { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Media.Brush"/> used to draw the selection rectangle.  The brush is used as a stroke and has
		/// a default of Blue.
		/// </summary>
		Brush SelectionStroke { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.Media.Brush"/> used to draw the fills in the selection rectangle. The default is Dodger Blue with some alpha applied (50).
		/// </summary>
		Brush SelectionFill { get; set; }

		/// <summary>
		/// Gets or sets the number of objects contained in the interaction history.
		/// When the value is reduced the collection will remove the oldest items to fit the specified size.  
		/// When the value is increased, items are not added until the collection is modified.
		/// </summary>
		int InteractionHistoryCount { get; set; }

		/// <summary>
		/// Gets the number of available undo operations.  When the value is zero, there is nothing that can be undone.
		/// </summary>
		int InteractionHistoryCurrentCount { get; }

		/// <summary>
		/// This is the zoom factor that the graph will use when doing click-based zoom operations.
		/// """
		/// A zoomFactor of 1.1 is like zooming with 110% and it zooms in.
		/// A zoomFactor of 1.5 is like zooming with 150% and it zooms in.
		/// A zoomFactor of 1   is like zooming with 100% and it doesn't zoom.
		/// A zoomFactor of 0.5 is like zooming with 50%  and it zooms out.
		/// A zoomFactor of 0.5 results in twice as much space becoming available.
		/// """
		/// </summary>
		double ZoomFactor { get; set; }

		/// <summary>
		/// Provides a way to be notified when the control changes in regards to what actions are supported.
		/// This supports the ICommand to take what it does as command and enable/disable itself appropriately.
		/// </summary>
		event EventHandler SupportedInteractionsChanged;

		/// <summary>
		/// Zooms the graph to the fit the combined bounds of all visible plots.  If not visible
		/// bounds are available, the complete bounds are used..  The state of scales is not modified as a result.
		/// </summary>
		void ZoomToFit();

		/// <summary>
		/// Zooms the graph to the fit the combined bounds of all visible plots.  If not visible
		/// bounds are available, the complete bounds are used.  The state of scales is not modified as a result.
		/// </summary>
		/// <param name="adjuster">A <see cref="RangeAdjuster"/> object that adjusts the bounds used for a given scale.</param>
		void ZoomToFit(RangeAdjuster adjuster);

		/// <summary>
		/// Zooms the graph to the fit the provided scale using the associated scale.  If the scale is not 
		/// one-to-one and does not require special handling, it will be modified to make the range
		/// mathematically consistent.  Any scales that are associated with the provided one will be modified
		/// implicitly by this change.  
		/// </summary>
		/// <param name="scale">The scale to modify.</param>
		void ZoomToFit(IScale scale);

		/// <summary>
		/// Zooms the graph to the fit the provided scale using the associated scale.  If the scale is not 
		/// one-to-one and does not require special handling, it will be modified to make the range
		/// mathematically consistent.  Any scales that are associated with the provided one will be modified
		/// implicitly by this change.
		/// </summary>
		/// <param name="scale">The scale to modify.</param>
		/// <param name="adjuster">A <see cref="RangeAdjuster"/> object that adjusts the bounds used for a given scale.</param>
		void ZoomToFit(IScale scale, RangeAdjuster adjuster);

		/// <summary>
		/// Performs a zoom in-place.  The coordinates are on a relative scale of the area provided by this
		/// graph.  Coordinates start from the upper-left corner (0, 0) and increase to the lower-right (1, 1).
		/// any scales associated with this graph will be adjusted using their associated scale.
		/// </summary>
		/// <param name="relativeX">relative X coordinate to zoom to.</param>
		/// <param name="relativeY">relative Y coordinate to zoom to.</param>
		/// <param name="relativeWidth">relative width to zoom to.</param>
		/// <param name="relativeHeight">relative height to zoom to.</param>
		void Zoom(double relativeX, double relativeY, double relativeWidth, double relativeHeight);

		/// <summary>
		/// Performs a zoom in-place.  If the orientation is Horizontal, the left and right values
		/// will be zoomed to the relative position and related size.  If the orientation is Vertical,
		/// the top and bottom values will be zoomed instead.   
		/// </summary>
		/// <param name="orientation">The orientation of the zoom.</param>
		/// <param name="relativePosition">The relative position to zoom to.</param>
		/// <param name="relativeSize">The relative size to zoom to.</param>
		void Zoom(Orientation orientation, double relativePosition, double relativeSize);

		/// <summary>
		/// Performs a zoom in-place centered at the screen position provided.
		/// </summary>
		/// <param name="screenPoint">The screen position to zoom to.</param>
		void ZoomInOnPoint(Point screenPoint);

		/// <summary>
		/// Performs a zoom-out in-place below the screen position provided.
		/// </summary>
		/// <param name="screenPoint">The screen position to zoom to.</param>
		void ZoomOutOnPoint(Point screenPoint);

		/// <summary>
		/// Pans the graph in the provided direction using the value provided.
		/// </summary>
		/// <param name="xFactor">The horizontal pan factor</param>
		/// <param name="yFactor">The vertical pan factor</param>
		void Pan(double xFactor, double yFactor);

		/// <summary>
		/// Pans the graph in the provided direction using the value provided.
		/// </summary>
		/// <param name="orientation">The orientation of the pan.</param>
		/// <param name="factor">The factor of the pan movement.</param>
		void Pan(Orientation orientation, double factor);

		/// <summary>
		/// Undoes the last zoom or pan operation.
		/// </summary>
		void UndoZoomPan();

		/// <summary>
		/// Resets the zoom and pan to the original state.
		/// </summary>
		void ResetZoomPan();

		/// <summary>
		/// Indicates whether the GraphInteraction specified is not supported at this time.
		/// </summary>
		/// <param name="interaction">The interaction to check.</param>
		/// <returns>A boolean when true indicates the interaction is not supported.</returns>
		bool IsUnsupportedInteraction(GraphInteraction interaction);
	}
}
