using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// This is the type editor for editing a common subset of
	/// the appearance properties of the <see cref="ComplexRangeAnnotation"/> class.
	/// </summary>
	internal class ComplexRangeAnnotationEditor : AnnotationEditor
	{
		/// <summary>
		/// The appearance of the range.
		/// </summary>
		protected override Color ShapeFillColor
		{
			// The shape properties of the base editor map onto the Range* properties of the range
			// annotation. The cast throws for any other annotation type.
			get { return ((ComplexRangeAnnotation) Annotation).RangeFillColor; }
		}

		/// <summary>
		/// The appearance of the range.
		/// </summary>
		protected override LineStyle ShapeLineStyle
		{
			get { return ((ComplexRangeAnnotation) Annotation).RangeLineStyle; }
		}

		/// <summary>
		/// The appearance of the range.
		/// </summary>
		protected override FillStyle ShapeFillStyle
		{
			get { return ((ComplexRangeAnnotation) Annotation).RangeFillStyle; }
		}

		/// <summary>
		/// The appearance of the range.
		/// </summary>
		protected override Color ShapeLineColor
		{
			get { return ((ComplexRangeAnnotation) Annotation).RangeLineColor; }
		}

		/// <summary>
		/// Draws the annotation using the editor annotation.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> object to draw into.</param>
		/// <param name="bounds">The bounds of the preview region.</param>
		/// <param name="annotation">The annotation to preview.</param>
		protected override void DrawAnnotationPreview(Graphics g, Rectangle bounds, Annotation annotation)
		{
			ComplexRangeAnnotation rangeAnnotation = annotation as ComplexRangeAnnotation;

			if (rangeAnnotation != null)
			{
				// A range is always previewed as a rectangle, with the range's current fill and
				// line appearance.
				GraphicsUtility.DrawShapePreview(g, bounds, rangeAnnotation, ShapeStyle.Rectangle,
					ShapeFillStyle, ShapeLineStyle, ShapeFillColor, ShapeLineColor);
			}
		}
	}
}
