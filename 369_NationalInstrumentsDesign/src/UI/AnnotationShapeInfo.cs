using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Provides utilities for obtaining the values of shape properties for <see cref="Annotation"/>.
	/// </summary>
	internal sealed class AnnotationShapeInfo
	{
		/// <summary>
		/// Fallbacks for annotations that lack a given property; the preview stays drawable for any
		/// annotation, including null.
		/// </summary>
		private static readonly Color DefaultBackColor = Color.Black;
		private static readonly Color DefaultShapeFillColor = Color.Red;
		private static readonly Color DefaultShapeLineColor = Color.White;
		private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
		private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;

		/// <summary>
		/// Private constructor: the class only holds static helpers and is never instantiated.
		/// </summary>
		private AnnotationShapeInfo()
		{
		}

		/// <summary>
		/// Gets the graph background color to use for the specified annotation.
		/// </summary>
		/// <param name="annotation">The annotation for which to retrieve shape properties.</param>
		/// <returns>The specified color, or <see cref="DefaultBackColor"/> if the property does
		/// not apply to the annotation.</returns>
		public static Color GetBackColor(Annotation annotation)
		{
			Color backColor = DefaultBackColor;
			// Only a graph owner has a plot area color; a null annotation, a missing owner or a
			// non-graph owner keeps black.
			if (annotation != null && annotation.Owner != null && annotation.Owner is IGraph)
			{
				// Non-graph annotations don't have this property
				backColor = ((IGraph)annotation.Owner).PlotAreaColor;
			}
			return backColor;
		}

		/// <summary>
		/// Gets the shape fill color to use for the specified annotation.
		/// </summary>
		/// <param name="annotation">The annotation for which to retrieve shape properties.</param>
		/// <returns>The specified color, or <see cref="DefaultShapeFillColor"/> if the property does
		/// not apply to the annotation.</returns>
		public static Color GetShapeFillColor(Annotation annotation)
		{
			Color shapeFillColor = DefaultShapeFillColor;
			// Point annotations expose Shape* properties and range annotations expose Range*
			// properties; any other type, or null, keeps the default. The same order is used by
			// every getter below.
			if (annotation is XYPointAnnotation)
			{
				shapeFillColor = ((XYPointAnnotation)annotation).ShapeFillColor;
			}
			else if (annotation is XYRangeAnnotation)
			{
				shapeFillColor = ((XYRangeAnnotation)annotation).RangeFillColor;
			}
			return shapeFillColor;
		}

		/// <summary>
		/// Gets the shape line style to use for the specified annotation.
		/// </summary>
		/// <param name="annotation">The annotation for which to retrieve shape properties.</param>
		/// <returns>The specified line style, or <see cref="DefaultShapeLineStyle"/> if the property does
		/// not apply to the annotation.</returns>
		public static LineStyle GetShapeLineStyle(Annotation annotation)
		{
			LineStyle shapeLineStyle = DefaultShapeLineStyle;
			if (annotation is XYPointAnnotation)
			{
				shapeLineStyle = ((XYPointAnnotation)annotation).ShapeLineStyle;
			}
			else if (annotation is XYRangeAnnotation)
			{
				shapeLineStyle = ((XYRangeAnnotation)annotation).RangeLineStyle;
			}
			return shapeLineStyle;
		}

		/// <summary>
		/// Gets the shape fill style to use for the specified annotation.
		/// </summary>
		/// <param name="annotation">The annotation for which to retrieve shape properties.</param>
		/// <returns>The specified fill style, or <see cref="DefaultShapeFillStyle"/> if the property does
		/// not apply to the annotation.</returns>
		public static FillStyle GetShapeFillStyle(Annotation annotation)
		{
			FillStyle shapeFillStyle = DefaultShapeFillStyle;
			if (annotation is XYPointAnnotation)
			{
				shapeFillStyle = ((XYPointAnnotation)annotation).ShapeFillStyle;
			}
			else if (annotation is XYRangeAnnotation)
			{
				shapeFillStyle = ((XYRangeAnnotation)annotation).RangeFillStyle;
			}
			return shapeFillStyle;
		}

		/// <summary>
		/// Gets the shape line color to use for the specified annotation.
		/// </summary>
		/// <param name="annotation">The annotation for which to retrieve shape properties.</param>
		/// <returns>The specified line color, or <see cref="DefaultShapeLineColor"/> if the property does
		/// not apply to the annotation.</returns>
		public static Color GetShapeLineColor(Annotation annotation)
		{
			Color shapeLineColor = DefaultShapeLineColor;
			if (annotation is XYPointAnnotation)
			{
				shapeLineColor = ((XYPointAnnotation)annotation).ShapeLineColor;
			}
			else if (annotation is XYRangeAnnotation)
			{
				shapeLineColor = ((XYRangeAnnotation)annotation).RangeLineColor;
			}
			return shapeLineColor;
		}

		/// <summary>
		/// Draws the default rectangle preview of the shape for the specified annotation.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> surface for the preview.</param>
		/// <param name="bounds">The area for the drawn shape.</param>
		/// <param name="annotation">The <see cref="Annotation"/> for which to draw the preview.</param>
		public static void DrawShapePreview(Graphics g, Rectangle bounds, Annotation annotation)
		{
			DrawShapePreview(g, bounds, annotation, ShapeStyle.Rectangle);
		}

		/// <summary>
		/// Draws a preview of the specified shape style for the specified annotation.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> surface for the preview.</param>
		/// <param name="bounds">The area for the drawn shape.</param>
		/// <param name="annotation">The <see cref="Annotation"/> for which to draw the preview.</param>
		/// <param name="style">The <see cref="ShapeStyle"/> to draw.</param>
		public static void DrawShapePreview(Graphics g, Rectangle bounds, Annotation annotation, ShapeStyle style)
		{
			// All five values are read from the same annotation, so unsupported types get a full
			// default set: black back, red solid fill, white solid line.
			Color backColor = AnnotationShapeInfo.GetBackColor(annotation);
			FillStyle fillStyle = AnnotationShapeInfo.GetShapeFillStyle(annotation);
			Color fillColor = AnnotationShapeInfo.GetShapeFillColor(annotation);
			LineStyle lineStyle = AnnotationShapeInfo.GetShapeLineStyle(annotation);
			Color lineColor = AnnotationShapeInfo.GetShapeLineColor(annotation);
			// The shape is sized to fill the whole bounds.
			Size drawSize = new Size(bounds.Width, bounds.Height);
			// Center of bounds using integer division; for example, Left 10 and Width 25 give an X
			// of 22, not 22.5.
			PointF drawPoint = new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);

			// The call passes 0 and 1 after drawPoint and after lineColor; the computed backColor
			// is painted over the bounds before the shape is drawn.
			ShapeStyleDrawArgs drawArgs = new ShapeStyleDrawArgs(g, drawSize, drawPoint, 0, fillStyle, lineStyle, fillColor, lineColor, 1);
			using (Brush backBrush = new SolidBrush(backColor))
			{
				g.FillRectangle(backBrush, bounds);
			}
			style.Draw(annotation, drawArgs);
		}
	}
}
