/*
 * Draws the list preview for a ComplexPointAnnotation editor. The annotation is rendered as a
 * cross, in its own shape fill color, into a square temporary bitmap, which is then copied to the
 * top-left of the item bounds.
 */
using System;
using System.Drawing;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
    /// Provides a UITypeEditor that displays a drop-down list box allowing you to edit a property of type
	/// ComplexPointAnnotation.
	/// </summary>
	internal class ComplexPointAnnotationEditor : AnnotationEditor
	{
		#region AnnotationEditor Overrides

		/// <inheritdoc cref="AnnotationEditor.ShapeFillColor" />
		protected override Color ShapeFillColor
		{
			get
			{
				// The cast throws when Annotation is not a ComplexPointAnnotation.
				Color ambientFillColor = ((ComplexPointAnnotation)Annotation).ShapeFillColor;
				return ambientFillColor; 
			}
		}

		/// <inheritdoc cref="AnnotationEditor.DrawAnnotationPreview" />
		protected override void DrawAnnotationPreview(Graphics g, Rectangle bounds, Annotation annotation)
		{
			ComplexPointAnnotation complexAnnotation = annotation as ComplexPointAnnotation;
			// Any other annotation type draws nothing.
			if (complexAnnotation != null)
			{
				// The side is the smaller bound; a 40 by 20 item gets a 20 by 20 bitmap at its
				// left edge.
				int size = Math.Min(bounds.Width, bounds.Height);
				using (Image ptRRobustPtTemp = GraphicsInternal.CreateBitmap(size, size))
				{
					using (Graphics gTempContext = Graphics.FromImage(ptRRobustPtTemp))
                    {
                        PointStyle.Cross.Draw(complexAnnotation, new PointStyleDrawArgs(gTempContext, ShapeFillColor, new System.Drawing.Size(size, size)));

						GraphicsInternal.DrawImage(g, ptRRobustPtTemp, bounds.X, bounds.Y);
					}
				}
			}
		}

		#endregion
	}
}
