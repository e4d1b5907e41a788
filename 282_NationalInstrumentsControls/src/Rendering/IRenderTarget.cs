using System;
using System.Windows;
using System.Windows.Controls;

using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Represents an interface that is implemented by objects that can display
	/// plots within rendering bounds.  Provides basic capabilities to display fundamental
	/// shapes within the bounds.  This interface is specifically designed to avoid dependencies 
	/// on any charting or graphing types.  This interface is not intended for external consumption 
	/// or deriving; it exists as a delegate to a UIElement-derived object or an internal control.
	/// </summary>
	public interface IRenderTarget
	{
		/// <summary>
		/// Gets the size of the target.
		/// </summary>
		Size Size { get; }

		/// <summary>
		/// Gets the owner.
		/// </summary>
		Control Owner { get; }

		/// <summary>
		/// Gets a value indicating whether the target is anti-aliased.
		/// </summary>
		bool IsAntiAliased { get; }

		/// <summary>
		/// Renders a line with the specified options from the start to end positions
		/// provided.
		/// </summary>
		/// <param name="options">The options to use during rendering.</param>
		/// <param name="relativeStart">The relative start coordinates.</param>
		/// <param name="relativeEnd">The relative end coordinates.</param>
		void DrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd);

		/// <summary>
		/// Renders multiple lines with the options given a collection of relative
		/// coordinates (xValues and yValues).
		/// </summary>
		/// <param name="options">The options to use during rendering.</param>
		/// <param name="xRelativeValues">The x relative values for rendering.</param>
		/// <param name="yRelativeValues">The y relative values for rendering.</param>
		void DrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues);

		/// <summary>
		/// Renders a line with the specified options in the direction provided.
		/// </summary>
		/// <param name="options">The render options.</param>
		/// <param name="orientation">The orientation of the line.</param>
		/// <param name="relativeValue">Relative value of the line.</param>
		void DrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue);

		/// <summary>
		/// Renders a line with the specified options in the direction provided.
		/// </summary>
		/// <param name="options">The render options.</param>
		/// <param name="orientation">The orientation of the line.</param>
		/// <param name="relativeStart">Relative start position of the line.</param>
		/// <param name="relativeLength">Relative length of the line.</param>
		/// <param name="startScreenOffset">Screen offset of the start of the line.</param>
		/// <param name="endScreenOffset">Screen offset of the end of the line.</param>
		void DrawConstantLine(RenderTargetOptions options, Orientation orientation,
			Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset);

		/// <summary>
		/// Renders multiple lines with the options given a collection of relative
		/// coordinates (xValues and yValues).
		/// </summary>
		/// <param name="options">The options to use during rendering.</param>
		/// <param name="orientation">The orientation of the line.</param>
		/// <param name="relativeValues">The relative values for rendering.</param>
		void DrawConstantLines(RenderTargetOptions options, Orientation orientation,
			Buffer<double> relativeValues);

		/// <summary>
		/// Renders a <see cref="PointShape"/> at a position with the options given.
		/// </summary>
		/// <param name="options">The options to use during rendering.</param>
		/// <param name="relativePosition">The position of the point to mark.</param>
		/// <param name="shape">The kind of marker to use.</param>
		/// <param name="screenSize">The size of the marker.</param>
		void DrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size screenSize);

		/// <summary>
		/// Renders a marker for each data point provided using the options for marker rendering.
		/// </summary>
		/// <param name="options">The options to use during rendering.</param>
		/// <param name="xRelativeValues">The X position of the marker to mark.</param>
		/// <param name="yRelativeValues">The Y position of the marker to mark.</param>
		/// <param name="shape">The shape to use as a marker.</param>
		/// <param name="screenSize">The size of the marker.</param>
		void DrawShapes(RenderTargetOptions options,
			Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size screenSize);

		/// <summary>
		/// Renders an area with the specified options.
		/// </summary>
		/// <param name="options">The options to use during rendering.</param>
		/// <param name="xRelativeValues">The x relative values for rendering.</param>
		/// <param name="yRelativeValues">The y relative values for rendering.</param>
		void DrawArea(
			RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues);

		/// <summary>
		/// Renders an area with the specified options.
		/// </summary>
		/// <param name="options">The options to use during rendering.</param>
		/// <param name="xRelativeValues">The x relative values for rendering.</param>
		/// <param name="yRelativeValues">The y relative values for rendering.</param>
		/// <param name="xBaselineRelativeValues">The x relative values for baseline rendering.</param>
		/// <param name="yBaselineRelativeValues">The y relative values for baseline rendering.</param>
		void DrawArea(RenderTargetOptions options,
			Buffer<double> xRelativeValues, Buffer<double> yRelativeValues,
			Buffer<double> xBaselineRelativeValues, Buffer<double> yBaselineRelativeValues);

		/// <summary>
		/// Renders a value with the specified options.
		/// </summary>
		/// <typeparam name="TData">The data type to use for the calculation of the presentation.</typeparam>
		/// <param name="presenter">The presenter to use.</param>
		/// <param name="presenterArgs">The presenter args to use.</param>
		/// <param name="value">The data value to render.</param>
		/// <param name="relativePosition">The position to render the label at.</param>
		/// <param name="alignment">The alignment of the label.</param>
		/// <param name="offset">The offset of the label.</param>
		/// <param name="relativeBounds">The relative bounds of the label.</param>
		void DrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value,
			Point relativePosition, PointAlignment alignment, Vector offset, Size relativeBounds);
	}
}
