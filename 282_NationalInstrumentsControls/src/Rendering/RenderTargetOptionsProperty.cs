using System;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Represents the render target options.
	/// </summary>
	public enum RenderTargetOptionsProperty
	{
		/// <summary>
		/// Gets or sets the cursor that appears when the mouse is 
		/// over a particular render target.
		/// </summary>
		Cursor,

		/// <summary>
		/// Gets or sets an Brush brush that specifies how the interior of this UIElement is painted.
		/// </summary>
		Fill,

		/// <summary>
		/// Gets or sets a value that declares whether a UIElement can be returned as a hit test from a hit test operation.
		/// </summary>
		IsHitTestVisible,

		/// <summary>
		/// Gets or sets a Brush that describes the border fill of a UIElement.
		/// </summary>
		Stroke,

		/// <summary>
		/// Gets or sets a collection of Double values that indicates the pattern of dashes and gaps that is used to outline shapes.
		/// </summary>
		StrokeDashArray,

		/// <summary>
		/// Gets or sets a PenLineCap enumeration value that specifies how the ends of a dash are drawn.
		/// </summary>
		StrokeDashCap,

		/// <summary>
		/// Gets or sets a Double value that specifies the distance within the dash pattern where a dash begins.
		/// </summary>
		StrokeDashOffset,

		/// <summary>
		/// Gets or sets a PenLineCap enumeration value that describes the shape at the end of a line or segment.
		/// </summary>
		StrokeEndLineCap,

		/// <summary>
		/// Gets or sets a PenLineJoin enumeration value that specifies the type of join that is used at the vertices of a Shape.
		/// </summary>
		StrokeLineJoin,

		/// <summary>
		/// Gets or sets a limit on the ratio of the miter length to half the StrokeThickness of a Pen used to draw intersecting lines.
		/// </summary>
		StrokeMiterLimit,

		/// <summary>
		/// Gets or sets a PenLineCap enumeration value that describes the shape at the start of a line or segment.
		/// </summary>
		StrokeStartLineCap,

		/// <summary>
		/// Gets or sets the width of the Stroke of a Shape element.
		/// </summary>
		StrokeThickness,

		/// <summary>
		/// Gets or sets a value that determines whether rendering for this (Vector-based) render target should be done
		/// with respect for creation of a tighter image where anti-aliasing is not desired (such as low-resolution devices).
		/// </summary>
		SnapsToDevicePixels,

		/// <summary>
		/// Gets or sets a value that can be used to determine the stacking order of plot renderers that overlap.
		/// </summary>
		ZIndex,
	}
}
