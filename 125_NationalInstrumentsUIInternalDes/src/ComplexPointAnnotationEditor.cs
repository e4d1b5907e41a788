using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// This is the type editor for editing a common subset of
	/// the appearance properties of the <see cref="ComplexPointAnnotation"/> class.
	/// </summary>
	internal class ComplexPointAnnotationEditor : AnnotationEditor
	{
		/// <summary>
		/// The fill color of the point.
		/// </summary>
		protected override Color ShapeFillColor
		{
			// The cast is unchecked, so this editor is only valid for ComplexPointAnnotation
			// instances.
			get { return ((ComplexPointAnnotation) Annotation).ShapeFillColor; }
		}

		/// <summary>
		/// Draws the annotation using the editor annotation.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> object to draw into.</param>
		/// <param name="bounds">The bounds of the preview region.</param>
		/// <param name="annotation">The annotation to preview.</param>
		protected override void DrawAnnotationPreview(Graphics g, Rectangle bounds, Annotation annotation)
		{
			ComplexPointAnnotation pointAnnotation = annotation as ComplexPointAnnotation;

			if (pointAnnotation != null)
			{
				// A square of the smaller bounds dimension keeps the shape's aspect ratio, so it
				// is not stretched.
				int size = System.Math.Min(bounds.Width, bounds.Height);
				using (Image image = GraphicsInternal.CreateBitmap(size, size))
				using (Graphics gImage = Graphics.FromImage(image))
				{
					PointStyleDrawArgs drawArgs = new PointStyleDrawArgs(gImage, ShapeFillColor, new Size(size, size));
					// The preview always draws a cross, whatever the annotation's own shape style
					// is, using the current fill colour.
					PointStyle.Cross.Draw(pointAnnotation, drawArgs);
					GraphicsInternal.DrawImage(g, image, bounds.X, bounds.Y);
				}
			}
		}
	}
}
